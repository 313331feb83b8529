/*
 * Anything that exposes the path of its local file.
 */
namespace EvdaLor.Models
{
	public interface IHasLocalFile
	{
		string LocalPath { get; }
	}
}
