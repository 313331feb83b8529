/*
 * Builds the signed-in user's profile header: a background image, a character figure (skin image
 * with the avatar on top), text and icon buttons, a tappable nickname row, and a level badge
 * beside an experience bar. The constructor creates and styles the child views, PopulateLayout
 * attaches them at positions scaled from the width, and UpdateData binds the view model's commands
 * and copies the user data into the views. From then on the cell follows PropertyChanged on both
 * the view model and the current user data object, moving its subscription whenever UserData is
 * replaced; Dispose removes both handlers. CharacterView and ProgressBarView are the helper views
 * it composes.
 */
using System.ComponentModel;
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Android.Widget;
using EvdaLor.Const;
using EvdaLor.Droid.Controls;
using EvdaLor.Droid.Infrastructure;
using EvdaLor.Droid.Renderers.NativeCollections;
using EvdaLor.Mvvm;
using EvdaLor.ViewModels.Profile;
using FFImageLoading.Extensions;
using FFImageLoading.Work;
using Xamarin.Forms.Platform.Android;
using DataModel = EvdaLor.DataModel;
using Localization = EvdaLor.Localization;

namespace EvdaLor.Droid.Widgets.Profile
{
	class MyHeaderCell : FrameLayout, ICellView
	{
		readonly MyProfileViewModel viewModel;
		readonly MyImageViewAsync backgroundView;
		readonly TextButton skinButton;
		readonly TextButton badgeButton;
		readonly TextButton avatarButton;
		readonly IconButton settingsButton;
		readonly IconButton friendsButton;
		readonly IconButton adminMessagesButton;
		readonly TextView nickNameView;
		readonly ProgressBarView progressBar;
		readonly TextView levelView;
		readonly CharacterView characterView;
		readonly FrameLayout contentLayout;
		
		readonly int height;
		readonly int width;
		readonly int characterWidth;
		
		DataModel.MyUserData userData;
		/// <summary>
		/// Background URL last sent to the image loader, so UpdateSkin reloads the background only
		/// when it actually changes.
		/// </summary>
		string oldBack;

