/*
 * Shared view model state: busy, updating, cached-data and server-timeout flags set through
 * SetProperty, empty virtual lifecycle hooks, and a reload command whose execution drives IsBusy.
 */
using System;
using System.Windows.Input;
using System.Threading.Tasks;
using EvdaLor.Navigation;

namespace EvdaLor.Mvvm
{
	public abstract class ViewModelBase : ObservableObject, IViewModel
	{
		bool isBusy;
		bool isUpdating;
		bool serverTimeout;
		/// <summary>
		/// Starts true, unlike the other flags, which start false.
		/// </summary>
		bool cachedDataInited = true;
		protected DateTime LastTimeout = DateTime.MinValue;

		public bool IsBusy {
			get { return isBusy; }
			set { SetProperty (ref isBusy, value, "IsBusy"); }
		}

		public bool IsUpdating {
			get { return isUpdating; }
			set { SetProperty (ref isUpdating, value, "IsUpdating"); }
		}

		public bool CachedDataInited {
			get { return cachedDataInited; }
			set { SetProperty (ref cachedDataInited, value, "CachedDataInited"); }
		}

		public bool HasInternet {
			// Read from App.NetworkState on each get; this class raises no change notice for it.
			get { return App.NetworkState != Services.NetworkState.Disconnected; }
		}

		public bool ServerTimeout {
            get { return serverTimeout; }
            set { 
                SetProperty(ref serverTimeout, value, "ServerTimeout");
                // Stamped on every set, including when the flag is cleared or unchanged.
                LastTimeout = DateTime.Now;
            }
        }

		public void SetState<TViewModel> (Action<TViewModel> action) where TViewModel :class, IViewModel
		{
			// Does nothing when this instance is not a TViewModel or the action is null.
			var self = this as TViewModel;
			if (self!=null && action!=null) {
				action (self);
			}
		}

		ICommand reloadCommand;

		public ICommand ReloadCommand { 
			get {
				// The start and end of a reload toggle IsBusy through OnExecutengReloadChanged, so
				// a bound busy indicator shows during ReloadDataAysnc.
				return reloadCommand ?? (reloadCommand = new AsyncCommand(
					OnExecutedReload,
					CanExecuteReload,
					OnExecutengReloadChanged
				));
			}
		}

		public virtual void OnWillShow(bool isFirstTime)
		{
			
		}

		public virtual void OnDidShow()
		{
			
		}

		public virtual void OnWillHide()
		{
			
		}

		public virtual void OnDidHide()
		{
			
		}

		public virtual void OnWillClose()
		{
			
		}

		public virtual Task ReloadDataAysnc ()
		{
			return Task.FromResult (true);
		}

		protected virtual Task OnExecutedReload ()
		{
			return ReloadDataAysnc ();
		}

		protected virtual bool CanExecuteReload ()
		{
            // False whenever no timeout is flagged.
            return ServerTimeout ? LastTimeout < DateTime.Now.AddSeconds(1) : false;
		}

		protected virtual void OnExecutengReloadChanged (bool isExecuting)
		{
			IsBusy = isExecuting;
		}
	}
}
