/*
 * Defines the serializable argument and result structures for the page-comment calls of ServerApi:
 * fetching comments by page numbers, fetching them by a set of ids, leaving a comment, and marking
 * comments as viewed. Most types keep each field behind a property whose setter also raises a
 * matching flag in a nested Isset struct, and those flags decide what Write sends, what Equals
 * compares, what GetHashCode mixes in and what ToString prints. Read walks a Thrift protocol
 * stream field by field until a Stop marker, dispatching on field ID and wire type and skipping
 * anything unknown or mistyped. Write emits flagged fields in ascending ID order and closes with a
 * Stop marker, which is the signal Read's loop ends on. Each result type carries either a Success
 * value under field ID 0 or an APIException under field ID 1.
 */
namespace EvdaLor.API
{

  public partial class ServerApi {
    
  /// Arguments passed to getPageComments
  public partial class getPageComments_args : Thrift.Protocol.TBase
  {

    /// <summary>
    /// One flag per field; a false flag makes Equals, GetHashCode and ToString treat that field as
    /// absent, whatever value it holds.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute]
    public struct Isset {
      public bool sessionId;
      public bool userId;
      public bool localizedSingleId;
      public bool pageNumbers;
    }

    /// <summary>
    /// Two instances are equal only when every field has the same flag on both sides and, where the
    /// flag is set, equal values; fields that are unset on both sides are ignored, so differing
    /// leftover values there do not matter. PageNumbers is compared element by element through
    /// TCollections.Equals rather than by reference.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as getPageComments_args;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return ((__isset.sessionId == other.__isset.sessionId) && ((!__isset.sessionId) || (System.Object.Equals(SessionId, other.SessionId))))
        && ((__isset.userId == other.__isset.userId) && ((!__isset.userId) || (System.Object.Equals(UserId, other.UserId))))
        && ((__isset.localizedSingleId == other.__isset.localizedSingleId) && ((!__isset.localizedSingleId) || (System.Object.Equals(LocalizedSingleId, other.LocalizedSingleId))))
        && ((__isset.pageNumbers == other.__isset.pageNumbers) && ((!__isset.pageNumbers) || (Thrift.Collections.TCollections.Equals(PageNumbers, other.PageNumbers))));
    }

    /// <summary>
    /// Starts at 0 and, for each field in declaration order, multiplies the running value by 397
    /// and XORs in that field's hash, with unset or null fields contributing 0; unchecked lets the
    /// multiplication wrap on overflow instead of throwing. Because unset fields add nothing,
    /// instances that Equals calls equal get the same hash.
    /// </summary>
    public override int GetHashCode() {
      unchecked {
        int hashcode = 0;
        hashcode = (hashcode * 397) ^ ((!__isset.sessionId || SessionId == null) ? (0) : (SessionId.GetHashCode()));
        hashcode = (hashcode * 397) ^ ((!__isset.userId) ? (0) : (UserId.GetHashCode()));
        hashcode = (hashcode * 397) ^ ((!__isset.localizedSingleId) ? (0) : (LocalizedSingleId.GetHashCode()));
        hashcode = (hashcode * 397) ^ ((!__isset.pageNumbers) ? (0) : (Thrift.Collections.TCollections.GetHashCode(PageNumbers)));
        return hashcode;
      }
    }

    /// <summary>
    /// Builds "getPageComments_args(" and appends "Name: value" for each flagged, non-null field,
    /// using __first so only later entries get a leading ", ". With only UserId set to 7 the result
    /// is "getPageComments_args(UserId: 7)"; with nothing set it is "getPageComments_args()".
    /// </summary>
    public override string ToString() {
      var __sb = new System.Text.StringBuilder("getPageComments_args(");
      bool __first = true;
      if(SessionId != null && __isset.sessionId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SessionId: ");
        __sb.Append(SessionId);
      }
      if(__isset.userId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("UserId: ");
        __sb.Append(UserId);
      }
      if(__isset.localizedSingleId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("LocalizedSingleId: ");
        __sb.Append(LocalizedSingleId);
      }
      if((PageNumbers != null) && __isset.pageNumbers) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PageNumbers: ");
        __sb.Append(PageNumbers);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }


  /// Result passed from getPageComments
  [System.Runtime.Serialization.DataContractAttribute]
  public class getPageComments_result : Thrift.Protocol.TBase
  {
    /// <summary>
    /// Backing fields; writing them directly bypasses the setters and leaves the matching __isset
    /// flag unchanged.
    /// </summary>
    private Thrift.Collections.THashSet<PageComment> _success;
    private APIException _ex;

    /// <summary>
    /// Public, so callers can clear a flag to make a field count as absent without touching its
    /// value.
    /// </summary>
    public Isset __isset;

    /// <summary>
    /// The setter raises the flag even when assigned null; Write then sends nothing for Success
    /// and, because of its else-if, also skips Ex.
    /// </summary>
    public Thrift.Collections.THashSet<PageComment> Success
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


    /// <summary>
    /// Flags for the two outcome fields; Write sends at most one of them.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute]
    public struct Isset {
      public bool success;
      public bool ex;
    }

    /// <summary>
    /// All flags start false, so a fresh result is empty until Read or a setter fills it.
    /// </summary>
    public getPageComments_result() {
    }

    /// <summary>
    /// Field 0 must arrive as a Set and field 1 as a Struct; any other type, or any other ID, is
    /// passed to TProtocolUtil.Skip so the value is consumed and the next ReadFieldBegin starts at
    /// a field header. ReadFieldEnd after every field and ReadStructEnd after Stop keep the
    /// protocol's begin and end calls paired.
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
          case 0:
            if (field.Type == Thrift.Protocol.TType.Set) {
              {
                // A new set replaces Success whenever field 0 appears, so a repeated field keeps
                // only its last occurrence. Adding into a hash set drops elements the set
                // considers equal, so Count can end up below the size declared in the set header.
                Success = new Thrift.Collections.THashSet<PageComment>();
                Thrift.Protocol.TSet _set20 = iprot.ReadSetBegin();
                // Reads exactly the count from the set header; each PageComment reads its own
                // fields from the same stream, advancing it past that element. A count of 0 leaves
                // Success as an empty set that is still flagged.
                for( int _i21 = 0; _i21 < _set20.Count; ++_i21)
                {
                  PageComment _elem22 = new PageComment();
                  _elem22.Read(iprot);
                  Success.Add(_elem22);
                }
                iprot.ReadSetEnd();
              }
            } else { 
              // Wrong wire type for field 0: the value is skipped and Success keeps its previous
              // state and flag.
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 1:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              // The exception struct is created first and then fills itself from the stream, which
              // also raises the ex flag through the setter.
              Ex = new APIException();
              Ex.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unrecognized field IDs are skipped, so a stream with extra fields still reads.
          default: 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Writes at most one field: Success under ID 0 when its flag is set, otherwise Ex under ID 1
    /// when its flag is set. A flagged but null value writes nothing for its branch, leaving just
    /// the Stop marker.
    /// </summary>
    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("getPageComments_result");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();

      if (this.__isset.success) {
        if (Success != null) {
          field.Name = "Success";
          field.Type = Thrift.Protocol.TType.Set;
          field.ID = 0;
          oprot.WriteFieldBegin(field);
          // The set header records the element type Struct and the current Count before the
          // elements, so a reader knows how many PageComment structs follow.
          oprot.WriteSetBegin(new Thrift.Protocol.TSet(Thrift.Protocol.TType.Struct, ((Success.Count)  )));
          foreach (PageComment _iter23 in Success)
          {
            _iter23.Write(oprot);
          }
          oprot.WriteSetEnd();
          oprot.WriteFieldEnd();
        }
      } else if (this.__isset.ex) {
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
    /// Same flag-then-value rule as the argument types; Success is compared element by element
    /// through TCollections.Equals, Ex through its own Equals.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as getPageComments_result;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return ((__isset.success == other.__isset.success) && ((!__isset.success) || (Thrift.Collections.TCollections.Equals(Success, other.Success))))
        && ((__isset.ex == other.__isset.ex) && ((!__isset.ex) || (System.Object.Equals(Ex, other.Ex))));
    }

    /// <summary>
    /// With neither field set the hash is 0; with only Ex set it is Ex's hash, since the first step
    /// leaves 0 and 0 * 397 is 0.
    /// </summary>
    public override int GetHashCode() {
      unchecked {
        int hashcode = 0;
        hashcode = (hashcode * 397) ^ ((!__isset.success) ? (0) : (Thrift.Collections.TCollections.GetHashCode(Success)));
        hashcode = (hashcode * 397) ^ ((!__isset.ex || Ex == null) ? (0) : (Ex.GetHashCode()));
        return hashcode;
      }
    }

    /// <summary>
    /// Prints only flagged, non-null fields; Success is appended as the set object itself and Ex
    /// through its ToString.
    /// </summary>
    public override string ToString() {
      var __sb = new System.Text.StringBuilder("getPageComments_result(");
      bool __first = true;
      if((Success != null) && __isset.success) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Success: ");
        __sb.Append(Success);
      }
      if((Ex != null) && __isset.ex) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Ex: ");
        __sb.Append(Ex== null ? "<null>" : Ex.ToString());
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }


