// Stand-in for the tweening plug-in the game scripts call: RotateTo applies its end rotation at once.
using System.Collections;
using UnityEngine;

public static class iTween
{
    public enum EaseType
    {
        linear,
        easeInQuad,
        easeOutQuad,
        easeInOutQuad,
        easeInCubic,
        easeOutCubic,
        easeInOutCubic,
        spring,
        punch,
    }

    // Key/value pairs: Hash("rotation", v, "time", 0.45f) has the keys "rotation" and "time".
    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            if (args[i] != null)
            {
                table[args[i]] = args[i + 1];
            }
        }
        return table;
    }

    public static void RotateTo(GameObject target, Hashtable args)
    {
        if (!target || args == null)
        {
            return;
        }
        object rotation = args["rotation"];
        if (rotation is Vector3)
        {
            target.transform.localRotation = Quaternion.Euler((Vector3)rotation);
        }
    }
}
