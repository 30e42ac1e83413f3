/*
 * Encrypts strings to Base64 with DES and decrypts them back, using the first eight characters of
 * a key string as the key and an 8-byte IV. The IV is either the static keys array or one the
 * caller passes in. SetKeyContent replaces keys with a copy of one row of keybytes, so text
 * encrypted here only decrypts with the two-argument overload after the same row is selected. No
 * method lets an exception escape: encryption returns an empty string and decryption returns its
 * input.
 */
using UnityEngine;
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using LitJson;

public class DES : MonoBehaviour {
	private static KeyContent keyContent;
	/// <summary>
	/// 200 rows of 8 bytes, indexed 0 to 199, which is the range SetKeyContent accepts.
	/// </summary>
	public static byte[,] keybytes = new byte[200, 8];
    /// <summary>
    /// The current IV for EncryptDES and the two-argument DecryptDES; it is replaced as a whole,
    /// never edited in place.
    /// </summary>
    static byte[] keys = new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
	
	// Use this for initialization
	void Start () {
        // Null when no KeyContent exists in the scene.
        keyContent = FindObjectOfType(typeof(KeyContent)) as KeyContent;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
   public static string EncryptDES(string encryptString, string encryptKey)
   {
       try
       {
           // Substring throws for keys shorter than 8 characters, and non-ASCII characters make
           // more than 8 UTF-8 bytes, which DES rejects; both land in the catch.
           byte[] rgbKey = Encoding.UTF8.GetBytes(encryptKey.Substring(0, 8));
           byte[] rgbIV = keys;
           byte[] inputByteArray = Encoding.UTF8.GetBytes(encryptString);
           DESCryptoServiceProvider dCSP = new DESCryptoServiceProvider();
           MemoryStream mStream = new MemoryStream();
           CryptoStream cStream = new CryptoStream(mStream,
           dCSP.CreateEncryptor(rgbKey, rgbIV), CryptoStreamMode.Write);
           cStream.Write(inputByteArray, 0, inputByteArray.Length);
           // Writes the PKCS7-padded last block; without it a 5-byte input would yield no
           // ciphertext. With it, 5 bytes become one 8-byte block, or 12 Base64 characters.
           cStream.FlushFinalBlock();
           return Convert.ToBase64String(mStream.ToArray());
       }
       catch
       {
           // No ciphertext: the plain text is never handed back as if it were encrypted.
           return string.Empty;
       }
   }

   /// <summary>
   /// 根据钥匙解密
   /// </summary>
   /// <param name="decryptString">待解密字符串</param>
   /// <param name="decryptKey">密钥,要求为8位</param>
   /// <returns>解密成功返回解密后的字符串，失败返回源串</returns>
   public static string DecryptDES(string decryptString, string decryptKey, byte[] keyss)
   {
       try
       {
           byte[] rgbKey = Encoding.UTF8.GetBytes(decryptKey.Substring(0, 8));
           byte[] rgbIV = keyss;
           // Invalid Base64 throws a FormatException here and the input comes back unchanged.
           byte[] inputByteArray = Convert.FromBase64String(decryptString);
           DESCryptoServiceProvider DCSP = new DESCryptoServiceProvider();
           MemoryStream mStream = new MemoryStream();
           CryptoStream cStream = new CryptoStream(mStream,
               DCSP.CreateDecryptor(rgbKey, rgbIV), CryptoStreamMode.Write);
           cStream.Write(inputByteArray, 0, inputByteArray.Length);
           // Strips the padding; a wrong key usually fails the padding check and ends in the
           // catch.
           cStream.FlushFinalBlock();
           return Encoding.UTF8.GetString(mStream.ToArray());
       }
       catch
       {
           return decryptString;
       }
   }
   public static string DecryptDES(string decryptString, string decryptKey)
   {
       try
       {
           byte[] rgbKey = Encoding.UTF8.GetBytes(decryptKey.Substring(0, 8));
           byte[] rgbIV = keys;
           byte[] inputByteArray = Convert.FromBase64String(decryptString);
           DESCryptoServiceProvider DCSP = new DESCryptoServiceProvider();
           MemoryStream mStream = new MemoryStream();
           CryptoStream cStream = new CryptoStream(mStream,
               DCSP.CreateDecryptor(rgbKey, rgbIV), CryptoStreamMode.Write);
           cStream.Write(inputByteArray, 0, inputByteArray.Length);
           cStream.FlushFinalBlock();
           return Encoding.UTF8.GetString(mStream.ToArray());
       }
       catch
       {
           return decryptString;
       }
   }
   /// <summary>
   /// An index outside 0..199 is replaced by Random.Next(1, 199), which yields 1 to 198, so rows 0
   /// and 199 are never picked at random; for example, -1 becomes some row from 1 to 198.
   /// </summary>
   public static void SetKeyContent(int keyIndex)
   {
       if (keyIndex < 0 || keyIndex > 199)
       {
           System.Random r = new System.Random();
           keyIndex = r.Next(1, 199);
       }
       keys = GetBytes(keyIndex);
   }
   /// <summary>
   /// Has no bounds check: an index outside 0..199 throws IndexOutOfRangeException.
   /// </summary>
   public static byte[] GetBytes(int index)
   {
	    byte[] key = new byte[8];
		for (int i = 0; i < 8; i++)
		{
		key[i] = keybytes[index, i];
		}
		return key;
   }
}
