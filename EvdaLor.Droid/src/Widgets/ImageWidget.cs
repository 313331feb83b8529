/*
 * Shows a remote image loaded with Picasso, with a centered progress spinner over it and,
 * optionally, a FadeButton on top that receives this widget's Enabled, Command and
 * CommandParameter. Setting Image starts a load only when the URL changes. A successful load hides
 * the spinner, while a failed one records its URL so the next attach to a window retries it.
 */
using System;
using System.Windows.Input;
using Android.Content;
using Android.Views;
using Android.Widget;
using EvdaLor.Droid.Controls;
using Square.Picasso;

namespace EvdaLor.Droid.Widgets
{
    internal class ImageWidget : FrameLayout
    {
        private readonly bool transparency;
        private int downsampleWidthPt;
        private int downsampleHeightPt;
        private readonly ImageView imageView;
        private readonly FadeButton button;
        private readonly ProgressBar loader;
        /// <summary>
        /// URL of the latest failed load. It is cleared on success, on a new Image value and on
        /// Dispose, and only a non-blank value triggers a retry.
        /// </summary>
        private string lastErrorUrl;
        private string currentUrl;

        /// <summary>
        /// Child order is image at index 0, spinner at 1 and button last. The button is created
        /// even when needButton is false, so the command and Enabled members still have a target,
        /// but nothing is shown to tap.
        /// </summary>
        public ImageWidget(Context context, int downsampleWidthPt = 0, int downsampleHeightPt = 0, bool needButton = true) : base(context)
        {
            this.transparency = transparency;
            this.downsampleWidthPt = downsampleWidthPt;
            this.downsampleHeightPt = downsampleHeightPt;

            imageView = new ImageView(context);
            imageView.SetAdjustViewBounds(true);
            imageView.SetScaleType(ImageView.ScaleType.CenterCrop);


            button = new FadeButton(context);
            loader = new ProgressBar(context);

            AddView(imageView);
            AddView(loader, new LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent, GravityFlags.Center));
            if (needButton)
            {
                AddView(button);
            }
            SetClipChildren(false);
            SetClipToPadding(false);
        }

        /// <summary>
        /// The new sizes are read only by the next LoadImage, so the image already shown is not
        /// reloaded.
        /// </summary>
        public void SetDownsamplePt(int downsampleWidth, int downsampleHeight)
        {
            this.downsampleWidthPt = downsampleWidth;
            this.downsampleHeightPt = downsampleHeight;
        }

        public void InsertViewAboveImage(View view, FrameLayout.LayoutParams layoutParams)
        {
            // Index 1 puts the view just above the image and below the spinner and any button.
            AddView(view, 1, layoutParams);
        }

        public string Image
        {
            get { return currentUrl; }
            set
            {
                // Assigning the same URL again returns here without reloading, even after a failed
                // load.
                if (currentUrl == value)
                    return;
                currentUrl = value;
                lastErrorUrl = null;
                LoadImage(value);
            }
        }

        public override bool Enabled
        {
            get { return button.Enabled; }
            set { button.Enabled = value; }
        }

        public ICommand Command
        {
            set { button.Command = value; }
        }

        public object CommandParameter
        {
            set { button.CommandParameter = value; }
        }

        private void OnSuccess()
        {
            loader.Visibility = ViewStates.Invisible;
            lastErrorUrl = null;
        }

        private void OnError()
        {
            // The spinner stays visible after a failure.
            lastErrorUrl = currentUrl;
        }

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            // A load that failed earlier is retried each time the view is attached again.
            if (!String.IsNullOrWhiteSpace(lastErrorUrl))
            {
                LoadImage(lastErrorUrl);
            }
        }
        

        private void LoadImage(string path)
        {
            try
            {
                // Clearing the bitmap and showing the spinner first keeps the previous image off
                // screen while the new one loads.
                imageView.SetImageBitmap(null);
                loader.Visibility = ViewStates.Visible;



                // Resizing is skipped only when both sizes are zero; a single zero still takes the
                // resize branch.
                if (downsampleWidthPt == 0 && downsampleHeightPt == 0)
                {
                    Picasso.With(Context)
                       .Load(path)
                       .NoPlaceholder()
                       .Into(imageView, OnSuccess, OnError);
                }
                else
                {
                    Picasso.With(Context)
                       .Load(path)
                       .Resize(downsampleWidthPt, downsampleHeightPt)
                       .OnlyScaleDown()
                       .NoPlaceholder()
                       .CenterCrop()
                       .Into(imageView, OnSuccess, OnError);
                }
            }
            catch (Exception)
            {
            }
        }

        protected override void Dispose(bool disposing)
        {
            lastErrorUrl = null;
            base.Dispose(disposing);
        }
    }
}
