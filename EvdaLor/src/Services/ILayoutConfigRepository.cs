/*
 * Holds shelf and featured-promotion layout data behind a Syncronized flag, with Syncronize and
 * SetNeedReload triggers.
 */
using System.Collections.Generic;
using EvdaLor.DataModel;

namespace EvdaLor.Services
{
    public interface ILayoutConfigRepository
    {
        bool Syncronized {
            get;
        }

        void Syncronize();

        void SetNeedReload();

        List<ShelfInfo> GetShelves();
        List<Promotion> GetFeatured(bool cached);
    }
}
