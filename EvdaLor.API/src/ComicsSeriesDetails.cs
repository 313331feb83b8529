/*
 * Holds fourteen optional fields, including three nested structs, and converts them to and from
 * the Thrift wire format through a TProtocol. Every property setter raises a matching flag in
 * __isset, and Read, Write, Equals, GetHashCode and ToString all consult those flags, so
 * "assigned" and "left at the default" are treated as different states. Read fills the object by
 * field ID (1 to 14) as headers arrive from the stream, and Write emits the same IDs and types
 * back in ascending order. Nested Identity, RatingDetails and ComicsOwner values are read and
 * written by calling their own Read and Write on the same protocol.
 */
using System;
using System.Text;
using Thrift.Protocol;
using System.Runtime.Serialization;


namespace EvdaLor.API {
  [DataContract]
  public class ComicsSeriesDetails : TBase
  {
    /// <summary>
    /// Field ID 1, a nested struct; it stays null until a value is assigned or read from the
    /// stream.
    /// </summary>
    private Identity _localizedSeriesId;
    /// <summary>
    /// Value-type fields start at 0 or false, so only the matching __isset flag tells a real zero
    /// apart from a field that was never assigned.
    /// </summary>
    private int _seriesId;
    private int _languageId;
    private string _title;
    private RatingDetails _rating;
    private string _description;
    private string _fullCoverUrl;
    private string _smallCoverUrl;
    private string _logoUrl;
    private int _numberOfSingles;
    private ComicsOwner _owner;
    private bool _isFake;
    private bool _isFinished;
    private bool _isVisible;

    /// <summary>
    /// One flag per field, set to true by each property setter and never cleared by this class.
    /// Because it is a public field of a struct type, a caller can set a flag back to false
    /// directly to keep Write from emitting that field.
    /// </summary>
    public Isset __isset;

    [DataContract]
    public struct Isset {
      public bool localizedSeriesId;
      public bool seriesId;
      public bool languageId;
      public bool title;
      public bool rating;
      public bool description;
      public bool fullCoverUrl;
      public bool smallCoverUrl;
      public bool logoUrl;
      public bool numberOfSingles;
      public bool owner;
      public bool isFake;
      public bool isFinished;
      public bool isVisible;
    }

    /// <summary>
    /// A new instance has every flag false, so writing it right away produces only the struct
    /// header and the stop marker.
    /// </summary>
    public ComicsSeriesDetails() {
    }

    public Identity LocalizedSeriesId {
      get {
        return _localizedSeriesId;
      }
      // The flag is raised even when value is null. Write and ToString still skip a null
      // reference, but Equals compares flags, so an object assigned null and one never assigned
      // are not equal.
      set {
        __isset.localizedSeriesId = true;
        this._localizedSeriesId = value;
      }
    }

    public int SeriesId {
      get {
        return _seriesId;
      }
      set {
        __isset.seriesId = true;
        this._seriesId = value;
      }
    }

    public int LanguageId {
      get {
        return _languageId;
      }
      set {
        __isset.languageId = true;
        this._languageId = value;
      }
    }

    public string Title {
      get {
        return _title;
      }
      set {
        __isset.title = true;
        this._title = value;
      }
    }

    public RatingDetails Rating {
      get {
        return _rating;
      }
      set {
        __isset.rating = true;
        this._rating = value;
      }
    }

    public string Description {
      get {
        return _description;
      }
      set {
        __isset.description = true;
        this._description = value;
      }
    }

    public string FullCoverUrl {
      get {
        return _fullCoverUrl;
      }
      set {
        __isset.fullCoverUrl = true;
        this._fullCoverUrl = value;
      }
    }

    public string SmallCoverUrl {
      get {
        return _smallCoverUrl;
      }
      set {
        __isset.smallCoverUrl = true;
        this._smallCoverUrl = value;
      }
    }

    public string LogoUrl {
      get {
        return _logoUrl;
      }
      set {
        __isset.logoUrl = true;
        this._logoUrl = value;
      }
    }

