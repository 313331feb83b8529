/*
 * Serves a composite key by fetching the data for each of its subkeys from an inner repository, in
 * subkey order, and handing the resulting array to an aggregator that combines it into one value.
 */
using System;
using System.Linq;
using System.Threading.Tasks;

namespace EvdaLor.Models.Reader
{
    public class AggregatedDataRepository<TKey, TSub, TData> : IDataRepository<TKey, TData>
        where TKey : ICompositeKey<TSub>
        where TData : IDisposable
    {
        readonly IDataAgreggator<TData> agreggator;
        readonly IDataRepository<TSub, TData> repository;

        public AggregatedDataRepository(IDataAgreggator<TData> agreggator, IDataRepository<TSub, TData> repository)
        {
            this.agreggator = agreggator;
            this.repository = repository;
        }

        public async Task<TData> GetAsync(TKey dataId)
        {
            var subData = await GetSubdata(dataId.Subkeys);
            return agreggator.Aggregate(subData);
        }

        public void Reset()
        {
            repository.Reset();
        }

        /// <summary>
        /// Each fetch is awaited before the next starts, so requests run one at a time and
        /// result[i] always matches subkeys[i]; an empty subkey array yields an empty array.
        /// </summary>
        private async Task<TData[]> GetSubdata(TSub[] subkeys)
        {
            var result = new TData[subkeys.Length];
            for (var i = 0; i < subkeys.Length; i++)
            {
                result[i] = await repository.GetAsync(subkeys[i]);
            }
            return result;
        }
    }
}
