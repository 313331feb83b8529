/*
 * Choice between Width and Heihgt as the main dimension, numbered from zero.
 */
namespace EvdaLor.Controls
{
	public enum MainDimension
	{
		Width,
		Heihgt
	}
}
