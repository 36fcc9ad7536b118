// Stand-in for the outside encryption library of secret messages, which cannot be had here.
// AES-256-CBC; the key is the SHA-256 of the id the caller gives (a room id for chat messages,
// a sender for posts, told apart by the flag), with a fresh IV per message in front of the
// cipher text, all as Base64. A message encrypted for a room decrypts for that room only.
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace DZEncrypt
{
    public static class DZAES
    {
        public static string EncryptSecuMsg(string id, string plainText, bool isTalk)
        {
            using (Aes aes = Aes.Create())
            {
                aes.Key = MakeKey(id, isTalk);
                aes.GenerateIV();
                using (MemoryStream ms = new MemoryStream())
                {
                    ms.Write(aes.IV, 0, aes.IV.Length);
                    using (CryptoStream cs = new CryptoStream(ms, aes.CreateEncryptor(), CryptoStreamMode.Write))
                    {
                        byte[] plain = Encoding.UTF8.GetBytes(plainText ?? string.Empty);
                        cs.Write(plain, 0, plain.Length);
                    }
                    return Convert.ToBase64String(ms.ToArray());
                }
            }
        }

        public static string DecryptSecuMsg(string id, string cipherText, bool isTalk)
        {
            byte[] data = Convert.FromBase64String(cipherText);
            using (Aes aes = Aes.Create())
            {
                aes.Key = MakeKey(id, isTalk);
                byte[] iv = new byte[aes.BlockSize / 8];
                Array.Copy(data, iv, iv.Length);
                aes.IV = iv;
                using (ICryptoTransform dec = aes.CreateDecryptor())
                {
                    byte[] plain = dec.TransformFinalBlock(data, iv.Length, data.Length - iv.Length);
                    return Encoding.UTF8.GetString(plain);
                }
            }
        }

        private static byte[] MakeKey(string id, bool isTalk)
        {
            using (SHA256 sha = SHA256.Create())
            {
                return sha.ComputeHash(Encoding.UTF8.GetBytes((isTalk ? "talk:" : "msg:") + (id ?? string.Empty)));
            }
        }
    }
}
