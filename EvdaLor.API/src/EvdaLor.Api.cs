/*
 * Defines four wire structures that encode and decode themselves with the Thrift protocol: a
 * password recovery request and response, a page comment, and notification and newsletter
 * settings. Each Read loops over incoming fields until the Stop marker, dispatching on field ID
 * and wire type and skipping any unknown or mistyped field. Where a type has required fields, Read
 * then throws TProtocolException INVALID_DATA if any of them never arrived. Write emits fields in
 * ID order, always for required ones and for optional ones only when their __isset flag is true.
 * Optional values sit in private backing fields whose setters raise __isset, and Equals,
 * GetHashCode and ToString consult those flags; nested structures are handled by calling their own
 * Read or Write on the same protocol.
 */
namespace EvdaLor.API
{

  #pragma warning disable 1591

  /// <summary>
  /// Response with a required Success and optional Error and RecoveryId whose presence is tracked
  /// through __isset. A default-constructed instance has both flags false, so Write sends only
  /// field 1 until a property setter is used.
  /// </summary>
  [System.Runtime.Serialization.DataContractAttribute]
  public class PasswordRecoveryResponse : Thrift.Protocol.TBase
  {
    /// <summary>
    /// Backing field for Error. Its value alone does not show whether Error was ever set;
    /// __isset.error records that.
    /// </summary>
    private PasswordRecoveryError _error;
    /// <summary>
    /// Backing field for RecoveryId. Its default 0 cannot be told apart from a sent 0 except
    /// through __isset.recoveryId.
    /// </summary>
    private int _recoveryId;

    /// <summary>
    /// Required field 1, a plain auto-property with no isset flag, so Write always emits it and
    /// Read throws if it is absent.
    /// </summary>
    public bool Success { get; set; }

    public PasswordRecoveryError Error
    {
      get
      {
        return _error;
      }
      set
      {
        // Any assignment marks the field present, even assigning the enum's default value; nothing
        // in this class sets the flag back to false.
        __isset.error = true;
        this._error = value;
      }
    }

    public int RecoveryId
    {
      get
      {
        return _recoveryId;
      }
      set
      {
        __isset.recoveryId = true;
        this._recoveryId = value;
      }
    }


    /// <summary>
    /// Presence flags for the optional fields. This is a mutable struct held in a public field, so
    /// its members can be changed in place, for example response.__isset.error = false drops Error
    /// from the next Write.
    /// </summary>
    public Isset __isset;
    [System.Runtime.Serialization.DataContractAttribute]
    public struct Isset {
      public bool error;
      public bool recoveryId;
    }

    public PasswordRecoveryResponse() {
    }

    /// <summary>
    /// Sets only the required field; both optional fields stay unset.
    /// </summary>
    public PasswordRecoveryResponse(bool success) : this() {
      this.Success = success;
    }

    /// <summary>
    /// Reads fields until the Stop marker. A known ID arriving with a different wire type is
    /// skipped rather than rejected, so a Success sent with the wrong type leaves isset_success
    /// false and ends in INVALID_DATA after the loop.
    /// </summary>
    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      // A local flag is needed because Success has no presence tracking of its own.
      bool isset_success = false;
      iprot.ReadStructBegin();
      while (true)
      {
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == Thrift.Protocol.TType.Bool) {
              Success = iprot.ReadBool();
              isset_success = true;
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I32) {
              // The cast does not check that the integer names a defined PasswordRecoveryError
              // member, so any 32-bit value is stored. Assigning through the property also sets
              // __isset.error.
              Error = (PasswordRecoveryError)iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.I32) {
              RecoveryId = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            // Unknown field IDs are consumed and dropped, so a sender with extra fields can still
            // be read.
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // ReadFieldEnd runs for every non-Stop field, skipped ones included, so each
        // ReadFieldBegin is paired.
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
      // The required check runs only after ReadStructEnd, so the whole structure has been consumed
      // from the stream even when it is rejected.
      if (!isset_success)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
    }

