/*
 * Tablet list screen that shows one column in portrait and two side-by-side columns in landscape,
 * fed from a TabletViewModelInflater found in the view model's AllItemsCollection. Each layout
 * pass compares width with height, repositions the refreshable main column, shows or hides the
 * left column, then rebinds both recyclers to the matching inflater collections. ViewProvider
 * gives each template of a Forms DataTemplateSelector an integer id and builds native cell views
 * for registered ids. NativeContentViewRenderer is the shared renderer base: it creates the native
 * control once, tracks the element's view model and its PropertyChanged events, overlays a
 * ServerErrorWidget strip, and stops reacting after disposal.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Android.Content;
using Android.Support.V4.Widget;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using EvdaLor.Const;
using EvdaLor.Droid.Infrastructure;
using EvdaLor.Droid.Renderers.NativeCollections;
using EvdaLor.Mvvm;
using EvdaLor.Utils;
using static EvdaLor.Utils.ViewModelInflater;
using FrameLayout = Android.Widget.FrameLayout;
using RecyclerView = Android.Support.V7.Widget.RecyclerView;

namespace EvdaLor.Droid.Renderers.NativeViews.Base
{
    internal abstract class TabletComplexPageView<TViewModel> :
        NativeContentViewRenderer<FrameLayout, TViewModel>,
        SwipeRefreshLayout.IOnRefreshListener
        where TViewModel : class, IRefreshebleViewModel, IListPageViewModel, IViewModel
    {
        #region non-public exported constants

        /// <summary>
        /// Margin that centres two panels, since 2*offset + 2*PanelWidth + 2*Spacing equals
        /// LandscapeWidth. With LandscapeWidth 1000, PanelWidth 400 and Spacing 20 it is (1000 -
        /// 800 - 40) / 2 = 80 units before pixel conversion; the left column uses it as left margin
        /// and the landscape main column as right margin, leaving 2*Spacing between them.
        /// </summary>
        private readonly int panelOffset =
            ((General.LandscapeWidth - 2d * RootPage.PanelWidth - 2d * General.Spacing) / 2d).ToPixels();

        #endregion

        #region non-public fields

        private PageRecyclerView leftRecyclerView;
        private PageRecyclerView mainRecyclerView;
        private SwipeRefreshLayout mainLayout;

        private ViewProvider rightProvider;
        private ViewProvider leftProvider;

        /// <summary>
        /// Null until the first layout, so the first OnLayout always applies column params, and
        /// SetUpCollections binds nothing before then.
        /// </summary>
        private bool? lastIsPortrait;

        #endregion

        #region non-public members

        protected abstract ViewProvider CreateViewProvider(Context context);

        #endregion

        #region public interface

        /// <summary>
        /// Same refresh flow as ListPageView; only the main column sits inside the
        /// SwipeRefreshLayout.
        /// </summary>
        public async void OnRefresh()
        {
            if (Disposed)
            {
                return;
            }

            try
            {
                if (await ViewModel.RefreshCommand.ExecuteAsync())
                {
                    mainLayout.Refreshing = false;
                }
                else
                {
                    mainLayout.FakeRefresh(1000);
                }
            }
            catch (Exception ex)
            {
                if (!Disposed)
                    mainLayout.Refreshing = false;
                Logger.Debug(ex.ToString(), nameof(OnRefresh));
            }
        }

        #endregion

        #region native members

        /// <summary>
        /// Defaults to a second CreateViewProvider call, giving each column its own provider
        /// instance.
        /// </summary>
        protected virtual ViewProvider CreateLeftViewProvider(Context context)
        {
            return CreateViewProvider(context);
        }

        protected sealed override FrameLayout CreateControl(Context context)
        {
            rightProvider = CreateViewProvider(context);
            leftProvider = CreateLeftViewProvider(context);
            // Both providers are created before the recyclers that depend on them.
            leftRecyclerView = new PageRecyclerView(context, leftProvider, CreateLeftColumnItemDecoration());
            mainRecyclerView = new PageRecyclerView(context, rightProvider, CreateRightColumnItemDecoration());

            mainLayout = new SwipeRefreshLayout(context);
            mainLayout.AddView(mainRecyclerView, new ViewGroup.LayoutParams(ViewGroup.LayoutParams.FillParent, ViewGroup.LayoutParams.FillParent));
            mainLayout.SetOnRefreshListener(this);

            var layout = new FrameLayout(context);
            layout.SetPadding(0, 0, 0, 0);
            // The left column gets a fixed panel width, full height and panelOffset from the left
            // edge.
            layout.AddView(
                leftRecyclerView,
                new FrameLayout.LayoutParams(
                    RootPage.PanelWidth.ToPixels(),
                    ViewGroup.LayoutParams.FillParent,
                    GravityFlags.FillVertical | GravityFlags.Left)

                { LeftMargin = panelOffset });
            // Added without layout params here; OnLayout assigns them on the first pass.
            layout.AddView(mainLayout);
            return layout;
        }

        protected virtual RecyclerView.ItemDecoration CreateLeftColumnItemDecoration()
        {
            return new VerticalSpacingItemsDecoration(Themes.Spacing);
        }

        protected virtual RecyclerView.ItemDecoration CreateRightColumnItemDecoration()
        {
            return new VerticalSpacingItemsDecoration(Themes.Spacing);
        }

        protected override void OnLayout(bool changed, int l, int t, int r, int b)
        {
            // Portrait means narrower than tall for the bounds this view receives: 800x1200 is
            // portrait, 1200x800 landscape.
            var isPortrait = (r - l) < (b - t);
            // Params are reassigned only when the orientation flips, or on the first pass while
            // lastIsPortrait is null.
            if (isPortrait != lastIsPortrait)
            {
                if (isPortrait)
                {
                    // Portrait: a single panel-width column centred horizontally, with the left
                    // column gone.
                    mainLayout.LayoutParameters =
                        new FrameLayout.LayoutParams(
                            RootPage.PanelWidth.ToPixels(),
                            ViewGroup.LayoutParams.FillParent,
                            GravityFlags.CenterHorizontal | GravityFlags.FillVertical)
                        {
                            RightMargin = 0,
                        };

                    leftRecyclerView.Visibility = ViewStates.Gone;
                }
                else
                {
                    // Landscape: the main column is pinned right with panelOffset as margin,
                    // mirroring the left column.
                    mainLayout.LayoutParameters =
                        new FrameLayout.LayoutParams(
                            RootPage.PanelWidth.ToPixels(),
                            ViewGroup.LayoutParams.FillParent,
                            GravityFlags.FillVertical | GravityFlags.Right)
                        {
                            RightMargin = panelOffset,
                        };

                    leftRecyclerView.Visibility = ViewStates.Visible;
                }
            }

            lastIsPortrait = isPortrait;

            // Runs on every layout pass; the adapter ignores a collection it already holds, so
            // unchanged bindings cost nothing.
            SetUpCollections(ViewModel);

            Control.SetClipChildren(true);
            base.OnLayout(changed, l, t, r, b);
        }

        protected sealed override void OnViewModelChanged(TViewModel oldValue, TViewModel newValue)
        {
            // Before the first layout lastIsPortrait is null and this binds nothing; OnLayout
            // binds later.
            SetUpCollections(newValue);
            OnViewModelChangedOverride(oldValue, newValue);
        }

        protected virtual void OnViewModelChangedOverride(TViewModel oldValue, TViewModel newValue)
        {
        }

        protected sealed override void OnViewModelPropertyChanged(
            TViewModel viewModel,
            PropertyChangedEventArgs args)
        {
            if (args.PropertyName == nameof(IListPageViewModel.AllItemsCollection))
            {
                SetUpCollections(viewModel);
            }

            OnViewModelPropertyChangedOverride(viewModel, args.PropertyName);
        }

        protected virtual void OnViewModelPropertyChangedOverride(TViewModel viewModel, string propertyName)
        {
        }

        /// <summary>
        /// Same release order as ListPageView, covering both columns and both providers.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && !Disposed)
            {
                mainLayout?.SetOnRefreshListener(null);
                mainLayout?.Dispose();
                leftRecyclerView?.SetCollection(null);
                mainRecyclerView?.SetCollection(null);
                leftRecyclerView?.Dispose();
                mainRecyclerView?.Dispose();
                rightProvider?.Dispose();
                leftProvider?.Dispose();

                mainLayout = null;
                leftRecyclerView = null;
                mainRecyclerView = null;
                rightProvider = null;
                leftProvider = null;
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Non public methods

        private void SetUpCollections(TViewModel viewModel)
        {
            // Anything other than a TabletViewModelInflater, or no view model, yields null, which
            // clears both lists.
            var inflater = viewModel?.AllItemsCollection as TabletViewModelInflater;

            // Portrait shows the whole inflater in the main column; the hidden left column still
            // holds LeftInflater.
            if (lastIsPortrait == true)
            {
                leftRecyclerView.SetCollection(inflater?.LeftInflater);
                mainRecyclerView.SetCollection(inflater);
            }
            else if (lastIsPortrait == false)
            {
                // Landscape splits the items: LeftInflater in the left column, RightInflater in
                // the main column.
                leftRecyclerView.SetCollection(inflater?.LeftInflater);
                mainRecyclerView.SetCollection(inflater?.RightInflater);
            }
        }

        #endregion
    }

    /// <summary>
    /// Maps each template of a DataTemplateSelector to an integer id used as the RecyclerView view
    /// type, and builds native views for ids whose factories were registered.
    /// </summary>
    internal class ViewProvider : IDisposable
    {
        #region non-public fields

        private readonly Xamarin.Forms.DataTemplateSelector selector;
        /// <summary>
        /// Filled only through RegisterView; Dispose empties it.
        /// </summary>
        private readonly Dictionary<int, Func<Context, View>> viewFactories = new Dictionary<int, Func<Context, View>>();
        private readonly Dictionary<string, int> templateToIdMap = new Dictionary<string, int>();
        private readonly Dictionary<int, string> idTotemplateMap = new Dictionary<int, string>();

        #endregion

        #region Construction

        public ViewProvider(Xamarin.Forms.DataTemplateSelector selector)
        {
            this.selector = selector;

            // Ids follow enumeration order from 0, so templates Header and Row become 0 and 1; a
            // repeated template name makes Dictionary.Add throw ArgumentException.
            var i = 0;
            foreach (var template in TemplateHelper.GetAllTemplates(selector))
            {
                idTotemplateMap.Add(i, template);
                templateToIdMap.Add(template, i++);
            }
        }

        #endregion

        #region Public interface

        public View GetViewById(int id, Context context)
        {
            Func<Context, View> factoryMethod;
            if (!viewFactories.TryGetValue(id, out factoryMethod))
            {
                // Reached when the template behind a view type never had RegisterView called.
                throw new InvalidOperationException("View not registerd");
            }

            return factoryMethod(context);
        }

        public void RegisterView(string templateName, Func<Context, View> factoryMethod)
        {
            int id;
            if (!templateToIdMap.TryGetValue(templateName, out id))
            {
                throw new InvalidOperationException("Template doesn't exist");
            }

            // Registering the same template twice throws ArgumentException from Dictionary.Add.
            viewFactories.Add(id, factoryMethod);
        }

        public string GetTemplateNameById(int templateId)
        {
            // Throws KeyNotFoundException for an id not assigned in the constructor.
            return idTotemplateMap[templateId];
        }

        public int GetItemViewType(object item)
        {
            int id;

            // The selector picks a template for the item with no container, and TemplateHelper
            // maps that template back to its name, which must be one of the names enumerated at
            // construction.
            var template = selector.SelectTemplate(item, null);
            var propertyName = TemplateHelper.GetPropertyName(selector, template);

            if (!templateToIdMap.TryGetValue(propertyName, out id))
            {
                throw new InvalidOperationException("Template doesn't exist");
            }

            return id;
        }

        public void Dispose()
        {
            // Only the factories are cleared; the id maps stay, so GetItemViewType still works
            // while GetViewById throws.
            viewFactories.Clear();
        }

        #endregion
    }

    internal abstract class NativeContentViewRenderer<TNativeView, TViewModel> :
        Xamarin.Forms.Platform.Android.ViewRenderer<NativeContentView<TViewModel>, TNativeView>
        where TNativeView : View
        where TViewModel : class, IViewModel
    {
        #region non-public fields

        /// <summary>
        /// Overlay strip added once on top of the native control and laid out along the top edge.
        /// </summary>
        private EvdaLor.Droid.Widgets.ServerErrorWidget busyView;

        /// <summary>
        /// Set by Dispose; the callbacks below check it so events arriving after disposal do
        /// nothing.
        /// </summary>
        protected bool Disposed = false;
        protected TViewModel ViewModel;

        #endregion

        #region non-pulbic members

        protected abstract TNativeView CreateControl(Context context);

        protected abstract void OnViewModelChanged(TViewModel oldValue, TViewModel newValue);

        protected abstract void OnViewModelPropertyChanged(TViewModel viewModel, PropertyChangedEventArgs args);

        #endregion

        #region native members

        protected override void OnElementChanged(Xamarin.Forms.Platform.Android.ElementChangedEventArgs<NativeContentView<TViewModel>> e)
        {
            if (Disposed)
            {
                return;
            }

            base.OnElementChanged(e);

            // The native control is created only once per renderer, even when the element is
            // replaced.
            if (Control == null)
            {
                var view = CreateControl(Context);
                SetNativeControl(view);
            }

            if (busyView == null)
            {
                // Added after the native control, so it draws above it; its initial params give
                // way to the explicit measure and layout in OnLayout.
                busyView = new EvdaLor.Droid.Widgets.ServerErrorWidget(this.Context);
                this.AddView(busyView, new ViewGroup.LayoutParams(Themes.NormalButtonHeight, ViewGroup.LayoutParams.FillParent));
            }

            // A null NewElement clears the view model.
            UpdateViewModel(e.NewElement?.ViewModel);
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (Disposed)
            {
                return;
            }

            base.OnElementPropertyChanged(sender, e);

            // Only a BindingContext change can swap the view model, so other properties are
            // ignored.
            if (e.PropertyName != Xamarin.Forms.BindableObject.BindingContextProperty.PropertyName)
            {
                return;
            }

            UpdateViewModel(Element?.ViewModel);
        }

        protected Android.Views.View CreateByFormsView(Xamarin.Forms.View formsView)
        {
            // Parenting to Element places the Forms view in this element's tree, so it inherits
            // the element's binding context.
            formsView.Parent = Element;

            var formsViewContainer = new FormsViewContainer(this.Context, false);

            var nativeView = Xamarin.Forms.Platform.Android.Platform.CreateRenderer(formsView);

            formsViewContainer.Child = nativeView;
            // Links the Forms view to the renderer created for it.
            Xamarin.Forms.Platform.Android.Platform.SetRenderer(formsView, nativeView);

            return formsViewContainer;
        }

        protected override void OnLayout(bool changed, int l, int t, int r, int b)
        {
            if (Disposed)
            {
                return;
            }

            try
            {
                base.OnLayout(changed, l, t, r, b);

                // The strip is re-measured only when bounds change: exactly the renderer's width
                // and NormalButtonHeight tall, at the top.
                if (changed)
                {
                    busyView.Measure(
                        (r - l).MakeMeasureSpec(MeasureSpecMode.Exactly),
                        (Themes.NormalButtonHeight).MakeMeasureSpec(MeasureSpecMode.Exactly));

                    busyView.Layout(0, 0, r - l, Themes.NormalButtonHeight);
                }
            }
            catch (Exception ex)
            {
                // Layout exceptions are logged and not rethrown.
                Logger.Debug(ex.ToString(), nameof(OnLayout));
            }
        }

        #endregion

        #region Non-public methods

        private void UpdateViewModel(TViewModel newValue)
        {
            if (Disposed)
            {
                return;
            }

            try
            {
                var oldValue = ViewModel;

                // The old view model is unsubscribed so its events no longer reach this renderer.
                if (oldValue != null)
                {
                    oldValue.PropertyChanged -= OnViewModelPropertyChanged;
                }

                ViewModel = newValue;

                // The content stays hidden until cached data is initialised; a null view model
                // hides it too.
                Control.Visibility = (newValue != null && newValue.CachedDataInited) ? ViewStates.Visible : ViewStates.Gone;

                if (newValue != null)
                {
                    newValue.PropertyChanged += OnViewModelPropertyChanged;
                }

                // First argument is true only when ServerTimeout is true and IsBusy is false; the
                // second is HasInternet, false when there is no view model.
                this.busyView.SetState(((newValue as IViewModel)?.ServerTimeout == true) && ((newValue as IViewModel)?.IsBusy) == false, (newValue as IViewModel)?.HasInternet ?? false);

                // Subclasses are notified last, after subscription and visibility are in place;
                // any exception, a subclass's included, is logged and swallowed.
                OnViewModelChanged(oldValue, newValue);
            }
            catch (Exception ex)
            {
                Logger.Debug(ex.ToString(), nameof(UpdateViewModel));
            }
        }

        /// <summary>
        /// This overload matches PropertyChangedEventHandler and is the one subscribed; it updates
        /// the strip, then visibility, then calls the subclass overload.
        /// </summary>
        private void OnViewModelPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            if (Disposed)
            {
                return;
            }

            try
            {
                var viewModel = sender as TViewModel;

                if (args.PropertyName == nameof(IViewModel.IsBusy)
                    || args.PropertyName == nameof(IViewModel.ServerTimeout))
                {
                    this.busyView.SetState(((viewModel as IViewModel)?.ServerTimeout == true) && ((viewModel as IViewModel)?.IsBusy) == false, (viewModel as IViewModel)?.HasInternet ?? false);
                }

                // A zero Handle means the Java peer of Control is gone, so its visibility is not
                // touched.
                if (args.PropertyName == nameof(IViewModel.CachedDataInited) && Control != null && Control.Handle != IntPtr.Zero)
                {
                    Control.Visibility = (viewModel != null && viewModel.CachedDataInited) ? ViewStates.Visible : ViewStates.Gone;
                }

                OnViewModelPropertyChanged(viewModel, args);
            }
            catch (Exception ex)
            {
                Logger.Debug(ex.ToString(), nameof(OnViewModelPropertyChanged));
            }
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                // Set first, so derived Dispose blocks, which run before calling base, skip on
                // later calls and pending callbacks bail out.
                Disposed = true;
                if (disposing && ViewModel != null)
                {
                    ViewModel.PropertyChanged -= OnViewModelPropertyChanged;
                }

                base.Dispose(disposing);
            }
            catch (Exception ex)
            {
                Logger.Debug(ex.ToString(), nameof(Dispose));
            }
        }

        #endregion
    }
}