		public MyHeaderCell(Context context, MyProfileViewModel viewModel, int width, int height) : base(context)
		{
			this.viewModel = viewModel;
			this.width = width;
			this.height = height;

			contentLayout = new FrameLayout(context);

			// The character takes 42% of the cell width, e.g. width 1080 gives 453 px; its height
			// is that width divided by CharacterRatio.
			characterWidth = (int)(width * 0.42);

			backgroundView = new MyImageViewAsync(context);
			characterView = new CharacterView(context, characterWidth, (int)(characterWidth / EvdaLor.Const.Profile.CharacterRatio));

			// UpdateData removes and re-adds this handler, so repeated calls still leave exactly
			// one subscription.
			viewModel.PropertyChanged += OnViewModelPropertyChanged;

			backgroundView.SetScaleType(ImageView.ScaleType.FitXy);

			skinButton = new TextButton(context)
			{
				Typeface  = Themes.Bold,
				Gravity = GravityFlags.Center,
				Text = Localization.AppResources.ProfileSkin
			};
			skinButton.SetTextColor(Themes.DarkFontColor);
			skinButton.SetTextSize(ComplexUnitType.Sp, Fonts.MediumFontSize);
			skinButton.SetVisualStyle(Themes.WhiteNormalColor, Themes.WhitePressedColor);

			badgeButton = new TextButton(context)
			{
				Typeface  = Themes.Bold,
				Gravity = GravityFlags.Center,
				Text = Localization.AppResources.ProfileBage
			};
			badgeButton.SetTextColor(Themes.DarkFontColor);
			badgeButton.SetTextSize(ComplexUnitType.Sp, Fonts.MediumFontSize);
			badgeButton.SetVisualStyle(Themes.WhiteNormalColor, Themes.WhitePressedColor);

			avatarButton = new TextButton(context)
			{
				Typeface  = Themes.Bold,
				Gravity = GravityFlags.Center,
				Text = Localization.AppResources.ProfileAvatar
			};
			avatarButton.SetTextColor(Themes.DarkFontColor);
			avatarButton.SetTextSize(ComplexUnitType.Sp, Fonts.MediumFontSize);
			avatarButton.SetVisualStyle(Themes.WhiteNormalColor, Themes.WhitePressedColor);

		
			settingsButton = new IconButton(context);
			settingsButton.SetVisualStyle(Themes.WhiteNormalColor, Themes.WhitePressedColor);
			settingsButton.SetImageResource(Resource.Drawable.profile_setting_icon);

			friendsButton = new IconButton(context);
			friendsButton.SetVisualStyle(Themes.WhiteNormalColor, Themes.WhitePressedColor);
			friendsButton.SetImageResource(Resource.Drawable.profile_users);
			// Inner padding for the message icon is one sixth of the icon size used in
			// PopulateLayout: width 1080 gives (int)83.16 = 83, then 83 / 6 = 13 px.
			var p3 = (int) (width * 0.077) / 6;

			adminMessagesButton = new IconButton(context);
			adminMessagesButton.SetVisualStyle(Themes.WhiteNormalColor, Themes.WhitePressedColor);
			adminMessagesButton.SetImagePadding(p3, p3, p3, p3);
			adminMessagesButton.SetImageResource(Resource.Drawable.profile_message);

			nickNameView = new TextView(context)
			{
				Gravity = GravityFlags.Left | GravityFlags.CenterVertical,
				Typeface = Themes.Bold
			};
			nickNameView.SetTextColor(Themes.WhiteFontColor);
			nickNameView.SetTextSize(ComplexUnitType.Sp, Fonts.MediumFontSize);

			levelView = new TextView(context)
			{
				Gravity = GravityFlags.Center,
				Typeface = Themes.Bold
			};
			levelView.SetTextColor(Themes.WhiteFontColor);
			levelView.SetTextSize(ComplexUnitType.Sp, Fonts.MediumFontSize);
			// These colors come from the Xamarin.Forms application resources; the cast throws if a
			// key is missing or does not hold a Color.
			levelView.SetBackgroundColor(((Xamarin.Forms.Color)Xamarin.Forms.Application.Current.Resources["LevelColor"]).ToAndroid());

			progressBar = new ProgressBarView(context, Themes.WhiteFontColor, 
				((Xamarin.Forms.Color)Xamarin.Forms.Application.Current.Resources["ExpbarFilled"]).ToAndroid(),
				((Xamarin.Forms.Color)Xamarin.Forms.Application.Current.Resources["ExpbarEmpty"]).ToAndroid());
		}


