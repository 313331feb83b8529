/*
 * Draws a two-state toggle: a thumb image sized to half the control sits at the right edge when
 * checked and the left edge when not, while the background color marks the state. Clicks flip the
 * state and notify CheckedChanged listeners.
 */
using System;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace EvdaLor.Droid.Controls
{
	internal class MySwitch : FrameLayout, View.IOnClickListener
	{
		public MySwitch(Context context, int width) : base (context)
		{
			this.width = width / 2;

			thumbView = new ImageView (context);
			thumbView.SetImageResource (Resource.Drawable.login_pregl_select);
			thumbView.SetScaleType (ImageView.ScaleType.FitXy);
			AddView(thumbView, GetThumbParams(false));

			this.SetOnClickListener (this);
		}

		protected override void OnLayout(bool changed, int left, int top, int right, int bottom)
		{
			// Recomputed from the actual bounds, since the constructor's width argument may
			// differ; a control 200 pixels wide gives 100, so the thumb is 97 wide.
			width = (right - left) / 2;
			thumbView.LayoutParameters = GetThumbParams(IsChecked);

			base.OnLayout (changed, left, top, right, bottom);
		}

		private bool isChecked;

		private ImageView thumbView;

		private int width;

		public bool IsChecked
		{
			get { return isChecked; }
			set
			{
				// Setting IsChecked in code updates the visuals but raises no CheckedChanged; only
				// OnClick raises it.
				isChecked = value;
				this.SetBackgroundColor(value ? Themes.BlueNormalColor : Themes.WhitePressedColor);
				thumbView.LayoutParameters = GetThumbParams(isChecked);            
			}
		}

		public void OnClick (View view)
		{
			IsChecked = !IsChecked;
			Infrastructure.SoundPlayer.PlaySmoothButton();

		    CheckedChanged?.Invoke(this, IsChecked);
		}

		private LayoutParams GetThumbParams(bool active)
		{
			// Height -1 is MatchParent; the 3-pixel margins inset the thumb on every side.
			LayoutParams loginThumbParams = new LayoutParams(this.width - 3, -1, active ? GravityFlags.Right | GravityFlags.FillVertical : GravityFlags.Left | GravityFlags.FillVertical);
			loginThumbParams.LeftMargin = 3;
			loginThumbParams.TopMargin = 3;
			loginThumbParams.BottomMargin = 3;
			loginThumbParams.RightMargin = 3;
			
			return loginThumbParams;
		}

		public event EventHandler<bool> CheckedChanged; 
	}
}
