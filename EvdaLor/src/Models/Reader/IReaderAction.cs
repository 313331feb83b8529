/*
 * An action run as a Task through Execute, or directly through Force.
 */
using System.Threading.Tasks;

namespace EvdaLor.Models.Reader
{
    public interface IReaderAction
    { 
        Task Execute();
        void Force();
    }       
}
