/*
 * Holds the single label reference, stored in the field named name, of one row.
 */
using UnityEngine;

public class SocialNeibourItem : MonoBehaviour {

    public UILabel name;

}
