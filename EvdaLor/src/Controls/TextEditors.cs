/*
 * Adds bindable settings to three Xamarin.Forms text controls, and these classes mostly just store
 * them. ExtEntry and ExtEditor share the validity flag and the normal, active and error stroke
 * colours of ITextEditor, plus a plain stroke thickness. ExtSearchBar adds a border colour and
 * thickness. In ExtEntry, changing IsSearch rewrites ReturnType, and the Completed handler set up
 * in the constructor passes a finished entry on to OnSearchClicked, which runs Command. ExtEditor
 * turns on auto-sizing and gives outside code a public way to ask for a new measure.
 */
using System.Windows.Input;
using Xamarin.Forms;

namespace EvdaLor.Controls
{
	/// <summary>
	/// Single-line entry with the stroke colours of ITextEditor. With IsSearch the keyboard offers
	/// a search key, and pressing it (or completing the entry) runs Command.
	/// </summary>
	public class ExtEntry : Entry, ITextEditor
	{
		/// <summary>
		/// Defaults to true, so an entry counts as valid until something sets it to false.
		/// </summary>
		public static readonly BindableProperty IsValidProperty =
			BindableProperty.Create(nameof(IsValid), typeof(bool), typeof(ExtEntry), true);

		public static readonly BindableProperty NormalColorProperty =
			BindableProperty.Create(nameof(NormalColor), typeof(Color), typeof(ExtEntry), Color.Gray);

		public static readonly BindableProperty ActiveColorProperty =
			BindableProperty.Create(nameof(ActiveColor), typeof(Color), typeof(ExtEntry), Color.Black);

		public static readonly BindableProperty ErrorColorProperty =
			BindableProperty.Create(nameof(ErrorColor), typeof(Color), typeof(ExtEntry), Color.Red);

		/// <summary>
		/// The handler runs only when the value actually changes. True sets ReturnType to Search
		/// and false sets it to Default, overwriting any ReturnType given directly; a ReturnType
		/// set afterwards wins until IsSearch changes again.
		/// </summary>
		public static readonly BindableProperty IsSearchProperty =
			BindableProperty.Create(nameof(IsSearch), typeof(bool), typeof(ExtEntry), false,
				propertyChanged: (b, o, n) => ((ExtEntry) b).ReturnType = (bool) n ? ReturnType.Search : ReturnType.Default);

		/// <summary>
		/// This has no default value, so while Command is null the search key does nothing.
		/// </summary>
		public static readonly BindableProperty CommandProperty =
			BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(ExtEntry));

		public ExtEntry()
		{
			Completed += (sender, args) =>
			{
				// Without IsSearch, finishing the entry never runs Command. The handler stays
				// attached for the entry's whole life.
				if (IsSearch)
				{
					OnSearchClicked();
				}
			};
		}

		public bool IsValid
		{
			get { return (bool) GetValue(IsValidProperty); }
			set { SetValue(IsValidProperty, value); }
		}

		public Color NormalColor
		{
			get { return (Color) GetValue(NormalColorProperty); }
			set { SetValue(NormalColorProperty, value); }
		}

		public Color ActiveColor
		{
			get { return (Color) GetValue(ActiveColorProperty); }
			set { SetValue(ActiveColorProperty, value); }
		}

		public Color ErrorColor
		{
			get { return (Color) GetValue(ErrorColorProperty); }
			set { SetValue(ErrorColorProperty, value); }
		}

		/// <summary>
		/// A plain property, not a bindable one: styles and bindings cannot set it, and changing it
		/// raises no PropertyChanged.
		/// </summary>
		public float StrokeThikness { get; set; } = 1;

		public bool IsSearch
		{
			get { return (bool) GetValue(IsSearchProperty); }
			set { SetValue(IsSearchProperty, value); }
		}

		public ICommand Command
		{
			get { return (ICommand) GetValue(CommandProperty); }
			set { SetValue(CommandProperty, value); }
		}

