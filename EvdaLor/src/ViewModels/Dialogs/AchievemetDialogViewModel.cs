/*
 * Defines an abstract dialog view model that holds a single Achievement and raises change
 * notification through SetProperty when it is set. Four empty subclasses share that property, so
 * each dialog kind has its own view model type.
 */
using EvdaLor.DataModel;
using EvdaLor.Localization;
using EvdaLor.Services;
using EvdaLor.Mvvm;
using EvdaLor.Navigation;


namespace EvdaLor.ViewModels.Dialogs
{
    abstract class AchievemetDialogViewModel : DialogViewModelBase
    {
        public Achievement Achievement
        {
            get { return achievement; }
            set { SetProperty(ref achievement, value); }
        }

        private Achievement achievement;    
    }

    class AchievementInProgressViewModel : AchievemetDialogViewModel
    {
    }

    class AchievementNoProgressViewModel : AchievemetDialogViewModel
    {
    }

    class AchievementNewViewModel : AchievemetDialogViewModel
    {
    }

    class AchievementUnlockedViewModel : AchievemetDialogViewModel
    {
    }
}
