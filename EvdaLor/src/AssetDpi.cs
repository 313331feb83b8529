/*
 * Four asset density choices, numbered 0 to 3 in declared order.
 */
namespace EvdaLor
{
	public enum AssetDpi
	{
		Xhdpi,
		Xxdpi,
		Xxxdpi,
		XdpiiPad
	}
}
