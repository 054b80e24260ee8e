using UnityEngine;
using System.Security.Cryptography;

/// <summary>
/// Simple helper class for encrypting and decrypting data
/// </summary>
public static class EncryptionUtils
{
	/// <summary>
	/// 32 bytes selects AES-256. Encrypt and Decrypt must use the same key.
	/// </summary>
	static readonly byte[] k_aesKey = 
	{
		0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00,
		0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00
	};

	///<summary>
	/// Encrypts binary data using AES encryption
	/// </summary>
	public static byte[] Encrypt( byte[] in_data )
	{
		RijndaelManaged aes = new RijndaelManaged();
		aes.Key = k_aesKey;
		aes.Mode = CipherMode.CBC;
		aes.Padding = PaddingMode.PKCS7;
		// A new random IV is made on each call, so the same input encrypts to different output.
		aes.GenerateIV();

		ICryptoTransform encryptor = aes.CreateEncryptor();
		byte[] cipher = encryptor.TransformFinalBlock( in_data, 0, in_data.Length );

		// the iv is stored in front of the encrypted data so it can be decrypted again
		byte[] iv = aes.IV;
		// The layout is the 16-byte IV followed by the ciphertext. For example, 20 input bytes pad
		// to 32, giving 48 bytes in all.
		byte[] result = new byte[ iv.Length + cipher.Length ];
		System.Buffer.BlockCopy( iv, 0, result, 0, iv.Length );
		System.Buffer.BlockCopy( cipher, 0, result, iv.Length, cipher.Length );
		return result;
	}

	///<summary>
	/// Decrypts binary data using AES encryption
	/// </summary>
	public static byte[] Decrypt( byte[] in_data )
	{
		RijndaelManaged aes = new RijndaelManaged();
		aes.Key = k_aesKey;
		aes.Mode = CipherMode.CBC;
		aes.Padding = PaddingMode.PKCS7;

		// BlockSize is in bits, and 128 / 8 = 16 bytes matches the IV prefix that Encrypt writes.
		// Input shorter than that throws.
		int ivLength = aes.BlockSize / 8;
		byte[] iv = new byte[ ivLength ];
		System.Buffer.BlockCopy( in_data, 0, iv, 0, ivLength );
		aes.IV = iv;

		ICryptoTransform decryptor = aes.CreateDecryptor();
		return decryptor.TransformFinalBlock( in_data, ivLength, in_data.Length - ivLength );
	}
}
