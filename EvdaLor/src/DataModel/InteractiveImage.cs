/*
 * Pairs an image URL with the command that opens its preview; News builds one per image, and both
 * values are fixed at construction.
 */
using System.Windows.Input;

namespace EvdaLor.DataModel {
    public class InteractiveImage {
        public InteractiveImage(string url, ICommand toPreviewCommand) {
            Url = url;
            ToPreviewCommand = toPreviewCommand;
        }

        public string Url { get; private set; }
        public ICommand ToPreviewCommand { get; private set; }
    }
}
