/*
 * Shows the view model's image URLs as swipeable pages in a ViewPager. The renderer creates the
 * pager and its adapter in CreateControl and gives the adapter the Images list whenever a new view
 * model arrives. The adapter keeps one page widget per index for its whole life and re-adds it on
 * instantiate. Each widget loads its URL with Picasso while a centered progress bar shows. Because
 * every page is reported as changed, the pager rebuilds the visible pages when the list is
 * replaced.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Android.Content;
using Android.Support.V4.View;
using Android.Views;
using Android.Widget;
using EvdaLor.Droid.Renderers.NativeViews;
using EvdaLor.Droid.Renderers.NativeViews.Base;
using EvdaLor.ViewModels.Main;
using Square.Picasso;

[assembly: Xamarin.Forms.ExportRenderer(typeof(EvdaLor.Views.Main.NewsPreviewPageContent), typeof(NewsPreviewPageRenderer))]

namespace EvdaLor.Droid.Renderers.NativeViews
{
	internal class NewsPreviewPageRenderer : NativeContentViewRenderer<Android.Support.V4.View.ViewPager, NewsPreviewViewModel>
	{
		private class MyAdapter : PagerAdapter
		{
			private readonly Context context;
			private IList<string> items;
			/// <summary>
			/// Widgets keyed by item index; entries are never removed, so a page scrolled away and
			/// back reuses the same widget.
			/// </summary>
			private readonly Dictionary<int, PageWiget> views = new Dictionary<int, PageWiget>();

			public MyAdapter(Context context)
			{
				this.context = context;
			}

			public override bool IsViewFromObject(View view, Java.Lang.Object objectValue)
			{
				// InstantiateItem returns the widget itself as the page key, so the key and the
				// view are compared directly.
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
				get => items;
				set
				{
					items = value;
					NotifyDataSetChanged();
				}
			}

			public override Java.Lang.Object InstantiateItem(ViewGroup container, int position)
			{
				position %= Items.Count;
				if (!views.TryGetValue(position, out PageWiget widget))
				{
					widget = new PageWiget(context);
					// -1 is MatchParent, so each page fills the pager in both directions.
					widget.LayoutParameters = new ViewGroup.LayoutParams(-1, -1);
					views.Add(position, widget);
				}

				// The Image setter ignores an unchanged URL, so reusing a cached widget does not
				// reload its picture.
				widget.Image = Items[position];
				container.AddView(widget);
				return widget;
			}

			public override void DestroyItem(ViewGroup container, int position, Java.Lang.Object objectValue)
			{
				// The widget is only detached from the pager and stays in the cache.
				container.RemoveView((View) objectValue);
			}

			private sealed class PageWiget : FrameLayout
			{
				private readonly ImageView imageView;
				private readonly ProgressBar loader;
				private string currentUrl;

				public PageWiget(Context context) : base(context)
				{
					imageView = new ImageView(context);
					imageView.SetScaleType(ImageView.ScaleType.CenterInside);
					loader = new ProgressBar(context);

					AddView(imageView);
					// The image fills the page, and the loader sits centered over it at its
					// natural size.
					AddView(loader, new LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent, GravityFlags.Center));

					SetClipChildren(false);
					SetClipToPadding(false);
				}

				public string Image
				{
					get => currentUrl;
					set
					{
						if (currentUrl == value) return;

						currentUrl = value;
						// The old picture is cleared and the loader is shown before the new load
						// starts, so an earlier image never sits under a new URL.
						imageView.SetImageBitmap(null);
						loader.Visibility = ViewStates.Visible;

						Picasso.With(Context).Load(currentUrl).NoPlaceholder().Into(imageView, OnSuccess, OnError);
					}
				}

				private void OnSuccess()
				{
					// The loader is hidden but still laid out, and it shows again when another URL
					// is set.
					loader.Visibility = ViewStates.Invisible;
				}

				private void OnError()
				{
				}
			}
		}

		private MyAdapter adapter;

		protected override ViewPager CreateControl(Context context)
		{
			var page = new ViewPager(context)
			{
				Adapter = adapter = new MyAdapter(context)
			};
			return page;
		}

		protected override void OnViewModelChanged(NewsPreviewViewModel oldValue, NewsPreviewViewModel newValue)
		{
			adapter.Items = newValue.Images;
		}

		/// <summary>
		/// Left empty, so the pages change only when a new view model is set.
		/// </summary>
		protected override void OnViewModelPropertyChanged(NewsPreviewViewModel viewModel, PropertyChangedEventArgs args)
		{
		}

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
			adapter = null;
		}
	}
}
