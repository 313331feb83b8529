/*
 * Self-referencing key type that exposes its next and previous keys.
 */
namespace EvdaLor.Models.Reader
{
	public interface IOrdered<T> where T : IOrdered<T>
	{
        T NextKey { get; } 
        T PrevKey { get; }              
	} 
}
