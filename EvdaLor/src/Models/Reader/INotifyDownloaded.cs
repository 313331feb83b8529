/*
 * A download flag plus a Downloaded event for observers.
 */
using System;

namespace EvdaLor.Models.Reader
{
    public interface INotifyDownloaded
    {
        bool IsDownloaded { get; }
        event EventHandler Downloaded;
    }


}
