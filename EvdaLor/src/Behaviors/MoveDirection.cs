/*
 * Directions for sliding a bar; Unspecified as OutDirection means use Direction.
 */
using Xamarin.Forms;

namespace EvdaLor.Behaviors
{
	public enum MoveDirection
	{
		Unspecified = 0,
		Left = -2,
		Up = -1,
		Right = 2,
		Down = 1,
	}
}
