/*
 * Views that layer a user's avatar and badge images, with CharacterView adding a skin image behind
 * them. Each bindable property's change callback writes straight into a private Image child. The
 * avatar image instead takes the first of its URL, the placeholder and a default from General, so
 * UpdateAvatar reruns when either of the first two changes. AvatarImages turns a URL string into
 * an ImageSource, or into null when the string is empty.
 */
using EvdaLor.Const;
using Xamarin.Forms;

namespace EvdaLor.Controls
{
	/// <summary>
	/// A user's avatar (an image URL) with their badge (an image URL) at the lower right; without
	/// an avatar AvatarPlaceholder shows.
	/// </summary>
	public class SmallAvatarView : ContentView
	{
		public static readonly BindableProperty AvatarProperty =
			BindableProperty.Create(nameof(Avatar), typeof(string), typeof(SmallAvatarView), null,
				propertyChanged: (b, o, n) => ((SmallAvatarView) b).UpdateAvatar());

		/// <summary>
		/// The placeholder matters only while Avatar is null or empty, but UpdateAvatar reruns to
		/// apply it.
		/// </summary>
		public static readonly BindableProperty AvatarPlaceholderProperty =
			BindableProperty.Create(nameof(AvatarPlaceholder), typeof(ImageSource), typeof(SmallAvatarView), null,
				propertyChanged: (b, o, n) => ((SmallAvatarView) b).UpdateAvatar());

		/// <summary>
		/// A null or empty URL clears the badge, because FromUrl then returns null.
		/// </summary>
		public static readonly BindableProperty BadgeProperty =
			BindableProperty.Create(nameof(Badge), typeof(string), typeof(SmallAvatarView), null,
				propertyChanged: (b, o, n) => ((SmallAvatarView) b).badgeImage.Source = AvatarImages.FromUrl((string) n));

		private readonly Image avatarImage = new Image { Aspect = Aspect.AspectFill };
		private readonly Image badgeImage = new Image { Aspect = Aspect.AspectFit };

		public SmallAvatarView()
		{
			Padding = 0;
			var layout = new AbsoluteLayout();
			// With flags All the rectangle is proportional: the avatar covers the view, and the
			// badge is 40% of its width and height, with its right and bottom edges on the view's
			// edges (position 1 aligns the far edge).
			layout.Children.Add(avatarImage, new Rectangle(0, 0, 1, 1), AbsoluteLayoutFlags.All);
			layout.Children.Add(badgeImage, new Rectangle(1, 1, 0.4, 0.4), AbsoluteLayoutFlags.All);
			Content = layout;
			// Property-changed callbacks do not run for default values, so this call shows
			// General.DefaultAvatarSmall before any binding.
			UpdateAvatar();
		}

		public string Avatar
		{
			get { return (string) GetValue(AvatarProperty); }
			set { SetValue(AvatarProperty, value); }
		}

		public ImageSource AvatarPlaceholder
		{
			get { return (ImageSource) GetValue(AvatarPlaceholderProperty); }
			set { SetValue(AvatarPlaceholderProperty, value); }
		}

		public string Badge
		{
			get { return (string) GetValue(BadgeProperty); }
			set { SetValue(BadgeProperty, value); }
		}

		private void UpdateAvatar()
		{
			// Example: Avatar "" with no placeholder gives General.DefaultAvatarSmall; a
			// placeholder, once set, wins over the default.
			avatarImage.Source = AvatarImages.FromUrl(Avatar) ?? AvatarPlaceholder ?? General.DefaultAvatarSmall;
		}
	}

	/// <summary>
	/// Avatar with badge as shown beside a review or comment being written.
	/// </summary>
	public class AvatarView : SmallAvatarView
	{
	}

	/// <summary>
	/// A user's full character: the skin image behind the avatar, with the badge at the lower
	/// right. Without an avatar AvatarPlaceholder shows.
	/// </summary>
	public class CharacterView : ContentView
	{
		public static readonly BindableProperty AvatarProperty =
			BindableProperty.Create(nameof(Avatar), typeof(string), typeof(CharacterView), null,
				propertyChanged: (b, o, n) => ((CharacterView) b).UpdateAvatar());

		public static readonly BindableProperty AvatarPlaceholderProperty =
			BindableProperty.Create(nameof(AvatarPlaceholder), typeof(ImageSource), typeof(CharacterView), null,
				propertyChanged: (b, o, n) => ((CharacterView) b).UpdateAvatar());

		public static readonly BindableProperty BageProperty =
			BindableProperty.Create(nameof(Bage), typeof(string), typeof(CharacterView), null,
				propertyChanged: (b, o, n) => ((CharacterView) b).badgeImage.Source = AvatarImages.FromUrl((string) n));

		public static readonly BindableProperty SkinProperty =
			BindableProperty.Create(nameof(Skin), typeof(string), typeof(CharacterView), null,
				propertyChanged: (b, o, n) => ((CharacterView) b).skinImage.Source = AvatarImages.FromUrl((string) n));

		private readonly Image skinImage = new Image { Aspect = Aspect.AspectFit };
		private readonly Image avatarImage = new Image { Aspect = Aspect.AspectFill };
		private readonly Image badgeImage = new Image { Aspect = Aspect.AspectFit };

		public CharacterView()
		{
			Padding = 0;
			var layout = new AbsoluteLayout();
			// Children added later draw on top, so the order skin, avatar, badge sets the
			// layering.
			layout.Children.Add(skinImage, new Rectangle(0, 0, 1, 1), AbsoluteLayoutFlags.All);
			// The avatar is half the view's size and centred across; proportional Y 0.3 places its
			// top at 0.3 of the free height, 0.3 × 0.5 = 15% of the view's height.
			layout.Children.Add(avatarImage, new Rectangle(0.5, 0.3, 0.5, 0.5), AbsoluteLayoutFlags.All);
			layout.Children.Add(badgeImage, new Rectangle(1, 1, 0.3, 0.3), AbsoluteLayoutFlags.All);
			Content = layout;
			UpdateAvatar();
		}

		public string Avatar
		{
			get { return (string) GetValue(AvatarProperty); }
			set { SetValue(AvatarProperty, value); }
		}

		public ImageSource AvatarPlaceholder
		{
			get { return (ImageSource) GetValue(AvatarPlaceholderProperty); }
			set { SetValue(AvatarPlaceholderProperty, value); }
		}

		public string Bage
		{
			get { return (string) GetValue(BageProperty); }
			set { SetValue(BageProperty, value); }
		}

		public string Skin
		{
			get { return (string) GetValue(SkinProperty); }
			set { SetValue(SkinProperty, value); }
		}

		private void UpdateAvatar()
		{
			// Same fallback as SmallAvatarView, ending in the large default.
			avatarImage.Source = AvatarImages.FromUrl(Avatar) ?? AvatarPlaceholder ?? General.DefaultAvatarLarge;
		}
	}

	internal static class AvatarImages
	{
		/// <summary>
		/// Null for a missing URL; otherwise a URI image (absolute URL) or a file image.
		/// </summary>
		public static ImageSource FromUrl(string url)
		{
			// The cast uses ImageSource's implicit conversion from string.
			return string.IsNullOrEmpty(url) ? null : (ImageSource) url;
		}
	}
}
