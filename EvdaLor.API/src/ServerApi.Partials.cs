/*
 * Serialization members for three service structs: a result with an exception slot and presence
 * flags, a result that writes either a set of Identity records or an exception, and an argument
 * struct carrying a session id, two integer ids and a set of page numbers. Every property setter
 * on the argument struct raises its flag in __isset, and Write reads those flags so that only
 * assigned fields go on the wire. Read and Write must agree on field IDs and wire types (1 string,
 * 2 and 3 i32, 4 set of i32), or values will not survive a round trip.
 */
#pragma warning disable 1591
namespace EvdaLor.API
{
  public partial class ServerApi {

    // changeCurrentSkin_result (ServerApi.BadgesSkinsContentArgs.cs) lacks its backing field and isset flags.
    public partial class changeCurrentSkin_result
    {
      /// <summary>
      /// Backing storage for the exception slot. It is null until something assigns it.
      /// </summary>
      private APIException _ex;

      /// <summary>
      /// Public, so callers can inspect or reset the presence flags directly.
      /// </summary>
      public Isset __isset;

      public changeCurrentSkin_result() {
      }
    }

    // loadAvailableSeries_result (ServerApi.BadgesSkinsContentArgs.cs) ends after Read.
    public partial class loadAvailableSeries_result
    {
      /// <summary>
      /// Both flags start false. Write tests success first, so the ex flag matters only while
      /// success is false.
      /// </summary>
      [System.Runtime.Serialization.DataContractAttribute]
      public struct Isset {
        public bool success;
        public bool ex;
      }

      public loadAvailableSeries_result() {
      }

      /// <summary>
      /// Emits at most one field: the success set with ID 0 when its flag is on, otherwise the
      /// exception with ID 1. If the success flag is on but Success is null, no field is written at
      /// all, even when ex is also flagged, and the struct goes out empty.
      /// </summary>
      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("loadAvailableSeries_result");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        if (this.__isset.success) {
          if (Success != null) {
            field.Name = "Success";
            field.Type = Thrift.Protocol.TType.Set;
            field.ID = 0;
            oprot.WriteFieldBegin(field);
            {
              // The set header carries the element type and the count taken before iterating, so
              // three identities give TSet(Struct, 3) and the reader knows how many elements
              // follow.
              oprot.WriteSetBegin(new Thrift.Protocol.TSet(Thrift.Protocol.TType.Struct, Success.Count));
              foreach (Identity _iter196 in Success)
              {
                // Each Identity writes itself as a nested struct inside the set.
                _iter196.Write(oprot);
              }
              oprot.WriteSetEnd();
            }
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
        // The Stop marker closes the field list. Readers loop until they see it, so it must come
        // after every field.
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
    }

    // getPageComments_args (ServerApi.PageCommentsArgs.cs) has only its Isset struct, Equals, GetHashCode and
    // ToString.
    public partial class getPageComments_args
    {
      private string _sessionId;
      private int _userId;
      private int _localizedSingleId;
      private Thrift.Collections.THashSet<int> _pageNumbers;

      public string SessionId
      {
        get
        {
          return _sessionId;
        }
        set
        {
          // Assigning, even null, marks the field present. Write still checks for null before
          // emitting it.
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
          // The flag is the only way Write can tell an assigned 0 from the untouched default 0.
          __isset.userId = true;
          this._userId = value;
        }
      }

      public int LocalizedSingleId
      {
        get
        {
          return _localizedSingleId;
        }
        set
        {
          __isset.localizedSingleId = true;
          this._localizedSingleId = value;
        }
      }

      public Thrift.Collections.THashSet<int> PageNumbers
      {
        get
        {
          return _pageNumbers;
        }
        set
        {
          __isset.pageNumbers = true;
          this._pageNumbers = value;
        }
      }

      public Isset __isset;

      public getPageComments_args() {
      }

      /// <summary>
      /// Reads fields in whatever order they arrive until the Stop marker. A known ID with an
      /// unexpected wire type, or an unknown ID, is skipped rather than rejected, so extra fields
      /// from a peer do not break decoding. Fields absent from the stream keep their previous
      /// values and flags.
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
              if (field.Type == Thrift.Protocol.TType.I32) {
                LocalizedSingleId = iprot.ReadI32();
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 4:
              if (field.Type == Thrift.Protocol.TType.Set) {
                {
                  // A fresh set replaces any earlier value, and going through the property raises
                  // the pageNumbers flag even for an empty set. Duplicates collapse, so a wire set
                  // of 3, 3, 5 ends as PageNumbers {3, 5}.
                  PageNumbers = new Thrift.Collections.THashSet<int>();
                  Thrift.Protocol.TSet _set197 = iprot.ReadSetBegin();
                  for( int _i198 = 0; _i198 < _set197.Count; ++_i198)
                  {
                    int _elem199;
                    _elem199 = iprot.ReadI32();
                    PageNumbers.Add(_elem199);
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
          // Every field, including a skipped one, is closed before the next ReadFieldBegin.
          iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
      }

      /// <summary>
      /// Writes fields in ID order 1 to 4. The reference-typed fields need both their flag and a
      /// non-null value; the integer fields need only their flag.
      /// </summary>
      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("getPageComments_args");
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
        if (__isset.localizedSingleId) {
          field.Name = "localizedSingleId";
          field.Type = Thrift.Protocol.TType.I32;
          field.ID = 3;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(LocalizedSingleId);
          oprot.WriteFieldEnd();
        }
        if (PageNumbers != null && __isset.pageNumbers) {
          field.Name = "pageNumbers";
          field.Type = Thrift.Protocol.TType.Set;
          field.ID = 4;
          oprot.WriteFieldBegin(field);
          {
            // For PageNumbers {1, 2} this writes a header of I32 with count 2, then the two values
            // in the set's enumeration order.
            oprot.WriteSetBegin(new Thrift.Protocol.TSet(Thrift.Protocol.TType.I32, PageNumbers.Count));
            foreach (int _iter200 in PageNumbers)
            {
              oprot.WriteI32(_iter200);
            }
            oprot.WriteSetEnd();
          }
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
    }
  }
}
