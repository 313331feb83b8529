/*
 * Language choice where System is zero and the explicit languages are 1 and 2.
 */
namespace EvdaLor.DataModel
{
    public enum Language
    {
		System = 0,
		Russian = 1,
		English = 2
	}
}
