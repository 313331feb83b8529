/*
 * Holds the details of one single (ids, episode numbers, title, rating, description, cover URLs,
 * release time, page and image counts, price category, book flag, age rating, content previews,
 * content version, authors, related single ids and content size) and converts them to and from the
 * Thrift wire format. Each property setter also raises a matching flag in the public __isset
 * struct, and those flags decide which fields Write sends, which fields Equals and GetHashCode
 * compare, and which fields ToString prints. Read walks the incoming fields by numeric id,
 * assigning through the setters so the flags follow the data. Write emits only flagged fields, in
 * id order, and closes with a stop marker that Read's loop depends on.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Linq;
using Thrift;
using Thrift.Collections;
using System.Runtime.Serialization;
using Thrift.Protocol;
using Thrift.Transport;

namespace EvdaLor.API
{
  /// <summary>
  /// Represents single from comics format.
  /// </summary>
  [DataContract]
  public class ComicsSingleDetails : TBase
  {
    /// <summary>
    /// Backing storage for the properties below. Value-type fields start at 0 or false, and only
    /// the __isset flag tells an explicit zero apart from a value that was never assigned. Writing
    /// these fields directly, rather than through the properties, leaves the flag false, so Write,
    /// Equals, GetHashCode and ToString all ignore the value.
    /// </summary>
    private Identity _localizedSingleId;
    private int _singleId;
    private int _languageId;
    private int _defaultLocalizedSeriesId;
    private List<SeriesEpisodeNumber> _episodeNumbers;
    private string _title;
    private RatingDetails _rating;
    private string _description;
    private string _wideCoverUrl;
    private string _coverUrl;
    private string _releasedAt;
    private int _numberOfPages;
    private int _numberOfImages;
    private int _priceCategoryId;
    private bool _isBook;
    private AgeRating _ageRating;
    private List<SingleContentPreview> _contentPreviews;
    private long _contentVersion;
    private THashSet<ComicsAuthor> _authors;
    private THashSet<Identity> _relatedSingles;
    private int _contentSize;

    /// <summary>
    /// Id of the Single in a localized archive, starts from 1.
    /// </summary>
    public Identity LocalizedSingleId
    {
      get
      {
        return _localizedSingleId;
      }
      set
      {
        // The flag is raised before the value is stored, and it is raised even when the value is
        // null. Write and ToString then skip the null value because they also test for null, but
        // Equals still treats the field as set and compares null against the other object's value.
        __isset.localizedSingleId = true;
        this._localizedSingleId = value;
      }
    }

    /// <summary>
    /// Id of Single.
    /// </summary>
    public int SingleId
    {
      get
      {
        return _singleId;
      }
      set
      {
        __isset.singleId = true;
        this._singleId = value;
      }
    }

    /// <summary>
    /// Id of LanguageNew.
    /// </summary>
    public int LanguageId
    {
      get
      {
        return _languageId;
      }
      set
      {
        __isset.languageId = true;
        this._languageId = value;
      }
    }

    /// <summary>
    /// Id of Series. In case single is book release, id of LocalizedSeries row. In case
    /// Single is comics release series equals to zero or contains id of marked as primary
    /// id of Localized series entry. Use GetRelatedSingles to obtain list of related series.
    /// </summary>
    public int DefaultLocalizedSeriesId
    {
      get
      {
        return _defaultLocalizedSeriesId;
      }
      set
      {
        __isset.defaultLocalizedSeriesId = true;
        this._defaultLocalizedSeriesId = value;
      }
    }

    /// <summary>
    /// Episode numbers. 
    /// </summary>
    public List<SeriesEpisodeNumber> EpisodeNumbers
    {
      get
      {
        return _episodeNumbers;
      }
      set
      {
        __isset.episodeNumbers = true;
        this._episodeNumbers = value;
      }
    }

    /// <summary>
    /// Title of Single.
    /// </summary>
    public string Title
    {
      get
      {
        return _title;
      }
      set
      {
        __isset.title = true;
        this._title = value;
      }
    }

    /// <summary>
    /// Nested struct sent as field 7. Read replaces it with a new RatingDetails instance and lets
    /// that instance read its own fields from the same protocol.
    /// </summary>
    public RatingDetails Rating
    {
      get
      {
        return _rating;
      }
      set
      {
        __isset.rating = true;
        this._rating = value;
      }
    }

    /// <summary>
    /// Description of Single.
    /// </summary>
    public string Description
    {
      get
      {
        return _description;
      }
      set
      {
        __isset.description = true;
        this._description = value;
      }
    }

    /// <summary>
    /// Wide cover URL.
    /// </summary>
    public string WideCoverUrl
    {
      get
      {
        return _wideCoverUrl;
      }
      set
      {
        __isset.wideCoverUrl = true;
        this._wideCoverUrl = value;
      }
    }

    /// <summary>
    /// Portrait cover URL.
    /// </summary>
    public string CoverUrl
    {
      get
      {
        return _coverUrl;
      }
      set
      {
        __isset.coverUrl = true;
        this._coverUrl = value;
      }
    }

    /// <summary>
    /// Release time.
    /// </summary>
    public string ReleasedAt
    {
      get
      {
        return _releasedAt;
      }
      set
      {
        __isset.releasedAt = true;
        this._releasedAt = value;
      }
    }

    /// <summary>
    /// Amount of comics pages.
    /// </summary>
    public int NumberOfPages
    {
      get
      {
        return _numberOfPages;
      }
      set
      {
        __isset.numberOfPages = true;
        this._numberOfPages = value;
      }
    }

    /// <summary>
    /// Amount of comics images.
    /// </summary>
    public int NumberOfImages
    {
      get
      {
        return _numberOfImages;
      }
      set
      {
        __isset.numberOfImages = true;
        this._numberOfImages = value;
      }
    }

    /// <summary>
    /// Plain int sent as field 14. Once its flag is raised, a value of 0 is written like any other
    /// value.
    /// </summary>
    public int PriceCategoryId
    {
      get
      {
        return _priceCategoryId;
      }
      set
      {
        __isset.priceCategoryId = true;
        this._priceCategoryId = value;
      }
    }

    /// <summary>
    /// Returns true if single is book
    /// </summary>
    public bool IsBook
    {
      get
      {
        return _isBook;
      }
      set
      {
        __isset.isBook = true;
        this._isBook = value;
      }
    }

    /// <summary>
    /// Contains information about age restrictions for this single
    /// and a list of violations
    /// 
    /// Age rating, may be null if entity doesn't have any age restrictions.
    /// </summary>
    public AgeRating AgeRating
    {
      get
      {
        return _ageRating;
      }
      set
      {
        __isset.ageRating = true;
        this._ageRating = value;
      }
    }

    /// <summary>
    /// Content previews.
    /// </summary>
    public List<SingleContentPreview> ContentPreviews
    {
      get
      {
        return _contentPreviews;
      }
      set
      {
        __isset.contentPreviews = true;
        this._contentPreviews = value;
      }
    }

    /// <summary>
    /// Version of the content, will be changed if content corresponding to this
    /// single was changed.
    /// </summary>
    public long ContentVersion
    {
      get
      {
        return _contentVersion;
      }
      set
      {
        __isset.contentVersion = true;
        this._contentVersion = value;
      }
    }

    /// <summary>
    /// Author list.
    /// </summary>
    public THashSet<ComicsAuthor> Authors
    {
      get
      {
        return _authors;
      }
      set
      {
        __isset.authors = true;
        this._authors = value;
      }
    }

    /// <summary>
    /// Set of related single ids.
    /// </summary>
    public THashSet<Identity> RelatedSingles
    {
      get
      {
        return _relatedSingles;
      }
      set
      {
        __isset.relatedSingles = true;
        this._relatedSingles = value;
      }
    }

    /// <summary>
    /// Size of content in bytes.
    /// </summary>
    public int ContentSize
    {
      get
      {
        return _contentSize;
      }
      set
      {
        __isset.contentSize = true;
        this._contentSize = value;
      }
    }


    /// <summary>
    /// Presence flags, one per field, all false on a new instance. Because Isset is a struct held
    /// in a public field, a caller can clear a flag directly to drop a field from Write and Equals
    /// without touching the stored value.
    /// </summary>
    public Isset __isset;
    /// <summary>
    /// Flag names follow the wire field names used in Write, and each property setter raises the
    /// flag with the same name.
    /// </summary>
    [DataContract]
    public struct Isset {
      public bool localizedSingleId;
      public bool singleId;
      public bool languageId;
      public bool defaultLocalizedSeriesId;
      public bool episodeNumbers;
      public bool title;
      public bool rating;
      public bool description;
      public bool wideCoverUrl;
      public bool coverUrl;
      public bool releasedAt;
      public bool numberOfPages;
      public bool numberOfImages;
      public bool priceCategoryId;
      public bool isBook;
      public bool ageRating;
      public bool contentPreviews;
      public bool contentVersion;
      public bool authors;
      public bool relatedSingles;
      public bool contentSize;
    }

    /// <summary>
    /// No flags are set here, so writing a fresh instance produces a struct that holds only the
    /// stop marker.
    /// </summary>
    public ComicsSingleDetails()
    {
    }

    /// <summary>
    /// Consumes exactly one struct from the protocol, assigning each recognised field through its
    /// property so that the matching __isset flag is raised. Fields that are absent from the input
    /// keep their current value and flag, so reusing an already filled instance keeps any values
    /// the input does not override.
    /// </summary>
    public void Read (TProtocol iprot)
    {
      iprot.ReadStructBegin();
      // Loops until the stop marker. The number of fields is not known in advance, and the ids may
      // arrive in any order.
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        // Stop is the marker that Write emits after its last field. Without it the loop would keep
        // reading into whatever follows the struct.
        if (field.Type == TType.Stop) { 
          break;
        }
        // Dispatch uses the numeric id alone. Field names may not be present on the wire,
        // depending on the protocol.
        switch (field.ID)
        {
          case 1:
            // If an id arrives with an unexpected wire type, the value is skipped rather than
            // misread, and the property and its flag stay as they were.
            if (field.Type == TType.Struct) {
              // A new Identity is created on every occurrence. If id 1 appeared twice, the second
              // value would replace the first.
              LocalizedSingleId = new Identity();
              LocalizedSingleId.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              SingleId = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              LanguageId = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              DefaultLocalizedSeriesId = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.List) {
              {
                // A fresh list replaces any earlier one. The element count comes from the list
                // header, and the elements are read in order, each struct reading itself.
                EpisodeNumbers = new List<SeriesEpisodeNumber>();
                TList _list9 = iprot.ReadListBegin();
                // A count of 0 gives an empty but non-null list whose flag is set, which Write
                // will send again as an empty list.
                for( int _i10 = 0; _i10 < _list9.Count; ++_i10)
                {
                  SeriesEpisodeNumber _elem11 = new SeriesEpisodeNumber();
                  _elem11.Read(iprot);
                  EpisodeNumbers.Add(_elem11);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            // Strings are read into Title as returned by the protocol. The same pattern is used
            // for Description, both cover URLs and ReleasedAt.
            if (field.Type == TType.String) {
              Title = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.Struct) {
              Rating = new RatingDetails();
              Rating.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.String) {
              Description = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.String) {
              WideCoverUrl = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.String) {
              CoverUrl = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == TType.String) {
              ReleasedAt = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == TType.I32) {
              NumberOfPages = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 13:
            if (field.Type == TType.I32) {
              NumberOfImages = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 14:
            if (field.Type == TType.I32) {
              PriceCategoryId = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 15:
            // The bool is read straight into IsBook. A false value still raises the flag, so it is
            // written back out as an explicit false.
            if (field.Type == TType.Bool) {
              IsBook = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 16:
            if (field.Type == TType.Struct) {
              // A nested AgeRating struct is read in place, the same way as field 1 and field 7.
              AgeRating = new AgeRating();
              AgeRating.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 17:
            if (field.Type == TType.List) {
              {
                // Content previews follow the same list pattern as field 5, with a new list and
                // one new element per counted entry.
                ContentPreviews = new List<SingleContentPreview>();
                TList _list12 = iprot.ReadListBegin();
                for( int _i13 = 0; _i13 < _list12.Count; ++_i13)
                {
                  SingleContentPreview _elem14 = new SingleContentPreview();
                  _elem14.Read(iprot);
                  ContentPreviews.Add(_elem14);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 18:
            // The content version is read as a 64-bit value. It is the only I64 field in this
            // struct.
            if (field.Type == TType.I64) {
              ContentVersion = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 19:
            if (field.Type == TType.Set) {
              {
                // Authors arrive as a set. An author equal to one already added is not added
                // again, so the set can end up with fewer entries than the header count.
                Authors = new THashSet<ComicsAuthor>();
                TSet _set15 = iprot.ReadSetBegin();
                for( int _i16 = 0; _i16 < _set15.Count; ++_i16)
                {
                  ComicsAuthor _elem17 = new ComicsAuthor();
                  _elem17.Read(iprot);
                  Authors.Add(_elem17);
                }
                iprot.ReadSetEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 20:
            if (field.Type == TType.Set) {
              {
                // Related single ids use the same set pattern. Each Identity element reads itself
                // before it is added.
                RelatedSingles = new THashSet<Identity>();
                TSet _set18 = iprot.ReadSetBegin();
                for( int _i19 = 0; _i19 < _set18.Count; ++_i19)
                {
                  Identity _elem20 = new Identity();
                  _elem20.Read(iprot);
                  RelatedSingles.Add(_elem20);
                }
                iprot.ReadSetEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 21:
            if (field.Type == TType.I32) {
              ContentSize = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown ids are skipped by their wire type, so input that carries extra fields can
          // still be read past.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // Each field must be closed before the next header is read, whichever branch handled it.
        iprot.ReadFieldEnd();
      }
      // Ends the struct and leaves the protocol positioned after it for the caller.
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Emits the struct header, then every field whose flag is set in ascending id order, then the
    /// stop marker. For example, an instance with only SingleId = 5 assigned writes field 2 as I32
    /// 5 followed by Stop.
    /// </summary>
    public void Write(TProtocol oprot) {
      // The struct name is passed to the protocol. Whether it appears on the wire depends on the
      // protocol in use.
      TStruct struc = new TStruct("ComicsSingleDetails");
      oprot.WriteStructBegin(struc);
      // A single TField is reused for all fields. Each block overwrites Name, Type and ID before
      // calling WriteFieldBegin.
      TField field = new TField();
      // Reference-typed fields need both a raised flag and a non-null value. A flagged null is
      // left out entirely rather than written as an empty value.
      if (LocalizedSingleId != null && __isset.localizedSingleId) {
        field.Name = "localizedSingleId";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        LocalizedSingleId.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // Value-typed fields need only the flag, so an assigned 0 is still sent.
      if (__isset.singleId) {
        field.Name = "singleId";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(SingleId);
        oprot.WriteFieldEnd();
      }
      if (__isset.languageId) {
        field.Name = "languageId";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(LanguageId);
        oprot.WriteFieldEnd();
      }
      if (__isset.defaultLocalizedSeriesId) {
        field.Name = "defaultLocalizedSeriesId";
        field.Type = TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(DefaultLocalizedSeriesId);
        oprot.WriteFieldEnd();
      }
      if (EpisodeNumbers != null && __isset.episodeNumbers) {
        field.Name = "episodeNumbers";
        field.Type = TType.List;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        {
          // The list header declares Struct elements and the count taken at this point. The loop
          // that follows must write exactly that many elements for Read to stay aligned.
          oprot.WriteListBegin(new TList(TType.Struct, EpisodeNumbers.Count));
          foreach (SeriesEpisodeNumber _iter21 in EpisodeNumbers)          {

            _iter21.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (Title != null && __isset.title) {
        field.Name = "title";
        field.Type = TType.String;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Title);
        oprot.WriteFieldEnd();
      }
      if (Rating != null && __isset.rating) {
        field.Name = "rating";
        field.Type = TType.Struct;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        Rating.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Description != null && __isset.description) {
        field.Name = "description";
        field.Type = TType.String;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Description);
        oprot.WriteFieldEnd();
      }
      if (WideCoverUrl != null && __isset.wideCoverUrl) {
        field.Name = "wideCoverUrl";
        field.Type = TType.String;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(WideCoverUrl);
        oprot.WriteFieldEnd();
      }
      if (CoverUrl != null && __isset.coverUrl) {
        field.Name = "coverUrl";
        field.Type = TType.String;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(CoverUrl);
        oprot.WriteFieldEnd();
      }
      if (ReleasedAt != null && __isset.releasedAt) {
        field.Name = "releasedAt";
        field.Type = TType.String;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(ReleasedAt);
        oprot.WriteFieldEnd();
      }
      if (__isset.numberOfPages) {
        field.Name = "numberOfPages";
        field.Type = TType.I32;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(NumberOfPages);
        oprot.WriteFieldEnd();
      }
      if (__isset.numberOfImages) {
        field.Name = "numberOfImages";
        field.Type = TType.I32;
        field.ID = 13;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(NumberOfImages);
        oprot.WriteFieldEnd();
      }
      if (__isset.priceCategoryId) {
        field.Name = "priceCategoryId";
        field.Type = TType.I32;
        field.ID = 14;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(PriceCategoryId);
        oprot.WriteFieldEnd();
      }
      if (__isset.isBook) {
        field.Name = "isBook";
        field.Type = TType.Bool;
        field.ID = 15;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(IsBook);
        oprot.WriteFieldEnd();
      }
      if (AgeRating != null && __isset.ageRating) {
        field.Name = "ageRating";
        field.Type = TType.Struct;
        field.ID = 16;
        oprot.WriteFieldBegin(field);
        AgeRating.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ContentPreviews != null && __isset.contentPreviews) {
        field.Name = "contentPreviews";
        field.Type = TType.List;
        field.ID = 17;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, ContentPreviews.Count));
          foreach (SingleContentPreview _iter22 in ContentPreviews)          {

            _iter22.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.contentVersion) {
        field.Name = "contentVersion";
        field.Type = TType.I64;
        field.ID = 18;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(ContentVersion);
        oprot.WriteFieldEnd();
      }
      if (Authors != null && __isset.authors) {
        field.Name = "authors";
        field.Type = TType.Set;
        field.ID = 19;
        oprot.WriteFieldBegin(field);
        {
          // Sets are written with a header in the same way as lists, giving the Struct element
          // type and the current Count.
          oprot.WriteSetBegin(new TSet(TType.Struct, Authors.Count));
          foreach (ComicsAuthor _iter23 in Authors)          {

            _iter23.Write(oprot);
          }
          oprot.WriteSetEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (RelatedSingles != null && __isset.relatedSingles) {
        field.Name = "relatedSingles";
        field.Type = TType.Set;
        field.ID = 20;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteSetBegin(new TSet(TType.Struct, RelatedSingles.Count));
          foreach (Identity _iter24 in RelatedSingles)          {

            _iter24.Write(oprot);
          }
          oprot.WriteSetEnd();
        }
        oprot.WriteFieldEnd();
      }
      // ContentSize is the last field, id 21, written as a 32-bit value.
      if (__isset.contentSize) {
        field.Name = "contentSize";
        field.Type = TType.I32;
        field.ID = 21;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(ContentSize);
        oprot.WriteFieldEnd();
      }
      // The stop marker that ends Read's field loop. Omitting it would make a reader consume the
      // bytes that follow as further fields.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Two instances are equal when every field has the same flag on both sides and, where the flag
    /// is set, equal values. Values whose flag is unset are ignored, so two instances holding
    /// different SingleId numbers are still equal if neither has singleId flagged.
    /// </summary>
    public override bool Equals(object that) {
      // The as cast gives null for null input or for any other type, and both cases return false.
      var other = that as ComicsSingleDetails;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Scalar and nested-struct fields are compared with Object.Equals. List and set fields are
      // compared with TCollections.Equals, which compares their contents rather than their
      // references.
      return ((__isset.localizedSingleId == other.__isset.localizedSingleId) && ((!__isset.localizedSingleId) || (System.Object.Equals(LocalizedSingleId, other.LocalizedSingleId))))
        && ((__isset.singleId == other.__isset.singleId) && ((!__isset.singleId) || (System.Object.Equals(SingleId, other.SingleId))))
        && ((__isset.languageId == other.__isset.languageId) && ((!__isset.languageId) || (System.Object.Equals(LanguageId, other.LanguageId))))
        && ((__isset.defaultLocalizedSeriesId == other.__isset.defaultLocalizedSeriesId) && ((!__isset.defaultLocalizedSeriesId) || (System.Object.Equals(DefaultLocalizedSeriesId, other.DefaultLocalizedSeriesId))))
        && ((__isset.episodeNumbers == other.__isset.episodeNumbers) && ((!__isset.episodeNumbers) || (TCollections.Equals(EpisodeNumbers, other.EpisodeNumbers))))
        && ((__isset.title == other.__isset.title) && ((!__isset.title) || (System.Object.Equals(Title, other.Title))))
        && ((__isset.rating == other.__isset.rating) && ((!__isset.rating) || (System.Object.Equals(Rating, other.Rating))))
        && ((__isset.description == other.__isset.description) && ((!__isset.description) || (System.Object.Equals(Description, other.Description))))
        && ((__isset.wideCoverUrl == other.__isset.wideCoverUrl) && ((!__isset.wideCoverUrl) || (System.Object.Equals(WideCoverUrl, other.WideCoverUrl))))
        && ((__isset.coverUrl == other.__isset.coverUrl) && ((!__isset.coverUrl) || (System.Object.Equals(CoverUrl, other.CoverUrl))))
        && ((__isset.releasedAt == other.__isset.releasedAt) && ((!__isset.releasedAt) || (System.Object.Equals(ReleasedAt, other.ReleasedAt))))
        && ((__isset.numberOfPages == other.__isset.numberOfPages) && ((!__isset.numberOfPages) || (System.Object.Equals(NumberOfPages, other.NumberOfPages))))
        && ((__isset.numberOfImages == other.__isset.numberOfImages) && ((!__isset.numberOfImages) || (System.Object.Equals(NumberOfImages, other.NumberOfImages))))
        && ((__isset.priceCategoryId == other.__isset.priceCategoryId) && ((!__isset.priceCategoryId) || (System.Object.Equals(PriceCategoryId, other.PriceCategoryId))))
        && ((__isset.isBook == other.__isset.isBook) && ((!__isset.isBook) || (System.Object.Equals(IsBook, other.IsBook))))
        && ((__isset.ageRating == other.__isset.ageRating) && ((!__isset.ageRating) || (System.Object.Equals(AgeRating, other.AgeRating))))
        && ((__isset.contentPreviews == other.__isset.contentPreviews) && ((!__isset.contentPreviews) || (TCollections.Equals(ContentPreviews, other.ContentPreviews))))
        && ((__isset.contentVersion == other.__isset.contentVersion) && ((!__isset.contentVersion) || (System.Object.Equals(ContentVersion, other.ContentVersion))))
        && ((__isset.authors == other.__isset.authors) && ((!__isset.authors) || (TCollections.Equals(Authors, other.Authors))))
        && ((__isset.relatedSingles == other.__isset.relatedSingles) && ((!__isset.relatedSingles) || (TCollections.Equals(RelatedSingles, other.RelatedSingles))))
        && ((__isset.contentSize == other.__isset.contentSize) && ((!__isset.contentSize) || (System.Object.Equals(ContentSize, other.ContentSize))));
    }

    /// <summary>
    /// Combines the fields in declaration order using a multiply-by-397 and xor step. Unset fields
    /// contribute 0, which keeps the result consistent with Equals, since that method also ignores
    /// unset values.
    /// </summary>
    public override int GetHashCode() {
      // The running multiplication overflows int after a few steps, and unchecked makes it wrap
      // instead of throwing.
      unchecked {
        int hash = 0;
        // Example: with only SingleId = 5 set, hash stays 0 through this line. The next line gives
        // (0*397)^5 = 5, and each later unset field multiplies the running value by 397 and xors
        // 0.
        hash = (hash * 397) ^ ((__isset.localizedSingleId && LocalizedSingleId != null) ? LocalizedSingleId.GetHashCode() : 0);
        hash = (hash * 397) ^ (__isset.singleId ? SingleId.GetHashCode() : 0);
        hash = (hash * 397) ^ (__isset.languageId ? LanguageId.GetHashCode() : 0);
        hash = (hash * 397) ^ (__isset.defaultLocalizedSeriesId ? DefaultLocalizedSeriesId.GetHashCode() : 0);
        // Collections are hashed by content via TCollections, matching the content comparison used
        // in Equals.
        hash = (hash * 397) ^ (__isset.episodeNumbers ? TCollections.GetHashCode(EpisodeNumbers) : 0);
        hash = (hash * 397) ^ ((__isset.title && Title != null) ? Title.GetHashCode() : 0);
        hash = (hash * 397) ^ ((__isset.rating && Rating != null) ? Rating.GetHashCode() : 0);
        hash = (hash * 397) ^ ((__isset.description && Description != null) ? Description.GetHashCode() : 0);
        hash = (hash * 397) ^ ((__isset.wideCoverUrl && WideCoverUrl != null) ? WideCoverUrl.GetHashCode() : 0);
        hash = (hash * 397) ^ ((__isset.coverUrl && CoverUrl != null) ? CoverUrl.GetHashCode() : 0);
        hash = (hash * 397) ^ ((__isset.releasedAt && ReleasedAt != null) ? ReleasedAt.GetHashCode() : 0);
        hash = (hash * 397) ^ (__isset.numberOfPages ? NumberOfPages.GetHashCode() : 0);
        hash = (hash * 397) ^ (__isset.numberOfImages ? NumberOfImages.GetHashCode() : 0);
        hash = (hash * 397) ^ (__isset.priceCategoryId ? PriceCategoryId.GetHashCode() : 0);
        // A bool hashes to 1 or 0. Because of this, IsBook = false adds nothing beyond the
        // multiplication steps.
        hash = (hash * 397) ^ (__isset.isBook ? IsBook.GetHashCode() : 0);
        hash = (hash * 397) ^ ((__isset.ageRating && AgeRating != null) ? AgeRating.GetHashCode() : 0);
        hash = (hash * 397) ^ (__isset.contentPreviews ? TCollections.GetHashCode(ContentPreviews) : 0);
        hash = (hash * 397) ^ (__isset.contentVersion ? ContentVersion.GetHashCode() : 0);
        hash = (hash * 397) ^ (__isset.authors ? TCollections.GetHashCode(Authors) : 0);
        hash = (hash * 397) ^ (__isset.relatedSingles ? TCollections.GetHashCode(RelatedSingles) : 0);
        hash = (hash * 397) ^ (__isset.contentSize ? ContentSize.GetHashCode() : 0);
        return hash;
      }
    }

    /// <summary>
    /// Builds a string such as "ComicsSingleDetails(SingleId: 5, Title: X)". A fresh instance gives
    /// "ComicsSingleDetails()". The fields are listed in id order, and only those whose flag is set
    /// and whose value is non-null appear.
    /// </summary>
    public override string ToString() {
      StringBuilder __sb = new StringBuilder("ComicsSingleDetails(");
      // Tracks whether anything has been appended yet, so that ", " is placed only between entries
      // and never before the first one.
      bool __first = true;
      if (LocalizedSingleId != null && __isset.localizedSingleId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("LocalizedSingleId: ");
        __sb.Append(LocalizedSingleId== null ? "<null>" : LocalizedSingleId.ToString());
      }
      if (__isset.singleId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SingleId: ");
        __sb.Append(SingleId);
      }
      if (__isset.languageId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("LanguageId: ");
        __sb.Append(LanguageId);
      }
      if (__isset.defaultLocalizedSeriesId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("DefaultLocalizedSeriesId: ");
        __sb.Append(DefaultLocalizedSeriesId);
      }
      if (EpisodeNumbers != null && __isset.episodeNumbers) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("EpisodeNumbers: ");
        // The list is appended as an object, so the text comes from the list's own ToString, which
        // for a List<T> is the type name rather than the elements.
        __sb.Append(EpisodeNumbers);
      }
      if (Title != null && __isset.title) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Title: ");
        __sb.Append(Title);
      }
      if (Rating != null && __isset.rating) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Rating: ");
        __sb.Append(Rating== null ? "<null>" : Rating.ToString());
      }
      if (Description != null && __isset.description) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Description: ");
        __sb.Append(Description);
      }
      if (WideCoverUrl != null && __isset.wideCoverUrl) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("WideCoverUrl: ");
        __sb.Append(WideCoverUrl);
      }
      if (CoverUrl != null && __isset.coverUrl) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CoverUrl: ");
        __sb.Append(CoverUrl);
      }
      if (ReleasedAt != null && __isset.releasedAt) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ReleasedAt: ");
        __sb.Append(ReleasedAt);
      }
      if (__isset.numberOfPages) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("NumberOfPages: ");
        __sb.Append(NumberOfPages);
      }
      if (__isset.numberOfImages) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("NumberOfImages: ");
        __sb.Append(NumberOfImages);
      }
      if (__isset.priceCategoryId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PriceCategoryId: ");
        __sb.Append(PriceCategoryId);
      }
      if (__isset.isBook) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("IsBook: ");
        // The bool is appended in .NET's standard form, True or False.
        __sb.Append(IsBook);
      }
      if (AgeRating != null && __isset.ageRating) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("AgeRating: ");
        __sb.Append(AgeRating== null ? "<null>" : AgeRating.ToString());
      }
      if (ContentPreviews != null && __isset.contentPreviews) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ContentPreviews: ");
        __sb.Append(ContentPreviews);
      }
      if (__isset.contentVersion) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ContentVersion: ");
        __sb.Append(ContentVersion);
      }
      if (Authors != null && __isset.authors) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Authors: ");
        // Sets are appended through the object overload as well, so the output depends on the set
        // type's ToString.
        __sb.Append(Authors);
      }
      if (RelatedSingles != null && __isset.relatedSingles) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RelatedSingles: ");
        __sb.Append(RelatedSingles);
      }
      if (__isset.contentSize) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ContentSize: ");
        __sb.Append(ContentSize);
      }
      // Closes the parenthesis opened in the StringBuilder constructor.
      __sb.Append(")");
      return __sb.ToString();
    }
  }

}
