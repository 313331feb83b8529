using System.Windows.Input;
using EvdaLor.DataModel;

namespace EvdaLor.ViewModels.Profile
{
    /// <summary>
    /// One achievement tile; NavigateCommand opens the achievement's dialog and is null on tiles
    /// that open nothing.
    /// </summary>
    public class AchievementViewModel
    {
        public AchievementViewModel(Achievement achievement, ICommand navigateCommand)
        {
            Achievement = achievement;
            NavigateCommand = navigateCommand;
        }

        public Achievement Achievement { get; }

        public ICommand NavigateCommand { get; }
    }
}
