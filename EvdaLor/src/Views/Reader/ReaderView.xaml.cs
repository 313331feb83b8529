/*
 * Shows a comment page over the reader whenever the bound comments view model becomes non-null,
 * and removes it when that value becomes null. The Comments bindable property is bound in the
 * constructor to the view model's PageCommentsViewModel, and its change handler runs the comment
 * view model's will/did show and hide hooks around ShowAsync and HideAsync. The comments field
 * holds the page now on screen. On phones the page slides in and out horizontally, and iOS adds a
 * black strip behind the carrier bar; other devices fade the page within oriented bounds.
 */
namespace EvdaLor.Views.Reader
{
	using System.CodeDom.Compiler;
	using System.Linq;
	using System.Threading.Tasks;

	using Xamarin.Forms;

	using EvdaLor.Const;
	using EvdaLor.Controls;
	using EvdaLor.Mvvm;
	using EvdaLor.Utils;
	using EvdaLor.Views.Widgets;
	using EvdaLor.ViewModels.Reader;

	/// <summary>
	/// Reader page.
	/// </summary>
	public partial class ReaderView
		: ModalPageView
	{
		#region Fields

		private CommentPage comments;
		private bool commentsShown;
		private readonly IDeviceScreenManager screenManager;

		#endregion
        
		#region Child views


		#endregion

		#region Bindable properties

		public static readonly BindableProperty CommentsProperty = BindableProperty.Create(
			nameof(Comments), typeof(object), typeof(ReaderView), null,
			propertyChanged: (bindable, oldValue, newValue) => ((ReaderView)bindable).OnCommentsPropertyChanged(newValue));

		/// <summary>
		/// Gets or sets the page comments.
		/// </summary>
		public object Comments
		{
			get { return this.GetValue(CommentsProperty); }
			set { this.SetValue(CommentsProperty, value); }
		}

		/// <summary>
		/// The hide branch runs first, so a null value tears down the current page before anything
		/// else happens.
		/// </summary>
		private async void OnCommentsPropertyChanged(object newValue)
		{
			if (newValue == null && this.comments != null)
			{
				this.comments.ViewModel.OnWillHide();

				this.screenManager.HideCarrier();
				await this.HideAsync(this.comments);

                this.comments.ViewModel.OnDidHide();
                this.comments = null;

				this.screenManager.UnlockOrientation();
			}

			// A page is created only when none is shown, so a new non-null value arriving while a
			// page is open keeps the old page.
			if (newValue != null && this.comments == null)
			{
				this.screenManager.ShowCarrier();

				if (General.IsPhone)
				{
					// Phones stay locked to portrait while comments are open; UnlockOrientation in
					// the hide branch releases the lock.
					this.screenManager.ForceLockOrientation(ScreenOrientation.Portrait);
				}

				this.comments = new CommentPage {BindingContext = newValue};
				this.comments.ViewModel.OnWillShow(isFirstTime: !this.commentsShown);
				await Task.Delay(10);
				await this.ShowAsync(this.comments);

				this.comments.ViewModel.OnDidShow();
				// Data is reloaded only after the page is fully shown.
				await this.comments.ViewModel.ReloadDataAysnc();
			}
		}

		/// <summary>
		/// Black backdrop placed behind the carrier area on iOS phones.
		/// </summary>
		private readonly BoxView iosBackView = new BoxView {Color = Color.Black};

		private Task ShowAsync(CommentPage page)
		{
			if (General.IsPhone)
			{
				// Starts one screen width to the left, off screen, so the TranslateTo to 0 below
				// slides it in over 250 ms.
				page.TranslationX = -General.Width;
                ((ISubPageViewModel)page.ViewModel).IsBackVisible = true;
                
				Device.OnPlatform(
					() => // iOS
					{
						// The backdrop spans the full width and the top CarrierHeight + 1 units,
						// and the page sits below it with height General.Height minus
						// CarrierHeight.
						this.RootLayout.Children.Add(
							this.iosBackView,
							new Rectangle(0, 0, 1, General.CarrierHeight + 1),
							AbsoluteLayoutFlags.WidthProportional);
						this.RootLayout.Children.Add(
							page,
							new Rectangle(0, General.CarrierHeight, 1, General.Height - General.CarrierHeight),
							AbsoluteLayoutFlags.WidthProportional);
					},
					() => // Android
					{
						this.RootLayout.Children.Add(
							page,
							new Rectangle(0, 0, 1, 1),
							AbsoluteLayoutFlags.All);
					});

				return page.TranslateTo(0, 0, 250, Easing.CubicIn);
			}

			// Starts nearly transparent and fades to full opacity over 250 ms.
			page.Opacity = 0.01;

			page.SetValue(
				OrientedAbsoluteLayout.PortraitBoundsProperty,
				RootPage.PortraitChildPageBounds);
			page.SetValue(
				OrientedAbsoluteLayout.LandscapeBoundsProperty,
				RootPage.LandscapeChildPageBounds);

			this.RootLayout.Children.Add(page);
			return page.FadeTo(1, 250, Easing.CubicIn);
		}

		private async Task HideAsync(CommentPage page)
		{
			if (General.IsPhone)
			{
				await page.TranslateTo(
					General.Width,
					0,
					250,
					Easing.CubicIn);
			}
			else
			{
				await page.FadeTo(
					0,
					250,
					Easing.CubicIn);
			}

			// Removal waits for the exit animation, so the page stays visible while it moves or
			// fades out.
			this.RootLayout.Children.Remove(this.comments);

			if (General.IsPhone)
			{
				Device.OnPlatform(
					() => // iOS
					{
						this.RootLayout.Children.Remove(this.iosBackView);
					},
					null,
					null);
			}
		}

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="ReaderView"/> class.
		/// </summary>
		public ReaderView()
		{
			this.screenManager = DependencyService.Get<IDeviceScreenManager>();

			this.InitializeComponent();

			// Expects a ReaderViewModel as binding context.
			this.SetBinding(CommentsProperty, (ReaderViewModel vm) => vm.PageCommentsViewModel);
		}

		#endregion

		#region Mehtods

		#region Overrides

		/// <summary>
		/// Invoked whenever the page is about to disappear.
		/// </summary>
		protected override void OnDisappearing()
		{
			// The review editor loses focus before the page disappears.
			this.ReviewControl.UnfocusEditor();

			base.OnDisappearing();
		}

		#endregion

		#endregion
	}
}
