/*
 * Base classes for widget view models, and the providers that feed them. A Widget<T> gets its data
 * either directly through Initialize(T), which marks it loaded, or through Initialize with a
 * provider, in which case LoadData fetches the data. Either way, LoadData ends by calling the
 * OnDataLoaded hook, with Data already set. ReloadData fetches again only for provider-backed
 * widgets. The providers wrap a fixed value, an async delegate, or an async delegate plus a
 * per-item converter.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using System.Threading.Tasks;
using EvdaLor.Mvvm;
using EvdaLor.Navigation;
using EvdaLor.Services;

namespace EvdaLor.ViewModels.Widgets
{
	internal abstract class Widget : ObservableObject, IWidget
    {
        private string title;

        public abstract Task LoadData(bool onlyCached = false);

        public abstract Task ReloadData(bool onlyCached = false);

        public string Title
        {
            get { return this.title; }
            set { this.SetProperty(ref this.title, value); }
        }
    }

    internal abstract class Widget<T> : Widget, IWidget<T>
    {
        private ICommand navigateToContentCommand;
        private T data;
        private bool isLoaded;
        private bool fromDataProvider;
        /// <summary>
        /// Set by either Initialize overload. LoadData throws if it is still null on a first load.
        /// </summary>
        protected IWidgetDataProvider<T> DataProvider;

        protected readonly ILayoutFactory LayoutFactory;
        protected readonly IUIFacadeService UiFacadeService;

        protected Widget(ILayoutFactory layoutFactory, IUIFacadeService uiFacadeService)
        {
            this.LayoutFactory = layoutFactory;
            this.UiFacadeService = uiFacadeService;
        }

        public ICommand NavigateToContentCommand
        {
            get
            {
                return this.navigateToContentCommand ?? (
                this.navigateToContentCommand = new AsyncCommand(this.OnExecutedNavigateToContent, this.CanExecuteNavigateToContent));
            }
        }

        public T Data
        {
            get { return this.data; }
            set { SetProperty(ref this.data, value); }
        }

        /// <summary>
        /// Once the widget is loaded, later calls skip the provider and rerun OnDataLoaded on the
        /// current Data. isLoaded is set before the hook runs, so a hook that throws still leaves
        /// the data counted as loaded.
        /// </summary>
        public sealed override async Task LoadData(bool onlyCached = false)
        {
            if (this.isLoaded)
            {
                await this.OnDataLoaded(this.Data);
                return;
            }
            if (this.DataProvider == null)
            {
                throw new System.InvalidOperationException("Data provider not set");
            }

            var res = await this.DataProvider.GetDataAsync(onlyCached);
            this.Data = res;
            this.isLoaded = true;
            await this.OnDataLoaded(this.Data);
        }

        /// <summary>
        /// Clears isLoaded to force LoadData to fetch again. Widgets initialized with a fixed value
        /// are left unchanged.
        /// </summary>
        public override async Task ReloadData(bool onlyCached = false)
        {
            if (this.fromDataProvider)
            {
                this.isLoaded = false;
                await this.LoadData(onlyCached);
            }
        }

        public virtual void Initialize(T sourceData)
        {
            this.Data = sourceData;
            this.isLoaded = true;
            // Stores a provider so one is present, but with isLoaded already true, LoadData does
            // not call it.
            this.DataProvider = new ExistDataProvider<T>(sourceData);
        }

        public virtual void Initialize(IWidgetDataProvider<T> dataProvider)
        {
            // Does not reset isLoaded, so a widget that already holds data keeps it until
            // ReloadData runs.
            this.fromDataProvider = true;
            this.DataProvider = dataProvider;
        }

        protected virtual Task OnDataLoaded(T newData)
        {
            return Task.FromResult(0);
        }

        protected abstract Task OnExecutedNavigateToContent();

        /// <summary>
        /// Navigation stays disabled until data exists.
        /// </summary>
        protected virtual bool CanExecuteNavigateToContent()
        {
            return this.Data != null;
        }
    }
	
	internal class ExistDataProvider<T> : IWidgetDataProvider<T>
    {
        private readonly T data;

        public ExistDataProvider(T data)
        {
            this.data = data;
        }

        public Task<T> GetDataAsync(bool onlyCached)
        {
            // onlyCached is ignored, and the same stored value is returned every time.
            return Task.FromResult(this.data);
        }
    }


    internal class AsyncDataProvider<T> : IWidgetDataProvider<T>
    {
        private readonly System.Func<bool, Task<T>> getDataAsync;

        public AsyncDataProvider(System.Func<bool, Task<T>> getDataAsync)
        {
            this.getDataAsync = getDataAsync;
        }

        public Task<T> GetDataAsync(bool onlyCached)
        {
            return this.getDataAsync(onlyCached);
        }
    }

    internal class AsyncMultiDataProvider<TSource, TTarget> : IWidgetDataProvider<IEnumerable<TTarget>>
    {
        private readonly System.Func<bool, Task<IEnumerable<TSource>>> getDataAsync;
        private readonly System.Func<TSource, TTarget> dataConverter;

        public AsyncMultiDataProvider(System.Func<bool,Task< IEnumerable<TSource>>> getDataAsync, System.Func<TSource, TTarget> dataConverter)
        {
            this.getDataAsync = getDataAsync;
            this.dataConverter = dataConverter;
        }

        public async Task<IEnumerable<TTarget>> GetDataAsync(bool onlyCached)
        {
            var sourceData = await this.getDataAsync(onlyCached);
            // Select is deferred, so the converter runs on each item every time the result is
            // enumerated.
            return sourceData.Select(this.dataConverter);
        }
    }

}
