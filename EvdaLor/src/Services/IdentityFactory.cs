/*
 * Extension helpers that convert between plain integer ids and the Thrift Identity type used in
 * requests, and that build id/version lists from locally stored series and singles. The list
 * helpers keep the input order and any duplicates, while ToIntSet returns a THashSet, so repeated
 * ids appear once.
 */
using EvdaLor.API;
using System;
using System.Collections.Generic;
using System.Linq;
using Thrift.Collections;
using EvdaLor.DataModel;

namespace EvdaLor.Services
{
    static class IdentityFactory
    {
        /// <summary>
        /// The identity carries only the id; Version keeps its default.
        /// </summary>
        public static THashSet<Identity> ToIdetitySet(this int id)
        {
            return new THashSet<Identity> { new Identity { Id = id } };
        }

        public static THashSet<Identity> ToIdetitySet(this IEnumerable<int> ids)
        {
            return new THashSet<Identity>(ids.Select(i => new Identity { Id = i }));
        }

        public static Identity ToIdetity(this int id)
        {
            return new Identity { Id = id };
        }

        public static THashSet<int> ToIntSet(this IEnumerable<Identity> identies)
        {
            return new THashSet<int>(identies.Select(i => i.Id));
        }

        public static Identity Identity(this PurchasedSingleContent content)
        {
            // Uses LocalizedSingleId rather than any other id of the purchase, together with its
            // version.
            return new Identity { Id = content.LocalizedSingleId, Version = content.Version};
        }

        public static string Log(this IEnumerable<Identity> ids )
        {
            // Example: identities (1, ver 2) and (5, ver 3) give "id=1 ver=2; id=5 ver=3"; an
            // empty sequence gives an empty string.
            return string.Join("; ", ids.Select(id => String.Format("id={0} ver={1}",id.Id,id.Version)));
        }

        public static List<Identity> GetLocalVesions(this IEnumerable<Series> series)
        {
            return new List<Identity>(series.Select(s => new Identity { Id = s.Id, Version = s.Version }));
        }

        public static List<Identity> GetLocalVesions(this IEnumerable<DataModel.Single> singles)
        {
            return new List<Identity>(singles.Select(s => new Identity { Id = s.Id, Version = s.Version }));
        }
        
    }
}
