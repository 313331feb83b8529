/*
 * Xamarin.Forms view whose content comes entirely from its XAML markup, loaded at construction.
 */
using Autofac;
using EvdaLor.Models;
using EvdaLor.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace EvdaLor.Views.Widgets.Feed
{
    public partial class NoContentCell : ContentView
    {
        public NoContentCell()
        {
            // Builds the XAML-declared child elements; without this call the view stays empty.
            this.InitializeComponent();
        }
    }
}
