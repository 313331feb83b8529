/*
 * Feeds a RecyclerView a flat list built from up to three parts: an optional post header at
 * position 0, an optional sort-switch row after it, and one row per comment, where ILoader entries
 * become show-more rows. Each position is mapped to its part by subtracting an offset of 0 to 2
 * for the rows present. Every setter and every change in an observable comment list is reported
 * through NotifyChanged, shifted by that same offset. Views come from the injected factory by view
 * type and are filled through CellHolder.UpdateData.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using Android.Support.V7.Widget;
using Android.Views;
using EvdaLor.Droid.Controls;
using EvdaLor.Droid.Renderers.NativeCollections;
using EvdaLor.Droid.Renderers.NativeViews;
using EvdaLor.DataModel;
using EvdaLor.Mvvm;
using EvdaLor.Services;
using EvdaLor.Utils;
using IViewFactory = EvdaLor.Droid.Renderers.NativeViews.IViewFactory;

namespace EvdaLor.Droid.Widgets.Comments {
  internal class CommentAdapter : ExtRecyclerView.ExtAdapter {
    /// <summary>
    /// These view type ids also serve as the stable ids of the single header row and switch row.
    /// </summary>
    public const int HeaderId = 1;
    public const int SwitchTypeId = 2;
    public const int CommentId = 3;
    public const int ShowMoreId = 4;

    private readonly IViewFactory viewFactory;
    private News news;
    private SortType sortType = SortType.None;
    private IList<Comment> comments;

    public CommentAdapter(IViewFactory viewFactory, ExtRecyclerView recycler) : base(recycler) {
      this.viewFactory = viewFactory;
      HasStableIds = true;
    }

    public override long GetItemId(int position) {
      var viewType = GetItemViewType(position);

      // A comment row mixes its type with the comment id, so each comment keeps its own id:
      // comment 7 gives 3 + 700 = 703.
      if (viewType == CommentId) 
        return viewType + 100 * ((Comment) GetItem(viewType, position)).Id;
      return viewType;
    }

    public override int ItemCount
    {
      get
      {
        // For example, a post, a set sort type and 5 comments give 7 rows.
        var count = Comments?.Count ?? 0;
        if (News != null) count++;
        if (SortType != SortType.None) count++;
        return count;
      }
    }

    /// <summary>
    /// Setting the post from null inserts the header row. Replacing one post with another only
    /// rebinds row 0. Setting it to null removes the header row.
    /// </summary>
    public News News {
      get {
        return news;
      }
      set {
        if (news == value) return;

        if (news == null) {
          news = value;
          
          NotifyChanged(NotifyCollectionChangedAction.Add, 0);
        }
        else {
          news = value;

          NotifyChanged(value == null ? NotifyCollectionChangedAction.Remove : NotifyCollectionChangedAction.Replace, 0);
        }
      }
    }

    public SortType SortType {
      get {
        return sortType;
      }
      set {
        if (sortType == value) return;

        // The sort row comes after the header, at position 1 when a post is set and 0 otherwise.
        // From one real sort type to another it is rebound in place; from None it is inserted; to
        // None it is removed.
        var offset = News == null ? 0 : 1;

        if (sortType != SortType.None && value != SortType.None) {
          sortType = value;

          NotifyChanged(NotifyCollectionChangedAction.Replace, offset);
        } 
        else if (value != SortType.None) {
          sortType = value;

          NotifyChanged(NotifyCollectionChangedAction.Add, offset);
        } 
        else {
          sortType = value;

          NotifyChanged(NotifyCollectionChangedAction.Remove, offset);
        }
      }
    }

    public IList<Comment> Comments {
      get {
        return comments;
      }
      set {
        if (comments == value) return;

        // Comment rows start after the header row and the sort row, whichever of them are present.
        var offset = News == null ? 0 : 1;
        if (SortType != SortType.None) offset++;

        // Unsubscribing stops changes in the old list from reaching this adapter.
        var oldNoticationCollection = comments as INotifyCollectionChanged;
        if(oldNoticationCollection != null)
          oldNoticationCollection.CollectionChanged -= OnCollectionChanged;

        if (comments != null) {
          var oldCount = comments.Count;
          // The empty list is in place before the removal is reported, so ItemCount already leaves
          // out the old rows when the recycler reacts.
          comments = new List<Comment>();
          NotifyChanged(NotifyCollectionChangedAction.Remove, offset, oldCount);
        }

        // A null value becomes an empty list, so after any assignment the getter returns a list.
        comments = value ?? new List<Comment>();
        if (comments != null)
          NotifyChanged(NotifyCollectionChangedAction.Add, offset, comments.Count);

        var newNoticationCollection = comments as INotifyCollectionChanged;
        if (newNoticationCollection != null)
          newNoticationCollection.CollectionChanged += OnCollectionChanged;
      }
    }

    public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position) {
      var cellHolder = holder as CellHolder;
      // Holders that are not CellHolder are left unbound.
      cellHolder?.UpdateData(GetItem(holder.ItemViewType, position));
    }
    protected override RecyclerView.ViewHolder OnCreateViewHolder(int viewType) {
      var view = viewFactory.CreateView(viewType);
      var cell = view as ICellView;
      cell?.PopulateLayout();

      return new CellHolder(view);
    }
    /// <summary>
    /// Trace with a post and a sort type set: position 3 is not the header, becomes 2, is not the
    /// switch row, becomes 1, and reads Comments[1].
    /// </summary>
    public override int GetItemViewType(int position) {
      if (position == 0 && News != null) return HeaderId;

      position -= (News == null) ? 0 : 1;
      if (position == 0 && SortType != SortType.None) return SwitchTypeId;

      if (SortType != SortType.None) position--;

      var cell = Comments[position];
      return (cell is ILoader) ? ShowMoreId : CommentId;      
    }

    private object GetItem(int viewType, int position) {
      if (viewType == HeaderId) return news;
      if (viewType == SwitchTypeId) return SortType;

      var offset = (News == null) ? 0 : 1;
      if (sortType != SortType.None) offset++;
      return Comments[position - offset];
    }
    /// <summary>
    /// The list reports indexes within itself; adding the offset turns them into adapter positions.
    /// </summary>
    private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e) {
      var offset = (News == null) ? 0 : 1;
      if (SortType != SortType.None) offset++;

      NotifyChanged(e, offset);
    }
  }
}