    public int NumberOfSingles {
      get {
        return _numberOfSingles;
      }
      set {
        __isset.numberOfSingles = true;
        this._numberOfSingles = value;
      }
    }

    public ComicsOwner Owner {
      get {
        return _owner;
      }
      set {
        __isset.owner = true;
        this._owner = value;
      }
    }

    public bool IsFake {
      get {
        return _isFake;
      }
      set {
        __isset.isFake = true;
        this._isFake = value;
      }
    }

    public bool IsFinished {
      get {
        return _isFinished;
      }
      set {
        __isset.isFinished = true;
        this._isFinished = value;
      }
    }

    public bool IsVisible {
      get {
        return _isVisible;
      }
      set {
        __isset.isVisible = true;
        this._isVisible = value;
      }
    }


    /// <summary>
    /// Reads field headers until the Stop marker and routes each one by its ID. A known ID whose
    /// wire type differs from the expected type, and any unknown ID, is skipped rather than
    /// failing. Fields missing from the input keep whatever value and flag the object already had,
    /// because nothing is reset first; reading twice into the same instance therefore merges the
    /// two inputs.
    /// </summary>
    public void Read (TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        // A Stop header has no ID or payload and marks the end of this struct's fields.
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.Struct) {
              // A fresh nested instance is created for each read, so an object assigned earlier is
              // replaced, not modified in place.
              LocalizedSeriesId = new Identity();
              LocalizedSeriesId.Read(iprot);
            } else { 
              // Skip consumes the whole value of the mismatched type, including any nested
              // content, so the next ReadFieldBegin starts at the following header.
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            // For example, if field 2 arrives as I64 on a fresh object, it is skipped, SeriesId
            // stays 0 and its flag stays false.
            if (field.Type == TType.I32) {
              SeriesId = iprot.ReadI32();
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
            if (field.Type == TType.String) {
              // Assigning through the property, not the backing field, is what sets the flag; the
              // same holds for every case here.
              Title = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.Struct) {
              Rating = new RatingDetails();
              Rating.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.String) {
              Description = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.String) {
              FullCoverUrl = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.String) {
              SmallCoverUrl = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.String) {
              LogoUrl = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.I32) {
              NumberOfSingles = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == TType.Struct) {
              Owner = new ComicsOwner();
              Owner.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == TType.Bool) {
              IsFake = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 13:
            if (field.Type == TType.Bool) {
              IsFinished = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 14:
            if (field.Type == TType.Bool) {
              IsVisible = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // IDs outside 1 to 14 are skipped, so input carrying extra fields still reads without
          // error.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // ReadFieldEnd is called after every field, including skipped ones, to keep the protocol's
        // begin/end calls paired.
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Writes each flagged field in ID order, 1 through 14, then the stop marker. Reference-typed
    /// fields also need a non-null value, while int and bool fields need only their flag, so an
    /// assigned 0 or false is still written.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("ComicsSeriesDetails");
      oprot.WriteStructBegin(struc);
      // One TField is reused for every header, with its Name, Type and ID overwritten before each
      // WriteFieldBegin.
      TField field = new TField();
      // Both checks are needed: a null assigned through the setter raises the flag, and writing a
      // null struct or string here would fail.
      if (LocalizedSeriesId != null && __isset.localizedSeriesId) {
        field.Name = "localizedSeriesId";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        LocalizedSeriesId.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // No null check for value types; a flagged SeriesId of 0 is written as an I32 zero.
      if (__isset.seriesId) {
        field.Name = "seriesId";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(SeriesId);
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
      if (Title != null && __isset.title) {
        field.Name = "title";
        field.Type = TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Title);
        oprot.WriteFieldEnd();
      }
      if (Rating != null && __isset.rating) {
        field.Name = "rating";
        field.Type = TType.Struct;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        Rating.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Description != null && __isset.description) {
        field.Name = "description";
        field.Type = TType.String;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Description);
        oprot.WriteFieldEnd();
      }
      if (FullCoverUrl != null && __isset.fullCoverUrl) {
        field.Name = "fullCoverUrl";
        field.Type = TType.String;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(FullCoverUrl);
        oprot.WriteFieldEnd();
      }
      if (SmallCoverUrl != null && __isset.smallCoverUrl) {
        field.Name = "smallCoverUrl";
        field.Type = TType.String;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(SmallCoverUrl);
        oprot.WriteFieldEnd();
      }
      if (LogoUrl != null && __isset.logoUrl) {
        field.Name = "logoUrl";
        field.Type = TType.String;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(LogoUrl);
        oprot.WriteFieldEnd();
      }
      if (__isset.numberOfSingles) {
        field.Name = "numberOfSingles";
        field.Type = TType.I32;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(NumberOfSingles);
        oprot.WriteFieldEnd();
      }
      // The nested owner writes its own fields and stop marker between this header and
      // WriteFieldEnd.
      if (Owner != null && __isset.owner) {
        field.Name = "owner";
        field.Type = TType.Struct;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        Owner.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.isFake) {
        field.Name = "isFake";
        field.Type = TType.Bool;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(IsFake);
        oprot.WriteFieldEnd();
      }
      if (__isset.isFinished) {
        field.Name = "isFinished";
        field.Type = TType.Bool;
        field.ID = 13;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(IsFinished);
        oprot.WriteFieldEnd();
      }
      if (__isset.isVisible) {
        field.Name = "isVisible";
        field.Type = TType.Bool;
        field.ID = 14;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(IsVisible);
        oprot.WriteFieldEnd();
      }
      // The stop marker is what ends the reader's loop; without it Read would keep reading the
      // next bytes as field headers.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Two objects are equal when, for each of the fourteen fields, their flags agree and, if the
    /// flag is set, their values are equal under Object.Equals. Values held behind a false flag are
    /// ignored, so two objects that differ only in unflagged fields compare equal. Nested structs
    /// are compared with their own Equals.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as ComicsSeriesDetails;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Object.Equals returns true for two nulls, so two objects that both assigned null to the
      // same field still match on it.
      return ((__isset.localizedSeriesId == other.__isset.localizedSeriesId) && ((!__isset.localizedSeriesId) || (System.Object.Equals(LocalizedSeriesId, other.LocalizedSeriesId))))
        && ((__isset.seriesId == other.__isset.seriesId) && ((!__isset.seriesId) || (System.Object.Equals(SeriesId, other.SeriesId))))
        && ((__isset.languageId == other.__isset.languageId) && ((!__isset.languageId) || (System.Object.Equals(LanguageId, other.LanguageId))))
        && ((__isset.title == other.__isset.title) && ((!__isset.title) || (System.Object.Equals(Title, other.Title))))
        && ((__isset.rating == other.__isset.rating) && ((!__isset.rating) || (System.Object.Equals(Rating, other.Rating))))
        && ((__isset.description == other.__isset.description) && ((!__isset.description) || (System.Object.Equals(Description, other.Description))))
        && ((__isset.fullCoverUrl == other.__isset.fullCoverUrl) && ((!__isset.fullCoverUrl) || (System.Object.Equals(FullCoverUrl, other.FullCoverUrl))))
        && ((__isset.smallCoverUrl == other.__isset.smallCoverUrl) && ((!__isset.smallCoverUrl) || (System.Object.Equals(SmallCoverUrl, other.SmallCoverUrl))))
        && ((__isset.logoUrl == other.__isset.logoUrl) && ((!__isset.logoUrl) || (System.Object.Equals(LogoUrl, other.LogoUrl))))
        && ((__isset.numberOfSingles == other.__isset.numberOfSingles) && ((!__isset.numberOfSingles) || (System.Object.Equals(NumberOfSingles, other.NumberOfSingles))))
        && ((__isset.owner == other.__isset.owner) && ((!__isset.owner) || (System.Object.Equals(Owner, other.Owner))))
        && ((__isset.isFake == other.__isset.isFake) && ((!__isset.isFake) || (System.Object.Equals(IsFake, other.IsFake))))
        && ((__isset.isFinished == other.__isset.isFinished) && ((!__isset.isFinished) || (System.Object.Equals(IsFinished, other.IsFinished))))
        && ((__isset.isVisible == other.__isset.isVisible) && ((!__isset.isVisible) || (System.Object.Equals(IsVisible, other.IsVisible))));
    }

    /// <summary>
    /// Folds the fields in ID order, multiplying the running value by 397 and XOR-ing in each
    /// field's hash. Unflagged fields, and flagged but null references, contribute 0, which keeps
    /// the result consistent with Equals ignoring unflagged values. For example, with only SeriesId
    /// = 5 set, the value is 0 after field 1 and 5 after field 2, then is multiplied by 397 once
    /// for each of the twelve remaining fields.
    /// </summary>
    public override int GetHashCode() {
      // unchecked makes the repeated multiplication wrap on overflow rather than throw in a
      // checked build.
      unchecked {
        int hashcode = 0;
        hashcode = (hashcode * 397) ^ ((__isset.localizedSeriesId && LocalizedSeriesId != null) ? LocalizedSeriesId.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ (__isset.seriesId ? SeriesId.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ (__isset.languageId ? LanguageId.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.title && Title != null) ? Title.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.rating && Rating != null) ? Rating.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.description && Description != null) ? Description.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.fullCoverUrl && FullCoverUrl != null) ? FullCoverUrl.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.smallCoverUrl && SmallCoverUrl != null) ? SmallCoverUrl.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.logoUrl && LogoUrl != null) ? LogoUrl.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ (__isset.numberOfSingles ? NumberOfSingles.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.owner && Owner != null) ? Owner.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ (__isset.isFake ? IsFake.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ (__isset.isFinished ? IsFinished.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ (__isset.isVisible ? IsVisible.GetHashCode() : 0);
        return hashcode;
      }
    }

    /// <summary>
    /// Builds "ComicsSeriesDetails(" followed by "Name: value" pairs for each flagged, non-null
    /// field in ID order, separated by ", ", and a closing parenthesis. With nothing assigned the
    /// result is "ComicsSeriesDetails()".
    /// </summary>
    public override string ToString() {
      var __sb = new StringBuilder("ComicsSeriesDetails(");
      // __first stays true until the first field is appended, so the separator goes only between
      // entries and never before the first.
      bool __first = true;
      if (LocalizedSeriesId != null && __isset.localizedSeriesId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("LocalizedSeriesId: ");
        __sb.Append(LocalizedSeriesId== null ? "<null>" : LocalizedSeriesId.ToString());
      }
      if (__isset.seriesId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SeriesId: ");
        // Value-type fields print whenever flagged, so an assigned 0 or false appears in the
        // output.
        __sb.Append(SeriesId);
      }
      if (__isset.languageId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("LanguageId: ");
        __sb.Append(LanguageId);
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
      if (FullCoverUrl != null && __isset.fullCoverUrl) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("FullCoverUrl: ");
        __sb.Append(FullCoverUrl);
      }
      if (SmallCoverUrl != null && __isset.smallCoverUrl) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SmallCoverUrl: ");
        __sb.Append(SmallCoverUrl);
      }
      if (LogoUrl != null && __isset.logoUrl) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("LogoUrl: ");
        __sb.Append(LogoUrl);
      }
      if (__isset.numberOfSingles) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("NumberOfSingles: ");
        __sb.Append(NumberOfSingles);
      }
      if (Owner != null && __isset.owner) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Owner: ");
        // Append(object) calls the owner's own ToString, so the nested struct prints in its own
        // format.
        __sb.Append(Owner);
      }
      if (__isset.isFake) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("IsFake: ");
        __sb.Append(IsFake);
      }
      if (__isset.isFinished) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("IsFinished: ");
        __sb.Append(IsFinished);
      }
      if (__isset.isVisible) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("IsVisible: ");
        __sb.Append(IsVisible);
      }
      // The closing parenthesis is appended even when no field was written.
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
