/*
 * Shows a paged carousel of promotions that advances by itself about every ten seconds, with an
 * arrow overlay when there is more than one promotion. PopulateLayout must run first to attach the
 * pager. UpdateData replaces the arrows and hands the widget to the pager. The pager's adapter
 * builds one ImageWidget per wrapped position and caches it. Touching the pager pushes back the
 * automatic advance.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Support.V4.View;
using Android.Views;
using FFImageLoading.Extensions;
using EvdaLor.DataModel;
using EvdaLor.Droid.Infrastructure;
using EvdaLor.Droid.Renderers.NativeCollections;
using EvdaLor.ViewModels.Widgets;
using Rect = Android.Graphics.Rect;
using Paint = Android.Graphics.Paint;
using FrameLayout = Android.Widget.FrameLayout;

namespace EvdaLor.Droid.Widgets.Shelves
{
	sealed class FeaturedWigetView : FrameLayout, ICellView
	{
		readonly FeaturedPager pager;
		ArrowsWiget arrows;

		public FeaturedWigetView(Context context) : base(context)
		{
			pager = new FeaturedPager(context);
		}

		sealed class FeaturedPager : ViewPager
		{
			FeaturedWidget widget;
			/// <summary>
			/// This is the earliest time an automatic scroll may happen. ScrollIfNeeded does
			/// nothing before it.
			/// </summary>
			DateTime updateTime = DateTime.Now.AddSeconds(9);

			public FeaturedPager(Context context) : base(context)
			{
				Adapter = new MyAdapter(context, this);
				LayoutParameters = new ViewGroup.LayoutParams(Const.RootPage.PanelWidth.ToPixels(), Const.RootPage.FeaturedHeight.ToPixels());
				// The first check runs at 10 s, while the deadline is 9 s away, so that check is
				// allowed to scroll.
				PostDelayed(ScrollIfNeeded, 10000);
			}

			public void SetWidget(FeaturedWidget widget)
			{
				this.widget = widget;
				((MyAdapter)Adapter).Items = widget.Data;
			}

			public override bool OnTouchEvent(MotionEvent e)
			{
				if (e.Action == MotionEventActions.Up || e.Action == MotionEventActions.Cancel)
				{
					// Releasing or cancelling a touch restarts the countdown and schedules a new
					// check. Any other action sets MaxValue, so checks that were already scheduled
					// do nothing while a finger is down.
					updateTime = DateTime.Now.AddSeconds(9);
					PostDelayed(ScrollIfNeeded, 10000);
				}
				else
				{
					updateTime = DateTime.MaxValue;
				}
				return base.OnTouchEvent(e);
			}

			void ScrollIfNeeded()
			{
				// Returning here without reposting ends that callback chain. This is how stale
				// scheduled checks die out.
				if (updateTime >= DateTime.Now)
					return;
				updateTime = DateTime.Now.AddSeconds(9);
				try
				{
					// The pre-increment writes the next index through CurrentItem, and the modulo
					// wraps past the last page. With 3 items on page 2 this gives 0. With no
					// items, the modulo by zero throws, the exception is swallowed, and the chain
					// stops.
					SetCurrentItem(++CurrentItem % Adapter.Count, true);
					PostDelayed(ScrollIfNeeded, 10000);
				}
				catch (Exception)
				{
				}
			}

			class MyAdapter : PagerAdapter
			{
				readonly Context context;
				readonly FeaturedPager pager;
				IList<Promotion> items;
				readonly Dictionary<int, ImageWidget> views = new Dictionary<int, ImageWidget>();

				public MyAdapter(Context context, FeaturedPager pager)
				{
					this.context = context;
					this.pager = pager;
				}

				public override bool IsViewFromObject(View view, Java.Lang.Object objectValue)
				{
					return view == objectValue;
				}

				public override int Count => Items?.Count ?? 0;

				public override int GetItemPosition(Java.Lang.Object objectValue)
				{
					// PositionNone makes the pager drop and recreate every page on
					// NotifyDataSetChanged, so new items appear.
					return PositionNone;
				}

				public IList<Promotion> Items
				{
					get { return items; }
					set
					{
						items = value;
						// The cache is emptied so views built for the previous items are never
						// reused.
						views.Clear();
						NotifyDataSetChanged();
					}
				}

				public override Java.Lang.Object InstantiateItem(ViewGroup container, int position)
				{
					// The cache is keyed by the wrapped position. A position beyond the item count
					// reuses that item's view.
					position %= Items.Count;
					ImageWidget view;
					if (!views.TryGetValue(position, out view))
					{
						var item = Items[position];
						view = new ImageWidget(context, Const.RootPage.PanelWidth.ToPixels(), Const.RootPage.FeaturedHeight.ToPixels(), true)
						{
							Command = pager.widget.NavigateToContentCommand,
							CommandParameter = item,
							Image = item.ImageUrl
						};
						view.LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
						views.Add(position, view);
					}
					container.AddView(view);
					return view;
				}

				public override void DestroyItem(ViewGroup container, int position, Java.Lang.Object objectValue)
				{
					// The removed view stays in the cache and is added again when its position
					// comes back.
					container.RemoveView((View)objectValue);
				}
			}
		}



		public void PopulateLayout()
		{
			AddView(pager);
			LayoutParameters = new ViewGroup.LayoutParams(Const.RootPage.PanelWidth.ToPixels(), Const.RootPage.FeaturedHeight.ToPixels());
		}

		public void UpdateData(object data)
		{
			var newWidget = (FeaturedWidget)data;
			if (arrows != null)
			{
				RemoveView(arrows);
				arrows = null;
			}
			// The arrows are added after the pager, so they draw above it.
			if (newWidget.Data.Count > 1)
				AddView(arrows = new ArrowsWiget(Context));
			pager.SetWidget(newWidget);
		}
	}
}
