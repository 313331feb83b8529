/*
 * A key made of an array of subkeys of type T.
 */
namespace EvdaLor.Models.Reader
{
    public interface ICompositeKey<T>
    {
        T[] Subkeys { get; }
    }
}
