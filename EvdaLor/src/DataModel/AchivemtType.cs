/*
 * Two kinds, Badge and Skin, with default numbering from zero.
 */
namespace EvdaLor.DataModel
{
    public enum AchivemtType
    {
		Badge,
		Skin
    }
}
