/*
 * Builds a composite action button for a downloadable item, switching between one labelled button
 * and a resume-plus-delete pair, with an optional spinner over them. SetCommands stores the four
 * commands and wires the resume and delete icons. SetState then picks which layer is visible and,
 * for the labelled button, its command, colour and text. SetState reads the stored commands at the
 * moment it is called, so SetCommands must run first for the labelled button to receive them.
 * SetProcessing only toggles the spinner and leaves the current state as it is.
 */
using System.Windows.Input;
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Android.Widget;
using EvdaLor.Const;
using EvdaLor.Droid.Controls;
using EvdaLor.Droid.Infrastructure;
using EvdaLor.Localization;

namespace EvdaLor.Droid.Widgets.SingleCells
{
    sealed class DuwnloadButton : FrameLayout
    {
        public enum State
        {
            NotPurchased,
            None,
            Downloaded,
            Downloading,
            Paused
        }

        /// <summary>
        /// Both icons are shared by all instances and scaled once to IconHeight, 4% of
        /// SubPage.Width, keeping the aspect ratio: a 60x40 source at 20 px high becomes 30 px
        /// wide.
        /// </summary>
        private static readonly Bitmap DeleteBitmap;
        private static readonly Bitmap ResumeBitmap;
        private static readonly int IconHeight;

        private readonly TextButton normalButton;

        private readonly Controls.ImageButton deleteButton;
        private readonly Controls.ImageButton resumeButton;
        private readonly LinearLayout complexButtonLayout;

        private readonly ProgressBar processingView;

        private ICommand buyCommand;
        private ICommand pauseCommand;
        private ICommand downloadCommand;
        private ICommand deleteCommand;


        static DuwnloadButton()
        {
            IconHeight = (SubPage.Width * 0.04).ToPixels();

            float baseSize = (float)(IconHeight);

            using (var source = BitmapFactory.DecodeResource(Android.App.Application.Context.Resources, Resource.Drawable.trash_can_white))
                DeleteBitmap = Bitmap.CreateScaledBitmap(source, (int)(baseSize * source.Width / (double)source.Height), IconHeight, true);

            using (var source = BitmapFactory.DecodeResource(Android.App.Application.Context.Resources, Resource.Drawable.resume_white))
                ResumeBitmap = Bitmap.CreateScaledBitmap(source, (int)(baseSize * source.Width / (double)source.Height), IconHeight, true);
        }

        public DuwnloadButton(Context context) : base(context)
        {
            normalButton = new TextButton(context)
            {
                Typeface = Themes.Bold,
                Gravity = GravityFlags.Center
            };
            deleteButton = new Controls.ImageButton(context);
            resumeButton = new Controls.ImageButton(context);

            complexButtonLayout = new LinearLayout(context)
            {
                Orientation = Orientation.Horizontal
            };

            deleteButton.SetImageBitmap(DeleteBitmap);
            resumeButton.SetImageBitmap(ResumeBitmap);

            normalButton.SetBackgroundColor(Themes.GreenNormalColor);
            normalButton.SetTextColor(Themes.WhiteFontColor);
            normalButton.SetTextSize(ComplexUnitType.Dip, (float)Fonts.MediumFontSize);

            // Resume and delete split the width equally through a weight of 1 each, with a Spacing
            // gap between them.
            complexButtonLayout.AddView(resumeButton, new LinearLayout.LayoutParams(0, LayoutParams.MatchParent) { Weight = 1 });
            complexButtonLayout.AddView(Themes.GetSpaceView(context, Themes.Spacing, true));
            complexButtonLayout.AddView(deleteButton, new LinearLayout.LayoutParams(0, LayoutParams.MatchParent) { Weight = 1 });

            processingView = new ProgressBar(context) { Visibility = ViewStates.Gone };
            // The spinner side is 90% of 6% of SubPage.Width, just under the 6% button height the
            // library cell uses.
            var l = (SubPage.Width * 0.06 * 0.9).ToPixels();

            // Added in this order, the spinner is drawn above both button layers, at the left
            // edge.
            AddView(normalButton);
            AddView(complexButtonLayout);
            AddView(processingView,new LayoutParams(l,l,GravityFlags.Left | GravityFlags.CenterVertical));
        }

        public void SetProcessing(bool isProcessing)
        {
            processingView.Visibility = isProcessing ? ViewStates.Visible : ViewStates.Gone;
        }

        public void SetCommands(ICommand download, ICommand delete, ICommand pause, ICommand buy)
        {
            buyCommand = buy;
            downloadCommand = download;
            pauseCommand = pause;
            deleteCommand = delete;

            // Resume reuses the download command; pause is reached only through the labelled
            // button in the Downloading state.
            resumeButton.Command = downloadCommand;
            deleteButton.Command = deleteCommand;

            resumeButton.SetVisualStyle(Themes.BlueNormalColor, Themes.BluePressedColor);
            deleteButton.SetVisualStyle(Themes.GreyNormalColor, Themes.GreyPressedColor);
        }

        public void SetState(State state,bool enabled = true)
        {
            // Paused shows the resume/delete pair, and the enabled argument is not applied in this
            // branch.
            if (state == State.Paused)
            {
                normalButton.Visibility = ViewStates.Invisible;
                complexButtonLayout.Visibility = ViewStates.Visible;
            }
            else
            {
				normalButton.Enabled = enabled;
				
				// Invisible keeps both layers measured, so switching states leaves this view's
				// size unchanged.
				normalButton.Visibility = ViewStates.Visible;
				complexButtonLayout.Visibility = ViewStates.Invisible;

                // Each remaining state maps to a command, colour and label: NotPurchased to buy
                // and green, Downloading to pause and blue, Downloaded to delete and grey, None to
                // download and blue.
                if (state == State.NotPurchased)
                {
                    normalButton.Command = buyCommand;
                    normalButton.SetVisualStyle(Themes.GreenNormalColor, Themes.GreenPressedColor);
                    normalButton.Text = AppResources.Buy;
                }
                else if (state == State.Downloading)
                {
                    normalButton.Command = pauseCommand;
                    normalButton.SetVisualStyle(Themes.BlueNormalColor, Themes.BluePressedColor);
                    normalButton.Text = AppResources.Pause;
                }
                else if (state == State.Downloaded)
                {
                    normalButton.Command = deleteCommand;
                    normalButton.SetVisualStyle(Themes.GreyNormalColor, Themes.GreyPressedColor);
                    normalButton.Text = AppResources.Delete;
                }
                else if (state == State.None)
                {
                    normalButton.Command = downloadCommand;
                    normalButton.SetVisualStyle(Themes.BlueNormalColor, Themes.BluePressedColor);
                    normalButton.Text = AppResources.Download;
                }
            }
        }
    }
}