    /// <summary>
    /// Fields go out in ID order: success always, then error and recoveryId only when their flags
    /// are set. A single TField is reused by overwriting Name, Type and ID before each
    /// WriteFieldBegin.
    /// </summary>
    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("PasswordRecoveryResponse");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      field.Name = "success";
      field.Type = Thrift.Protocol.TType.Bool;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(Success);
      oprot.WriteFieldEnd();
      if (__isset.error) {
        field.Name = "error";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)Error);
        oprot.WriteFieldEnd();
      }
      if (__isset.recoveryId) {
        field.Name = "recoveryId";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(RecoveryId);
        oprot.WriteFieldEnd();
      }
      // The Stop marker is what ends the field loop in the reader's Read.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Optional fields match only when both sides agree on presence, and their values are compared
    /// only when present. Two responses with different Error backing values therefore compare equal
    /// if both leave Error unset.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as PasswordRecoveryResponse;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return System.Object.Equals(Success, other.Success)
        && ((__isset.error == other.__isset.error) && ((!__isset.error) || (System.Object.Equals(Error, other.Error))))
        && ((__isset.recoveryId == other.__isset.recoveryId) && ((!__isset.recoveryId) || (System.Object.Equals(RecoveryId, other.RecoveryId))));
    }

    /// <summary>
    /// Multiply by 397 and XOR folds in each field in turn, and an unset optional contributes 0.
    /// Example: Success true (hash 1), error unset, recoveryId set to 5: 0*397^1 = 1, then 1*397^0
    /// = 397, then 397*397^5 = 157609^5 = 157612.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (Success.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.error ? 0 : Error.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.recoveryId ? 0 : RecoveryId.GetHashCode());
      }
      return hashcode;
    }

    /// <summary>
    /// Success is always listed; the optional fields appear only when their flags are set.
    /// </summary>
    public override string ToString() {
      var __sb = new System.Text.StringBuilder("PasswordRecoveryResponse(");
        __sb.Append(", Success: ");
        __sb.Append(Success);
      if (__isset.error) {
        __sb.Append(", Error: ");
        __sb.Append(Error);
      }
      if (__isset.recoveryId) {
        __sb.Append(", RecoveryId: ");
        __sb.Append(RecoveryId);
      }
      __sb.Append(")");
      return __sb.ToString();
    }
  }
  /// <summary>
  /// Request carrying one required Email, written and read as field 1 of type String.
  /// </summary>
  [System.Runtime.Serialization.DataContractAttribute]
  public class PasswordRecoveryRequest : Thrift.Protocol.TBase
  {

    public string Email { get; set; }

    /// <summary>
    /// Leaves Email null until it is assigned or read.
    /// </summary>
    public PasswordRecoveryRequest() {
    }

    /// <summary>
    /// Email is stored as given; nothing here checks its content or format.
    /// </summary>
    public PasswordRecoveryRequest(string email) : this() {
      this.Email = email;
    }

    /// <summary>
    /// Same loop as the response reader: unknown IDs and a mistyped field 1 are skipped. A missing
    /// email throws INVALID_DATA once the struct end has been read.
    /// </summary>
    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      bool isset_email = false;
      iprot.ReadStructBegin();
      while (true)
      {
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == Thrift.Protocol.TType.String) {
              Email = iprot.ReadString();
              isset_email = true;
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
      if (!isset_email)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
    }

    /// <summary>
    /// Writes field 1 with no presence check, so Email is always sent.
    /// </summary>
    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("PasswordRecoveryRequest");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      field.Name = "email";
      field.Type = Thrift.Protocol.TType.String;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(Email);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as PasswordRecoveryRequest;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Object.Equals treats two null Emails as equal and otherwise uses ordinal string equality.
      return System.Object.Equals(Email, other.Email);
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // With one field the fold reduces to 0*397 XOR the hash, which is just Email's string
        // hash.
        hashcode = (hashcode * 397) ^ (Email.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new System.Text.StringBuilder("PasswordRecoveryRequest(");
        __sb.Append(", Email: ");
        __sb.Append(Email);
      __sb.Append(")");
      return __sb.ToString();
    }
  }
  /// <summary>
  /// Holds eight required fields: four integers, a nested UserProfile, two strings and a bool. It
  /// also has one optional Badge whose presence is tracked by __isset.badge.
  /// </summary>
  [System.Runtime.Serialization.DataContractAttribute]
  public class PageComment : Thrift.Protocol.TBase
  {
    /// <summary>
    /// Backing field for the optional Badge. It can be null while its flag is true, so Write,
    /// ToString and GetHashCode check both before including it.
    /// </summary>
    private Badge _badge;

    public int Id { get; set; }

    public int LocalizedSingleId { get; set; }

    public int LocalizedSeriesId { get; set; }

    public int PageNumber { get; set; }

    public UserProfile Author { get; set; }

    public Badge Badge
    {
      get
      {
        return _badge;
      }
      set
      {
        __isset.badge = true;
        this._badge = value;
      }
    }

    public string Text { get; set; }

    /// <summary>
    /// CreatedAt is carried as a string; no parsing or format is applied here.
    /// </summary>
    public string CreatedAt { get; set; }

    public bool IsViewed { get; set; }


    public Isset __isset;
    [System.Runtime.Serialization.DataContractAttribute]
    public struct Isset {
      public bool badge;
    }

    /// <summary>
    /// Leaves reference fields null and Badge unset.
    /// </summary>
    public PageComment() {
    }

    /// <summary>
    /// Sets every required field. Badge is left unset and is sent only after it is assigned through
    /// its property.
    /// </summary>
    public PageComment(int id, int localizedSingleId, int localizedSeriesId, int pageNumber, UserProfile author, string text, string createdAt, bool isViewed) : this() {
      this.Id = id;
      this.LocalizedSingleId = localizedSingleId;
      this.LocalizedSeriesId = localizedSeriesId;
      this.PageNumber = pageNumber;
      this.Author = author;
      this.Text = text;
      this.CreatedAt = createdAt;
      this.IsViewed = isViewed;
    }

    /// <summary>
    /// There is one isset_ local per required field. Badge needs none because its property setter
    /// already records presence. Every required flag must be true after the loop, and they are
    /// checked in field ID order.
    /// </summary>
    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      bool isset_id = false;
      bool isset_localizedSingleId = false;
      bool isset_localizedSeriesId = false;
      bool isset_pageNumber = false;
      bool isset_author = false;
      bool isset_text = false;
      bool isset_createdAt = false;
      bool isset_isViewed = false;
      iprot.ReadStructBegin();
      while (true)
      {
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Id = iprot.ReadI32();
              isset_id = true;
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I32) {
              LocalizedSingleId = iprot.ReadI32();
              isset_localizedSingleId = true;
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.I32) {
              LocalizedSeriesId = iprot.ReadI32();
              isset_localizedSeriesId = true;
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.I32) {
              PageNumber = iprot.ReadI32();
              isset_pageNumber = true;
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            // A nested struct is decoded by creating a fresh instance that consumes its own fields
            // from the same protocol, so any exception it throws propagates out of this Read.
            if (field.Type == Thrift.Protocol.TType.Struct) {
              Author = new UserProfile();
              Author.Read(iprot);
              isset_author = true;
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              // A fresh Badge replaces any earlier one. Assigning through the property sets
              // __isset.badge, but no required check covers Badge.
              Badge = new Badge();
              Badge.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == Thrift.Protocol.TType.String) {
              Text = iprot.ReadString();
              isset_text = true;
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == Thrift.Protocol.TType.String) {
              CreatedAt = iprot.ReadString();
              isset_createdAt = true;
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == Thrift.Protocol.TType.Bool) {
              IsViewed = iprot.ReadBool();
              isset_isViewed = true;
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
      // Only the first missing field raises, and the exception does not say which field was
      // absent.
      if (!isset_id)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_localizedSingleId)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_localizedSeriesId)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_pageNumber)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_author)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_text)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_createdAt)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_isViewed)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
    }

    /// <summary>
    /// Required fields are written in ID order, with the optional badge placed between author and
    /// text. The nested Author is written by delegating to its own Write.
    /// </summary>
    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("PageComment");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      field.Name = "id";
      field.Type = Thrift.Protocol.TType.I32;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Id);
      oprot.WriteFieldEnd();
      field.Name = "localizedSingleId";
      field.Type = Thrift.Protocol.TType.I32;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(LocalizedSingleId);
      oprot.WriteFieldEnd();
      field.Name = "localizedSeriesId";
      field.Type = Thrift.Protocol.TType.I32;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(LocalizedSeriesId);
      oprot.WriteFieldEnd();
      field.Name = "pageNumber";
      field.Type = Thrift.Protocol.TType.I32;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(PageNumber);
      oprot.WriteFieldEnd();
      field.Name = "author";
      field.Type = Thrift.Protocol.TType.Struct;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      Author.Write(oprot);
      oprot.WriteFieldEnd();
      // Badge goes out only when it is both flagged and non-null. A Badge set to null leaves field
      // 6 out rather than writing an empty struct.
      if (Badge != null && __isset.badge) {
        field.Name = "badge";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        Badge.Write(oprot);
        oprot.WriteFieldEnd();
      }
      field.Name = "text";
      field.Type = Thrift.Protocol.TType.String;
      field.ID = 7;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(Text);
      oprot.WriteFieldEnd();
      field.Name = "createdAt";
      field.Type = Thrift.Protocol.TType.String;
      field.ID = 8;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(CreatedAt);
      oprot.WriteFieldEnd();
      field.Name = "isViewed";
      field.Type = Thrift.Protocol.TType.Bool;
      field.ID = 9;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(IsViewed);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Author and Badge go through Object.Equals, which treats two nulls as equal and defers to the
    /// instance's Equals when both are non-null. Badge is compared only when both sides flag it, so
    /// two unflagged badges match whatever their values.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as PageComment;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return System.Object.Equals(Id, other.Id)
        && System.Object.Equals(LocalizedSingleId, other.LocalizedSingleId)
        && System.Object.Equals(LocalizedSeriesId, other.LocalizedSeriesId)
        && System.Object.Equals(PageNumber, other.PageNumber)
        && System.Object.Equals(Author, other.Author)
        && ((__isset.badge == other.__isset.badge) && ((!__isset.badge) || (System.Object.Equals(Badge, other.Badge))))
        && System.Object.Equals(Text, other.Text)
        && System.Object.Equals(CreatedAt, other.CreatedAt)
        && System.Object.Equals(IsViewed, other.IsViewed);
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (Id.GetHashCode());
        hashcode = (hashcode * 397) ^ (LocalizedSingleId.GetHashCode());
        hashcode = (hashcode * 397) ^ (LocalizedSeriesId.GetHashCode());
        hashcode = (hashcode * 397) ^ (PageNumber.GetHashCode());
        hashcode = (hashcode * 397) ^ (Author.GetHashCode());
        // Badge contributes 0 when it is unset or null, which agrees with Equals ignoring
        // unflagged badges.
        hashcode = (hashcode * 397) ^ ((!__isset.badge || Badge == null) ? 0 : Badge.GetHashCode());
        hashcode = (hashcode * 397) ^ (Text.GetHashCode());
        hashcode = (hashcode * 397) ^ (CreatedAt.GetHashCode());
        hashcode = (hashcode * 397) ^ (IsViewed.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new System.Text.StringBuilder("PageComment(");
        __sb.Append(", Id: ");
        __sb.Append(Id);
        __sb.Append(", LocalizedSingleId: ");
        __sb.Append(LocalizedSingleId);
        __sb.Append(", LocalizedSeriesId: ");
        __sb.Append(LocalizedSeriesId);
        __sb.Append(", PageNumber: ");
        __sb.Append(PageNumber);
        __sb.Append(", Author: ");
        // A missing Author prints as <null>. Badge is listed only when it is flagged and non-null.
        __sb.Append(Author== null ? "<null>" : Author.ToString());
      if (Badge != null && __isset.badge) {
        __sb.Append(", Badge: ");
        __sb.Append(Badge);
      }
        __sb.Append(", Text: ");
        __sb.Append(Text);
        __sb.Append(", CreatedAt: ");
        __sb.Append(CreatedAt);
        __sb.Append(", IsViewed: ");
        __sb.Append(IsViewed);
      __sb.Append(")");
      return __sb.ToString();
    }
  }
  /// <summary>
  /// Wraps a required set of SeriesSubscription structures. It is sent as field 1: a Set header,
  /// then each element's own encoding.
  /// </summary>
  [System.Runtime.Serialization.DataContractAttribute]
  public class NotificationSettings : Thrift.Protocol.TBase
  {

    /// <summary>
    /// Must be non-null before Write, which reads its Count and enumerates it.
    /// </summary>
    public Thrift.Collections.THashSet<SeriesSubscription> SeriesSubscriptions { get; set; }

    public NotificationSettings() {
    }

    /// <summary>
    /// Keeps the caller's set object itself, so later changes to that set show up here.
    /// </summary>
    public NotificationSettings(Thrift.Collections.THashSet<SeriesSubscription> seriesSubscriptions) : this() {
      this.SeriesSubscriptions = seriesSubscriptions;
    }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      bool isset_seriesSubscriptions = false;
      iprot.ReadStructBegin();
      while (true)
      {
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            // A new set replaces any earlier one, and then exactly the header's Count elements are
            // read. Because the target is a hash set, elements equal under SeriesSubscription's
            // Equals and GetHashCode are stored once, so the resulting Count can be lower than the
            // wire count.
            if (field.Type == Thrift.Protocol.TType.Set) {
              {
                SeriesSubscriptions = new Thrift.Collections.THashSet<SeriesSubscription>();
                Thrift.Protocol.TSet _set0 = iprot.ReadSetBegin();
                for( int _i1 = 0; _i1 < _set0.Count; ++_i1)
                {
                  SeriesSubscription _elem2;
                  _elem2 = new SeriesSubscription();
                  _elem2.Read(iprot);
                  SeriesSubscriptions.Add(_elem2);
                }
                iprot.ReadSetEnd();
              }
              // The flag is set only after the set end is read. An empty set with a count of 0
              // still counts as present.
              isset_seriesSubscriptions = true;
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
      if (!isset_seriesSubscriptions)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("NotificationSettings");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      field.Name = "seriesSubscriptions";
      field.Type = Thrift.Protocol.TType.Set;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      {
        // The header carries element type Struct and the current Count, which must match the
        // number of elements written below. Elements go out in the set's enumeration order.
        oprot.WriteSetBegin(new Thrift.Protocol.TSet(Thrift.Protocol.TType.Struct, SeriesSubscriptions.Count));
        foreach (SeriesSubscription _iter3 in SeriesSubscriptions)
        {
          _iter3.Write(oprot);
        }
        oprot.WriteSetEnd();
      }
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as NotificationSettings;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Compares the two sets through TCollections rather than by reference identity.
      return Thrift.Collections.TCollections.Equals(SeriesSubscriptions, other.SeriesSubscriptions);
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (Thrift.Collections.TCollections.GetHashCode(SeriesSubscriptions));
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new System.Text.StringBuilder("NotificationSettings(");
        __sb.Append(", SeriesSubscriptions: ");
        __sb.Append(SeriesSubscriptions);
      __sb.Append(")");
      return __sb.ToString();
    }
  }
  /// <summary>
  /// Settings with a single optional boolean. Unlike the other types here it has no required
  /// fields, so Read never throws for missing data and a structure with only the Stop marker is
  /// valid.
  /// </summary>
  [System.Runtime.Serialization.DataContractAttribute]
  public class NewsletterSettings : Thrift.Protocol.TBase
  {
    /// <summary>
    /// The default false cannot be told apart from an explicit false except through
    /// __isset.sendMonthlyUpdates.
    /// </summary>
    private bool _sendMonthlyUpdates;

    public bool SendMonthlyUpdates
    {
      get
      {
        return _sendMonthlyUpdates;
      }
      set
      {
        __isset.sendMonthlyUpdates = true;
        this._sendMonthlyUpdates = value;
      }
    }


    public Isset __isset;
    [System.Runtime.Serialization.DataContractAttribute]
    public struct Isset {
      public bool sendMonthlyUpdates;
    }

    /// <summary>
    /// Leaves the flag false, so Write emits no fields.
    /// </summary>
    public NewsletterSettings() {
    }

    /// <summary>
    /// The property is assigned only when field 1 arrives as a Bool. An absent or mistyped field
    /// leaves both the value and the flag as they were before the call.
    /// </summary>
    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == Thrift.Protocol.TType.Bool) {
              SendMonthlyUpdates = iprot.ReadBool();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("NewsletterSettings");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // An unset flag yields a structure containing only the Stop marker.
      if (__isset.sendMonthlyUpdates) {
        field.Name = "sendMonthlyUpdates";
        field.Type = Thrift.Protocol.TType.Bool;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(SendMonthlyUpdates);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as NewsletterSettings;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Unset on both sides is equal whatever the backing values; set on only one side is never
      // equal.
      return ((__isset.sendMonthlyUpdates == other.__isset.sendMonthlyUpdates) && ((!__isset.sendMonthlyUpdates) || (System.Object.Equals(SendMonthlyUpdates, other.SendMonthlyUpdates))));
    }

    /// <summary>
    /// This hash adds the field's hash instead of XOR-ing it. Example: set and true gives 0*397 + 1
    /// = 1, while set and false gives 0, the same as unset; that is allowed because unequal objects
    /// may share a hash.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        if (__isset.sendMonthlyUpdates) {
          hashcode = (hashcode * 397) + SendMonthlyUpdates.GetHashCode();
        }
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new System.Text.StringBuilder("NewsletterSettings(");
      // __first decides whether a separator is needed. With one optional field it is still true at
      // the check, so the output is either "NewsletterSettings()" or
      // "NewsletterSettings(SendMonthlyUpdates: True)" (or False).
      bool __first = true;
      if (__isset.sendMonthlyUpdates) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SendMonthlyUpdates: ");
        __sb.Append(SendMonthlyUpdates);
      }
      __sb.Append(")");
      return __sb.ToString();
    }
  }

}
