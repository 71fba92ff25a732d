/*
 * Encrypts a string into bytes and decrypts bytes back into a string.
 */
namespace fenlarix.shared.Interfaces
{
	public interface ICryptography
	{
		byte[] Encrypt(string plainText);

		string Decrypt(byte[] cipherText);
	}
}
