/*
 * A native ViewGroup that hosts one FastCell's Forms view. Construction, rebinding and layout are
 * each posted to the main looper. They run on the UI thread after the current call returns, in the
 * order they were posted. viewCell and nativeView are set only when the constructor's post runs.
 * OnLayout converts pixel bounds to Forms units for the Forms layout and sizes the native view to
 * the same pixels.
 */
namespace EvdaLor.Droid.Renderers
{
    using Android.Content;
    using Android.OS;
    using Android.Views;
    using EvdaLor.Controls.Collections;
    using EvdaLor.Droid.Infrastructure;
    using EvdaLor.Droid.Renderers.NativeCollections;
    using Xamarin.Forms;
    using Xamarin.Forms.Platform.Android;

    internal class GridViewCellContainer : ViewGroup
    {
        private FastCell viewCell;
        private ViewGroup nativeView;

        /// <summary>
        /// Null until the constructor's posted action has run.
        /// </summary>
        public FastCell ViewCell => this.viewCell;

        public GridViewCellContainer(Context context, FastCell fastGridCell)
            : base(context)
        {
            using (var h = new Handler(Looper.MainLooper))
                h.Post(() =>
                {
                    this.viewCell = fastGridCell;
                    fastGridCell.PrepareCell(fastGridCell.BindingContext);                   
                    // The native ViewGroup of the cell's Forms view becomes this container's only
                    // child.
                    var renderer = fastGridCell.View.GetOrCreateRenderer();                    
                    this.nativeView = renderer.ViewGroup;
                    this.AddView(this.nativeView);                    
                });
        }

        /// <summary>
        /// Rebinds the existing cell to a new binding context with PrepareCell, on the UI thread.
        /// </summary>
        public void Update(object bindingContext)
        {
            using (var h = new Handler(Looper.MainLooper))
                h.Post(() =>
                {
                    this.viewCell.PrepareCell(bindingContext);
                });
        }

        protected override void OnLayout(bool changed, int l, int t, int r, int b)
        {            
            using (var h = new Handler(Looper.MainLooper))
                h.Post(() =>
                {
                    // The bounds arrive in pixels; FromPixels turns them into Forms units, so 300
                    // px at density 2 becomes 150.
                    var width = this.Context.FromPixels(r - l);
                    var height = this.Context.FromPixels(b - t);                
                    this.viewCell.View.Layout(new Rectangle(0, 0, width, height));
                    // The native child fills the container from its top-left corner, in pixels.
                    this.nativeView.Layout(0, 0, r - l, b - t);
                }); 
        }
    }
}
