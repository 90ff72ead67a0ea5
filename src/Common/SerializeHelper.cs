using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;

namespace Helper
{
    /// <summary>
    /// Turns the fixed-layout message classes into their wire bytes and back, and into a line of
    /// text for the log.
    /// </summary>
    public static class SerializeHelper
    {
        public static byte[] StructToBytes(object def)
        {
            int size = Marshal.SizeOf(def.GetType());
            byte[] bytes = new byte[size];
            IntPtr buffer = Marshal.AllocHGlobal(size);
            try
            {
                Marshal.StructureToPtr(def, buffer, false);
                Marshal.Copy(buffer, bytes, 0, size);
            }
            finally
            {
                Marshal.FreeHGlobal(buffer);
            }
            return bytes;
        }

        /// <summary>
        /// Reads a T at offset and moves offset past it; missing bytes read as zero.
        /// </summary>
        public static T BytesToStruct<T>(byte[] bytes, ref int offset) where T : new()
        {
            int size = Marshal.SizeOf(typeof(T));
            IntPtr buffer = Marshal.AllocHGlobal(size);
            try
            {
                byte[] part = new byte[size];
                Array.Copy(bytes, offset, part, 0, Math.Max(0, Math.Min(size, bytes.Length - offset)));
                Marshal.Copy(part, 0, buffer, size);
                T def = new T();
                Marshal.PtrToStructure(buffer, def);
                offset += size;
                return def;
            }
            finally
            {
                Marshal.FreeHGlobal(buffer);
            }
        }

        /// <summary>
        /// "TypeName{Field=value, ...}" of the public fields, for logging.
        /// </summary>
        public static string ToString(object o)
        {
            if (o == null)
            {
                return "null";
            }
            StringBuilder text = new StringBuilder(o.GetType().Name).Append('{');
            FieldInfo[] fields = o.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance);
            for (int i = 0; i < fields.Length; i++)
            {
                text.Append(i == 0 ? "" : ", ").Append(fields[i].Name).Append('=').Append(fields[i].GetValue(o));
            }
            return text.Append('}').ToString();
        }
    }
}
