/*
 * Shows the view model's image URLs as pages in a ViewPager, one image per page. MyAdapter keeps
 * one PageWiget per position in a dictionary and reuses it whenever the pager asks for that page
 * again. Setting Items calls NotifyDataSetChanged, and because GetItemPosition returns
 * PositionNone, every page is rebuilt with the new URLs. The Image setter on each page starts a
 * Picasso load and shows a spinner until the load succeeds.
 */
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Support.V4.View;
using Android.Views;
using Android.Widget;
using EvdaLor.Const;
using EvdaLor.Droid.Renderers.NativeViews.Base;
using EvdaLor.ViewModels.Main;
using FFImageLoading.Extensions;
using Java.Lang;
using Square.Picasso;
using AppConstants = EvdaLor.Const;
using PropertyChangedEventArgs = System.ComponentModel.PropertyChangedEventArgs;

[assembly: Xamarin.Forms.ExportRenderer(typeof(EvdaLor.Views.Main.SinglePreviewPageContent), typeof(EvdaLor.Droid.Renderers.NativeViews.SinglePreviewPageViewRenderer))]
namespace EvdaLor.Droid.Renderers.NativeViews
{
    internal class SinglePreviewPageViewRenderer
        : NativeContentViewRenderer<ViewPager, SinglePreviewViewModel>
    {
        #region Nested classes

    #pragma warning disable 659

        private class MyAdapter : PagerAdapter
        {
            private readonly Context context;
            private IList<string> items;
            /// <summary>
            /// Widgets stay in this dictionary after DestroyItem removes them from the pager, so a
            /// page that comes back reuses its widget and keeps its loaded image when the URL is
            /// unchanged.
            /// </summary>
            private readonly Dictionary<int, PageWiget> views = new Dictionary<int, PageWiget>();

            public MyAdapter(Context context)
            {
                this.context = context;
            }

            public override bool IsViewFromObject(View view, Object objectValue)
            {
                // InstantiateItem returns the widget itself as the page key, so a reference
                // comparison is enough to match a view to its key.
                return view == objectValue;
            }

            public override int Count => Items?.Count ?? 0;

            // Pages already shown are made again, so new items replace their images.
            public override int GetItemPosition(Java.Lang.Object objectValue)
            {
                return PositionNone;
            }

            public IList<string> Items
            {
                get { return items; }
                set
                {
                    items = value;
                    NotifyDataSetChanged();
                }
            }

            public override Object InstantiateItem(ViewGroup container, int position)
            {
                // Count equals Items.Count, so the pager only asks for positions below it and the
                // remainder leaves them unchanged; with 3 items, position 2 stays 2.
                position = position % Items.Count;
                PageWiget widget;
                var source = Items[position];
                if (!views.TryGetValue(position, out widget))
                {
                    widget = new PageWiget(context)
                    {
                        LayoutParameters = new ViewGroup.LayoutParams(-1, -1)
                    };
                    views.Add(position, widget);
                }

                // This runs for reused widgets as well as new ones, so after Items is replaced a
                // cached page takes the URL now at its position.
                widget.Image = source;

                container.AddView(widget);
                return widget;
            }

            public override void DestroyItem(ViewGroup container, int position, Object objectValue)
            {
                container.RemoveView((View) objectValue);
            }

            private sealed class PageWiget : FrameLayout
            {
                private readonly ImageView imageView;
                private string currentUrl;
                private readonly ProgressBar loader;

                public PageWiget(Context context)
                    : base(context)
                {
                    imageView = new ImageView(context);
                    imageView.SetScaleType(ImageView.ScaleType.CenterInside);
                    loader = new ProgressBar(context);

                    AddView(imageView);
                    AddView(loader, new LayoutParams(-2, -2, GravityFlags.Center));

                    SetClipChildren(false);
                    SetClipToPadding(false);
                }

                public string Image
                {
                    get { return currentUrl; }
                    set
                    {
                        // A repeated URL returns early, so rebinding a reused page neither clears
                        // its bitmap nor loads it again.
                        if (currentUrl == value) return;

                        currentUrl = value;
                        // The old bitmap is cleared and the spinner is shown before the load
                        // starts, so a slow load never shows the previous page's image.
                        imageView.SetImageBitmap(null);
                        loader.Visibility = ViewStates.Visible;

                        // A width of 0 lets Picasso keep the aspect ratio while scaling to the
                        // target height, and OnlyScaleDown leaves smaller images at their own
                        // size.
                        Picasso.With(Context)
                            .Load(currentUrl)
                            .Resize(0, AppConstants.General.Height.DpToPixels())
                            .OnlyScaleDown()
                            .NoPlaceholder()
                            .Into(imageView, OnSuccess, OnError);
                    }
                }

                private void OnSuccess()
                {
                    // Invisible rather than Gone keeps the spinner's space in the frame.
                    loader.Visibility = ViewStates.Invisible;
                }

                private void OnError()
                {
                }
            }
        }

    #pragma warning restore 659

        #endregion

        private MyAdapter adapter;

        protected override ViewPager CreateControl(Context context)
        {
            var pager = new ViewPager(context)
            {
                Adapter = adapter = new MyAdapter(context)
            };

            return pager;
        }

        protected override void OnViewModelChanged
            (SinglePreviewViewModel oldValue, SinglePreviewViewModel newValue)
        {
            // Images is read only here; OnViewModelPropertyChanged ignores property changes, so
            // the list is refreshed only when a new view model is assigned.
            adapter.Items = newValue.Images;
        }

        protected override void OnViewModelPropertyChanged
            (SinglePreviewViewModel viewModel, PropertyChangedEventArgs args)
        {
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            adapter = null;
        }
    }
}