		/// <summary>
		/// Call once, after construction and before UpdateData. Android refuses to add a view that
		/// already has a parent, and UpdateData needs nickNameView to be attached.
		/// </summary>
		public void PopulateLayout()
		{
			this.SetBackgroundColor(Android.Graphics.Color.Black);
			this.SetMinimumHeight(height);

			AddView(backgroundView, new FrameLayout.LayoutParams(LayoutParams.MatchParent, LayoutParams.MatchParent));
			// The background stretches to the whole cell, while the content keeps the fixed width
			// × height and is centered horizontally.
			AddView(contentLayout, new FrameLayout.LayoutParams(width, height, GravityFlags.CenterHorizontal));

			// Right gravity with RightMargin = width / 2 puts the character's right edge on the
			// center line, so it sits in the left half.
			contentLayout.AddView(characterView, new LayoutParams(characterWidth, (int)(characterWidth / EvdaLor.Const.Profile.CharacterRatio),
				GravityFlags.Bottom | GravityFlags.Right) { RightMargin = width / 2, BottomMargin = Themes.Spacing });

			// Every size and margin is a fraction of the width, so the layout scales with it;
			// width 1080 gives rows of 70 px, columns of 286 px and icons of 83 px.
			var rowDimension = (int)(width * 0.065);
			var columnDimension = (int)(width * 0.265);
			var iconDimension = (int)(width * 0.077);

			// Margins are measured from the bottom-left corner: avatar is highest, then badge,
			// then skin, and the icon row sits below them.
			contentLayout.AddView(badgeButton, new FrameLayout.LayoutParams(columnDimension, rowDimension, GravityFlags.Bottom | GravityFlags.Left)
			{ LeftMargin = (int) (width * 0.592), BottomMargin = (int)(width * 0.34) });
			
			contentLayout.AddView(skinButton, new FrameLayout.LayoutParams(columnDimension, rowDimension, GravityFlags.Bottom | GravityFlags.Left)
			{ LeftMargin = (int) (width * 0.592), BottomMargin = (int)(width * 0.209) });

			contentLayout.AddView(avatarButton, new FrameLayout.LayoutParams(columnDimension, rowDimension, GravityFlags.Bottom | GravityFlags.Left)
			{ LeftMargin = width / 2 + Themes.Spacing, BottomMargin = (int)(width * 0.471)});

			// The three icons share one bottom margin, and their left margins step by 0.131 ×
			// width.
			contentLayout.AddView(settingsButton, new FrameLayout.LayoutParams(iconDimension, iconDimension,
				GravityFlags.Bottom | GravityFlags.Left)
			{ LeftMargin = (int)(width * 0.515), BottomMargin = (int)(width * 0.066) });
			
			contentLayout.AddView(friendsButton, new FrameLayout.LayoutParams(iconDimension, iconDimension,
				GravityFlags.Bottom | GravityFlags.Left)
			{ LeftMargin = (int)(width * 0.646), BottomMargin = (int)(width * 0.066) });
			
			
			contentLayout.AddView(adminMessagesButton, new FrameLayout.LayoutParams(iconDimension, iconDimension,
				GravityFlags.Bottom | GravityFlags.Left)
			{ LeftMargin = (int) (width * 0.775), BottomMargin = (int) (width * 0.066) });

			
			// Tapping the row runs EditNicknameCommand. The edit icon sits at the left, and the
			// nickname is offset by the icon width plus spacing.
			var nickLayout = new FrameButton(Context) { Command = viewModel.EditNicknameCommand };
			
			var editView = new ImageView(Context);
			nickLayout.SetPadding(Themes.Spacing / 2, 0, Themes.Spacing/2, 0);
			editView.SetImageResource(Resource.Drawable.ic_mode_edit_white);

			nickNameView.SetMinimumWidth((int)(width * 0.044));
			nickLayout.AddView(editView, new LayoutParams((int) (width * 0.044), (int)(width*0.044), GravityFlags.Left | GravityFlags.CenterVertical));
			nickLayout.AddView(nickNameView, new LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent, GravityFlags.Left|GravityFlags.CenterVertical)
			{
				LeftMargin = (int)(width * 0.044) + Themes.Spacing
			});

			contentLayout.AddView(nickLayout, new LayoutParams(LayoutParams.WrapContent,
				LayoutParams.WrapContent,
				GravityFlags.CenterHorizontal | GravityFlags.Top) { TopMargin = Themes.Spacing/2 });


			contentLayout.AddView(progressBar, new LayoutParams((int)(width * 0.574), (int)(width * 0.05), GravityFlags.Left | GravityFlags.Top)
			{
				LeftMargin = (int)(width * 0.237),
				TopMargin = (int)(width * 0.113)
			});

			// The level square starts at 0.18 × width and is 0.064 wide, so it ends at 0.244 and
			// overlaps the left end of the bar, which starts at 0.237.
			contentLayout.AddView(levelView, new LayoutParams((int)(width * 0.064), (int)(width * 0.064), 
				GravityFlags.Left | GravityFlags.Top)
			{
				LeftMargin = (int)(width*0.18),
				TopMargin = (int)(width*0.106)
			});
		}

