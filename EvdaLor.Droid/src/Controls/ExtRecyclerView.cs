/*
 * A RecyclerView whose adapter base class keeps every view holder it creates so that disposal can
 * tear them down. The adapter also turns failed change notifications into a delayed full refresh.
 * Each NotifyChanged overload catches errors from the platform notify calls and sets a failure
 * flag. It then asks TryUpdate to post NotifyDataSetChanged half a second later, and reattaching
 * the recycler to a window asks again.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using Android.Content;
using Android.Support.V7.Widget;
using Android.Views;
using EvdaLor.Utils;

namespace EvdaLor.Droid.Controls
{
    class ExtRecyclerView : RecyclerView
    {
        public ExtRecyclerView(Context context) : base(context)
        {
        }

        /// <summary>
        /// Only ArgumentException from disposing the adapter is swallowed; any other exception
        /// leaves before base disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                // GetAdapter can be null here, in which case there is nothing to dispose.
                GetAdapter()?.Dispose();
            }
            catch (ArgumentException)
            {
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Gives an ExtAdapter a chance to retry a failed refresh each time the recycler is
        /// attached to a window.
        /// </summary>
        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            (GetAdapter() as ExtAdapter)?.TryUpdate();
        }

        public abstract class ExtAdapter : Adapter
        {
            private readonly ExtRecyclerView recycler;
            /// <summary>
            /// Set to null by the first Dispose, which makes later Dispose calls skip the teardown.
            /// </summary>
            private List<ViewHolder> holders = new List<ViewHolder>();
            private bool disposed;
            /// <summary>
            /// Set when a notify call throws; cleared only when a retried full refresh succeeds.
            /// </summary>
            private bool hasException;

            protected ExtAdapter(ExtRecyclerView recycler)
            {
                this.recycler = recycler;
            }

            /// <summary>
            /// Subclasses create holders through the viewType-only overload; this sealed override
            /// records each one for Dispose.
            /// </summary>
            public sealed override ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
            {
                var holder = OnCreateViewHolder(viewType);
                holders.Add(holder);
                return holder;
            }

            protected abstract ViewHolder OnCreateViewHolder(int viewType);

            protected override void Dispose(bool disposing)
            {
                disposed = true;
                if (holders != null)
                {
                    var items = holders;
                    holders = null;
                    try
                    {
                        foreach (var holder in items)
                        {
                            (holder.ItemView as ViewGroup)?.RemoveAllViews();
                            // Each item view is emptied, disposed and unlinked before its holder
                            // is disposed; any exception ends the loop and is ignored.
                            holder.ItemView.Dispose();
                            holder.ItemView = null;
                            holder.Dispose();
                        }

                        recycler.SetItemViewCacheSize(0);
                    }
                    catch (Exception)
                    {
                    }
                }

                base.Dispose(disposing);
            }

            protected void NotifyChanged(NotifyCollectionChangedAction action, int offset = 0, int count = 1)
            {
                // Move is rejected before the try block, so this exception reaches the caller
                // instead of the retry path.
                if (action == NotifyCollectionChangedAction.Move)
                    throw new InvalidOperationException("move not supported");

                try
                {
                    // Reset sends a full refresh; Add, Remove and Replace send range notices from
                    // offset, e.g. Add with offset 2 and count 3 announces positions 2 to 4.
                    if (action == NotifyCollectionChangedAction.Reset)
                    {
                        NotifyDataSetChanged();
                    }
                    if (action == NotifyCollectionChangedAction.Add)
                    {
                        NotifyItemRangeInserted(offset, count);
                    }

                    if (action == NotifyCollectionChangedAction.Remove)
                    {
                        NotifyItemRangeRemoved(offset, count);
                    }
                    else if (action == NotifyCollectionChangedAction.Replace)
                    {
                        NotifyItemRangeChanged(offset, count);
                    }
                }
                catch (Exception e)
                {
                    // The flag must be set before TryUpdate, which does nothing while it is clear.
                    hasException = true;
                    TryUpdate();

                    Logger.Error(e.ToString(), "NotifyChanged");
                }
            }

            protected void NotifyChanged(NotifyCollectionChangedEventArgs args, int offset = 0)
            {
                if (args.Action == NotifyCollectionChangedAction.Move)
                    throw new InvalidOperationException("move not supported");

                try
                {
                    if (args.Action == NotifyCollectionChangedAction.Reset)
                    {
                        NotifyDataSetChanged();
                    }
                    if (args.Action == NotifyCollectionChangedAction.Add)
                    {
                        // One position is announced, the collection index shifted by offset: with
                        // offset 1 and NewStartingIndex 3, the inserted item is position 4.
                        NotifyItemInserted(offset + args.NewStartingIndex);
                    }

                    if (args.Action == NotifyCollectionChangedAction.Remove)
                    {
                        NotifyItemRemoved(offset + args.OldStartingIndex);
                    }
                    else if (args.Action == NotifyCollectionChangedAction.Replace)
                    {
                        NotifyItemChanged(offset + args.NewStartingIndex);
                    }
                }
                catch (Exception e)
                {
                    hasException = true;
                    TryUpdate();

                    Logger.Error(e.ToString(), "NotifyChanged");
                }
            }

            protected void NotifyChanged()
            {
                try
                {
                    NotifyDataSetChanged();
                }
                catch (Exception e)
                {
                    hasException = true;
                    TryUpdate();

                    Logger.Error(e.ToString(), "NotifyChanged");
                }
            }

            internal void TryUpdate()
            {
                if (!hasException || disposed)
                    return;

                // The full refresh runs 500 ms later on the recycler's message queue.
                recycler.PostDelayed(UpdateAction, 500);
            }

            private void UpdateAction()
            {
                // Flags are checked again because the adapter may have recovered or been disposed
                // during the delay.
                if (!hasException || disposed)
                    return;

                try
                {
                    NotifyDataSetChanged();
                    // If the refresh throws again, the flag stays set and nothing new is posted;
                    // the next TryUpdate call, from a failed notify or a reattach, tries again.
                    hasException = false;
                }
                catch (Exception e)
                {
                    Logger.Error(e.ToString(), "UpdateAction");
                }
            }
        }
    }
}
