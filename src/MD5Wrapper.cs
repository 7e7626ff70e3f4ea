/*
 * Hashes a string's UTF-8 bytes with MD5 and returns the digest as lowercase hexadecimal text.
 */
using System;
using System.Text;
using System.Security.Cryptography;

public static class MD5Wrapper
{
	public static string Md5Sum(string strToEncrypt)
        {

                UTF8Encoding ue = new UTF8Encoding();

                byte[] bytes = ue.GetBytes(strToEncrypt);



                // hash bytes

                MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();

                byte[] hashBytes = md5.ComputeHash(bytes);



                // Convert the hash bytes to a string (base 16)

                string hashString = string.Empty;



                for (int i = 0; i < hashBytes.Length; i++)

                {

                        // Each byte is padded to two digits, so 0x0a becomes "0a" and not "a".
                        hashString += Convert.ToString(hashBytes[i], 16).PadLeft(2, '0');

                }



                return hashString.PadLeft(32, '0');
        }
}