		/// <summary>
		/// The data argument is not read; every value comes from viewModel. Commands are assigned
		/// here on each call, not in the constructor.
		/// </summary>
		public void UpdateData(object data)
		{
			badgeButton.Command = viewModel.EditBageCommand;
			skinButton.Command = viewModel.EditSkinCommand;
			friendsButton.Command = viewModel.FriendsCommand;
			settingsButton.Command = viewModel.SettingsCommand;
			avatarButton.Command = viewModel.EditAvatarCommand;
			adminMessagesButton.Command = viewModel.AdminMessageCommand;

			if (viewModel.UserData != null)
			{
				// Detach from the previous user object first, so it no longer updates this cell
				// once it has been replaced.
				if (userData != null)
				{
					userData.PropertyChanged -= OnUserDataPropertyChanged;
				}
				userData = viewModel.UserData;
				userData.PropertyChanged += OnUserDataPropertyChanged;
				nickNameView.Text = viewModel.UserData?.Nickname;
				levelView.Text = viewModel.UserData.Level.ToString();
				progressBar.SetProgress(viewModel.UserData.LevelStartScore, viewModel.UserData.LevelEndScore, viewModel.UserData.Score);
			}

			// These run even when UserData is null, and pass null URLs on to CharacterView.
			UpdateAvatar();
			UpdateSkin();

			viewModel.PropertyChanged -= OnViewModelPropertyChanged;
			viewModel.PropertyChanged += OnViewModelPropertyChanged;

			// The nickname row wraps its content, so new text changes its width, and the parent
			// must lay out again to re-center it.
			nickNameView.Parent.RequestLayout();
		}

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
			if (disposing)
			{
				viewModel.PropertyChanged -= OnViewModelPropertyChanged;

				if (userData != null)
				{
					userData.PropertyChanged -= OnUserDataPropertyChanged;
				}
			}
		}

		/// <summary>
		/// The badge is drawn as part of the avatar, so a badge change refreshes the avatar.
		/// </summary>
		private void OnViewModelPropertyChanged(object sender, PropertyChangedEventArgs args)
		{
			if (args.PropertyName == nameof(MyProfileViewModel.Badge))
			{
				UpdateAvatar();
			}

			if (args.PropertyName == nameof(MyProfileViewModel.Skin))
			{
				UpdateSkin();
			}

			// The same swap as in UpdateData. When the new value is null, the old texts and
			// progress stay shown, but the avatar is still refreshed.
			if (args.PropertyName == nameof(MyProfileViewModel.UserData))
			{
				if (userData != null)
				{
					userData.PropertyChanged -= OnUserDataPropertyChanged;
				}
				
				userData = viewModel.UserData;
				UpdateAvatar();
				
				if (userData != null)
				{
					nickNameView.Text = userData.Nickname;
					levelView.Text = userData.Level.ToString();
					progressBar.SetProgress(userData.LevelStartScore, userData.LevelEndScore, userData.Score);
					
					userData.PropertyChanged += OnUserDataPropertyChanged;
				}

				nickNameView.Parent.RequestLayout();
			}
		}

		/// <summary>
		/// Only Nickname is followed here. Level and score changes show only when UserData is
		/// replaced or UpdateData runs again.
		/// </summary>
		private void OnUserDataPropertyChanged(object sender, PropertyChangedEventArgs args)
		{
			var s = (DataModel.MyUserData) sender;
			if (args.PropertyName == nameof(DataModel.MyUserData.Nickname))
			{
				nickNameView.Text = s.Nickname;
			}
		}

		/// <summary>
		/// The skin URL is always passed on, and CharacterView skips repeats itself. The background
		/// is reloaded only when its URL differs from oldBack.
		/// </summary>
		void UpdateSkin()
		{
			characterView.SetSkin(viewModel.Skin?.SkinUrl);

			if (viewModel.Skin?.BackgroundUrl == oldBack) return;

			oldBack = viewModel.Skin?.BackgroundUrl;

			// Loads at the highest priority with no fade, downsampled to the cell width.
			FFImageLoadingExtensions.LoadImage(oldBack)
				.WithPriority((LoadingPriority)int.MaxValue)
				.FadeAnimation(false)
				.DownSample(width)
				.BeginLoadInto(backgroundView);
		}

		void UpdateAvatar()
		{
			characterView.SetAvatar(viewModel.UserData?.LargeAvatarUrl, viewModel.Badge?.Url);
		}
	}
	
	/// <summary>
	/// Lays the skin image across the bottom three quarters of its height and a square avatar, half
	/// the width, centered at the top. With width 453, the avatar is 226 px and its top margin is
	/// 22 px.
	/// </summary>
	sealed class CharacterView : FrameLayout
	{
		readonly int width;
		readonly AvatarWidget avatar;
		readonly MyImageViewAsync skin;

		string oldSkin;

		public CharacterView(Context context, int width, int height) : base(context)
		{
			this.width = width;

			avatar = new AvatarWidget(context);
			skin = new MyImageViewAsync(context);
			
			this.AddView(skin, new LayoutParams(width, (height * 3) / 4, GravityFlags.Bottom));
			this.AddView(avatar, new LayoutParams(width / 2, width / 2, GravityFlags.CenterHorizontal | GravityFlags.Top) { TopMargin = width / 20 });
		}

		public void SetAvatar(string avatarUrl, string badgeUrl)
		{
			avatar.SetData(avatarUrl, badgeUrl, true, width.PixelsToDp() / 15, Color.White);
		}

		public void SetSkin(string skinUrl)
		{
			// Skips reloading when the same skin URL is set again.
			if (oldSkin == skinUrl) return;

			oldSkin = skinUrl;
			FFImageLoadingExtensions.LoadImage(skinUrl, true)
				.WithPriority((LoadingPriority)int.MaxValue)
				.FadeAnimation(false)
				.DownSample(width)
				.BeginLoadInto(skin);
		}
	}
	
	/// <summary>
	/// Shows an experience bar: its background is the incomplete color, a left-aligned view of the
	/// complete color covers the achieved fraction of its width, and the text reads "current /
	/// max".
	/// </summary>
	sealed class ProgressBarView : FrameLayout
	{
		readonly TextView textView;
		readonly View completeView;

		double progress;

		public ProgressBarView(Context context, Color textColor, Color complete, Color incomplete) : base(context)
		{
			SetBackgroundColor(incomplete);

			completeView = new View(context);
			completeView.SetBackgroundColor(complete);

			textView = new TextView(context)
			{
				Gravity = GravityFlags.Center | GravityFlags.Left,
				Typeface = Themes.Bold
			};
			textView.SetTextColor(textColor);
			textView.SetTextSize(ComplexUnitType.Sp, Fonts.MediumFontSize);

			AddView(completeView, new LayoutParams(0, LayoutParams.MatchParent, GravityFlags.Left));
			AddView(textView, new LayoutParams(LayoutParams.WrapContent, LayoutParams.MatchParent, GravityFlags.Center));
		}

		public void SetProgress(double minValue, double maxValue, double currentValue)
		{
			var space = maxValue - minValue;
			var curSpace = currentValue - minValue;

			// Example: min 100, max 200, current 150 gives 50 / 100 = 0.5. When min equals max,
			// the result is NaN or infinity and the method returns, leaving the previous bar and
			// text.
			progress = curSpace / space;

			if (double.IsNaN(progress) || double.IsInfinity(progress)) return;

			// Width is 0 until the bar has been laid out, so the first call may set 0; OnLayout
			// applies the stored fraction again once the size is known.
			completeView.LayoutParameters.Width = (int)(Width * progress);
			textView.Text = $"{currentValue} / {maxValue}";

			RequestLayout();
		}

		/// <summary>
		/// Recomputes the filled width from the stored fraction whenever the bounds change, because
		/// SetProgress may have run before the bar had a size.
		/// </summary>
		protected override void OnLayout(bool changed, int left, int top, int right, int bottom)
		{
			base.OnLayout(changed, left, top, right, bottom);
			
			if (!changed || double.IsNaN(progress) || double.IsInfinity(progress)) return;


			completeView.LayoutParameters.Width = (int)(Width * progress);

			RequestLayout();
		}
	}
}
