/*
 * Defines two grid views over achievement view models; they differ only in the IsHorizontal value
 * each sets in its constructor.
 */
using EvdaLor.Controls.Collections;
using EvdaLor.ViewModels.Profile;

namespace EvdaLor.Views.Profile
{
    class ProfileGridView : NativeGridView<AchievementViewModel>
    {
        public ProfileGridView() {
            IsHorizontal = false;
        }
    }

    class SkinsShelfView : NativeGridView<AchievementViewModel>
    {
        public SkinsShelfView() {
            IsHorizontal = true;
        }
    }
}
