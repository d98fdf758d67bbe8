/*
 * Encrypts and decrypts strings with Rijndael, using a key and IV both built from the class's Key
 * string. Encrypting returns Base64 ciphertext, and Decrypting reverses it using the same key.
 * GetLegalKey and GetLegalIVKey trim or space-pad the key text to lengths the algorithm accepts.
 * Clear releases the algorithm object, and the instance cannot be used afterwards.
 */
using System;
using System.Text;
using System.IO;
using System.Security.Cryptography;

namespace ra.port.eGatewayLib
{
	public class RijndaelEncrypt
	{
		RijndaelManaged rj = new RijndaelManaged();
		protected string Key = "ENCRYPTION_KEY_PLACEHOLDER";

		public RijndaelEncrypt()
		{
		}

		public void Clear() 
		{
			rj.Clear();
			// After this, rj is null, so any later Encrypting or Decrypting call fails.
			rj = null;
		}

		public string Encrypting(string Source)
		{
			string Destination = "";

			MemoryStream ms = null;
			ICryptoTransform des = null;
			CryptoStream encStream = null;

			try 
			{
				// ASCII encoding turns any non-ASCII character into '?', so such text does not
				// survive a round trip.
				byte[] Input = Encoding.ASCII.GetBytes(Source);
				ms = new MemoryStream();

				byte[] key = GetLegalKey( Key );
				byte[] IV = GetLegalIVKey( Key );
			
				des = rj.CreateEncryptor(key, IV);
				encStream = new CryptoStream(ms, des, CryptoStreamMode.Write);

				encStream.Write(Input, 0, Input.Length);
				encStream.FlushFinalBlock();

				// GetBuffer can be longer than the written data, so only the first ms.Length bytes
				// are Base64-encoded.
				byte[] Output = ms.GetBuffer();
				int len = (int)ms.Length;
				Destination = Convert.ToBase64String(Output, 0, len);
			}
			catch (Exception e) 
			{
				System.Console.WriteLine("Encrypting "+ e.Source + " " + e.Message);
				throw;
			}
			finally 
			{
				if ( ms != null) ms.Close();
				if ( des != null) des.Dispose();
				if ( encStream != null) encStream.Close();				
				ms = null;
				des = null;
				encStream = null;
			}

			return Destination;
		}

		/// <summary>
		/// With RijndaelManaged's legal sizes of 128 to 256 bits in 64-bit steps, that is 16 to 32
		/// bytes in 8-byte steps. Text longer than 32 characters is cut to 32. Text longer than 16
		/// is padded up to the next step; for example, 20 characters become 16 + (20-16+7)/8*8 =
		/// 24. Anything of 16 characters or fewer is padded to 16.
		/// </summary>
		private byte[] GetLegalKey(string sKey) 
		{
			string sTemp;
		
			if (rj.LegalKeySizes.Length > 0) 
			{
				int keySize    = rj.LegalKeySizes[0].MaxSize / 8;
				int minKeySize = rj.LegalKeySizes[0].MinSize / 8;
				int KeySkipSize = rj.LegalKeySizes[0].SkipSize / 8;
				if (sKey.Length > keySize) sTemp = sKey.Substring(0, keySize);
				else 
				{
					if ( sKey.Length > minKeySize ) 
						sTemp = sKey.PadRight( minKeySize + (sKey.Length - minKeySize + KeySkipSize - 1) / KeySkipSize * KeySkipSize, ' ');
							else sTemp = sKey.PadRight( minKeySize, ' ');
				}
			}
			else sTemp = sKey;

			System.Console.WriteLine("LenghtKey "+ sTemp.Length.ToString());
		
			byte[] byteKey = Encoding.ASCII.GetBytes( sTemp );
			return byteKey;
		}

		/// <summary>
		/// The IV is the first MinSize/8 characters of the key text, or the text space-padded to
		/// that length; that is 16 bytes for Rijndael, which matches the default 128-bit block.
		/// </summary>
		private byte[] GetLegalIVKey(string sKey) 
		{
			string sTemp;
			if (rj.LegalKeySizes.Length > 0)
			{
				int mimKeySize = rj.LegalKeySizes[0].MinSize / 8;
			
				if (sKey.Length > mimKeySize) 
				{
					sTemp = sKey.Substring(0, mimKeySize);
				}
				else sTemp = sKey.PadRight(mimKeySize, ' ');
			} 
			else sTemp = sKey.PadRight(16, ' ');

			System.Console.WriteLine("LenghtIVKey "+ sTemp.Length.ToString());
			byte[] byteKey = Encoding.ASCII.GetBytes(sTemp);
			return byteKey;
		}

		public string Decrypting(string Source) 
		{
			string Destination = "";
			MemoryStream ms = null;
			ICryptoTransform des = null;
			CryptoStream decStream = null;
			StreamReader sr = null;
			try 
			{
				// Expects Base64 text produced by Encrypting. The StreamReader then decodes the
				// decrypted bytes, which works for ASCII plaintext.
				byte[] Input = Convert.FromBase64String(Source);				
				ms = new MemoryStream(Input, 0, Input.Length);

				byte[] key = GetLegalKey(Key);
				byte[] IV = GetLegalIVKey(Key);
			
				des = rj.CreateDecryptor(key, IV);
				decStream = new CryptoStream(ms, des, CryptoStreamMode.Read);
				sr = new StreamReader(decStream);
				Destination = sr.ReadToEnd();
			}
			catch (Exception e) 
			{
				System.Console.WriteLine(e.Source + " " +  e.Message);
				throw;
			}
			finally 
			{
				if (sr != null) sr.Close();
				if (ms != null) ms.Close();
				if (des != null) des.Dispose();
				if (decStream != null) decStream.Close();
				ms = null;
				des = null;
				decStream = null;
			}

			return Destination;
		}
	}
}
