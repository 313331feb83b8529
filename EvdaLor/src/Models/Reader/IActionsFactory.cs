/*
 * Creates IReaderAction objects that load a canvas for a SourceTarget, swipe forward or back, zoom
 * to an area, or consume a hidden object.
 */
using EvdaLor.DataModel;
using EvdaLor.Models.Reader.ComicsMath;

namespace EvdaLor.Models.Reader
{
    public interface IActionsFactory
    {
        IReaderAction LoadSource(ReaderCanvas source, SourceTarget target);

        IReaderAction Swipe(bool isForward);

        IReaderAction Zoom(bool animate, bool checkBouds, Rectangle targetArea);

        IReaderAction CounsumeHiddenObject(HiddenObject hiddenObject);        
    }
}
