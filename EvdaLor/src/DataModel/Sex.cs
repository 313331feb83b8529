/*
 * Sex values with fixed codes: Male is 0, Female is 1.
 */
namespace EvdaLor.DataModel
{
    public enum Sex
    {
		Male = 0,
		Female = 1
	}
}
