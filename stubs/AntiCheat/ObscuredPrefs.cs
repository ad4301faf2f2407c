// Stand-in for the anti-cheat package's ObscuredPrefs: a small working replacement over
// UnityEngine.PlayerPrefs. Each value is kept under a hidden key, encrypted, with a check value;
// a value altered outside ObscuredPrefs fires onAlterationDetected and reads as the default.
using System;
using System.Globalization;
using System.Text;
using UnityEngine;

namespace CodeStage.AntiCheat.ObscuredTypes
{
    public static class ObscuredPrefs
    {
        // Called each time a stored value fails its check (it was changed outside ObscuredPrefs).
        public static Action onAlterationDetected;

        const char IntType = 'i';
        const char StringType = 's';
        const char FloatType = 'f';
        const string Salt = "obscured-prefs";

        public static bool HasKey(string key)
        {
            return PlayerPrefs.HasKey(HiddenKey(key));
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            string plain = Read(key, IntType);
            int value;
            if (plain != null && int.TryParse(plain, NumberStyles.Integer, CultureInfo.InvariantCulture, out value))
                return value;
            return defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Write(key, IntType, value.ToString(CultureInfo.InvariantCulture));
        }

        public static string GetString(string key, string defaultValue = "")
        {
            string plain = Read(key, StringType);
            return plain ?? defaultValue;
        }

        public static void SetString(string key, string value)
        {
            Write(key, StringType, value ?? "");
        }

        public static float GetFloat(string key, float defaultValue = 0f)
        {
            string plain = Read(key, FloatType);
            float value;
            if (plain != null && float.TryParse(plain, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
                return value;
            return defaultValue;
        }

        public static void SetFloat(string key, float value)
        {
            Write(key, FloatType, value.ToString("R", CultureInfo.InvariantCulture));
        }

        // The PlayerPrefs key that holds the value of key.
        static string HiddenKey(string key)
        {
            return "OP_" + Hash(Salt + "\0key\0" + key).ToString("X16");
        }

        // Stored text: Base64 of (type char + 16 hex digits of the check value + plain value),
        // XORed with a stream drawn from the key.
        static void Write(string key, char type, string plain)
        {
            string text = type + Check(key, type, plain) + plain;
            byte[] data = Encoding.UTF8.GetBytes(text);
            Crypt(key, data);
            PlayerPrefs.SetString(HiddenKey(key), Convert.ToBase64String(data));
        }

        // The plain value stored for key with this type, or null when there is none (missing key,
        // another type, or an altered value).
        static string Read(string key, char type)
        {
            string hidden = HiddenKey(key);
            if (!PlayerPrefs.HasKey(hidden))
                return null;

            byte[] data;
            try
            {
                data = Convert.FromBase64String(PlayerPrefs.GetString(hidden, ""));
            }
            catch (FormatException)
            {
                Altered();
                return null;
            }
            Crypt(key, data);
            string text = Encoding.UTF8.GetString(data);
            if (text.Length < 17)
            {
                Altered();
                return null;
            }

            char storedType = text[0];
            string check = text.Substring(1, 16);
            string plain = text.Substring(17);
            if (check != Check(key, storedType, plain))
            {
                Altered();
                return null;
            }
            return storedType == type ? plain : null;
        }

        static void Altered()
        {
            if (onAlterationDetected != null)
                onAlterationDetected();
        }

        static string Check(string key, char type, string plain)
        {
            return Hash(Salt + "\0check\0" + key + "\0" + type + "\0" + plain).ToString("x16");
        }

        // XORs data in place with a xorshift stream seeded from the key; applying it twice restores it.
        static void Crypt(string key, byte[] data)
        {
            ulong state = Hash(Salt + "\0stream\0" + key) | 1UL;
            for (int i = 0; i < data.Length; i++)
            {
                state ^= state << 13;
                state ^= state >> 7;
                state ^= state << 17;
                data[i] ^= (byte)(state >> 24);
            }
        }

        // FNV-1a, 64 bits, over the UTF-8 bytes: stable from run to run.
        static ulong Hash(string s)
        {
            ulong h = 14695981039346656037UL;
            foreach (byte b in Encoding.UTF8.GetBytes(s))
            {
                h ^= b;
                h *= 1099511628211UL;
            }
            return h;
        }
    }
}
