/*
 * Defines the Thrift wire structs that carry arguments and results for several server calls: skin
 * change results, badge and skin lookups, single-content fetches and available-series loading.
 * Every property setter raises a matching flag in the class's Isset struct, and those flags decide
 * what Write emits and what Equals, GetHashCode and ToString look at. Read loops over field
 * headers until the Stop marker, fills known field IDs through the setters and skips anything with
 * an unknown ID or an unexpected type. In the result classes, Success uses field ID 0 and the
 * APIException uses field ID 1, while the argument classes number their fields from 1.
 */
#pragma warning disable 0414, 1591
namespace EvdaLor.API {

  public partial class ServerApi {
    #region Result Classes
    #region changeCurrentSkin

    public partial class changeCurrentSkin_result : Thrift.Protocol.TBase
    {
      /// <summary>
      /// The setter raises __isset.ex even when value is null. Write skips a null Ex, so that field
      /// sends nothing, but the raised flag still makes Equals treat the instance as different from
      /// a fresh one.
      /// </summary>
      public APIException Ex
      {
        get
        {
          return _ex;
        }
        set
        {
          __isset.ex = true;
          this._ex = value;
        }
      }

      /// <summary>
      /// One boolean per field, all false by default. A flag becomes true only through the matching
      /// property setter, which includes assignments made during Read.
      /// </summary>
      [global::System.Runtime.Serialization.DataContractAttribute]
      public struct Isset {
        public bool ex;
      }

      /// <summary>
      /// Reads field headers until a Stop header arrives. Field 1 is used only if its type is
      /// Struct, and then a new APIException fills itself from the same stream. Any other ID, or ID
      /// 1 with another type, goes through TProtocolUtil.Skip, which consumes that field's bytes so
      /// the next ReadFieldBegin lands on a real header.
      /// </summary>
      public void Read (Thrift.Protocol.TProtocol iprot)
      {
        iprot.ReadStructBegin();
        while (true)
        {
          Thrift.Protocol.TField field = iprot.ReadFieldBegin();
          if (field.Type == Thrift.Protocol.TType.Stop)
          { 
            break;
          }
          switch (field.ID)
          {
            case 1:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Ex = new APIException();
                Ex.Read(iprot);
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            default: 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              break;
          }
          // ReadFieldEnd runs after every field, including skipped ones. This keeps each
          // ReadFieldBegin paired with an end call in the protocol.
          iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
      }
      /// <summary>
      /// A single TField instance is filled in and reused for the header. Ex is written only when
      /// it is both flagged and non-null, and WriteFieldStop always follows, because the reader's
      /// loop relies on it to stop.
      /// </summary>
      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("changeCurrentSkin_result");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        if (__isset.ex) {
          if (Ex != null) {
            field.Name = "Ex";
            field.Type = Thrift.Protocol.TType.Struct;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            Ex.Write(oprot);
            oprot.WriteFieldEnd();
          }
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      /// <summary>
      /// The flags must match before any value is compared, and a value is compared only when its
      /// flag is set. Two fresh instances are equal. A fresh instance and one where Ex was assigned
      /// null are not equal, because their flags differ.
      /// </summary>
      public override bool Equals(object that) {
        var other = that as changeCurrentSkin_result;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return ((__isset.ex == other.__isset.ex) && ((!__isset.ex) || (object.Equals(Ex, other.Ex))));
      }

      /// <summary>
      /// unchecked lets the multiply wrap on overflow instead of throwing. With a single field the
      /// result is 0 * 397 ^ h, which is just h, or 0 when Ex is unset or null.
      /// </summary>
      public override int GetHashCode() {
        unchecked {
          int hashcode = 0;
          hashcode = (hashcode * 397) ^ ((__isset.ex && Ex != null) ? Ex.GetHashCode() : 0);
          return hashcode;
        }
      }

      /// <summary>
      /// __first controls the comma separator. With one field it is never read as false, so an
      /// unset instance prints "changeCurrentSkin_result()".
      /// </summary>
      public override string ToString() {
        var __sb = new global::System.Text.StringBuilder("changeCurrentSkin_result(");
        bool __first = true;
        if (Ex != null && __isset.ex) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Ex: ");
          __sb.Append(Ex== null ? "<null>" : Ex.ToString());
        }
        __sb.Append(")");
        return __sb.ToString();
      }

    }
    #endregion
    
