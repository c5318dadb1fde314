/*
 * Encrypts a string with DES in its default mode and returns Base64: the text is UTF-8 encoded and
 * written through a CryptoStream, and FlushFinalBlock pads and emits the last block before the
 * buffer is read.
 */
using System;
using System.Security.Cryptography;
using System.IO;
using System.Text;
using System.Security.Permissions;

namespace PrineRex.Code.Utility
{
    class Encrypt64
    {
        static byte[] key = new byte[0];
        static byte[] IV = new byte[] { 0x12, 0x34, 0x56, 0x78, 0x90, 0xAB, 0xCD, 0xEF };
        public static string Encrypt(string stringToEncrypt, string sEncryptionKey)
        {
            byte[] inputByteArray = null;

            try
            {
                // Only the first 8 characters of the key are used; a shorter key makes Substring
                // throw, and the catch passes that exception on.
                key = System.Text.Encoding.UTF8.GetBytes(sEncryptionKey.Substring(0, 8));
                DESCryptoServiceProvider des = new DESCryptoServiceProvider();
                inputByteArray = Encoding.UTF8.GetBytes(stringToEncrypt);
                MemoryStream ms = new MemoryStream();
                CryptoStream cs = new CryptoStream(ms, des.CreateEncryptor(key, IV), CryptoStreamMode.Write);
                cs.Write(inputByteArray, 0, inputByteArray.Length);

                cs.FlushFinalBlock();
                return Convert.ToBase64String(ms.ToArray());
            }
            catch (Exception e)
            { throw e; }
        }
    }
}
