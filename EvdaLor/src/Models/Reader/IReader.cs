/*
 * Comic reader state and navigation: reading state, page and zoom modes, page number text and
 * display state. It hit-tests a point for a hidden object, and mode changes and next or back
 * navigation return a bool. Events report loading and display changes.
 */
using System;

using EvdaLor.DataModel;

namespace EvdaLor.Models.Reader
{
	public interface IReader
	{
        ReadingState State { get; }
        ReaderPageMode PageMode { get; }
        ReaderReadMode ZoomMode { get; }
        
        string PageNumber { get; }

        DisplayState Display { get; }

        HiddenObject GetHiddenObjectOrNull(float x, float y);

        bool ChangeMode(ReaderPageMode pageMode);
        bool ChangeMode(ReaderReadMode mode, float x, float y);

        bool GoNext();
        bool GoBack();

        event EventHandler<bool> IsLoadingChanged;
        event EventHandler<DisplayState> StateChanged;
	}
}
