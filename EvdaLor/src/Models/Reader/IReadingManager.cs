/*
 * Internal reading contract: display state, read-mode change at a point, next and back.
 */
using EvdaLor.DataModel;

namespace EvdaLor.Models.Reader
{
	internal interface IReadingManager
	{
		DisplayState Display { get; }
        
		bool ChangeMode(ReaderReadMode mode, float x, float y);
		bool GoNext();
		bool GoBack();
	}
}
