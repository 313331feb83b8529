/*
 * ComicsReadingProgress holds a reading-progress record and moves it to and from a Thrift
 * protocol. The record has an Identity struct, two enums carried as I32, three page and frame
 * integers, a set of HiddenObject structs and three strings. The presence-flag scheme is the same
 * throughout: setters raise flags in __isset, Read assigns through the setters, and Write, Equals,
 * GetHashCode and ToString consult the flags. For reference-typed fields, Write and ToString also
 * require a non-null value. The nested Identity and HiddenObject values are read and written
 * through their own Read and Write methods, in the same protocol stream.
 */
using System;
using System.Runtime.Serialization;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace EvdaLor.API
{
  ///<summary>
  ///comicsの読書進捗を管理する情報です。
  ///</summary>
  [DataContract]
  public class ComicsReadingProgress : TBase
  {
    /// <summary>
    /// The reference-typed fields (Identity, the set and the three strings) can hold null even when
    /// flagged, because the setters accept null.
    /// </summary>
    private Identity _localizedSingleId;
    private ReadingStatus _readingStatus;
    private int _lastReadPageNumber;
    private int _currentPageNumber;
    private int _currentFrameNumber;
    private ReadingMode _readingMode;
    private THashSet<HiddenObject> _hiddenObjects;
    private string _lastOpenAt;
    private string _touchedAt;
    private string _purchasedAt;

    public Identity LocalizedSingleId
    {
      get
      {
        return _localizedSingleId;
      }
      // Assigning null still raises the flag. Write then omits the field, but Equals still treats
      // it as present and compares with Object.Equals, where null matches null.
      set
      {
        __isset.localizedSingleId = true;
        this._localizedSingleId = value;
      }
    }

    public ReadingStatus ReadingStatus
    {
      get
      {
        return _readingStatus;
      }
      // Any int cast to the enum is stored unchanged, including values without a defined name.
      set
      {
        __isset.readingStatus = true;
        this._readingStatus = value;
      }
    }

    public int LastReadPageNumber
    {
      get
      {
        return _lastReadPageNumber;
      }
      set
      {
        __isset.lastReadPageNumber = true;
        this._lastReadPageNumber = value;
      }
    }

    public int CurrentPageNumber
    {
      get
      {
        return _currentPageNumber;
      }
      set
      {
        __isset.currentPageNumber = true;
        this._currentPageNumber = value;
      }
    }

    public int CurrentFrameNumber
    {
      get
      {
        return _currentFrameNumber;
      }
      set
      {
        __isset.currentFrameNumber = true;
        this._currentFrameNumber = value;
      }
    }

    public ReadingMode ReadingMode
    {
      get
      {
        return _readingMode;
      }
      set
      {
        __isset.readingMode = true;
        this._readingMode = value;
      }
    }

    public THashSet<HiddenObject> HiddenObjects
    {
      get
      {
        return _hiddenObjects;
      }
      set
      {
        __isset.hiddenObjects = true;
        this._hiddenObjects = value;
      }
    }

    public string LastOpenAt
    {
      get
      {
        return _lastOpenAt;
      }
      set
      {
        __isset.lastOpenAt = true;
        this._lastOpenAt = value;
      }
    }

    public string TouchedAt
    {
      get
      {
        return _touchedAt;
      }
      set
      {
        __isset.touchedAt = true;
        this._touchedAt = value;
      }
    }

    public string PurchasedAt
    {
      get
      {
        return _purchasedAt;
      }
      set
      {
        __isset.purchasedAt = true;
        this._purchasedAt = value;
      }
    }


    /// <summary>
    /// A public field, so a flag can be cleared in place, for example
    /// progress.__isset.hiddenObjects = false, to stop Write from emitting that field.
    /// </summary>
    public Isset __isset;
    [DataContract]
    public struct Isset {
      public bool localizedSingleId;
      public bool readingStatus;
      public bool lastReadPageNumber;
      public bool currentPageNumber;
      public bool currentFrameNumber;
      public bool readingMode;
      public bool hiddenObjects;
      public bool lastOpenAt;
      public bool touchedAt;
      public bool purchasedAt;
    }

    /// <summary>
    /// All ten flags start false, so a fresh instance writes only the stop marker.
    /// </summary>
    public ComicsReadingProgress() {
    }

    /// <summary>
    /// Reads field headers until Stop and dispatches on IDs 1 to 10. A known ID with the wrong wire
    /// type is skipped, as is any unknown ID. Fields missing from the stream keep their prior
    /// values and flags, since nothing is cleared beforehand.
    /// </summary>
    public void Read (TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.Struct) {
              // The new Identity is assigned, and its flag raised, before its contents are read.
              // If the nested Read throws, the property holds a partly filled object.
              LocalizedSingleId = new Identity();
              LocalizedSingleId.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              // The I32 is cast straight to the enum with no range check, so unknown numbers
              // survive a read and write unchanged.
              ReadingStatus = (ReadingStatus)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              LastReadPageNumber = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              CurrentPageNumber = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.I32) {
              CurrentFrameNumber = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.I32) {
              ReadingMode = (ReadingMode)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.Set) {
              {
                // A new empty set replaces any previous one rather than being merged into it. The
                // loop runs for the count in the set header and reads each element as a nested
                // struct. Elements the set treats as equal are kept once, so HiddenObjects.Count
                // can end up below the header count.
                HiddenObjects = new THashSet<global::EvdaLor.API.HiddenObject>();
                TSet _hiddenObjects120 = iprot.ReadSetBegin();
                for( int _i121 = 0; _i121 < _hiddenObjects120.Count; ++_i121)
                {
                  global::EvdaLor.API.HiddenObject _hiddenObjects_elem122;
                  _hiddenObjects_elem122 = new global::EvdaLor.API.HiddenObject();
                  _hiddenObjects_elem122.Read(iprot);
                  HiddenObjects.Add(_hiddenObjects_elem122);
                }
                // Closes the set after exactly the header's number of elements; reading more or
                // fewer would misalign the following field headers.
                iprot.ReadSetEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.String) {
              // The string is stored as received; nothing here parses it as a date or time.
              LastOpenAt = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.String) {
              TouchedAt = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.String) {
              PurchasedAt = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Value-typed fields are written when flagged. Reference-typed fields must also be non-null,
    /// so a flagged null is silently omitted, and a reader of the output will see that field as
    /// absent.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("ComicsReadingProgress");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // The null test comes first, avoiding a NullReferenceException when the flag is set but the
      // value is null.
      if (LocalizedSingleId != null && __isset.localizedSingleId) {
        field.Name = "localizedSingleId";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        LocalizedSingleId.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.readingStatus) {
        field.Name = "readingStatus";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)ReadingStatus);
        oprot.WriteFieldEnd();
      }
      if (__isset.lastReadPageNumber) {
        field.Name = "lastReadPageNumber";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(LastReadPageNumber);
        oprot.WriteFieldEnd();
      }
      if (__isset.currentPageNumber) {
        field.Name = "currentPageNumber";
        field.Type = TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(CurrentPageNumber);
        oprot.WriteFieldEnd();
      }
      if (__isset.currentFrameNumber) {
        field.Name = "currentFrameNumber";
        field.Type = TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(CurrentFrameNumber);
        oprot.WriteFieldEnd();
      }
      if (__isset.readingMode) {
        field.Name = "readingMode";
        field.Type = TType.I32;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)ReadingMode);
        oprot.WriteFieldEnd();
      }
      if (HiddenObjects != null && __isset.hiddenObjects) {
        field.Name = "hiddenObjects";
        field.Type = TType.Set;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        {
          // The header declares Struct elements and the count taken from HiddenObjects.Count at
          // this point. A reader loops exactly that many times, so the number of elements written
          // must equal it.
          oprot.WriteSetBegin(new TSet(TType.Struct, HiddenObjects.Count));
          foreach (HiddenObject _iter123 in HiddenObjects)
          {
            // Each element serializes itself as a complete nested struct, including its own stop
            // marker.
            _iter123.Write(oprot);
          }
          oprot.WriteSetEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (LastOpenAt != null && __isset.lastOpenAt) {
        field.Name = "lastOpenAt";
        field.Type = TType.String;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(LastOpenAt);
        oprot.WriteFieldEnd();
      }
      if (TouchedAt != null && __isset.touchedAt) {
        field.Name = "touchedAt";
        field.Type = TType.String;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(TouchedAt);
        oprot.WriteFieldEnd();
      }
      if (PurchasedAt != null && __isset.purchasedAt) {
        field.Name = "purchasedAt";
        field.Type = TType.String;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(PurchasedAt);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Each field must have the same flag in both instances and, where flagged, an equal value.
    /// HiddenObjects is compared through TCollections.Equals rather than Object.Equals, and the
    /// remaining fields use Object.Equals. A flagged null and an unflagged field are unequal
    /// because their flags differ.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as ComicsReadingProgress;
      if (other == null) {
        return false;
      }
      if (ReferenceEquals(this, other)) {
        return true;
      }
      return ((__isset.localizedSingleId == other.__isset.localizedSingleId) && ((!__isset.localizedSingleId) || (global::System.Object.Equals(LocalizedSingleId, other.LocalizedSingleId))))
        && ((__isset.readingStatus == other.__isset.readingStatus) && ((!__isset.readingStatus) || (global::System.Object.Equals(ReadingStatus, other.ReadingStatus))))
        && ((__isset.lastReadPageNumber == other.__isset.lastReadPageNumber) && ((!__isset.lastReadPageNumber) || (global::System.Object.Equals(LastReadPageNumber, other.LastReadPageNumber))))
        && ((__isset.currentPageNumber == other.__isset.currentPageNumber) && ((!__isset.currentPageNumber) || (global::System.Object.Equals(CurrentPageNumber, other.CurrentPageNumber))))
        && ((__isset.currentFrameNumber == other.__isset.currentFrameNumber) && ((!__isset.currentFrameNumber) || (global::System.Object.Equals(CurrentFrameNumber, other.CurrentFrameNumber))))
        && ((__isset.readingMode == other.__isset.readingMode) && ((!__isset.readingMode) || (global::System.Object.Equals(ReadingMode, other.ReadingMode))))
        && ((__isset.hiddenObjects == other.__isset.hiddenObjects) && ((!__isset.hiddenObjects) || (TCollections.Equals(HiddenObjects, other.HiddenObjects))))
        && ((__isset.lastOpenAt == other.__isset.lastOpenAt) && ((!__isset.lastOpenAt) || (global::System.Object.Equals(LastOpenAt, other.LastOpenAt))))
        && ((__isset.touchedAt == other.__isset.touchedAt) && ((!__isset.touchedAt) || (global::System.Object.Equals(TouchedAt, other.TouchedAt))))
        && ((__isset.purchasedAt == other.__isset.purchasedAt) && ((!__isset.purchasedAt) || (global::System.Object.Equals(PurchasedAt, other.PurchasedAt))));
    }

    /// <summary>
    /// Combines the fields in order with multiply-by-397 and XOR, wrapping on overflow inside
    /// unchecked. Unflagged fields, and flagged reference fields that are null, contribute 0. Null
    /// and unset therefore hash alike, which stays consistent with Equals: instances it calls equal
    /// still hash the same. HiddenObjects is hashed through TCollections.GetHashCode, pairing with
    /// the comparison in Equals.
    /// </summary>
    public override int GetHashCode() {
      unchecked {
        int hashcode = 0;
        hashcode = (hashcode * 397) ^ ((!__isset.localizedSingleId || LocalizedSingleId == null) ? (0) : LocalizedSingleId.GetHashCode());
        hashcode = (hashcode * 397) ^ ((!__isset.readingStatus) ? (0) : ReadingStatus.GetHashCode());
        hashcode = (hashcode * 397) ^ ((!__isset.lastReadPageNumber) ? (0) : LastReadPageNumber.GetHashCode());
        hashcode = (hashcode * 397) ^ ((!__isset.currentPageNumber) ? (0) : CurrentPageNumber.GetHashCode());
        hashcode = (hashcode * 397) ^ ((!__isset.currentFrameNumber) ? (0) : CurrentFrameNumber.GetHashCode());
        hashcode = (hashcode * 397) ^ ((!__isset.readingMode) ? (0) : ReadingMode.GetHashCode());
        hashcode = (hashcode * 397) ^ ((!__isset.hiddenObjects) ? (0) : TCollections.GetHashCode(HiddenObjects));
        hashcode = (hashcode * 397) ^ ((!__isset.lastOpenAt || LastOpenAt == null) ? (0) : LastOpenAt.GetHashCode());
        hashcode = (hashcode * 397) ^ ((!__isset.touchedAt || TouchedAt == null) ? (0) : TouchedAt.GetHashCode());
        hashcode = (hashcode * 397) ^ ((!__isset.purchasedAt || PurchasedAt == null) ? (0) : PurchasedAt.GetHashCode());
        return hashcode;
      }
    }

    /// <summary>
    /// Lists flagged fields in ID order, separated by ", ". Reference fields holding null are left
    /// out even when flagged, so ToString can show fewer fields than Equals compares. tmp177 stays
    /// true until the first field is appended and suppresses the leading separator.
    /// </summary>
    public override string ToString() {
      var tmp176 = new System.Text.StringBuilder("ComicsReadingProgress(");
      bool tmp177 = true;
      if (LocalizedSingleId != null && __isset.localizedSingleId) {
        if(!tmp177) { tmp176.Append(", "); }
        tmp177 = false;
        tmp176.Append("LocalizedSingleId: ");
        tmp176.Append(LocalizedSingleId == null ? "<null>" : LocalizedSingleId.ToString());
      }
      if (__isset.readingStatus) {
        if(!tmp177) { tmp176.Append(", "); }
        tmp177 = false;
        tmp176.Append("ReadingStatus: ");
        // Enums are appended by name, or as their number when the value has no defined name.
        tmp176.Append(ReadingStatus);
      }
      if (__isset.lastReadPageNumber) {
        if(!tmp177) { tmp176.Append(", "); }
        tmp177 = false;
        tmp176.Append("LastReadPageNumber: ");
        tmp176.Append(LastReadPageNumber);
      }
      if (__isset.currentPageNumber) {
        if(!tmp177) { tmp176.Append(", "); }
        tmp177 = false;
        tmp176.Append("CurrentPageNumber: ");
        tmp176.Append(CurrentPageNumber);
      }
      if (__isset.currentFrameNumber) {
        if(!tmp177) { tmp176.Append(", "); }
        tmp177 = false;
        tmp176.Append("CurrentFrameNumber: ");
        tmp176.Append(CurrentFrameNumber);
      }
      if (__isset.readingMode) {
        if(!tmp177) { tmp176.Append(", "); }
        tmp177 = false;
        tmp176.Append("ReadingMode: ");
        tmp176.Append(ReadingMode);
      }
      if (HiddenObjects != null && __isset.hiddenObjects) {
        if(!tmp177) { tmp176.Append(", "); }
        tmp177 = false;
        tmp176.Append("HiddenObjects: ");
        // The set is appended through its own ToString.
        tmp176.Append(HiddenObjects);
      }
      if (LastOpenAt != null && __isset.lastOpenAt) {
        if(!tmp177) { tmp176.Append(", "); }
        tmp177 = false;
        tmp176.Append("LastOpenAt: ");
        tmp176.Append(LastOpenAt);
      }
      if (TouchedAt != null && __isset.touchedAt) {
        if(!tmp177) { tmp176.Append(", "); }
        tmp177 = false;
        tmp176.Append("TouchedAt: ");
        tmp176.Append(TouchedAt);
      }
      if (PurchasedAt != null && __isset.purchasedAt) {
        if(!tmp177) { tmp176.Append(", "); }
        tmp177 = false;
        tmp176.Append("PurchasedAt: ");
        tmp176.Append(PurchasedAt);
      }
      tmp176.Append(")");
      return tmp176.ToString();
    }
  }

}
