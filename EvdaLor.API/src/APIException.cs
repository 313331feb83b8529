#pragma warning disable 1591
namespace EvdaLor.API
{
  /// <summary>
  /// The exception every service method but getBadges, getSkins and commitPaymentTransaction
  /// declares. Message overrides Exception.Message, so the server's text reads the same through an
  /// Exception reference; it is set by the constructor or by Read.
  /// </summary>
  [System.Runtime.Serialization.DataContractAttribute]
  public partial class APIException : Thrift.TException, Thrift.Protocol.TBase
  {
    private Error _error;
    private string _message;

    public Error Error
    {
      get
      {
        return _error;
      }
      set
      {
        __isset.error = true;
        this._error = value;
      }
    }

    public override string Message
    {
      get
      {
        return _message;
      }
    }


    public Isset __isset;
    [System.Runtime.Serialization.DataContractAttribute]
    public struct Isset {
      public bool error;
      public bool message;
    }

    public APIException() {
    }

    public APIException(Error error, string message = null) : this() {
      this.Error = error;
      if (message != null) {
        __isset.message = true;
        this._message = message;
      }
    }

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
            if (field.Type == Thrift.Protocol.TType.I32) {
              Error = (Error)iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.String) {
              __isset.message = true;
              _message = iprot.ReadString();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("APIException");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (__isset.error) {
        field.Name = "error";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)Error);
        oprot.WriteFieldEnd();
      }
      if (Message != null && __isset.message) {
        field.Name = "message";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Message);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