  /// Arguments passed to getPageCommentsByIds
  [System.Runtime.Serialization.DataContractAttribute]
  public class getPageCommentsByIds_args : Thrift.Protocol.TBase
  {
    /// <summary>
    /// UserId is an int and cannot be null, so its flag is the only way to tell an intended 0 from
    /// an absent value.
    /// </summary>
    private string _sessionId;
    private int _userId;
    private Thrift.Collections.THashSet<int> _ids;

    /// <summary>
    /// Shared by the property setters, Read, Write, Equals, GetHashCode and ToString.
    /// </summary>
    public Isset __isset;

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

    public Thrift.Collections.THashSet<int> Ids
    {
      get
      {
        return _ids;
      }
      set
      {
        __isset.ids = true;
        this._ids = value;
      }
    }


    [System.Runtime.Serialization.DataContractAttribute]
    public struct Isset {
      public bool sessionId;
      public bool userId;
      public bool ids;
    }

    /// <summary>
    /// All flags start false; nothing is written until a setter or Read raises them.
    /// </summary>
    public getPageCommentsByIds_args() {
    }

    /// <summary>
    /// Expects field 1 as a String, field 2 as an I32 and field 3 as a Set of I32; each matched
    /// field goes through its setter, so exactly the fields read become flagged.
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
                // Worked example: a set header declaring 3 elements followed by 4, 4 and 9 makes
                // the loop read three ints, and Ids ends as {4, 9} with Count 2.
                Ids = new Thrift.Collections.THashSet<int>();
                Thrift.Protocol.TSet _set24 = iprot.ReadSetBegin();
                for( int _i25 = 0; _i25 < _set24.Count; ++_i25)
                {
                  int _elem26 = 0;
                  _elem26 = iprot.ReadI32();
                  Ids.Add(_elem26);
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
    /// Writes fields in ID order 1, 2, 3. SessionId and Ids are sent only when flagged and
    /// non-null; UserId is sent whenever flagged, including a value of 0. A reader of this output
    /// raises flags only for the fields actually written.
    /// </summary>
    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("getPageCommentsByIds_args");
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
      if (__isset.userId) {
        field.Name = "userId";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(UserId);
        oprot.WriteFieldEnd();
      }
      if (Ids != null && __isset.ids) {
        field.Name = "ids";
        field.Type = Thrift.Protocol.TType.Set;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        // The header declares I32 elements and the current Count, then the foreach writes that
        // many values in the set's enumeration order.
        oprot.WriteSetBegin(new Thrift.Protocol.TSet(Thrift.Protocol.TType.I32, ((Ids.Count)  )));
        foreach (int _iter27 in Ids)
        {
          oprot.WriteI32(_iter27);
        }
        oprot.WriteSetEnd();
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Ids is compared by content through TCollections.Equals, so two distinct sets holding the
    /// same ids count as equal.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as getPageCommentsByIds_args;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return ((__isset.sessionId == other.__isset.sessionId) && ((!__isset.sessionId) || (System.Object.Equals(SessionId, other.SessionId))))
        && ((__isset.userId == other.__isset.userId) && ((!__isset.userId) || (System.Object.Equals(UserId, other.UserId))))
        && ((__isset.ids == other.__isset.ids) && ((!__isset.ids) || (Thrift.Collections.TCollections.Equals(Ids, other.Ids))));
    }

    public override int GetHashCode() {
      unchecked {
        int hashcode = 0;
        hashcode = (hashcode * 397) ^ ((!__isset.sessionId || SessionId == null) ? (0) : (SessionId.GetHashCode()));
        hashcode = (hashcode * 397) ^ ((!__isset.userId) ? (0) : (UserId.GetHashCode()));
        hashcode = (hashcode * 397) ^ ((!__isset.ids) ? (0) : (Thrift.Collections.TCollections.GetHashCode(Ids)));
        return hashcode;
      }
    }

    /// <summary>
    /// With only UserId set to 5 the output is "getPageCommentsByIds_args(UserId: 5)".
    /// </summary>
    public override string ToString() {
      var __sb = new System.Text.StringBuilder("getPageCommentsByIds_args(");
      bool __first = true;
      if(SessionId != null && __isset.sessionId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SessionId: ");
        __sb.Append(SessionId);
      }
      if(__isset.userId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("UserId: ");
        __sb.Append(UserId);
      }
      if((Ids != null) && __isset.ids) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Ids: ");
        __sb.Append(Ids);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }


  /// Result passed from getPageCommentsByIds
  [System.Runtime.Serialization.DataContractAttribute]
  public class getPageCommentsByIds_result : Thrift.Protocol.TBase
  {
    /// <summary>
    /// Same layout as the page-number result: a set of PageComment under ID 0 or an APIException
    /// under ID 1.
    /// </summary>
    private Thrift.Collections.THashSet<PageComment> _success;
    private APIException _ex;

    public Isset __isset;

    public Thrift.Collections.THashSet<PageComment> Success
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


    [System.Runtime.Serialization.DataContractAttribute]
    public struct Isset {
      public bool success;
      public bool ex;
    }

    public getPageCommentsByIds_result() {
    }

    /// <summary>
    /// Mirrors the page-number result's Read: field 0 as a Set of PageComment, field 1 as an
    /// APIException struct, everything else skipped.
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
          case 0:
            if (field.Type == Thrift.Protocol.TType.Set) {
              {
                // A repeated field 0 replaces the earlier set, and elements the hash set considers
                // equal collapse into one.
                Success = new Thrift.Collections.THashSet<PageComment>();
                Thrift.Protocol.TSet _set28 = iprot.ReadSetBegin();
                for( int _i29 = 0; _i29 < _set28.Count; ++_i29)
                {
                  PageComment _elem30 = new PageComment();
                  _elem30.Read(iprot);
                  Success.Add(_elem30);
                }
                iprot.ReadSetEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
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

    /// <summary>
    /// The else-if makes Success win when both flags are set; Ex is written only when the success
    /// flag is false.
    /// </summary>
    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("getPageCommentsByIds_result");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();

      if (this.__isset.success) {
        if (Success != null) {
          field.Name = "Success";
          field.Type = Thrift.Protocol.TType.Set;
          field.ID = 0;
          oprot.WriteFieldBegin(field);
          oprot.WriteSetBegin(new Thrift.Protocol.TSet(Thrift.Protocol.TType.Struct, ((Success.Count)  )));
          foreach (PageComment _iter31 in Success)
          {
            _iter31.Write(oprot);
          }
          oprot.WriteSetEnd();
          oprot.WriteFieldEnd();
        }
      } else if (this.__isset.ex) {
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
    /// Each outcome counts only when flagged on both sides; an unset Success is ignored even if the
    /// two instances hold different sets.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as getPageCommentsByIds_result;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return ((__isset.success == other.__isset.success) && ((!__isset.success) || (Thrift.Collections.TCollections.Equals(Success, other.Success))))
        && ((__isset.ex == other.__isset.ex) && ((!__isset.ex) || (System.Object.Equals(Ex, other.Ex))));
    }

    /// <summary>
    /// Unset or null Ex contributes 0; Success contributes 0 only when unset, with its content
    /// hashed through TCollections.GetHashCode.
    /// </summary>
    public override int GetHashCode() {
      unchecked {
        int hashcode = 0;
        hashcode = (hashcode * 397) ^ ((!__isset.success) ? (0) : (Thrift.Collections.TCollections.GetHashCode(Success)));
        hashcode = (hashcode * 397) ^ ((!__isset.ex || Ex == null) ? (0) : (Ex.GetHashCode()));
        return hashcode;
      }
    }

    /// <summary>
    /// Prints "getPageCommentsByIds_result()" when neither outcome is flagged and non-null.
    /// </summary>
    public override string ToString() {
      var __sb = new System.Text.StringBuilder("getPageCommentsByIds_result(");
      bool __first = true;
      if((Success != null) && __isset.success) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Success: ");
        __sb.Append(Success);
      }
      if((Ex != null) && __isset.ex) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Ex: ");
        __sb.Append(Ex== null ? "<null>" : Ex.ToString());
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }


  /// Arguments passed to leavePageComment
  [System.Runtime.Serialization.DataContractAttribute]
  public class leavePageComment_args : Thrift.Protocol.TBase
  {
    /// <summary>
    /// The request is a nested struct that serializes itself, so this type only frames it as field
    /// 3 beside the session and user fields.
    /// </summary>
    private string _sessionId;
    private int _userId;
    private LeavePageCommentRequest _request;

    /// <summary>
    /// Flags raised by the setters and read by Write, Equals, GetHashCode and ToString.
    /// </summary>
    public Isset __isset;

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

    public LeavePageCommentRequest Request
    {
      get
      {
        return _request;
      }
      set
      {
        __isset.request = true;
        this._request = value;
      }
    }


    [System.Runtime.Serialization.DataContractAttribute]
    public struct Isset {
      public bool sessionId;
      public bool userId;
      public bool request;
    }

    public leavePageComment_args() {
    }

    /// <summary>
    /// Field 3 must be a Struct; a new LeavePageCommentRequest is created and then reads its own
    /// fields, leaving the stream at this struct's next field header.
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
            if (field.Type == Thrift.Protocol.TType.Struct) {
              // Assigning through the setter before Read raises the request flag even if the
              // nested read later throws.
              Request = new LeavePageCommentRequest();
              Request.Read(iprot);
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
    /// SessionId and Request are written only when flagged and non-null, UserId whenever flagged;
    /// Request writes its own nested struct between WriteFieldBegin and WriteFieldEnd.
    /// </summary>
    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("leavePageComment_args");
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
      if (__isset.userId) {
        field.Name = "userId";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(UserId);
        oprot.WriteFieldEnd();
      }
      // A flagged but null Request is left out of the stream, so the receiving Read sees no field
      // 3 and keeps that flag false.
      if (Request != null && __isset.request) {
        field.Name = "request";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        Request.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Request is compared through its own Equals, so equality of the nested struct decides this
    /// field.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as leavePageComment_args;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return ((__isset.sessionId == other.__isset.sessionId) && ((!__isset.sessionId) || (System.Object.Equals(SessionId, other.SessionId))))
        && ((__isset.userId == other.__isset.userId) && ((!__isset.userId) || (System.Object.Equals(UserId, other.UserId))))
        && ((__isset.request == other.__isset.request) && ((!__isset.request) || (System.Object.Equals(Request, other.Request))));
    }

    /// <summary>
    /// Worked example with only UserId set to 3: the steps give 0, then 3, then 3 * 397 = 1191.
    /// </summary>
    public override int GetHashCode() {
      unchecked {
        int hashcode = 0;
        hashcode = (hashcode * 397) ^ ((!__isset.sessionId || SessionId == null) ? (0) : (SessionId.GetHashCode()));
        hashcode = (hashcode * 397) ^ ((!__isset.userId) ? (0) : (UserId.GetHashCode()));
        hashcode = (hashcode * 397) ^ ((!__isset.request || Request == null) ? (0) : (Request.GetHashCode()));
        return hashcode;
      }
    }

    /// <summary>
    /// The nested request is printed through its ToString inside the outer parentheses.
    /// </summary>
    public override string ToString() {
      var __sb = new System.Text.StringBuilder("leavePageComment_args(");
      bool __first = true;
      if(SessionId != null && __isset.sessionId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SessionId: ");
        __sb.Append(SessionId);
      }
      if(__isset.userId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("UserId: ");
        __sb.Append(UserId);
      }
      if(Request != null && __isset.request) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Request: ");
        __sb.Append(Request== null ? "<null>" : Request.ToString());
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }


  /// Result passed from leavePageComment
  [System.Runtime.Serialization.DataContractAttribute]
  public class leavePageComment_result : Thrift.Protocol.TBase
  {
    /// <summary>
    /// Unlike the two fetch results, Success here is a single LeavePageCommentResponse struct
    /// rather than a set.
    /// </summary>
    private LeavePageCommentResponse _success;
    private APIException _ex;

    public Isset __isset;

    public LeavePageCommentResponse Success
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


    [System.Runtime.Serialization.DataContractAttribute]
    public struct Isset {
      public bool success;
      public bool ex;
    }

    /// <summary>
    /// Both flags start false, so an unread result writes only the Stop marker.
    /// </summary>
    public leavePageComment_result() {
    }

    /// <summary>
    /// Field 0 and field 1 both expect Struct; the ID alone decides whether a response or an
    /// exception is built.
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
          case 0:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              // The response object reads its own fields from the same stream before control
              // returns to this loop.
              Success = new LeavePageCommentResponse();
              Success.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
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

    /// <summary>
    /// Writes the response under ID 0 when the success flag is set, otherwise the exception under
    /// ID 1 when its flag is set; a null value in the chosen branch writes nothing.
    /// </summary>
    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("leavePageComment_result");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();

      if (this.__isset.success) {
        if (Success != null) {
          field.Name = "Success";
          field.Type = Thrift.Protocol.TType.Struct;
          field.ID = 0;
          oprot.WriteFieldBegin(field);
          Success.Write(oprot);
          oprot.WriteFieldEnd();
        }
      } else if (this.__isset.ex) {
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
    /// Success and Ex are each compared through their own Equals, only where the flag is set on
    /// both sides.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as leavePageComment_result;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return ((__isset.success == other.__isset.success) && ((!__isset.success) || (System.Object.Equals(Success, other.Success))))
        && ((__isset.ex == other.__isset.ex) && ((!__isset.ex) || (System.Object.Equals(Ex, other.Ex))));
    }

    /// <summary>
    /// With neither field set the result is 0; with only Ex set it equals Ex's hash, since 0 * 397
    /// is 0.
    /// </summary>
    public override int GetHashCode() {
      unchecked {
        int hashcode = 0;
        hashcode = (hashcode * 397) ^ ((!__isset.success) ? (0) : (Success.GetHashCode()));
        hashcode = (hashcode * 397) ^ ((!__isset.ex || Ex == null) ? (0) : (Ex.GetHashCode()));
        return hashcode;
      }
    }

    /// <summary>
    /// Both outcomes are printed through their own ToString when flagged and non-null.
    /// </summary>
    public override string ToString() {
      var __sb = new System.Text.StringBuilder("leavePageComment_result(");
      bool __first = true;
      if((Success != null) && __isset.success) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Success: ");
        __sb.Append(Success== null ? "<null>" : Success.ToString());
      }
      if((Ex != null) && __isset.ex) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Ex: ");
        __sb.Append(Ex== null ? "<null>" : Ex.ToString());
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }


  /// Arguments passed to markViewedPageComments
  [System.Runtime.Serialization.DataContractAttribute]
  public partial class markViewedPageComments_args : Thrift.Protocol.TBase
  {
    /// <summary>
    /// Same three-field layout as leavePageComment_args, with a MarkViewedPageCommentsRequest as
    /// field 3.
    /// </summary>
    private string _sessionId;
    private int _userId;
    private MarkViewedPageCommentsRequest _request;

    /// <summary>
    /// Setters raise these flags; Write consults them to decide which fields to send.
    /// </summary>
    public Isset __isset;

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

    public MarkViewedPageCommentsRequest Request
    {
      get
      {
        return _request;
      }
      set
      {
        __isset.request = true;
        this._request = value;
      }
    }


    [System.Runtime.Serialization.DataContractAttribute]
    public struct Isset {
      public bool sessionId;
      public bool userId;
      public bool request;
    }

    /// <summary>
    /// All flags start false until a setter or Read assigns a field.
    /// </summary>
    public markViewedPageComments_args() {
    }

    /// <summary>
    /// Field 1 as String, field 2 as I32 and field 3 as Struct; mistyped or unknown fields are
    /// skipped so the loop stays aligned with the next field header.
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
            if (field.Type == Thrift.Protocol.TType.Struct) {
              // The nested request is created, flagged through the setter, and then reads its own
              // fields from the stream.
              Request = new MarkViewedPageCommentsRequest();
              Request.Read(iprot);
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
    /// Emits flagged fields in ID order, skipping a null SessionId or Request, and ends with the
    /// Stop marker that Read's loop ends on.
    /// </summary>
    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("markViewedPageComments_args");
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
      if (__isset.userId) {
        field.Name = "userId";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(UserId);
        oprot.WriteFieldEnd();
      }
      if (Request != null && __isset.request) {
        field.Name = "request";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        Request.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
}
