/*
 * Builds view models either generically with a state action or from a runtime Type.
 */
using System;

namespace EvdaLor.Mvvm
{
    public interface IViewModelFactory
    {
        TViewModel Create<TViewModel>(Action<TViewModel> setState) where TViewModel : class, IViewModel;
        IViewModel Create(Type viewModelType);
    }
}
