/*
 * A widget with nothing to load: load and reload both return an already completed task, whatever
 * onlyCached is.
 */
using System.Threading.Tasks;

namespace EvdaLor.ViewModels.Widgets
{
    internal class QuestWidget : Widget
    {
        public override Task LoadData(bool onlyCached = false)
        {
            return Task.FromResult(true);
        }

        public override Task ReloadData(bool onlyCached = false)
        {
            return Task.FromResult(true);
        }
    }
}
