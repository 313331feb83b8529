/*
 * Which page a source targets: current, next or previous.
 */
namespace EvdaLor.Models.Reader
{
    public enum SourceTarget
    {
        Current,
        Next,
        Previous
    }
}
