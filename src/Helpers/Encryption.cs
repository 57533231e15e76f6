using System;
using System.Security.Cryptography;
using System.IO;

namespace Crm.Utilities.SolutionsDeploymentTool.UI.Helpers
{
    public static class Encryption
    {
        // The Symetric Key Definition (Must be 24 bytes long AND KEEP THEM SECRET!)
        private static readonly byte[] TRIPLE_DES_KEY = new byte[]{1,2,3,4,5,6,7,8,9,10,11,12,13,14,15,16,17,18,19,20,21,22,23,24};
        // The Symetric Initialization Vector Definition (Needs to be 8 bytes long AND KEEP THEM SECRET!!)
        private static readonly byte[] TRIPLE_DES_IV = new byte[]{229,202,22,243,14,105,229,252,25,89,169};

        /// <summary>
        /// Encrypt a string using triple DES block cipher
        /// </summary>
        /// <param name="value">Value to be encrypted</param>
        /// <returns>Encrypted string</returns>
        /// <example>
        /// string encryptedString = Encryption.TripleDESEncrypt("MySecret");
        /// </example>
        public static string TripleDESEncrypt(string value)
        {
            // Key and IV are fixed in this class, so a value produced here can be read back only
            // by TripleDESDecrypt using the same arrays.
            TripleDESCryptoServiceProvider des = new TripleDESCryptoServiceProvider();
            MemoryStream ms = new MemoryStream();


            CryptoStream encStream = new CryptoStream(ms, des.CreateEncryptor(TRIPLE_DES_KEY, TRIPLE_DES_IV), CryptoStreamMode.Write);
            StreamWriter sw = new StreamWriter(encStream);

            sw.Write(value);
            // Order matters: the writer must push its buffered characters into the crypto stream
            // before FlushFinalBlock pads and writes the last block, or trailing data is lost.
            sw.Flush();
            encStream.FlushFinalBlock();
            ms.Flush();

            // GetBuffer returns the whole backing array, which can be longer than the data, so
            // only ms.Length bytes are encoded.
            return Convert.ToBase64String(ms.GetBuffer(), 0, Convert.ToInt32(ms.Length));
        }

        /// <summary>
        /// Decrypt a string using triple DES block cipher
        /// </summary>
        /// <param name="value">Base64 String to be decrypted</param>
        /// <returns>Decrypted string</returns>
        /// <example>
        /// string decryptedString = Encryption.TripleDESDecrypt("AHDI656FDM565245S4FGH");
        /// </example>
        public static string TripleDESDecrypt(string value)
        {
            TripleDESCryptoServiceProvider des = new TripleDESCryptoServiceProvider();

            // Input must be the Base64 text produced by TripleDESEncrypt; invalid Base64 throws
            // FormatException here.
            byte[] buffer = Convert.FromBase64String(value);

            MemoryStream ms = new MemoryStream(buffer);
            CryptoStream decStream = new CryptoStream(ms, des.CreateDecryptor(TRIPLE_DES_KEY, TRIPLE_DES_IV), CryptoStreamMode.Read);
            StreamReader sr = new StreamReader(decStream);
            return sr.ReadToEnd();
        }
    }
}