		/// <summary>
		/// The keyboard's search key was pressed: runs Command.
		/// </summary>
		public void OnSearchClicked()
		{
			var command = Command;
			// Command is read once into a local. CanExecute and Execute both get a null parameter,
			// and a command that refuses leaves nothing to happen.
			if (command != null && command.CanExecute(null))
			{
				command.Execute(null);
			}
		}
	}

	/// <summary>
	/// Multi-line editor with the stroke colours of ITextEditor. MaxLines is the number of lines it
	/// grows to; CanHide tells whether the panel holding it may hide it.
	/// </summary>
	public class ExtEditor : Editor, ITextEditor
	{
		public static readonly BindableProperty IsValidProperty =
			BindableProperty.Create(nameof(IsValid), typeof(bool), typeof(ExtEditor), true);

		public static readonly BindableProperty NormalColorProperty =
			BindableProperty.Create(nameof(NormalColor), typeof(Color), typeof(ExtEditor), Color.Gray);

		public static readonly BindableProperty ActiveColorProperty =
			BindableProperty.Create(nameof(ActiveColor), typeof(Color), typeof(ExtEditor), Color.Black);

		public static readonly BindableProperty ErrorColorProperty =
			BindableProperty.Create(nameof(ErrorColor), typeof(Color), typeof(ExtEditor), Color.Red);

		/// <summary>
		/// Defaults to int.MaxValue, so there is no line limit unless one is set; this class only
		/// stores the value.
		/// </summary>
		public static readonly BindableProperty MaxLinesProperty =
			BindableProperty.Create(nameof(MaxLines), typeof(int), typeof(ExtEditor), int.MaxValue);

		public static readonly BindableProperty CanHideProperty =
			BindableProperty.Create(nameof(CanHide), typeof(bool), typeof(ExtEditor), true);

		public ExtEditor()
		{
			// TextChanges makes the editor measure itself again whenever its text changes, so it
			// grows line by line.
			AutoSize = EditorAutoSizeOption.TextChanges;
		}

		public bool IsValid
		{
			get { return (bool) GetValue(IsValidProperty); }
			set { SetValue(IsValidProperty, value); }
		}

		public Color NormalColor
		{
			get { return (Color) GetValue(NormalColorProperty); }
			set { SetValue(NormalColorProperty, value); }
		}

		public Color ActiveColor
		{
			get { return (Color) GetValue(ActiveColorProperty); }
			set { SetValue(ActiveColorProperty, value); }
		}

		public Color ErrorColor
		{
			get { return (Color) GetValue(ErrorColorProperty); }
			set { SetValue(ErrorColorProperty, value); }
		}

		public float StrokeThikness { get; set; } = 1;

		public int MaxLines
		{
			get { return (int) GetValue(MaxLinesProperty); }
			set { SetValue(MaxLinesProperty, value); }
		}

		public bool CanHide
		{
			get { return (bool) GetValue(CanHideProperty); }
			set { SetValue(CanHideProperty, value); }
		}

		/// <summary>
		/// Asks for a new measure, as the line count changed.
		/// </summary>
		public void Invalidate()
		{
			// InvalidateMeasure is protected, so this public wrapper lets code outside the editor
			// ask the layout to measure it again.
			InvalidateMeasure();
		}
	}

	/// <summary>
	/// SearchBar with a border, which the platform draws.
	/// </summary>
	public class ExtSearchBar : SearchBar
	{
		public static readonly BindableProperty BorderColorProperty =
			BindableProperty.Create(nameof(BorderColor), typeof(Color), typeof(ExtSearchBar), Color.Default);

		/// <summary>
		/// This thickness is an int defaulting to 0, unlike the float StrokeThikness of the other
		/// two controls.
		/// </summary>
		public static readonly BindableProperty BorderThicknessProperty =
			BindableProperty.Create(nameof(BorderThickness), typeof(int), typeof(ExtSearchBar), 0);

		public Color BorderColor
		{
			get { return (Color) GetValue(BorderColorProperty); }
			set { SetValue(BorderColorProperty, value); }
		}

		public int BorderThickness
		{
			get { return (int) GetValue(BorderThicknessProperty); }
			set { SetValue(BorderThicknessProperty, value); }
		}
	}
}
