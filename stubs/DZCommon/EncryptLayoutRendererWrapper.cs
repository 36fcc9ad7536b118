// Stand-in for the outside logging library's encrypting layout renderer, which cannot be had here.
// An NLog 4.7 wrapper layout renderer: ${Encrypt:inner} writes the inner text AES-encrypted
// (a fresh IV per line, in front of the cipher text) as Base64.
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using NLog.LayoutRenderers;
using NLog.LayoutRenderers.Wrappers;

namespace DZCommon.NLogEncrypt
{
    [LayoutRenderer("Encrypt")]
    public class EncryptLayoutRendererWrapper : WrapperLayoutRendererBase
    {
        private static readonly byte[] Key = SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes("CysaRex.Log"));

        protected override string Transform(string text)
        {
            using (var aes = Aes.Create())
            {
                aes.Key = Key;
                aes.GenerateIV();
                using (var ms = new MemoryStream())
                {
                    ms.Write(aes.IV, 0, aes.IV.Length);
                    using (var cs = new CryptoStream(ms, aes.CreateEncryptor(), CryptoStreamMode.Write))
                    {
                        byte[] plain = Encoding.UTF8.GetBytes(text);
                        cs.Write(plain, 0, plain.Length);
                    }
                    return Convert.ToBase64String(ms.ToArray());
                }
            }
        }
    }
}
