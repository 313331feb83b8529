/*
 * Two read modes, Overview and Focused; IReader exposes one as ZoomMode.
 */
namespace EvdaLor.DataModel
{
    public enum ReaderReadMode
    {
		Overview,
		Focused
    }
}
