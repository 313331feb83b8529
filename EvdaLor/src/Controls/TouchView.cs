using System.Windows.Input;
using Xamarin.Forms;

namespace EvdaLor.Controls
{
	/// <summary>
	/// Tappable container. A tap runs Command with CommandParameter when CanExecute allows it.
	/// BackgroundColor is the pressed colour and NormalColor the resting colour, which an inner
	/// surface paints over the background until a touch begins; with NormalColor left at Default
	/// the background shows at rest too. Subclasses build their content in CreateContent, which
	/// runs once the subclass constructor has finished (on the first parenting, binding context
	/// or measure), so it may use fields the subclass sets.
	/// </summary>
	public class TouchView : ContentView
	{
		public static readonly BindableProperty CommandProperty =
			BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(TouchView));

		public static readonly BindableProperty CommandParameterProperty =
			BindableProperty.Create(nameof(CommandParameter), typeof(object), typeof(TouchView));

		public static readonly BindableProperty NormalColorProperty =
			BindableProperty.Create(nameof(NormalColor), typeof(Color), typeof(TouchView), Color.Default,
				propertyChanged: (b, o, n) => ((TouchView) b).UpdateColors());

		private readonly ContentView surface = new ContentView();
		private bool contentCreated;

		public TouchView()
		{
			Content = surface;

			var tap = new TapGestureRecognizer();
			tap.Tapped += (sender, args) => Execute();
			GestureRecognizers.Add(tap);
		}

		public ICommand Command
		{
			get { return (ICommand) GetValue(CommandProperty); }
			set { SetValue(CommandProperty, value); }
		}

		public object CommandParameter
		{
			get { return GetValue(CommandParameterProperty); }
			set { SetValue(CommandParameterProperty, value); }
		}

		public Color NormalColor
		{
			get { return (Color) GetValue(NormalColorProperty); }
			set { SetValue(NormalColorProperty, value); }
		}

		/// <summary>
		/// True between TouchBegan and TouchEnded or TouchCanceled.
		/// </summary>
		protected bool IsPressed { get; private set; }

		/// <summary>
		/// The view shown inside the touch area; null leaves it empty.
		/// </summary>
		protected virtual View CreateContent()
		{
			return null;
		}

		/// <summary>
		/// Touch start, as reported by a platform renderer.
		/// </summary>
		public void TouchBegan()
		{
			IsPressed = true;
			UpdateColors();
		}

		/// <summary>
		/// Touch released inside the view: counts as a tap.
		/// </summary>
		public void TouchEnded()
		{
			IsPressed = false;
			UpdateColors();
			Execute();
		}

		public void TouchCanceled()
		{
			IsPressed = false;
			UpdateColors();
		}

		/// <summary>
		/// Runs Command with CommandParameter if the command allows it.
		/// </summary>
		public void Execute()
		{
			var command = Command;
			var parameter = CommandParameter;
			if (command != null && command.CanExecute(parameter))
			{
				command.Execute(parameter);
			}
		}

		protected virtual void UpdateColors()
		{
			SetSurfaceColor(IsPressed ? Color.Transparent : NormalColor);
		}

		protected void SetSurfaceColor(Color color)
		{
			surface.BackgroundColor = color;
		}

		protected override void OnParentSet()
		{
			EnsureContent();
			base.OnParentSet();
		}

		protected override void OnBindingContextChanged()
		{
			EnsureContent();
			base.OnBindingContextChanged();
		}

		protected override SizeRequest OnMeasure(double widthConstraint, double heightConstraint)
		{
			EnsureContent();
			return base.OnMeasure(widthConstraint, heightConstraint);
		}

		private void EnsureContent()
		{
			if (contentCreated)
			{
				return;
			}
			contentCreated = true;
			UpdateColors();
			var view = CreateContent();
			if (view != null)
			{
				surface.Content = view;
			}
		}
	}

	/// <summary>
	/// An empty TouchView laid over other views to take their taps.
	/// </summary>
	public class FadeButton : TouchView
	{
	}

	/// <summary>
	/// Container whose content is set directly (in XAML); a tap runs Command with
	/// CommandParameter.
	/// </summary>
	public class TappedView : ContentView
	{
		public static readonly BindableProperty CommandProperty =
			BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(TappedView));

		public static readonly BindableProperty CommandParameterProperty =
			BindableProperty.Create(nameof(CommandParameter), typeof(object), typeof(TappedView));

		public TappedView()
		{
			var tap = new TapGestureRecognizer();
			tap.Tapped += (sender, args) =>
			{
				var command = Command;
				if (command != null && command.CanExecute(CommandParameter))
				{
					command.Execute(CommandParameter);
				}
			};
			GestureRecognizers.Add(tap);
		}

		public ICommand Command
		{
			get { return (ICommand) GetValue(CommandProperty); }
			set { SetValue(CommandProperty, value); }
		}

		public object CommandParameter
		{
			get { return GetValue(CommandParameterProperty); }
			set { SetValue(CommandParameterProperty, value); }
		}
	}
}
