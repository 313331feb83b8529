/*
 * Enumerates receipt outcomes Empty, Success and Error, numbered from zero.
 */
namespace EvdaLor.Utils
{
	public enum ReceiptState
	{
		Empty,
		Success,
		Error
	}
}
