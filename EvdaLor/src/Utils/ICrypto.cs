/*
 * Contract with Encrypt and Decrypt methods, each taking and returning a string.
 */
namespace EvdaLor.Utils
{
	public interface ICrypto
	{
		string Encrypt(string source);

		string Decrypt(string source);
	}
}
