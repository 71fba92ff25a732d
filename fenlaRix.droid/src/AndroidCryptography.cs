/*
 * Encrypts strings to bytes and back with an RSA key pair kept in the Android KeyStore under one
 * fixed alias. The constructor opens the keystore and creates the pair only when the alias is
 * missing, so later instances reuse the same key. Encrypt uses the public key from the stored
 * certificate, and Decrypt uses the private key, both with the same transformation. Null or empty
 * input throws; any other failure is reported to App Center Crashes and returned as an empty
 * result instead of an exception.
 */
using System;
using System.IO;
using System.Text;
using Android.Content;
using Android.Security;
using System.Collections.Generic;
using Java.Security;
using Java.Util;
using Java.Security.Spec;
using Javax.Security.Auth.X500;
using Javax.Crypto;
using Microsoft.AppCenter.Crashes;
using KeyStore = Java.Security.KeyStore;
using fenlarix.shared.Interfaces;

namespace fenlaRix.droid
{
	public class AndroidCryptography : ICryptography
	{
		private const string KEYSTORE_PROVIDER = "AndroidKeyStore";
		private const string KEYSTORE_KEY_ALIAS = "fenlarix_encryption";
		/// <summary>
		/// Encrypt and Decrypt must agree on this transformation. With PKCS#1 v1.5 padding, one RSA
		/// block holds at most the key length in bytes minus 11 bytes of plaintext.
		/// </summary>
		private const string KEYSTORE_KEY_TRANSFORMATION = "RSA/ECB/PKCS1Padding";

		private Context _context;
		private KeyStore _keyStore;

		public AndroidCryptography(Context context)
		{
			_context = context;
			_keyStore = KeyStore.GetInstance(KEYSTORE_PROVIDER);
			// The AndroidKeyStore provider has no backing file or password, so Load takes null
			// only to initialise it.
			_keyStore.Load(null);
			// Generation is guarded by ContainsAlias, so running this on every construction keeps
			// an existing key instead of replacing it.
			GenerateNewKeyPair();
		}

		void GenerateNewKeyPair()
		{
			// Generating as per this guide: https://developer.android.com/training/articles/keystore
			if (!_keyStore.ContainsAlias(KEYSTORE_KEY_ALIAS))
			{
				try
				{
					// The certificate is valid from now until one year later.
					Calendar start = Calendar.Instance;
					Calendar end = Calendar.Instance;
					end.Add(CalendarField.Year, 1);

					// The spec describes the self-signed certificate stored with the pair. Encrypt
					// later reads the public key back from this certificate.
					KeyPairGeneratorSpec spec = new KeyPairGeneratorSpec.Builder(_context)
								                      .SetAlias(KEYSTORE_KEY_ALIAS)
								                      .SetSubject(new X500Principal("CN=Fenlarix, O=AndroidAuthority"))
								                      .SetSerialNumber(Java.Math.BigInteger.One)
								                      .SetStartDate(start.Time)
								                      .SetEndDate(end.Time)
								                      .Build();

					KeyPairGenerator generator = KeyPairGenerator.GetInstance("RSA", "AndroidKeyStore");
					generator.Initialize(spec);

					// Generating with the AndroidKeyStore provider also stores the pair under the
					// alias, and that stored pair is what the other methods read back.
					KeyPair keyPair = generator.GenerateKeyPair();
				}
				catch (Exception e)
				{
					var attributes = new Dictionary<string, string> {
						{ "AndroidCryptography", "Could not create new key pair." },
						{ "Severity Level", "Error" }
					};
					// The error is reported but not rethrown, so construction still succeeds.
					// Encrypt and Decrypt then find no entry, fail inside their own try blocks and
					// return their empty results.
					Crashes.TrackError (e, attributes);
					Console.Write (e);
				}
			}
		}

		/**
         * Encrypts with the public key of the key pair stored in the Android KeyStore.
         * http://developer.android.com/training/articles/keystore.html
         */
		public byte[] Encrypt(string plainText)
		{
			// An empty string is rejected in the same way as null.
			if (String.IsNullOrEmpty(plainText))
			{
				throw new ArgumentNullException("plainText");
			}

			try
			{
				// The entry is read from the keystore on each call. The null protection parameter
				// means no password is used for the entry.
				KeyStore.PrivateKeyEntry privateKeyEntry = (KeyStore.PrivateKeyEntry)_keyStore.GetEntry(KEYSTORE_KEY_ALIAS, null);
				Cipher input = Cipher.GetInstance(KEYSTORE_KEY_TRANSFORMATION);
				input.Init(CipherMode.EncryptMode, privateKeyEntry.Certificate.PublicKey);

				using (var outputStream = new MemoryStream())
				{
					using (var cipherOutputStream = new Javax.Crypto.CipherOutputStream(outputStream, input))
					{
						cipherOutputStream.Write(Encoding.UTF8.GetBytes(plainText));
						// Closing the cipher stream finishes the cipher and writes the encrypted
						// block into outputStream, so it has to happen before ToArray reads the
						// bytes.
						cipherOutputStream.Close();
					}
					return outputStream.ToArray();
				}
			}
			catch (Exception e)
			{
				var attributes = new Dictionary<string, string> {
					{ "AndroidCryptography", "Could not encrypt data." },
					{ "Severity Level", "Critical" }
				};
				Crashes.TrackError (e, attributes);
				Console.Write (e);
				// An empty array marks failure, because valid input always produces ciphertext.
				return new byte[0];
			}
		}

		public string Decrypt(byte[] cipherText)
		{
			if (cipherText == null || cipherText.Length == 0)
			{
				throw new ArgumentNullException("cipherText");
			}

			try
			{
				KeyStore.PrivateKeyEntry privateKeyEntry = (KeyStore.PrivateKeyEntry)_keyStore.GetEntry(KEYSTORE_KEY_ALIAS, null);
				Cipher cipherInput = Cipher.GetInstance(KEYSTORE_KEY_TRANSFORMATION);
				cipherInput.Init(CipherMode.DecryptMode, privateKeyEntry.PrivateKey);

				using (var cipherTextStream = new MemoryStream(cipherText))
				{
					using (var cipherInputStream = new Javax.Crypto.CipherInputStream(cipherTextStream, cipherInput))
					{
						using (var plainTextStream = new MemoryStream())
						{
							int nextByte;
							// Read returns -1 at the end of the input. Bytes are copied one at a
							// time into the plaintext buffer.
							while (( nextByte = cipherInputStream.Read() ) != -1)
							{
								plainTextStream.WriteByte((byte)nextByte);
							}
							return Encoding.UTF8.GetString(plainTextStream.ToArray());
						}
					}
				}
			}
			catch (Exception e)
			{
				var attributes = new Dictionary<string, string> {
					{ "AndroidCryptography", "Could not decrypt data." },
					{ "Severity Level", "Critical" }
				};
				Crashes.TrackError (e, attributes);
				Console.Write (e);
				// An empty string can only mean failure here, because Encrypt refuses empty
				// plaintext.
				return "";
			}
		}
	}
}
