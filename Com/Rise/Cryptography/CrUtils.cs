using System;
using System.IO;
using System.Text;
using System.Security.Cryptography;


namespace Com.Rise.Cryptography
{
	public class CrUtils
	{
		/// <summary>
		/// Triple DES (CBC, PKCS7 padding) of the data with the given 24-byte key and 8-byte IV.
		/// </summary>
		public static byte[] Encrypt3DES(byte[] data, byte[] key, byte[] iv)
		{
			using (TripleDESCryptoServiceProvider tdes = new TripleDESCryptoServiceProvider())
			{
				tdes.Mode = CipherMode.CBC;
				tdes.Padding = PaddingMode.PKCS7;
				using (ICryptoTransform enc = tdes.CreateEncryptor(key, iv))
				{
					return enc.TransformFinalBlock(data, 0, data.Length);
				}
			}
		}


		/// <summary>
		/// Upper-case hex, two characters a byte.
		/// </summary>
		public static string BytesToHexStr(byte[] bytes)
		{
			StringBuilder sb = new StringBuilder(bytes.Length * 2);
			foreach (byte b in bytes)
			{
				sb.Append(b.ToString("X2"));
			}
			return sb.ToString();
		}


		/// <summary>
		/// Checks a DSA signature, given as hex (80 characters: r and s of 20 bytes each), of the
		/// SHA-1 hash of the data against the public key in XML form. Text that is not hex throws.
		/// </summary>
		public static bool VerifyHashDSAFromHex(byte[] data, string hexSignature, string dsaPubKeyXml)
		{
			byte[] signature = new byte[hexSignature.Length / 2];
			for (int i=0; i<signature.Length; i++)
			{
				signature[i] = Convert.ToByte(hexSignature.Substring(i * 2, 2), 16);
			}
			byte[] hash;
			using (SHA1 sha = SHA1.Create())
			{
				hash = sha.ComputeHash(data);
			}
			using (DSACryptoServiceProvider dsa = new DSACryptoServiceProvider())
			{
				dsa.FromXmlString(dsaPubKeyXml);
				return dsa.VerifySignature(hash, signature);
			}
		}
	}
}
