/*
 * An observable collection of achievement view models with no behaviour of its own; the second
 * constructor fills it from an initial sequence.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using EvdaLor.Utils;
using EvdaLor.ViewModels.Profile;

namespace EvdaLor.ViewModels.Widgets
{
    internal class SkinsShelf : ObservableCollection<AchievementViewModel>
    {
        public SkinsShelf()
        {
        }

        public SkinsShelf(IEnumerable<AchievementViewModel> collection) : base(collection)
        {
        }
    }
}
