using System;

namespace Common
{
    /// <summary>
    /// String checks of the input panels and the clean-up of fixed-width text taken off the wire.
    /// </summary>
    public static class StringUtil
    {
        /// <summary>
        /// A fixed-width string comes back at the buffer's full width: the text ends at the first
        /// NUL and the padding after it is dropped.
        /// </summary>
        public static string NormalizeMarshaledString(string s)
        {
            if (s == null)
            {
                return string.Empty;
            }
            int end = s.IndexOf('\0');
            return end < 0 ? s : s.Substring(0, end);
        }

        /// <summary>
        /// A time text ("yyyy-MM-dd HH:mm:ss") cleaned like any other, with the blanks around it
        /// trimmed.
        /// </summary>
        public static string NormalizeMarshaledTimeString(string s)
        {
            return NormalizeMarshaledString(s).Trim();
        }

        /// <summary>
        /// The text of a buffer of UTF-16 characters, up to its first NUL.
        /// </summary>
        public static string ByteArray2Str(string buffer)
        {
            return NormalizeMarshaledString(buffer);
        }

        /// <summary>
        /// Passwords are 6 to 16 characters long.
        /// </summary>
        public static bool IsValidPassword(string s)
        {
            return s != null && s.Length >= GameConstants.PASSWORD_MIN_LENGTH && s.Length <= GameConstants.PASSWORD_MAX_LENGTH;
        }

        /// <summary>
        /// True when every character is a digit 0-9 (and for the empty string).
        /// </summary>
        public static bool IsNumber(string s)
        {
            if (s == null)
            {
                return false;
            }
            foreach (char c in s)
            {
                if (c < '0' || c > '9')
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// The unsigned decimal number in s, or -1 when s is no such number or is above int's
        /// range.
        /// </summary>
        public static int GetUintValue(string s)
        {
            int value;
            if (string.IsNullOrEmpty(s) || !IsNumber(s) || !int.TryParse(s, out value))
            {
                return -1;
            }
            return value;
        }
    }
}