    #region getBadges

    /// <summary>
    /// Argument struct for getBadges. It carries only the session id string, as field 1.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute]
    public class getBadges_args : Thrift.Protocol.TBase
    {
      private string _sessionId;

      /// <summary>
      /// Assigning any value, null included, marks the session id as set.
      /// </summary>
      public string SessionId
      {
        get
        {
          return _sessionId;
        }
        set
        {
          __isset.sessionId = true;
          this._sessionId = value;
        }
      }

      [global::System.Runtime.Serialization.DataContractAttribute]
      public struct Isset {
        public bool sessionId;
      }
      /// <summary>
      /// The flags are a public field, so a caller can clear __isset.sessionId to leave the value
      /// out of Write without discarding it.
      /// </summary>
      public Isset __isset;

      /// <summary>
      /// Field 1 is accepted only with type String. Any other type or ID is skipped so the stream
      /// stays aligned.
      /// </summary>
      public void Read (Thrift.Protocol.TProtocol iprot)
      {
        iprot.ReadStructBegin();
        while (true)
        {
          Thrift.Protocol.TField field = iprot.ReadFieldBegin();
          if (field.Type == Thrift.Protocol.TType.Stop)
          { 
            break;
          }
          switch (field.ID)
          {
            case 1:
              if (field.Type == Thrift.Protocol.TType.String) {
                SessionId = iprot.ReadString();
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
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("getBadges_args");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        // The field is written only when it is both flagged and non-null. Setting SessionId to
        // null therefore sends a struct that holds nothing but the Stop marker.
        if (SessionId != null && __isset.sessionId) {
          field.Name = "sessionId";
          field.Type = Thrift.Protocol.TType.String;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          oprot.WriteString(SessionId);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      public override bool Equals(object that) {
        var other = that as getBadges_args;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        // object.Equals returns true when both strings are null, so two instances each flagged
        // with a null id are equal.
        return ((__isset.sessionId == other.__isset.sessionId) && ((!__isset.sessionId) || (object.Equals(SessionId, other.SessionId))));
      }

      public override int GetHashCode() {
        unchecked {
          int hashcode = 0;
          // The null check keeps GetHashCode from being called on a null string when the flag is
          // set but the value is null.
          hashcode = (hashcode * 397) ^ ((__isset.sessionId && SessionId != null) ? SessionId.GetHashCode() : 0);
          return hashcode;
        }
      }

      public override string ToString() {
        var __sb = new global::System.Text.StringBuilder("getBadges_args(");
        bool __first = true;
        if (SessionId != null && __isset.sessionId) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("SessionId: ");
          __sb.Append(SessionId);
        }
        __sb.Append(")");
        return __sb.ToString();
      }

    }

    /// <summary>
    /// Result struct for getBadges. Its only payload is a hash set of Badge structs in field 0, and
    /// it has no exception field.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute]
    public class getBadges_result : Thrift.Protocol.TBase
    {
      private Thrift.Collections.THashSet<Badge> _success;

      public Thrift.Collections.THashSet<Badge> Success
      {
        get
        {
          return _success;
        }
        set
        {
          __isset.success = true;
          this._success = value;
        }
      }

      [global::System.Runtime.Serialization.DataContractAttribute]
      public struct Isset {
        public bool success;
      }
      public Isset __isset;

      public void Read (Thrift.Protocol.TProtocol iprot)
      {
        iprot.ReadStructBegin();
        while (true)
        {
          Thrift.Protocol.TField field = iprot.ReadFieldBegin();
          if (field.Type == Thrift.Protocol.TType.Stop)
          { 
            break;
          }
          switch (field.ID)
          {
            // A Set header for field 0 replaces any earlier Success with a new set. The loop then
            // reads exactly the element count given in the header, creating one Badge per element.
            // If Badge equality treats two read elements as equal, Add keeps only one of them, so
            // Success.Count can end up below the header count.
            case 0:
              if (field.Type == Thrift.Protocol.TType.Set) {
                {
                  Success = new Thrift.Collections.THashSet<Badge>();
                  Thrift.Protocol.TSet _set0 = iprot.ReadSetBegin();
                  for( int _i1 = 0; _i1 < _set0.Count; ++_i1)
                  {
                    Badge _elem2;
                    _elem2 = new Badge();
                    _elem2.Read(iprot);
                    Success.Add(_elem2);
                  }
                  // ReadSetEnd must come after all the elements and before ReadFieldEnd, to close
                  // the set framing the header opened.
                  iprot.ReadSetEnd();
                }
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
      /// <summary>
      /// Writes Success only when it is flagged and non-null. The set header declares the element
      /// type as Struct and the current element count, and then each Badge writes itself.
      /// </summary>
      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("getBadges_result");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        if (__isset.success) {
          if (Success != null) {
            field.Name = "Success";
            field.Type = Thrift.Protocol.TType.Set;
            field.ID = 0;
            oprot.WriteFieldBegin(field);
            {
              // The count goes into the header before the elements are written. If the set changed
              // during the foreach, the header and the body would disagree, so the set must stay
              // unchanged while Write runs.
              oprot.WriteSetBegin(new Thrift.Protocol.TSet(Thrift.Protocol.TType.Struct,  Success.Count));
              foreach (Badge _iter3 in Success)
              {
                _iter3.Write(oprot);
              }
              oprot.WriteSetEnd();
            }
            oprot.WriteFieldEnd();
          }
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      public override bool Equals(object that) {
        var other = that as getBadges_result;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        // The sets are compared through TCollections.Equals rather than by reference, and only
        // when both sides have the success flag set.
        return ((__isset.success == other.__isset.success) && ((!__isset.success) || (Thrift.Collections.TCollections.Equals(Success, other.Success))));
      }

      public override int GetHashCode() {
        unchecked {
          int hashcode = 0;
          // When the success flag is set, the hash comes from TCollections.GetHashCode over the
          // set. Otherwise it is 0.
          hashcode = (hashcode * 397) ^ (__isset.success ? Thrift.Collections.TCollections.GetHashCode(Success) : 0);
          return hashcode;
        }
      }

      public override string ToString() {
        var __sb = new global::System.Text.StringBuilder("getBadges_result(");
        bool __first = true;
        if (Success != null && __isset.success) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Success: ");
          // Appends the set through its own string form, so what this output looks like depends on
          // THashSet.
          __sb.Append(Success);
        }
        __sb.Append(")");
        return __sb.ToString();
      }

    }
    #endregion
    
    #region getSkins

    /// <summary>
    /// Argument struct for getSkins. It has the same layout as getBadges_args: a session id string
    /// as field 1.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute]
    public class getSkins_args : Thrift.Protocol.TBase
    {
      private string _sessionId;

      public string SessionId
      {
        get
        {
          return _sessionId;
        }
        set
        {
          __isset.sessionId = true;
          this._sessionId = value;
        }
      }

      [global::System.Runtime.Serialization.DataContractAttribute]
      public struct Isset {
        public bool sessionId;
      }
      public Isset __isset;

      /// <summary>
      /// Only a String-typed field 1 fills SessionId. Every other field is skipped.
      /// </summary>
      public void Read (Thrift.Protocol.TProtocol iprot)
      {
        iprot.ReadStructBegin();
        while (true)
        {
          Thrift.Protocol.TField field = iprot.ReadFieldBegin();
          if (field.Type == Thrift.Protocol.TType.Stop)
          { 
            break;
          }
          switch (field.ID)
          {
            case 1:
              if (field.Type == Thrift.Protocol.TType.String) {
                SessionId = iprot.ReadString();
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
      /// <summary>
      /// The string is written only when it is both non-null and flagged, followed by the Stop
      /// marker.
      /// </summary>
      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("getSkins_args");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        if (SessionId != null && __isset.sessionId) {
          field.Name = "sessionId";
          field.Type = Thrift.Protocol.TType.String;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          oprot.WriteString(SessionId);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      public override bool Equals(object that) {
        var other = that as getSkins_args;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        // The flags must match, and the strings are compared only when the flag is set.
        return ((__isset.sessionId == other.__isset.sessionId) && ((!__isset.sessionId) || (object.Equals(SessionId, other.SessionId))));
      }

      public override int GetHashCode() {
        unchecked {
          int hashcode = 0;
          hashcode = (hashcode * 397) ^ ((__isset.sessionId && SessionId != null) ? SessionId.GetHashCode() : 0);
          return hashcode;
        }
      }

      public override string ToString() {
        var __sb = new global::System.Text.StringBuilder("getSkins_args(");
        bool __first = true;
        if (SessionId != null && __isset.sessionId) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("SessionId: ");
          __sb.Append(SessionId);
        }
        __sb.Append(")");
        return __sb.ToString();
      }

    }

    /// <summary>
    /// Result struct for getSkins. It returns a hash set of Skin structs in field 0.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute]
    public class getSkins_result : Thrift.Protocol.TBase
    {
      private Thrift.Collections.THashSet<Skin> _success;

      public Thrift.Collections.THashSet<Skin> Success
      {
        get
        {
          return _success;
        }
        set
        {
          __isset.success = true;
          this._success = value;
        }
      }

      [global::System.Runtime.Serialization.DataContractAttribute]
      public struct Isset {
        public bool success;
      }
      public Isset __isset;

      public void Read (Thrift.Protocol.TProtocol iprot)
      {
        iprot.ReadStructBegin();
        while (true)
        {
          Thrift.Protocol.TField field = iprot.ReadFieldBegin();
          if (field.Type == Thrift.Protocol.TType.Stop)
          { 
            break;
          }
          switch (field.ID)
          {
            // With a Set header whose count is 3, the loop creates three Skin instances and reads
            // each from the stream in turn. Any other type on field 0 is skipped, and Success
            // stays as it was.
            case 0:
              if (field.Type == Thrift.Protocol.TType.Set) {
                {
                  Success = new Thrift.Collections.THashSet<Skin>();
                  Thrift.Protocol.TSet _set4 = iprot.ReadSetBegin();
                  for( int _i5 = 0; _i5 < _set4.Count; ++_i5)
                  {
                    Skin _elem6;
                    _elem6 = new Skin();
                    _elem6.Read(iprot);
                    Success.Add(_elem6);
                  }
                  iprot.ReadSetEnd();
                }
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
      /// <summary>
      /// Writes nothing but the Stop marker unless Success is both flagged and non-null.
      /// </summary>
      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("getSkins_result");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        if (__isset.success) {
          if (Success != null) {
            field.Name = "Success";
            field.Type = Thrift.Protocol.TType.Set;
            field.ID = 0;
            oprot.WriteFieldBegin(field);
            {
              // The element type is declared as Struct so the reader knows to read each Skin as a
              // nested struct.
              oprot.WriteSetBegin(new Thrift.Protocol.TSet(Thrift.Protocol.TType.Struct,  Success.Count));
              foreach (Skin _iter7 in Success)
              {
                _iter7.Write(oprot);
              }
              oprot.WriteSetEnd();
            }
            oprot.WriteFieldEnd();
          }
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      public override bool Equals(object that) {
        var other = that as getSkins_result;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        // Both flags must agree, and the set contents are compared only when success is flagged.
        return ((__isset.success == other.__isset.success) && ((!__isset.success) || (Thrift.Collections.TCollections.Equals(Success, other.Success))));
      }

      public override int GetHashCode() {
        unchecked {
          int hashcode = 0;
          hashcode = (hashcode * 397) ^ (__isset.success ? Thrift.Collections.TCollections.GetHashCode(Success) : 0);
          return hashcode;
        }
      }

      public override string ToString() {
        var __sb = new global::System.Text.StringBuilder("getSkins_result(");
        bool __first = true;
        if (Success != null && __isset.success) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Success: ");
          __sb.Append(Success);
        }
        __sb.Append(")");
        return __sb.ToString();
      }

    }
    #endregion
    
    #region getSinglesContent

    /// <summary>
    /// Argument struct for getSinglesContent. It carries three fields: the session id string as
    /// field 1, an I32 user id as field 2, and a set of I32 localized single ids as field 3.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute]
    public class getSinglesContent_args : Thrift.Protocol.TBase
    {
      private string _sessionId;
      /// <summary>
      /// Because the user id is a value type, it defaults to 0. Only __isset.userId can tell an
      /// unset id apart from an explicit 0.
      /// </summary>
      private int _userId;
      private Thrift.Collections.THashSet<int> _localizedSingleIds;

      public string SessionId
      {
        get
        {
          return _sessionId;
        }
        set
        {
          __isset.sessionId = true;
          this._sessionId = value;
        }
      }

      public int UserId
      {
        get
        {
          return _userId;
        }
        set
        {
          __isset.userId = true;
          this._userId = value;
        }
      }

      public Thrift.Collections.THashSet<int> LocalizedSingleIds
      {
        get
        {
          return _localizedSingleIds;
        }
        set
        {
          __isset.localizedSingleIds = true;
          this._localizedSingleIds = value;
        }
      }

      [global::System.Runtime.Serialization.DataContractAttribute]
      public struct Isset {
        public bool sessionId;
        public bool userId;
        public bool localizedSingleIds;
      }
      public Isset __isset;

      /// <summary>
      /// Each known ID is accepted only with its expected type: String for 1, I32 for 2 and Set for
      /// 3. Fields may arrive in any order, since each one is matched by its ID.
      /// </summary>
      public void Read (Thrift.Protocol.TProtocol iprot)
      {
        iprot.ReadStructBegin();
        while (true)
        {
          Thrift.Protocol.TField field = iprot.ReadFieldBegin();
          if (field.Type == Thrift.Protocol.TType.Stop)
          { 
            break;
          }
          switch (field.ID)
          {
            case 1:
              if (field.Type == Thrift.Protocol.TType.String) {
                SessionId = iprot.ReadString();
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 2:
              if (field.Type == Thrift.Protocol.TType.I32) {
                UserId = iprot.ReadI32();
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 3:
              if (field.Type == Thrift.Protocol.TType.Set) {
                {
                  // The set is replaced with a new one before the elements are read. For example,
                  // a header with count 2 followed by the values 5 and 5 leaves a set that holds
                  // only 5.
                  LocalizedSingleIds = new Thrift.Collections.THashSet<int>();
                  Thrift.Protocol.TSet _set8 = iprot.ReadSetBegin();
                  for( int _i9 = 0; _i9 < _set8.Count; ++_i9)
                  {
                    int _elem10;
                    _elem10 = iprot.ReadI32();
                    LocalizedSingleIds.Add(_elem10);
                  }
                  iprot.ReadSetEnd();
                }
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
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("getSinglesContent_args");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        if (SessionId != null && __isset.sessionId) {
          field.Name = "sessionId";
          field.Type = Thrift.Protocol.TType.String;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          oprot.WriteString(SessionId);
          oprot.WriteFieldEnd();
        }
        // No null check is needed for an int. The user id is written whenever it is flagged, so an
        // explicit 0 is sent, while an unset id is left out entirely.
        if (__isset.userId) {
          field.Name = "userId";
          field.Type = Thrift.Protocol.TType.I32;
          field.ID = 2;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(UserId);
          oprot.WriteFieldEnd();
        }
        if (LocalizedSingleIds != null && __isset.localizedSingleIds) {
          field.Name = "localizedSingleIds";
          field.Type = Thrift.Protocol.TType.Set;
          field.ID = 3;
          oprot.WriteFieldBegin(field);
          {
            // The set header declares I32 elements and the current count, and each id is then
            // written as a bare I32.
            oprot.WriteSetBegin(new Thrift.Protocol.TSet(Thrift.Protocol.TType.I32,  LocalizedSingleIds.Count));
            foreach (int _iter11 in LocalizedSingleIds)
            {
              oprot.WriteI32(_iter11);
            }
            oprot.WriteSetEnd();
          }
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      public override bool Equals(object that) {
        var other = that as getSinglesContent_args;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        // UserId is compared through object.Equals on boxed ints, which compares the values. As
        // with the other fields, the flags must match first.
        return ((__isset.sessionId == other.__isset.sessionId) && ((!__isset.sessionId) || (object.Equals(SessionId, other.SessionId))))
          && ((__isset.userId == other.__isset.userId) && ((!__isset.userId) || (object.Equals(UserId, other.UserId))))
          && ((__isset.localizedSingleIds == other.__isset.localizedSingleIds) && ((!__isset.localizedSingleIds) || (Thrift.Collections.TCollections.Equals(LocalizedSingleIds, other.LocalizedSingleIds))));
      }

      public override int GetHashCode() {
        unchecked {
          int hashcode = 0;
          hashcode = (hashcode * 397) ^ ((__isset.sessionId && SessionId != null) ? SessionId.GetHashCode() : 0);
          // An unset user id contributes 0. A set id contributes its own int hash, which is the
          // value itself.
          hashcode = (hashcode * 397) ^ (__isset.userId ? UserId.GetHashCode() : 0);
          hashcode = (hashcode * 397) ^ (__isset.localizedSingleIds ? Thrift.Collections.TCollections.GetHashCode(LocalizedSingleIds) : 0);
          return hashcode;
        }
      }

      public override string ToString() {
        var __sb = new global::System.Text.StringBuilder("getSinglesContent_args(");
        bool __first = true;
        if (SessionId != null && __isset.sessionId) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("SessionId: ");
          __sb.Append(SessionId);
        }
        // UserId appears in the output whenever it is flagged, even when it is 0. __first puts ",
        // " only between the fields that actually print.
        if (__isset.userId) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("UserId: ");
          __sb.Append(UserId);
        }
        if (LocalizedSingleIds != null && __isset.localizedSingleIds) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("LocalizedSingleIds: ");
          __sb.Append(LocalizedSingleIds);
        }
        __sb.Append(")");
        return __sb.ToString();
      }

    }

    /// <summary>
    /// Result struct for getSinglesContent. Field 0 is a list of ComicsSingleContent and field 1 is
    /// an APIException. Unlike the set results, a list keeps the order and duplicates of what was
    /// read.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute]
    public class getSinglesContent_result : Thrift.Protocol.TBase
    {
      private System.Collections.Generic.List<ComicsSingleContent> _success;
      private APIException _ex;

      public System.Collections.Generic.List<ComicsSingleContent> Success
      {
        get
        {
          return _success;
        }
        set
        {
          __isset.success = true;
          this._success = value;
        }
      }

      public APIException Ex
      {
        get
        {
          return _ex;
        }
        set
        {
          __isset.ex = true;
          this._ex = value;
        }
      }

      [global::System.Runtime.Serialization.DataContractAttribute]
      public struct Isset {
        public bool success;
        public bool ex;
      }
      public Isset __isset;

      public void Read (Thrift.Protocol.TProtocol iprot)
      {
        iprot.ReadStructBegin();
        while (true)
        {
          Thrift.Protocol.TField field = iprot.ReadFieldBegin();
          if (field.Type == Thrift.Protocol.TType.Stop)
          { 
            break;
          }
          switch (field.ID)
          {
            case 0:
              if (field.Type == Thrift.Protocol.TType.List) {
                {
                  // A List header for field 0 replaces Success with a new list, then reads the
                  // header count of ComicsSingleContent structs in order and ends with
                  // ReadListEnd.
                  Success = new System.Collections.Generic.List<ComicsSingleContent>();
                  Thrift.Protocol.TList _list12 = iprot.ReadListBegin();
                  for( int _i13 = 0; _i13 < _list12.Count; ++_i13)
                  {
                    ComicsSingleContent _elem14;
                    _elem14 = new ComicsSingleContent();
                    _elem14.Read(iprot);
                    Success.Add(_elem14);
                  }
                  iprot.ReadListEnd();
                }
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            // Field 1 fills Ex. A stream that carries both fields 0 and 1 leaves both properties
            // populated and both flags raised.
            case 1:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Ex = new APIException();
                Ex.Read(iprot);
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
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("getSinglesContent_result");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        // The else-if writes Success when it is flagged and Ex only when Success is not flagged.
        // If both are flagged, only Success is written. If Success is flagged but null, neither
        // field is written.
        if (__isset.success) {
          if (Success != null) {
            field.Name = "Success";
            field.Type = Thrift.Protocol.TType.List;
            field.ID = 0;
            oprot.WriteFieldBegin(field);
            {
              // The list header gives Struct elements and the current count, and the elements are
              // then written in list order.
              oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct,  Success.Count));
              foreach (ComicsSingleContent _iter15 in Success)
              {
                _iter15.Write(oprot);
              }
              oprot.WriteListEnd();
            }
            oprot.WriteFieldEnd();
          }
        } else if (__isset.ex) {
          if (Ex != null) {
            field.Name = "Ex";
            field.Type = Thrift.Protocol.TType.Struct;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            Ex.Write(oprot);
            oprot.WriteFieldEnd();
          }
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      public override bool Equals(object that) {
        var other = that as getSinglesContent_result;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        // Both flags must match, and each value is compared only when its flag is set. The list is
        // compared through TCollections.Equals.
        return ((__isset.success == other.__isset.success) && ((!__isset.success) || (Thrift.Collections.TCollections.Equals(Success, other.Success))))
          && ((__isset.ex == other.__isset.ex) && ((!__isset.ex) || (object.Equals(Ex, other.Ex))));
      }

      public override int GetHashCode() {
        unchecked {
          int hashcode = 0;
          hashcode = (hashcode * 397) ^ (__isset.success ? Thrift.Collections.TCollections.GetHashCode(Success) : 0);
          // The running hash is multiplied by 397 before each field is mixed in, so a swap of the
          // two fields' hashes changes the result.
          hashcode = (hashcode * 397) ^ ((__isset.ex && Ex != null) ? Ex.GetHashCode() : 0);
          return hashcode;
        }
      }

      public override string ToString() {
        var __sb = new global::System.Text.StringBuilder("getSinglesContent_result(");
        bool __first = true;
        if (Success != null && __isset.success) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Success: ");
          __sb.Append(Success);
        }
        if (Ex != null && __isset.ex) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Ex: ");
          // The null test inside is never reached as true, because the enclosing if already
          // requires a non-null Ex.
          __sb.Append(Ex== null ? "<null>" : Ex.ToString());
        }
        __sb.Append(")");
        return __sb.ToString();
      }

    }
    #endregion
    
    #region loadAvailableSeries

    /// <summary>
    /// Argument struct for loadAvailableSeries. It carries only the session id string, as field 1.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute]
    public class loadAvailableSeries_args : Thrift.Protocol.TBase
    {
      private string _sessionId;

      public string SessionId
      {
        get
        {
          return _sessionId;
        }
        set
        {
          __isset.sessionId = true;
          this._sessionId = value;
        }
      }

      [global::System.Runtime.Serialization.DataContractAttribute]
      public struct Isset {
        public bool sessionId;
      }
      public Isset __isset;

      /// <summary>
      /// Reads field 1 as a String into SessionId through the setter, so the flag is raised.
      /// Anything else is skipped.
      /// </summary>
      public void Read (Thrift.Protocol.TProtocol iprot)
      {
        iprot.ReadStructBegin();
        while (true)
        {
          Thrift.Protocol.TField field = iprot.ReadFieldBegin();
          if (field.Type == Thrift.Protocol.TType.Stop)
          { 
            break;
          }
          switch (field.ID)
          {
            case 1:
              if (field.Type == Thrift.Protocol.TType.String) {
                SessionId = iprot.ReadString();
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
      /// <summary>
      /// Sends the session id only when it is non-null and flagged, and always ends with the Stop
      /// marker.
      /// </summary>
      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("loadAvailableSeries_args");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        if (SessionId != null && __isset.sessionId) {
          field.Name = "sessionId";
          field.Type = Thrift.Protocol.TType.String;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          oprot.WriteString(SessionId);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      public override bool Equals(object that) {
        var other = that as loadAvailableSeries_args;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        // The flags must agree, and the strings are compared only when the flag is set.
        return ((__isset.sessionId == other.__isset.sessionId) && ((!__isset.sessionId) || (object.Equals(SessionId, other.SessionId))));
      }

      public override int GetHashCode() {
        unchecked {
          int hashcode = 0;
          hashcode = (hashcode * 397) ^ ((__isset.sessionId && SessionId != null) ? SessionId.GetHashCode() : 0);
          return hashcode;
        }
      }

      /// <summary>
      /// Prints "loadAvailableSeries_args()" when no session id is set or when it is null.
      /// </summary>
      public override string ToString() {
        var __sb = new global::System.Text.StringBuilder("loadAvailableSeries_args(");
        bool __first = true;
        if (SessionId != null && __isset.sessionId) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("SessionId: ");
          __sb.Append(SessionId);
        }
        __sb.Append(")");
        return __sb.ToString();
      }

    }

    [global::System.Runtime.Serialization.DataContractAttribute]
    public partial class loadAvailableSeries_result : Thrift.Protocol.TBase
    {
      /// <summary>
      /// Holds the set of Identity structs that field 0 carries.
      /// </summary>
      private Thrift.Collections.THashSet<Identity> _success;
      private APIException _ex;

      public Thrift.Collections.THashSet<Identity> Success
      {
        get
        {
          return _success;
        }
        set
        {
          __isset.success = true;
          this._success = value;
        }
      }

      /// <summary>
      /// As with the other Ex properties, the setter raises __isset.ex even for a null value.
      /// </summary>
      public APIException Ex
      {
        get
        {
          return _ex;
        }
        set
        {
          __isset.ex = true;
          this._ex = value;
        }
      }

      /// <summary>
      /// Holds the success and ex flags that the two property setters raise.
      /// </summary>
      public Isset __isset;

      /// <summary>
      /// Reads field 0 as a set of Identity and field 1 as an APIException, and skips any other ID
      /// or any type mismatch. If field 0 appears twice, the later one replaces Success with a new
      /// set.
      /// </summary>
      public void Read (Thrift.Protocol.TProtocol iprot)
      {
        iprot.ReadStructBegin();
        while (true)
        {
          Thrift.Protocol.TField field = iprot.ReadFieldBegin();
          if (field.Type == Thrift.Protocol.TType.Stop)
          { 
            break;
          }
          switch (field.ID)
          {
            case 0:
              if (field.Type == Thrift.Protocol.TType.Set) {
                {
                  // A fresh set is created for each Set header, so elements from an earlier field
                  // 0 are not kept.
                  Success = new Thrift.Collections.THashSet<Identity>();
                  Thrift.Protocol.TSet _set16 = iprot.ReadSetBegin();
                  // The loop runs exactly the header count of times. For example, a count of 0
                  // leaves Success as an empty, flagged set rather than null.
                  for( int _i17 = 0; _i17 < _set16.Count; ++_i17)
                  {
                    Identity _elem18;
                    _elem18 = new Identity();
                    _elem18.Read(iprot);
                    Success.Add(_elem18);
                  }
                  iprot.ReadSetEnd();
                }
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 1:
              // Only a Struct-typed field 1 becomes an APIException. Any other type is skipped so
              // the stream stays aligned.
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Ex = new APIException();
                Ex.Read(iprot);
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            default: 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              break;
          }
          // ReadFieldEnd closes every field, including skipped ones, before the next header is
          // read.
          iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
      }
    }
    #endregion
    #endregion

  }
}
#pragma warning restore 0414, 1591
