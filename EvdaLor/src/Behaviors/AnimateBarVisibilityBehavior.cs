/*
 * Slides an element in or out by its own width or height, then toggles its visibility. The base
 * class decides when this runs and whether it animates. UpdateVisibilityOverride turns the chosen
 * direction into an offset, then either animates to it over 250 ms or jumps there. Showing starts
 * at the offset and moves to the resting position. Hiding moves from rest to the offset and only
 * then clears IsVisible, so the element stays visible while it slides out.
 */
using System;
using System.Threading.Tasks;

using Xamarin.Forms;

namespace EvdaLor.Behaviors
{
    public class AnimateBarVisibilityBehavior : VisibilityBehaviourBase
	{
		public static readonly BindableProperty DirectionProperty = BindableProperty.Create(
			propertyName: nameof(Direction),
			returnType: typeof(MoveDirection),
			declaringType: typeof(AnimateBarVisibilityBehavior),
			defaultValue: MoveDirection.Up,
			defaultBindingMode: BindingMode.OneWay);

		public MoveDirection Direction
		{
			get { return (MoveDirection)GetValue(DirectionProperty); }
			set { SetValue(DirectionProperty, value); }
		}

		public static readonly BindableProperty OutDirectionProperty = BindableProperty.Create(
			propertyName:nameof(OutDirection), 
			returnType:typeof(MoveDirection), 
			declaringType:typeof(AnimateBarVisibilityBehavior), 
			defaultValue:MoveDirection.Unspecified, 
			defaultBindingMode:BindingMode.OneWay);

		public MoveDirection OutDirection
		{
			get { return (MoveDirection)GetValue(OutDirectionProperty); }
			set { SetValue(OutDirectionProperty, value); }
		}

		public Easing Easing { get; set; }

		protected override async Task UpdateVisibilityOverride(VisualElement element, bool isVisible, bool shouldAnimate)
		{
			var dy = 0d;
			var dx = 0d;
			var y0 = 0;

			var direction = Direction;

			// OutDirection replaces Direction only when hiding, and only if it is set. For
			// example, Direction Up with OutDirection Down enters from above and leaves downward.
			if (!isVisible && OutDirection != MoveDirection.Unspecified)
			{
				direction = OutDirection;
			}
			
			// Offsets are the element's full size. Up on a bar 50 high gives dy = -50, which puts
			// it just above its resting spot. Unspecified leaves both offsets at zero, so the
			// element does not move.
			if (direction == MoveDirection.Right)
			{
				dx = element.Width;
			}
			if (direction == MoveDirection.Left)
			{
				dx = -element.Width;
			}
			if (direction == MoveDirection.Up)
			{
				dy = -element.Height;
			}
			if (direction == MoveDirection.Down)
			{
				// For Down the resting TranslationY is y0 = 1 rather than 0, and both branches
				// return to y0.
				y0 = 1;
				dy = element.Height;
			}

			if (isVisible)
			{
				element.TranslationX = dx;
				element.TranslationY = dy;
				element.IsVisible = true;

				if (shouldAnimate)
				{
					await element.TranslateTo(0, y0, 250, Easing ?? Easing.CubicOut);
				}
				else
				{
					element.TranslationX = 0;
					element.TranslationY = y0;
				}

			}
			else
			{
				element.TranslationX = 0;
				element.TranslationY = y0;

				if (shouldAnimate)
				{
					await element.TranslateTo(dx, dy, 250, Easing ?? Easing.CubicOut);
				}
				else
				{
					element.TranslationX = dx;
					element.TranslationY = dy;
				}
				element.IsVisible = false;

			}
		}
	}
}
