// Stand-in for Dalvibex.EnDeCrypt.EncDec (the maker's cipher library, not in the tree): a plain
// reversible cipher of its own (UTF-8 bytes XORed with the key's characters and their position,
// written as hex). It reads nothing written by the original library.
using System;
using System.Text;

namespace Dalvibex.EnDeCrypt
{
    public class EncDec
    {
        public static string Encrypt(string text, string key)
        {
            byte[] data = Encoding.UTF8.GetBytes(text ?? "");
            Mix(data, key);
            return BitConverter.ToString(data).Replace("-", "");
        }

        public static string Decrypt(string text, string key)
        {
            text = text ?? "";
            byte[] data = new byte[text.Length / 2];
            for (int i = 0; i < data.Length; i++)
                data[i] = Convert.ToByte(text.Substring(i * 2, 2), 16);
            Mix(data, key);
            return Encoding.UTF8.GetString(data);
        }

        static void Mix(byte[] data, string key)
        {
            key = key ?? "";
            for (int i = 0; i < data.Length; i++)
                data[i] ^= (byte)((key.Length > 0 ? key[i % key.Length] : 0) + i * 31 + 7);
        }
    }
}
