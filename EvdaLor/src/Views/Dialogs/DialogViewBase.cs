/*
 * Base for dialog views: an absolute layout sized to the shared dialog width and height, with a
 * themed background, parented to the main page, and exposing its binding context as a view model,
 * with empty show and close hooks for subclasses.
 */
using Autofac;
using EvdaLor.Const;
using EvdaLor.Mvvm;
using Xamarin.Forms;

namespace EvdaLor.Views.Dialogs
{
    public abstract class DialogViewBase : AbsoluteLayout, IView
    {
        protected DialogViewBase()
        {
            WidthRequest = DialogConstatnts.Width;
            HeightRequest = DialogConstatnts.Height;
            BackgroundColor = Themes.PageBackMediumColor;
            // This reads Application.Current.MainPage at construction time, so a dialog is only
            // parented if the main page is already set.
            Parent = Application.Current.MainPage;
        }


        public IViewModel ViewModel
        {
            // Returns null when the BindingContext is not an IViewModel.
            get { return BindingContext as IViewModel; }
            set { BindingContext = value; }
        }

        public bool FinalyClosed
        {
            get;
            set;
        }

        public virtual void OnShow ()
        {
            
        }

        public virtual void OnClose ()
        {
            
        }
    }
}
