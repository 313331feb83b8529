/*
 * Pushes a view model type modally with an optional state action, pops it, and exposes the current
 * view model.
 */
using System;
using System.Threading.Tasks;
using EvdaLor.Mvvm;

namespace EvdaLor.Navigation
{
    public interface IModalNavigator
    {
        IViewModel CurrentViewModel { get; }

        Task PushModalAsync<TViewModel>(Action<TViewModel> setState = null) where TViewModel : class, IViewModel;

        Task PopModalAsync();
    }
}
