#pragma warning disable 1591
namespace EvdaLor.API
{
  [System.Runtime.Serialization.DataContractAttribute]
  public partial class Identity : Thrift.Protocol.TBase
  {
    private int _id;
    private long _version;

    public int Id
    {
      get
      {
        return _id;
      }
      set
      {
        __isset.id = true;
        this._id = value;
      }
    }

    public long Version
    {
      get
      {
        return _version;
      }
      set
      {
        __isset.version = true;
        this._version = value;
      }
    }


    public Isset __isset;
    [System.Runtime.Serialization.DataContractAttribute]
    public struct Isset {
      public bool id;
      public bool version;
    }

    public Identity() {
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
              Id = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I64) {
              Version = iprot.ReadI64();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("Identity");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (__isset.id) {
        field.Name = "id";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Id);
        oprot.WriteFieldEnd();
      }
      if (__isset.version) {
        field.Name = "version";
        field.Type = Thrift.Protocol.TType.I64;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(Version);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as Identity;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return ((__isset.id == other.__isset.id) && ((!__isset.id) || (System.Object.Equals(Id, other.Id))))
        && ((__isset.version == other.__isset.version) && ((!__isset.version) || (System.Object.Equals(Version, other.Version))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (!__isset.id ? 0 : Id.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.version ? 0 : Version.GetHashCode());
      }
      return hashcode;
    }
  }

  [System.Runtime.Serialization.DataContractAttribute]
  public partial class AccessToken : Thrift.Protocol.TBase
  {
    private string _token;

    public string Token
    {
      get
      {
        return _token;
      }
      set
      {
        __isset.token = true;
        this._token = value;
      }
    }


    public Isset __isset;
    [System.Runtime.Serialization.DataContractAttribute]
    public struct Isset {
      public bool token;
    }

    public AccessToken() {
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
            if (field.Type == Thrift.Protocol.TType.String) {
              Token = iprot.ReadString();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("AccessToken");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (Token != null && __isset.token) {
        field.Name = "token";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Token);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }

  [System.Runtime.Serialization.DataContractAttribute]
  public partial class Settings : Thrift.Protocol.TBase
  {
    private string _publicImagesBaseUrl;
    private string _privateImagesBaseUrl;

    public string PublicImagesBaseUrl
    {
      get
      {
        return _publicImagesBaseUrl;
      }
      set
      {
        __isset.publicImagesBaseUrl = true;
        this._publicImagesBaseUrl = value;
      }
    }

    public string PrivateImagesBaseUrl
    {
      get
      {
        return _privateImagesBaseUrl;
      }
      set
      {
        __isset.privateImagesBaseUrl = true;
        this._privateImagesBaseUrl = value;
      }
    }


    public Isset __isset;
    [System.Runtime.Serialization.DataContractAttribute]
    public struct Isset {
      public bool publicImagesBaseUrl;
      public bool privateImagesBaseUrl;
    }

    public Settings() {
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
            if (field.Type == Thrift.Protocol.TType.String) {
              PublicImagesBaseUrl = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.String) {
              PrivateImagesBaseUrl = iprot.ReadString();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("Settings");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (PublicImagesBaseUrl != null && __isset.publicImagesBaseUrl) {
        field.Name = "publicImagesBaseUrl";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(PublicImagesBaseUrl);
        oprot.WriteFieldEnd();
      }
      if (PrivateImagesBaseUrl != null && __isset.privateImagesBaseUrl) {
        field.Name = "privateImagesBaseUrl";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(PrivateImagesBaseUrl);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }

  [System.Runtime.Serialization.DataContractAttribute]
  public partial class ClientDetails : Thrift.Protocol.TBase
  {
    private int _apiVersion;

    public int ApiVersion
    {
      get
      {
        return _apiVersion;
      }
      set
      {
        __isset.apiVersion = true;
        this._apiVersion = value;
      }
    }


    public Isset __isset;
    [System.Runtime.Serialization.DataContractAttribute]
    public struct Isset {
      public bool apiVersion;
    }

    public ClientDetails() {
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
              ApiVersion = iprot.ReadI32();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ClientDetails");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (__isset.apiVersion) {
        field.Name = "apiVersion";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(ApiVersion);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }

  [System.Runtime.Serialization.DataContractAttribute]
  public partial class DeviceDetails : Thrift.Protocol.TBase
  {
    private string _id;
    private Platform _plaftorm;
    private string _os;
    private string _model;
    private int _width;
    private int _height;

    public string Id
    {
      get
      {
        return _id;
      }
      set
      {
        __isset.id = true;
        this._id = value;
      }
    }

    public Platform Plaftorm
    {
      get
      {
        return _plaftorm;
      }
      set
      {
        __isset.plaftorm = true;
        this._plaftorm = value;
      }
    }

    public string OS
    {
      get
      {
        return _os;
      }
      set
      {
        __isset.os = true;
        this._os = value;
      }
    }

    public string Model
    {
      get
      {
        return _model;
      }
      set
      {
        __isset.model = true;
        this._model = value;
      }
    }

    public int Width
    {
      get
      {
        return _width;
      }
      set
      {
        __isset.width = true;
        this._width = value;
      }
    }

    public int Height
    {
      get
      {
        return _height;
      }
      set
      {
        __isset.height = true;
        this._height = value;
      }
    }


    public Isset __isset;
    [System.Runtime.Serialization.DataContractAttribute]
    public struct Isset {
      public bool id;
      public bool plaftorm;
      public bool os;
      public bool model;
      public bool width;
      public bool height;
    }

    public DeviceDetails() {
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
            if (field.Type == Thrift.Protocol.TType.String) {
              Id = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Plaftorm = (Platform)iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.String) {
              OS = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.String) {
              Model = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Width = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Height = iprot.ReadI32();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("DeviceDetails");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (Id != null && __isset.id) {
        field.Name = "id";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Id);
        oprot.WriteFieldEnd();
      }
      if (__isset.plaftorm) {
        field.Name = "plaftorm";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)Plaftorm);
        oprot.WriteFieldEnd();
      }
      if (OS != null && __isset.os) {
        field.Name = "os";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(OS);
        oprot.WriteFieldEnd();
      }
      if (Model != null && __isset.model) {
        field.Name = "model";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Model);
        oprot.WriteFieldEnd();
      }
      if (__isset.width) {
        field.Name = "width";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Width);
        oprot.WriteFieldEnd();
      }
      if (__isset.height) {
        field.Name = "height";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Height);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }

  [System.Runtime.Serialization.DataContractAttribute]
  public partial class SayHelloRequest : Thrift.Protocol.TBase
  {
    private string _accessToken;
    private string _email;
    private string _password;
    private SocialNetwork _socialNetwork;
    private string _networkUserId;
    private string _networkAccessToken;
    private string _appleReceipt;
    private string _metricsData;

    public SayHelloRequestType Type { get; set; }

    public ClientDetails ClientDetails { get; set; }

    public DeviceDetails DeviceDetails { get; set; }

    public string AccessToken
    {
      get
      {
        return _accessToken;
      }
      set
      {
        __isset.accessToken = true;
        this._accessToken = value;
      }
    }

    public string Email
    {
      get
      {
        return _email;
      }
      set
      {
        __isset.email = true;
        this._email = value;
      }
    }

    public string Password
    {
      get
      {
        return _password;
      }
      set
      {
        __isset.password = true;
        this._password = value;
      }
    }

    public SocialNetwork SocialNetwork
    {
      get
      {
        return _socialNetwork;
      }
      set
      {
        __isset.socialNetwork = true;
        this._socialNetwork = value;
      }
    }

    public string NetworkUserId
    {
      get
      {
        return _networkUserId;
      }
      set
      {
        __isset.networkUserId = true;
        this._networkUserId = value;
      }
    }

    public string NetworkAccessToken
    {
      get
      {
        return _networkAccessToken;
      }
      set
      {
        __isset.networkAccessToken = true;
        this._networkAccessToken = value;
      }
    }

    public string AppleReceipt
    {
      get
      {
        return _appleReceipt;
      }
      set
      {
        __isset.appleReceipt = true;
        this._appleReceipt = value;
      }
    }

    public string MetricsData
    {
      get
      {
        return _metricsData;
      }
      set
      {
        __isset.metricsData = true;
        this._metricsData = value;
      }
    }


    public Isset __isset;
    [System.Runtime.Serialization.DataContractAttribute]
    public struct Isset {
      public bool accessToken;
      public bool email;
      public bool password;
      public bool socialNetwork;
      public bool networkUserId;
      public bool networkAccessToken;
      public bool appleReceipt;
      public bool metricsData;
    }

    public SayHelloRequest() {
    }

    public SayHelloRequest(SayHelloRequestType type, ClientDetails clientDetails, DeviceDetails deviceDetails) : this() {
      this.Type = type;
      this.ClientDetails = clientDetails;
      this.DeviceDetails = deviceDetails;
    }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      bool isset_type = false;
      bool isset_clientDetails = false;
      bool isset_deviceDetails = false;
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
              Type = (SayHelloRequestType)iprot.ReadI32();
              isset_type = true;
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              ClientDetails = new ClientDetails();
              ClientDetails.Read(iprot);
              isset_clientDetails = true;
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              DeviceDetails = new DeviceDetails();
              DeviceDetails.Read(iprot);
              isset_deviceDetails = true;
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.String) {
              AccessToken = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.String) {
              Email = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == Thrift.Protocol.TType.String) {
              Password = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == Thrift.Protocol.TType.I32) {
              SocialNetwork = (SocialNetwork)iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == Thrift.Protocol.TType.String) {
              NetworkUserId = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == Thrift.Protocol.TType.String) {
              NetworkAccessToken = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == Thrift.Protocol.TType.String) {
              AppleReceipt = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == Thrift.Protocol.TType.String) {
              MetricsData = iprot.ReadString();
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
      if (!isset_type)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_clientDetails)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_deviceDetails)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("SayHelloRequest");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      field.Name = "type";
      field.Type = Thrift.Protocol.TType.I32;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32((int)Type);
      oprot.WriteFieldEnd();
      field.Name = "clientDetails";
      field.Type = Thrift.Protocol.TType.Struct;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      ClientDetails.Write(oprot);
      oprot.WriteFieldEnd();
      field.Name = "deviceDetails";
      field.Type = Thrift.Protocol.TType.Struct;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      DeviceDetails.Write(oprot);
      oprot.WriteFieldEnd();
      if (AccessToken != null && __isset.accessToken) {
        field.Name = "accessToken";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(AccessToken);
        oprot.WriteFieldEnd();
      }
      if (Email != null && __isset.email) {
        field.Name = "email";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Email);
        oprot.WriteFieldEnd();
      }
      if (Password != null && __isset.password) {
        field.Name = "password";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Password);
        oprot.WriteFieldEnd();
      }
      if (__isset.socialNetwork) {
        field.Name = "socialNetwork";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)SocialNetwork);
        oprot.WriteFieldEnd();
      }
      if (NetworkUserId != null && __isset.networkUserId) {
        field.Name = "networkUserId";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(NetworkUserId);
        oprot.WriteFieldEnd();
      }
      if (NetworkAccessToken != null && __isset.networkAccessToken) {
        field.Name = "networkAccessToken";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(NetworkAccessToken);
        oprot.WriteFieldEnd();
      }
      if (AppleReceipt != null && __isset.appleReceipt) {
        field.Name = "appleReceipt";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(AppleReceipt);
        oprot.WriteFieldEnd();
      }
      if (MetricsData != null && __isset.metricsData) {
        field.Name = "metricsData";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(MetricsData);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }

  [System.Runtime.Serialization.DataContractAttribute]
  public partial class SayHelloResponse : Thrift.Protocol.TBase
  {
    private bool _success;
    private SayHelloError _error;
    private string _sessionId;
    private AccessToken _accessToken;
    private MyProfile _profile;
    private Settings _settings;
    private int _notViewedSupportMessages;

    public bool Success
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

    public SayHelloError Error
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

    public AccessToken AccessToken
    {
      get
      {
        return _accessToken;
      }
      set
      {
        __isset.accessToken = true;
        this._accessToken = value;
      }
    }

    public MyProfile Profile
    {
      get
      {
        return _profile;
      }
      set
      {
        __isset.profile = true;
        this._profile = value;
      }
    }

    public Settings Settings
    {
      get
      {
        return _settings;
      }
      set
      {
        __isset.settings = true;
        this._settings = value;
      }
    }

    public int NotViewedSupportMessages
    {
      get
      {
        return _notViewedSupportMessages;
      }
      set
      {
        __isset.notViewedSupportMessages = true;
        this._notViewedSupportMessages = value;
      }
    }


    public Isset __isset;
    [System.Runtime.Serialization.DataContractAttribute]
    public struct Isset {
      public bool success;
      public bool error;
      public bool sessionId;
      public bool accessToken;
      public bool profile;
      public bool settings;
      public bool notViewedSupportMessages;
    }

    public SayHelloResponse() {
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
            if (field.Type == Thrift.Protocol.TType.Bool) {
              Success = iprot.ReadBool();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Error = (SayHelloError)iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.String) {
              SessionId = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              AccessToken = new AccessToken();
              AccessToken.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              Profile = new MyProfile();
              Profile.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              Settings = new Settings();
              Settings.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == Thrift.Protocol.TType.I32) {
              NotViewedSupportMessages = iprot.ReadI32();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("SayHelloResponse");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (__isset.success) {
        field.Name = "success";
        field.Type = Thrift.Protocol.TType.Bool;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(Success);
        oprot.WriteFieldEnd();
      }
      if (__isset.error) {
        field.Name = "error";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)Error);
        oprot.WriteFieldEnd();
      }
      if (SessionId != null && __isset.sessionId) {
        field.Name = "sessionId";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(SessionId);
        oprot.WriteFieldEnd();
      }
      if (AccessToken != null && __isset.accessToken) {
        field.Name = "accessToken";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        AccessToken.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Profile != null && __isset.profile) {
        field.Name = "profile";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        Profile.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Settings != null && __isset.settings) {
        field.Name = "settings";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        Settings.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.notViewedSupportMessages) {
        field.Name = "notViewedSupportMessages";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(NotViewedSupportMessages);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }

  [System.Runtime.Serialization.DataContractAttribute]
  public partial class RegisterMeRequest : Thrift.Protocol.TBase
  {
    private string _metricsData;

    public string Email { get; set; }

    public string Password { get; set; }

    public string BirthDate { get; set; }

    public string MetricsData
    {
      get
      {
        return _metricsData;
      }
      set
      {
        __isset.metricsData = true;
        this._metricsData = value;
      }
    }


    public Isset __isset;
    [System.Runtime.Serialization.DataContractAttribute]
    public struct Isset {
      public bool metricsData;
    }

    public RegisterMeRequest() {
    }

    public RegisterMeRequest(string email, string password, string birthDate) : this() {
      this.Email = email;
      this.Password = password;
      this.BirthDate = birthDate;
    }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      bool isset_email = false;
      bool isset_password = false;
      bool isset_birthDate = false;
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
          case 2:
            if (field.Type == Thrift.Protocol.TType.String) {
              Password = iprot.ReadString();
              isset_password = true;
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.String) {
              BirthDate = iprot.ReadString();
              isset_birthDate = true;
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.String) {
              MetricsData = iprot.ReadString();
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
      if (!isset_password)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_birthDate)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RegisterMeRequest");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      field.Name = "email";
      field.Type = Thrift.Protocol.TType.String;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(Email);
      oprot.WriteFieldEnd();
      field.Name = "password";
      field.Type = Thrift.Protocol.TType.String;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(Password);
      oprot.WriteFieldEnd();
      field.Name = "birthDate";
      field.Type = Thrift.Protocol.TType.String;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(BirthDate);
      oprot.WriteFieldEnd();
      if (MetricsData != null && __isset.metricsData) {
        field.Name = "metricsData";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(MetricsData);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }

  [System.Runtime.Serialization.DataContractAttribute]
  public partial class RegisterMeResponse : Thrift.Protocol.TBase
  {
    private bool _success;
    private RegisterMeError _error;

    public bool Success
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

    public RegisterMeError Error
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


    public Isset __isset;
    [System.Runtime.Serialization.DataContractAttribute]
    public struct Isset {
      public bool success;
      public bool error;
    }

    public RegisterMeResponse() {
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
            if (field.Type == Thrift.Protocol.TType.Bool) {
              Success = iprot.ReadBool();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Error = (RegisterMeError)iprot.ReadI32();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RegisterMeResponse");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (__isset.success) {
        field.Name = "success";
        field.Type = Thrift.Protocol.TType.Bool;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(Success);
        oprot.WriteFieldEnd();
      }
      if (__isset.error) {
        field.Name = "error";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)Error);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }

  [System.Runtime.Serialization.DataContractAttribute]
  public partial class RegisterAnonymousRequest : Thrift.Protocol.TBase
  {
    private string _metricsData;

    public ClientDetails ClientDetails { get; set; }

    public DeviceDetails DeviceDetails { get; set; }

    public string MetricsData
    {
      get
      {
        return _metricsData;
      }
      set
      {
        __isset.metricsData = true;
        this._metricsData = value;
      }
    }


    public Isset __isset;
    [System.Runtime.Serialization.DataContractAttribute]
    public struct Isset {
      public bool metricsData;
    }

    public RegisterAnonymousRequest() {
    }

    public RegisterAnonymousRequest(ClientDetails clientDetails, DeviceDetails deviceDetails) : this() {
      this.ClientDetails = clientDetails;
      this.DeviceDetails = deviceDetails;
    }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      bool isset_clientDetails = false;
      bool isset_deviceDetails = false;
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
            if (field.Type == Thrift.Protocol.TType.Struct) {
              ClientDetails = new ClientDetails();
              ClientDetails.Read(iprot);
              isset_clientDetails = true;
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              DeviceDetails = new DeviceDetails();
              DeviceDetails.Read(iprot);
              isset_deviceDetails = true;
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.String) {
              MetricsData = iprot.ReadString();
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
      if (!isset_clientDetails)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_deviceDetails)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RegisterAnonymousRequest");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      field.Name = "clientDetails";
      field.Type = Thrift.Protocol.TType.Struct;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      ClientDetails.Write(oprot);
      oprot.WriteFieldEnd();
      field.Name = "deviceDetails";
      field.Type = Thrift.Protocol.TType.Struct;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      DeviceDetails.Write(oprot);
      oprot.WriteFieldEnd();
      if (MetricsData != null && __isset.metricsData) {
        field.Name = "metricsData";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(MetricsData);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }

  [System.Runtime.Serialization.DataContractAttribute]
  public partial class RegisterAnonymousResponse : Thrift.Protocol.TBase
  {
    private MyProfile _profile;
    private AccessToken _accessToken;

    public MyProfile Profile
    {
      get
      {
        return _profile;
      }
      set
      {
        __isset.profile = true;
        this._profile = value;
      }
    }

    public AccessToken AccessToken
    {
      get
      {
        return _accessToken;
      }
      set
      {
        __isset.accessToken = true;
        this._accessToken = value;
      }
    }


    public Isset __isset;
    [System.Runtime.Serialization.DataContractAttribute]
    public struct Isset {
      public bool profile;
      public bool accessToken;
    }

    public RegisterAnonymousResponse() {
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
            if (field.Type == Thrift.Protocol.TType.Struct) {
              Profile = new MyProfile();
              Profile.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              AccessToken = new AccessToken();
              AccessToken.Read(iprot);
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RegisterAnonymousResponse");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (Profile != null && __isset.profile) {
        field.Name = "profile";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        Profile.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (AccessToken != null && __isset.accessToken) {
        field.Name = "accessToken";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        AccessToken.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }

  [System.Runtime.Serialization.DataContractAttribute]
  public partial class ChangePasswordRequest : Thrift.Protocol.TBase
  {
    public string OldPassword { get; set; }

    public string NewPassword { get; set; }

    public ChangePasswordRequest() {
    }

    public ChangePasswordRequest(string oldPassword, string newPassword) : this() {
      this.OldPassword = oldPassword;
      this.NewPassword = newPassword;
    }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      bool isset_oldPassword = false;
      bool isset_newPassword = false;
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
              OldPassword = iprot.ReadString();
              isset_oldPassword = true;
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.String) {
              NewPassword = iprot.ReadString();
              isset_newPassword = true;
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
      if (!isset_oldPassword)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_newPassword)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ChangePasswordRequest");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      field.Name = "oldPassword";
      field.Type = Thrift.Protocol.TType.String;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(OldPassword);
      oprot.WriteFieldEnd();
      field.Name = "newPassword";
      field.Type = Thrift.Protocol.TType.String;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(NewPassword);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }

  [System.Runtime.Serialization.DataContractAttribute]
  public partial class ChangePasswordResponse : Thrift.Protocol.TBase
  {
    private bool _success;
    private ChangePasswordError _error;

    public bool Success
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

    public ChangePasswordError Error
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


    public Isset __isset;
    [System.Runtime.Serialization.DataContractAttribute]
    public struct Isset {
      public bool success;
      public bool error;
    }

    public ChangePasswordResponse() {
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
            if (field.Type == Thrift.Protocol.TType.Bool) {
              Success = iprot.ReadBool();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Error = (ChangePasswordError)iprot.ReadI32();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ChangePasswordResponse");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (__isset.success) {
        field.Name = "success";
        field.Type = Thrift.Protocol.TType.Bool;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(Success);
        oprot.WriteFieldEnd();
      }
      if (__isset.error) {
        field.Name = "error";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)Error);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }

  [System.Runtime.Serialization.DataContractAttribute]
  public partial class ChangeEmailRequest : Thrift.Protocol.TBase
  {
    public string Password { get; set; }

    public string Email { get; set; }

    public ChangeEmailRequest() {
    }

    public ChangeEmailRequest(string password, string email) : this() {
      this.Password = password;
      this.Email = email;
    }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      bool isset_password = false;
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
              Password = iprot.ReadString();
              isset_password = true;
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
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
      if (!isset_password)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_email)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ChangeEmailRequest");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      field.Name = "password";
      field.Type = Thrift.Protocol.TType.String;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(Password);
      oprot.WriteFieldEnd();
      field.Name = "email";
      field.Type = Thrift.Protocol.TType.String;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(Email);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }

  [System.Runtime.Serialization.DataContractAttribute]
  public partial class ChangeEmailResponse : Thrift.Protocol.TBase
  {
    private bool _success;
    private ChangeEmailError _error;

    public bool Success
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

    public ChangeEmailError Error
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


    public Isset __isset;
    [System.Runtime.Serialization.DataContractAttribute]
    public struct Isset {
      public bool success;
      public bool error;
    }

    public ChangeEmailResponse() {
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
            if (field.Type == Thrift.Protocol.TType.Bool) {
              Success = iprot.ReadBool();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Error = (ChangeEmailError)iprot.ReadI32();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ChangeEmailResponse");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (__isset.success) {
        field.Name = "success";
        field.Type = Thrift.Protocol.TType.Bool;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(Success);
        oprot.WriteFieldEnd();
      }
      if (__isset.error) {
        field.Name = "error";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)Error);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }

  [System.Runtime.Serialization.DataContractAttribute]
  public partial class ValidateRecoveryCodeRequest : Thrift.Protocol.TBase
  {
    public int RecoveryId { get; set; }

    public string Code { get; set; }

    public ValidateRecoveryCodeRequest() {
    }

    public ValidateRecoveryCodeRequest(int recoveryId, string code) : this() {
      this.RecoveryId = recoveryId;
      this.Code = code;
    }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      bool isset_recoveryId = false;
      bool isset_code = false;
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
              RecoveryId = iprot.ReadI32();
              isset_recoveryId = true;
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.String) {
              Code = iprot.ReadString();
              isset_code = true;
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
      if (!isset_recoveryId)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_code)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ValidateRecoveryCodeRequest");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      field.Name = "recoveryId";
      field.Type = Thrift.Protocol.TType.I32;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(RecoveryId);
      oprot.WriteFieldEnd();
      field.Name = "code";
      field.Type = Thrift.Protocol.TType.String;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(Code);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }

  [System.Runtime.Serialization.DataContractAttribute]
  public partial class ValidateRecoveryCodeResponse : Thrift.Protocol.TBase
  {
    private bool _success;
    private ValidateRecoveryCodeError _error;

    public bool Success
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

    public ValidateRecoveryCodeError Error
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


    public Isset __isset;
    [System.Runtime.Serialization.DataContractAttribute]
    public struct Isset {
      public bool success;
      public bool error;
    }

    public ValidateRecoveryCodeResponse() {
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
            if (field.Type == Thrift.Protocol.TType.Bool) {
              Success = iprot.ReadBool();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Error = (ValidateRecoveryCodeError)iprot.ReadI32();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ValidateRecoveryCodeResponse");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (__isset.success) {
        field.Name = "success";
        field.Type = Thrift.Protocol.TType.Bool;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(Success);
        oprot.WriteFieldEnd();
      }
      if (__isset.error) {
        field.Name = "error";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)Error);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }

  [System.Runtime.Serialization.DataContractAttribute]
  public partial class ResetLostPasswordRequest : Thrift.Protocol.TBase
  {
    public int RecoveryId { get; set; }

    public string Code { get; set; }

    public string Password { get; set; }

    public ResetLostPasswordRequest() {
    }

    public ResetLostPasswordRequest(int recoveryId, string code, string password) : this() {
      this.RecoveryId = recoveryId;
      this.Code = code;
      this.Password = password;
    }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      bool isset_recoveryId = false;
      bool isset_code = false;
      bool isset_password = false;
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
              RecoveryId = iprot.ReadI32();
              isset_recoveryId = true;
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.String) {
              Code = iprot.ReadString();
              isset_code = true;
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.String) {
              Password = iprot.ReadString();
              isset_password = true;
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
      if (!isset_recoveryId)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_code)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_password)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ResetLostPasswordRequest");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      field.Name = "recoveryId";
      field.Type = Thrift.Protocol.TType.I32;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(RecoveryId);
      oprot.WriteFieldEnd();
      field.Name = "code";
      field.Type = Thrift.Protocol.TType.String;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(Code);
      oprot.WriteFieldEnd();
      field.Name = "password";
      field.Type = Thrift.Protocol.TType.String;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(Password);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }

  [System.Runtime.Serialization.DataContractAttribute]
  public partial class ResetLostPasswordResponse : Thrift.Protocol.TBase
  {
    private bool _success;
    private ResetLostPasswordError _error;

    public bool Success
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

    public ResetLostPasswordError Error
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


    public Isset __isset;
    [System.Runtime.Serialization.DataContractAttribute]
    public struct Isset {
      public bool success;
      public bool error;
    }

    public ResetLostPasswordResponse() {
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
            if (field.Type == Thrift.Protocol.TType.Bool) {
              Success = iprot.ReadBool();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Error = (ResetLostPasswordError)iprot.ReadI32();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ResetLostPasswordResponse");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (__isset.success) {
        field.Name = "success";
        field.Type = Thrift.Protocol.TType.Bool;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(Success);
        oprot.WriteFieldEnd();
      }
      if (__isset.error) {
        field.Name = "error";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)Error);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }

  [System.Runtime.Serialization.DataContractAttribute]
  public partial class AttachSocialProfileRequest : Thrift.Protocol.TBase
  {
    public SocialNetwork Network { get; set; }

    public string NetworkUserId { get; set; }

    public string NetworkAccessToken { get; set; }

    public AttachSocialProfileRequest() {
    }

    public AttachSocialProfileRequest(SocialNetwork network, string networkUserId, string networkAccessToken) : this() {
      this.Network = network;
      this.NetworkUserId = networkUserId;
      this.NetworkAccessToken = networkAccessToken;
    }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      bool isset_network = false;
      bool isset_networkUserId = false;
      bool isset_networkAccessToken = false;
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
              Network = (SocialNetwork)iprot.ReadI32();
              isset_network = true;
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.String) {
              NetworkUserId = iprot.ReadString();
              isset_networkUserId = true;
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.String) {
              NetworkAccessToken = iprot.ReadString();
              isset_networkAccessToken = true;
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
      if (!isset_network)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_networkUserId)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_networkAccessToken)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("AttachSocialProfileRequest");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      field.Name = "network";
      field.Type = Thrift.Protocol.TType.I32;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32((int)Network);
      oprot.WriteFieldEnd();
      field.Name = "networkUserId";
      field.Type = Thrift.Protocol.TType.String;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(NetworkUserId);
      oprot.WriteFieldEnd();
      field.Name = "networkAccessToken";
      field.Type = Thrift.Protocol.TType.String;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(NetworkAccessToken);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }

  [System.Runtime.Serialization.DataContractAttribute]
  public partial class AttachSocialProfileResponse : Thrift.Protocol.TBase
  {
    private bool _success;
    private AttachSocialProfileError _error;

    public bool Success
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

    public AttachSocialProfileError Error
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


    public Isset __isset;
    [System.Runtime.Serialization.DataContractAttribute]
    public struct Isset {
      public bool success;
      public bool error;
    }

    public AttachSocialProfileResponse() {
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
            if (field.Type == Thrift.Protocol.TType.Bool) {
              Success = iprot.ReadBool();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Error = (AttachSocialProfileError)iprot.ReadI32();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("AttachSocialProfileResponse");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (__isset.success) {
        field.Name = "success";
        field.Type = Thrift.Protocol.TType.Bool;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(Success);
        oprot.WriteFieldEnd();
      }
      if (__isset.error) {
        field.Name = "error";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)Error);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }

  [System.Runtime.Serialization.DataContractAttribute]
  public partial class DetachSocialProfileResponse : Thrift.Protocol.TBase
  {
    private bool _success;
    private DetachSocialProfileError _error;

    public bool Success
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

    public DetachSocialProfileError Error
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


    public Isset __isset;
    [System.Runtime.Serialization.DataContractAttribute]
    public struct Isset {
      public bool success;
      public bool error;
    }

    public DetachSocialProfileResponse() {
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
            if (field.Type == Thrift.Protocol.TType.Bool) {
              Success = iprot.ReadBool();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Error = (DetachSocialProfileError)iprot.ReadI32();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("DetachSocialProfileResponse");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (__isset.success) {
        field.Name = "success";
        field.Type = Thrift.Protocol.TType.Bool;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(Success);
        oprot.WriteFieldEnd();
      }
      if (__isset.error) {
        field.Name = "error";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)Error);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }

  [System.Runtime.Serialization.DataContractAttribute]
  public partial class AttachEmailRequest : Thrift.Protocol.TBase
  {
    public string Email { get; set; }

    public string Password { get; set; }

    public AttachEmailRequest() {
    }

    public AttachEmailRequest(string email, string password) : this() {
      this.Email = email;
      this.Password = password;
    }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      bool isset_email = false;
      bool isset_password = false;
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
          case 2:
            if (field.Type == Thrift.Protocol.TType.String) {
              Password = iprot.ReadString();
              isset_password = true;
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
      if (!isset_password)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("AttachEmailRequest");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      field.Name = "email";
      field.Type = Thrift.Protocol.TType.String;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(Email);
      oprot.WriteFieldEnd();
      field.Name = "password";
      field.Type = Thrift.Protocol.TType.String;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(Password);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }

  [System.Runtime.Serialization.DataContractAttribute]
  public partial class AttachEmailResponse : Thrift.Protocol.TBase
  {
    private bool _success;
    private AttachEmailError _error;

    public bool Success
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

    public AttachEmailError Error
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


    public Isset __isset;
    [System.Runtime.Serialization.DataContractAttribute]
    public struct Isset {
      public bool success;
      public bool error;
    }

    public AttachEmailResponse() {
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
            if (field.Type == Thrift.Protocol.TType.Bool) {
              Success = iprot.ReadBool();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Error = (AttachEmailError)iprot.ReadI32();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("AttachEmailResponse");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (__isset.success) {
        field.Name = "success";
        field.Type = Thrift.Protocol.TType.Bool;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(Success);
        oprot.WriteFieldEnd();
      }
      if (__isset.error) {
        field.Name = "error";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)Error);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }

  [System.Runtime.Serialization.DataContractAttribute]
  public partial class UpdateProfileRequest : Thrift.Protocol.TBase
  {
    private string _nickname;
    private string _firstName;
    private string _lastName;
    private Sex _sex;
    private string _city;
    private string _birthDate;
    private string _email;

    public string Nickname
    {
      get
      {
        return _nickname;
      }
      set
      {
        __isset.nickname = true;
        this._nickname = value;
      }
    }

    public string FirstName
    {
      get
      {
        return _firstName;
      }
      set
      {
        __isset.firstName = true;
        this._firstName = value;
      }
    }

    public string LastName
    {
      get
      {
        return _lastName;
      }
      set
      {
        __isset.lastName = true;
        this._lastName = value;
      }
    }

    public Sex Sex
    {
      get
      {
        return _sex;
      }
      set
      {
        __isset.sex = true;
        this._sex = value;
      }
    }

    public string City
    {
      get
      {
        return _city;
      }
      set
      {
        __isset.city = true;
        this._city = value;
      }
    }

    public string BirthDate
    {
      get
      {
        return _birthDate;
      }
      set
      {
        __isset.birthDate = true;
        this._birthDate = value;
      }
    }

    public string Email
    {
      get
      {
        return _email;
      }
      set
      {
        __isset.email = true;
        this._email = value;
      }
    }


    public Isset __isset;
    [System.Runtime.Serialization.DataContractAttribute]
    public struct Isset {
      public bool nickname;
      public bool firstName;
      public bool lastName;
      public bool sex;
      public bool city;
      public bool birthDate;
      public bool email;
    }

    public UpdateProfileRequest() {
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
            if (field.Type == Thrift.Protocol.TType.String) {
              Nickname = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.String) {
              FirstName = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.String) {
              LastName = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Sex = (Sex)iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.String) {
              City = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == Thrift.Protocol.TType.String) {
              BirthDate = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == Thrift.Protocol.TType.String) {
              Email = iprot.ReadString();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("UpdateProfileRequest");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (Nickname != null && __isset.nickname) {
        field.Name = "nickname";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Nickname);
        oprot.WriteFieldEnd();
      }
      if (FirstName != null && __isset.firstName) {
        field.Name = "firstName";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(FirstName);
        oprot.WriteFieldEnd();
      }
      if (LastName != null && __isset.lastName) {
        field.Name = "lastName";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(LastName);
        oprot.WriteFieldEnd();
      }
      if (__isset.sex) {
        field.Name = "sex";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)Sex);
        oprot.WriteFieldEnd();
      }
      if (City != null && __isset.city) {
        field.Name = "city";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(City);
        oprot.WriteFieldEnd();
      }
      if (BirthDate != null && __isset.birthDate) {
        field.Name = "birthDate";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(BirthDate);
        oprot.WriteFieldEnd();
      }
      if (Email != null && __isset.email) {
        field.Name = "email";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Email);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }

  [System.Runtime.Serialization.DataContractAttribute]
  public partial class UpdateProfileResponse : Thrift.Protocol.TBase
  {
    private bool _success;
    private UpdateProfileError _error;
    private MyProfile _profile;

    public bool Success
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

    public UpdateProfileError Error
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

    public MyProfile Profile
    {
      get
      {
        return _profile;
      }
      set
      {
        __isset.profile = true;
        this._profile = value;
      }
    }


    public Isset __isset;
    [System.Runtime.Serialization.DataContractAttribute]
    public struct Isset {
      public bool success;
      public bool error;
      public bool profile;
    }

    public UpdateProfileResponse() {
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
            if (field.Type == Thrift.Protocol.TType.Bool) {
              Success = iprot.ReadBool();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Error = (UpdateProfileError)iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              Profile = new MyProfile();
              Profile.Read(iprot);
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("UpdateProfileResponse");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (__isset.success) {
        field.Name = "success";
        field.Type = Thrift.Protocol.TType.Bool;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(Success);
        oprot.WriteFieldEnd();
      }
      if (__isset.error) {
        field.Name = "error";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)Error);
        oprot.WriteFieldEnd();
      }
      if (Profile != null && __isset.profile) {
        field.Name = "profile";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        Profile.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }

  [System.Runtime.Serialization.DataContractAttribute]
  public partial class UpdateAvatarRequest : Thrift.Protocol.TBase
  {
    private AvatarSource _avatarSource;
    private byte[] _avatar;

    public AvatarSource AvatarSource
    {
      get
      {
        return _avatarSource;
      }
      set
      {
        __isset.avatarSource = true;
        this._avatarSource = value;
      }
    }

    public byte[] Avatar
    {
      get
      {
        return _avatar;
      }
      set
      {
        __isset.avatar = true;
        this._avatar = value;
      }
    }


    public Isset __isset;
    [System.Runtime.Serialization.DataContractAttribute]
    public struct Isset {
      public bool avatarSource;
      public bool avatar;
    }

    public UpdateAvatarRequest() {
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
              AvatarSource = (AvatarSource)iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.String) {
              Avatar = System.Convert.FromBase64String(iprot.ReadString());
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("UpdateAvatarRequest");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (__isset.avatarSource) {
        field.Name = "avatarSource";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)AvatarSource);
        oprot.WriteFieldEnd();
      }
      if (Avatar != null && __isset.avatar) {
        field.Name = "avatar";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(System.Convert.ToBase64String(Avatar));
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }

  [System.Runtime.Serialization.DataContractAttribute]
  public partial class UpdateAvatarResponse : Thrift.Protocol.TBase
  {
    private string _avatarOriginalImageUrl;
    private string _avatarSmallImageUrl;

    public string AvatarOriginalImageUrl
    {
      get
      {
        return _avatarOriginalImageUrl;
      }
      set
      {
        __isset.avatarOriginalImageUrl = true;
        this._avatarOriginalImageUrl = value;
      }
    }

    public string AvatarSmallImageUrl
    {
      get
      {
        return _avatarSmallImageUrl;
      }
      set
      {
        __isset.avatarSmallImageUrl = true;
        this._avatarSmallImageUrl = value;
      }
    }


    public Isset __isset;
    [System.Runtime.Serialization.DataContractAttribute]
    public struct Isset {
      public bool avatarOriginalImageUrl;
      public bool avatarSmallImageUrl;
    }

    public UpdateAvatarResponse() {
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
            if (field.Type == Thrift.Protocol.TType.String) {
              AvatarOriginalImageUrl = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.String) {
              AvatarSmallImageUrl = iprot.ReadString();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("UpdateAvatarResponse");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (AvatarOriginalImageUrl != null && __isset.avatarOriginalImageUrl) {
        field.Name = "avatarOriginalImageUrl";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(AvatarOriginalImageUrl);
        oprot.WriteFieldEnd();
      }
      if (AvatarSmallImageUrl != null && __isset.avatarSmallImageUrl) {
        field.Name = "avatarSmallImageUrl";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(AvatarSmallImageUrl);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }

  [System.Runtime.Serialization.DataContractAttribute]
  public partial class UpdatePushSubscriptionRequest : Thrift.Protocol.TBase
  {
    private string _registrationToken;
    private bool _isEnabled;

    public string RegistrationToken
    {
      get
      {
        return _registrationToken;
      }
      set
      {
        __isset.registrationToken = true;
        this._registrationToken = value;
      }
    }

    public bool IsEnabled
    {
      get
      {
        return _isEnabled;
      }
      set
      {
        __isset.isEnabled = true;
        this._isEnabled = value;
      }
    }


    public Isset __isset;
    [System.Runtime.Serialization.DataContractAttribute]
    public struct Isset {
      public bool registrationToken;
      public bool isEnabled;
    }

    public UpdatePushSubscriptionRequest() {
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
            if (field.Type == Thrift.Protocol.TType.String) {
              RegistrationToken = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.Bool) {
              IsEnabled = iprot.ReadBool();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("UpdatePushSubscriptionRequest");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (RegistrationToken != null && __isset.registrationToken) {
        field.Name = "registrationToken";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(RegistrationToken);
        oprot.WriteFieldEnd();
      }
      if (__isset.isEnabled) {
        field.Name = "isEnabled";
        field.Type = Thrift.Protocol.TType.Bool;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(IsEnabled);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }

  [System.Runtime.Serialization.DataContractAttribute]
  public partial class ComicsLanguage : Thrift.Protocol.TBase
  {
    private int _id;
    private string _code;
    private string _name;

    public int Id
    {
      get
      {
        return _id;
      }
      set
      {
        __isset.id = true;
        this._id = value;
      }
    }

    public string Code
    {
      get
      {
        return _code;
      }
      set
      {
        __isset.code = true;
        this._code = value;
      }
    }

    public string Name
    {
      get
      {
        return _name;
      }
      set
      {
        __isset.name = true;
        this._name = value;
      }
    }


    public Isset __isset;
    [System.Runtime.Serialization.DataContractAttribute]
    public struct Isset {
      public bool id;
      public bool code;
      public bool name;
    }

    public ComicsLanguage() {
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
              Id = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.String) {
              Code = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.String) {
              Name = iprot.ReadString();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ComicsLanguage");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (__isset.id) {
        field.Name = "id";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Id);
        oprot.WriteFieldEnd();
      }
      if (Code != null && __isset.code) {
        field.Name = "code";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Code);
        oprot.WriteFieldEnd();
      }
      if (Name != null && __isset.name) {
        field.Name = "name";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Name);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }

  [System.Runtime.Serialization.DataContractAttribute]
  public partial class PriceCategory : Thrift.Protocol.TBase
  {
    private int _id;
    private string _tierId;
    private string _iconImageUrl;
    private int _discount;

    public int Id
    {
      get
      {
        return _id;
      }
      set
      {
        __isset.id = true;
        this._id = value;
      }
    }

    public string TierId
    {
      get
      {
        return _tierId;
      }
      set
      {
        __isset.tierId = true;
        this._tierId = value;
      }
    }

    public string IconImageUrl
    {
      get
      {
        return _iconImageUrl;
      }
      set
      {
        __isset.iconImageUrl = true;
        this._iconImageUrl = value;
      }
    }

    public int Discount
    {
      get
      {
        return _discount;
      }
      set
      {
        __isset.discount = true;
        this._discount = value;
      }
    }


    public Isset __isset;
    [System.Runtime.Serialization.DataContractAttribute]
    public struct Isset {
      public bool id;
      public bool tierId;
      public bool iconImageUrl;
      public bool discount;
    }

    public PriceCategory() {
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
              Id = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.String) {
              TierId = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.String) {
              IconImageUrl = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Discount = iprot.ReadI32();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("PriceCategory");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (__isset.id) {
        field.Name = "id";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Id);
        oprot.WriteFieldEnd();
      }
      if (TierId != null && __isset.tierId) {
        field.Name = "tierId";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(TierId);
        oprot.WriteFieldEnd();
      }
      if (IconImageUrl != null && __isset.iconImageUrl) {
        field.Name = "iconImageUrl";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(IconImageUrl);
        oprot.WriteFieldEnd();
      }
      if (__isset.discount) {
        field.Name = "discount";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Discount);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as PriceCategory;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return ((__isset.id == other.__isset.id) && ((!__isset.id) || (System.Object.Equals(Id, other.Id))))
        && ((__isset.tierId == other.__isset.tierId) && ((!__isset.tierId) || (System.Object.Equals(TierId, other.TierId))))
        && ((__isset.iconImageUrl == other.__isset.iconImageUrl) && ((!__isset.iconImageUrl) || (System.Object.Equals(IconImageUrl, other.IconImageUrl))))
        && ((__isset.discount == other.__isset.discount) && ((!__isset.discount) || (System.Object.Equals(Discount, other.Discount))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (!__isset.id ? 0 : Id.GetHashCode());
        hashcode = (hashcode * 397) ^ ((!__isset.tierId || TierId == null) ? 0 : TierId.GetHashCode());
        hashcode = (hashcode * 397) ^ ((!__isset.iconImageUrl || IconImageUrl == null) ? 0 : IconImageUrl.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.discount ? 0 : Discount.GetHashCode());
      }
      return hashcode;
    }
  }

  [System.Runtime.Serialization.DataContractAttribute]
  public partial class UserLevel : Thrift.Protocol.TBase
  {
    private int _level;
    private string _title;
    private int _requiredScore;

    public int Level
    {
      get
      {
        return _level;
      }
      set
      {
        __isset.level = true;
        this._level = value;
      }
    }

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

    public int RequiredScore
    {
      get
      {
        return _requiredScore;
      }
      set
      {
        __isset.requiredScore = true;
        this._requiredScore = value;
      }
    }


    public Isset __isset;
    [System.Runtime.Serialization.DataContractAttribute]
    public struct Isset {
      public bool level;
      public bool title;
      public bool requiredScore;
    }

    public UserLevel() {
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
              Level = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.String) {
              Title = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.I32) {
              RequiredScore = iprot.ReadI32();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("UserLevel");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (__isset.level) {
        field.Name = "level";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Level);
        oprot.WriteFieldEnd();
      }
      if (Title != null && __isset.title) {
        field.Name = "title";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Title);
        oprot.WriteFieldEnd();
      }
      if (__isset.requiredScore) {
        field.Name = "requiredScore";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(RequiredScore);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as UserLevel;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return ((__isset.level == other.__isset.level) && ((!__isset.level) || (System.Object.Equals(Level, other.Level))))
        && ((__isset.title == other.__isset.title) && ((!__isset.title) || (System.Object.Equals(Title, other.Title))))
        && ((__isset.requiredScore == other.__isset.requiredScore) && ((!__isset.requiredScore) || (System.Object.Equals(RequiredScore, other.RequiredScore))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (!__isset.level ? 0 : Level.GetHashCode());
        hashcode = (hashcode * 397) ^ ((!__isset.title || Title == null) ? 0 : Title.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.requiredScore ? 0 : RequiredScore.GetHashCode());
      }
      return hashcode;
    }
  }

  [System.Runtime.Serialization.DataContractAttribute]
  public partial class Badge : Thrift.Protocol.TBase
  {
    private Identity _id;
    private string _imageUrl;
    private bool _isDefault;
    private int _order;

    public Identity Id
    {
      get
      {
        return _id;
      }
      set
      {
        __isset.id = true;
        this._id = value;
      }
    }

    public string ImageUrl
    {
      get
      {
        return _imageUrl;
      }
      set
      {
        __isset.imageUrl = true;
        this._imageUrl = value;
      }
    }

    public bool IsDefault
    {
      get
      {
        return _isDefault;
      }
      set
      {
        __isset.isDefault = true;
        this._isDefault = value;
      }
    }

    public int Order
    {
      get
      {
        return _order;
      }
      set
      {
        __isset.order = true;
        this._order = value;
      }
    }


    public Isset __isset;
    [System.Runtime.Serialization.DataContractAttribute]
    public struct Isset {
      public bool id;
      public bool imageUrl;
      public bool isDefault;
      public bool order;
    }

    public Badge() {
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
            if (field.Type == Thrift.Protocol.TType.Struct) {
              Id = new Identity();
              Id.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.String) {
              ImageUrl = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.Bool) {
              IsDefault = iprot.ReadBool();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Order = iprot.ReadI32();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("Badge");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (Id != null && __isset.id) {
        field.Name = "id";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        Id.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ImageUrl != null && __isset.imageUrl) {
        field.Name = "imageUrl";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(ImageUrl);
        oprot.WriteFieldEnd();
      }
      if (__isset.isDefault) {
        field.Name = "isDefault";
        field.Type = Thrift.Protocol.TType.Bool;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(IsDefault);
        oprot.WriteFieldEnd();
      }
      if (__isset.order) {
        field.Name = "order";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Order);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as Badge;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return ((__isset.id == other.__isset.id) && ((!__isset.id) || (System.Object.Equals(Id, other.Id))))
        && ((__isset.imageUrl == other.__isset.imageUrl) && ((!__isset.imageUrl) || (System.Object.Equals(ImageUrl, other.ImageUrl))))
        && ((__isset.isDefault == other.__isset.isDefault) && ((!__isset.isDefault) || (System.Object.Equals(IsDefault, other.IsDefault))))
        && ((__isset.order == other.__isset.order) && ((!__isset.order) || (System.Object.Equals(Order, other.Order))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ ((!__isset.id || Id == null) ? 0 : Id.GetHashCode());
        hashcode = (hashcode * 397) ^ ((!__isset.imageUrl || ImageUrl == null) ? 0 : ImageUrl.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.isDefault ? 0 : IsDefault.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.order ? 0 : Order.GetHashCode());
      }
      return hashcode;
    }
  }

  [System.Runtime.Serialization.DataContractAttribute]
  public partial class Skin : Thrift.Protocol.TBase
  {
    private Identity _id;
    private string _imageUrl;
    private string _backgroundImageUrl;

    public Identity Id
    {
      get
      {
        return _id;
      }
      set
      {
        __isset.id = true;
        this._id = value;
      }
    }

    public string ImageUrl
    {
      get
      {
        return _imageUrl;
      }
      set
      {
        __isset.imageUrl = true;
        this._imageUrl = value;
      }
    }

    public string BackgroundImageUrl
    {
      get
      {
        return _backgroundImageUrl;
      }
      set
      {
        __isset.backgroundImageUrl = true;
        this._backgroundImageUrl = value;
      }
    }


    public Isset __isset;
    [System.Runtime.Serialization.DataContractAttribute]
    public struct Isset {
      public bool id;
      public bool imageUrl;
      public bool backgroundImageUrl;
    }

    public Skin() {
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
            if (field.Type == Thrift.Protocol.TType.Struct) {
              Id = new Identity();
              Id.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.String) {
              ImageUrl = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.String) {
              BackgroundImageUrl = iprot.ReadString();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("Skin");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (Id != null && __isset.id) {
        field.Name = "id";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        Id.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ImageUrl != null && __isset.imageUrl) {
        field.Name = "imageUrl";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(ImageUrl);
        oprot.WriteFieldEnd();
      }
      if (BackgroundImageUrl != null && __isset.backgroundImageUrl) {
        field.Name = "backgroundImageUrl";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(BackgroundImageUrl);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as Skin;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return ((__isset.id == other.__isset.id) && ((!__isset.id) || (System.Object.Equals(Id, other.Id))))
        && ((__isset.imageUrl == other.__isset.imageUrl) && ((!__isset.imageUrl) || (System.Object.Equals(ImageUrl, other.ImageUrl))))
        && ((__isset.backgroundImageUrl == other.__isset.backgroundImageUrl) && ((!__isset.backgroundImageUrl) || (System.Object.Equals(BackgroundImageUrl, other.BackgroundImageUrl))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ ((!__isset.id || Id == null) ? 0 : Id.GetHashCode());
        hashcode = (hashcode * 397) ^ ((!__isset.imageUrl || ImageUrl == null) ? 0 : ImageUrl.GetHashCode());
        hashcode = (hashcode * 397) ^ ((!__isset.backgroundImageUrl || BackgroundImageUrl == null) ? 0 : BackgroundImageUrl.GetHashCode());
      }
      return hashcode;
    }
  }

  [System.Runtime.Serialization.DataContractAttribute]
  public partial class UserProfile : Thrift.Protocol.TBase
  {
    private int _id;
    private string _nickname;
    private string _firstName;
    private string _lastName;
    private string _avatarOriginalImageUrl;
    private string _avatarSmallImageUrl;
    private UserLevel _level;
    private Badge _currentBadge;
    private Skin _currentSkin;

    public int Id
    {
      get
      {
        return _id;
      }
      set
      {
        __isset.id = true;
        this._id = value;
      }
    }

    public string Nickname
    {
      get
      {
        return _nickname;
      }
      set
      {
        __isset.nickname = true;
        this._nickname = value;
      }
    }

    public string FirstName
    {
      get
      {
        return _firstName;
      }
      set
      {
        __isset.firstName = true;
        this._firstName = value;
      }
    }

    public string LastName
    {
      get
      {
        return _lastName;
      }
      set
      {
        __isset.lastName = true;
        this._lastName = value;
      }
    }

    public string AvatarOriginalImageUrl
    {
      get
      {
        return _avatarOriginalImageUrl;
      }
      set
      {
        __isset.avatarOriginalImageUrl = true;
        this._avatarOriginalImageUrl = value;
      }
    }

    public string AvatarSmallImageUrl
    {
      get
      {
        return _avatarSmallImageUrl;
      }
      set
      {
        __isset.avatarSmallImageUrl = true;
        this._avatarSmallImageUrl = value;
      }
    }

    public UserLevel Level
    {
      get
      {
        return _level;
      }
      set
      {
        __isset.level = true;
        this._level = value;
      }
    }

    public Badge CurrentBadge
    {
      get
      {
        return _currentBadge;
      }
      set
      {
        __isset.currentBadge = true;
        this._currentBadge = value;
      }
    }

    public Skin CurrentSkin
    {
      get
      {
        return _currentSkin;
      }
      set
      {
        __isset.currentSkin = true;
        this._currentSkin = value;
      }
    }


    public Isset __isset;
    [System.Runtime.Serialization.DataContractAttribute]
    public struct Isset {
      public bool id;
      public bool nickname;
      public bool firstName;
      public bool lastName;
      public bool avatarOriginalImageUrl;
      public bool avatarSmallImageUrl;
      public bool level;
      public bool currentBadge;
      public bool currentSkin;
    }

    public UserProfile() {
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
              Id = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.String) {
              Nickname = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.String) {
              FirstName = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.String) {
              LastName = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.String) {
              AvatarOriginalImageUrl = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == Thrift.Protocol.TType.String) {
              AvatarSmallImageUrl = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              Level = new UserLevel();
              Level.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              CurrentBadge = new Badge();
              CurrentBadge.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              CurrentSkin = new Skin();
              CurrentSkin.Read(iprot);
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("UserProfile");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (__isset.id) {
        field.Name = "id";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Id);
        oprot.WriteFieldEnd();
      }
      if (Nickname != null && __isset.nickname) {
        field.Name = "nickname";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Nickname);
        oprot.WriteFieldEnd();
      }
      if (FirstName != null && __isset.firstName) {
        field.Name = "firstName";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(FirstName);
        oprot.WriteFieldEnd();
      }
      if (LastName != null && __isset.lastName) {
        field.Name = "lastName";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(LastName);
        oprot.WriteFieldEnd();
      }
      if (AvatarOriginalImageUrl != null && __isset.avatarOriginalImageUrl) {
        field.Name = "avatarOriginalImageUrl";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(AvatarOriginalImageUrl);
        oprot.WriteFieldEnd();
      }
      if (AvatarSmallImageUrl != null && __isset.avatarSmallImageUrl) {
        field.Name = "avatarSmallImageUrl";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(AvatarSmallImageUrl);
        oprot.WriteFieldEnd();
      }
      if (Level != null && __isset.level) {
        field.Name = "level";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        Level.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (CurrentBadge != null && __isset.currentBadge) {
        field.Name = "currentBadge";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        CurrentBadge.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (CurrentSkin != null && __isset.currentSkin) {
        field.Name = "currentSkin";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        CurrentSkin.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as UserProfile;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return ((__isset.id == other.__isset.id) && ((!__isset.id) || (System.Object.Equals(Id, other.Id))))
        && ((__isset.nickname == other.__isset.nickname) && ((!__isset.nickname) || (System.Object.Equals(Nickname, other.Nickname))))
        && ((__isset.firstName == other.__isset.firstName) && ((!__isset.firstName) || (System.Object.Equals(FirstName, other.FirstName))))
        && ((__isset.lastName == other.__isset.lastName) && ((!__isset.lastName) || (System.Object.Equals(LastName, other.LastName))))
        && ((__isset.avatarOriginalImageUrl == other.__isset.avatarOriginalImageUrl) && ((!__isset.avatarOriginalImageUrl) || (System.Object.Equals(AvatarOriginalImageUrl, other.AvatarOriginalImageUrl))))
        && ((__isset.avatarSmallImageUrl == other.__isset.avatarSmallImageUrl) && ((!__isset.avatarSmallImageUrl) || (System.Object.Equals(AvatarSmallImageUrl, other.AvatarSmallImageUrl))))
        && ((__isset.level == other.__isset.level) && ((!__isset.level) || (System.Object.Equals(Level, other.Level))))
        && ((__isset.currentBadge == other.__isset.currentBadge) && ((!__isset.currentBadge) || (System.Object.Equals(CurrentBadge, other.CurrentBadge))))
        && ((__isset.currentSkin == other.__isset.currentSkin) && ((!__isset.currentSkin) || (System.Object.Equals(CurrentSkin, other.CurrentSkin))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (!__isset.id ? 0 : Id.GetHashCode());
        hashcode = (hashcode * 397) ^ ((!__isset.nickname || Nickname == null) ? 0 : Nickname.GetHashCode());
        hashcode = (hashcode * 397) ^ ((!__isset.firstName || FirstName == null) ? 0 : FirstName.GetHashCode());
        hashcode = (hashcode * 397) ^ ((!__isset.lastName || LastName == null) ? 0 : LastName.GetHashCode());
        hashcode = (hashcode * 397) ^ ((!__isset.avatarOriginalImageUrl || AvatarOriginalImageUrl == null) ? 0 : AvatarOriginalImageUrl.GetHashCode());
        hashcode = (hashcode * 397) ^ ((!__isset.avatarSmallImageUrl || AvatarSmallImageUrl == null) ? 0 : AvatarSmallImageUrl.GetHashCode());
        hashcode = (hashcode * 397) ^ ((!__isset.level || Level == null) ? 0 : Level.GetHashCode());
        hashcode = (hashcode * 397) ^ ((!__isset.currentBadge || CurrentBadge == null) ? 0 : CurrentBadge.GetHashCode());
        hashcode = (hashcode * 397) ^ ((!__isset.currentSkin || CurrentSkin == null) ? 0 : CurrentSkin.GetHashCode());
      }
      return hashcode;
    }
  }

  [System.Runtime.Serialization.DataContractAttribute]
  public partial class SeriesSubscription : Thrift.Protocol.TBase
  {
    public int LocalizedSeriesId { get; set; }

    public bool IsEnabled { get; set; }

    public SeriesSubscription() {
    }

    public SeriesSubscription(int localizedSeriesId, bool isEnabled) : this() {
      this.LocalizedSeriesId = localizedSeriesId;
      this.IsEnabled = isEnabled;
    }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      bool isset_localizedSeriesId = false;
      bool isset_isEnabled = false;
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
              LocalizedSeriesId = iprot.ReadI32();
              isset_localizedSeriesId = true;
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.Bool) {
              IsEnabled = iprot.ReadBool();
              isset_isEnabled = true;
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
      if (!isset_localizedSeriesId)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_isEnabled)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("SeriesSubscription");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      field.Name = "localizedSeriesId";
      field.Type = Thrift.Protocol.TType.I32;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(LocalizedSeriesId);
      oprot.WriteFieldEnd();
      field.Name = "isEnabled";
      field.Type = Thrift.Protocol.TType.Bool;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(IsEnabled);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as SeriesSubscription;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return System.Object.Equals(LocalizedSeriesId, other.LocalizedSeriesId)
        && System.Object.Equals(IsEnabled, other.IsEnabled);
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ LocalizedSeriesId.GetHashCode();
        hashcode = (hashcode * 397) ^ IsEnabled.GetHashCode();
      }
      return hashcode;
    }
  }

  [System.Runtime.Serialization.DataContractAttribute]
  public partial class ComicsSingleContent : Thrift.Protocol.TBase
  {
    private int _localizedSingleId;
    private long _contentVersion;
    private long _pagesVersion;
    private long _framesVersion;
    private long _size;
    private System.Collections.Generic.List<ComicsPage> _pages;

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

    public long PagesVersion
    {
      get
      {
        return _pagesVersion;
      }
      set
      {
        __isset.pagesVersion = true;
        this._pagesVersion = value;
      }
    }

    public long FramesVersion
    {
      get
      {
        return _framesVersion;
      }
      set
      {
        __isset.framesVersion = true;
        this._framesVersion = value;
      }
    }

    public long Size
    {
      get
      {
        return _size;
      }
      set
      {
        __isset.size = true;
        this._size = value;
      }
    }

    public System.Collections.Generic.List<ComicsPage> Pages
    {
      get
      {
        return _pages;
      }
      set
      {
        __isset.pages = true;
        this._pages = value;
      }
    }


    public Isset __isset;
    [System.Runtime.Serialization.DataContractAttribute]
    public struct Isset {
      public bool localizedSingleId;
      public bool contentVersion;
      public bool pagesVersion;
      public bool framesVersion;
      public bool size;
      public bool pages;
    }

    public ComicsSingleContent() {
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
              LocalizedSingleId = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I64) {
              ContentVersion = iprot.ReadI64();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.I64) {
              PagesVersion = iprot.ReadI64();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.I64) {
              FramesVersion = iprot.ReadI64();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.I64) {
              Size = iprot.ReadI64();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                Pages = new System.Collections.Generic.List<ComicsPage>();
                Thrift.Protocol.TList _list0 = iprot.ReadListBegin();
                for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
                {
                  ComicsPage _elem2;
                  _elem2 = new ComicsPage();
                  _elem2.Read(iprot);
                  Pages.Add(_elem2);
                }
                iprot.ReadListEnd();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ComicsSingleContent");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (__isset.localizedSingleId) {
        field.Name = "localizedSingleId";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(LocalizedSingleId);
        oprot.WriteFieldEnd();
      }
      if (__isset.contentVersion) {
        field.Name = "contentVersion";
        field.Type = Thrift.Protocol.TType.I64;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(ContentVersion);
        oprot.WriteFieldEnd();
      }
      if (__isset.pagesVersion) {
        field.Name = "pagesVersion";
        field.Type = Thrift.Protocol.TType.I64;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(PagesVersion);
        oprot.WriteFieldEnd();
      }
      if (__isset.framesVersion) {
        field.Name = "framesVersion";
        field.Type = Thrift.Protocol.TType.I64;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(FramesVersion);
        oprot.WriteFieldEnd();
      }
      if (__isset.size) {
        field.Name = "size";
        field.Type = Thrift.Protocol.TType.I64;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(Size);
        oprot.WriteFieldEnd();
      }
      if (Pages != null && __isset.pages) {
        field.Name = "pages";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, Pages.Count));
          foreach (ComicsPage _iter3 in Pages)
          {
            _iter3.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }

  [System.Runtime.Serialization.DataContractAttribute]
  public partial class ComicsPage : Thrift.Protocol.TBase
  {
    private int _id;
    private int _index;
    private int _pageCount;
    private string _imageUrl;
    private bool _isIsolated;
    private System.Collections.Generic.List<ComicsPageFrame> _frames;

    public int Id
    {
      get
      {
        return _id;
      }
      set
      {
        __isset.id = true;
        this._id = value;
      }
    }

    public int Index
    {
      get
      {
        return _index;
      }
      set
      {
        __isset.index = true;
        this._index = value;
      }
    }

    public int PageCount
    {
      get
      {
        return _pageCount;
      }
      set
      {
        __isset.pageCount = true;
        this._pageCount = value;
      }
    }

    public string ImageUrl
    {
      get
      {
        return _imageUrl;
      }
      set
      {
        __isset.imageUrl = true;
        this._imageUrl = value;
      }
    }

    public bool IsIsolated
    {
      get
      {
        return _isIsolated;
      }
      set
      {
        __isset.isIsolated = true;
        this._isIsolated = value;
      }
    }

    public System.Collections.Generic.List<ComicsPageFrame> Frames
    {
      get
      {
        return _frames;
      }
      set
      {
        __isset.frames = true;
        this._frames = value;
      }
    }


    public Isset __isset;
    [System.Runtime.Serialization.DataContractAttribute]
    public struct Isset {
      public bool id;
      public bool index;
      public bool pageCount;
      public bool imageUrl;
      public bool isIsolated;
      public bool frames;
    }

    public ComicsPage() {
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
              Id = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Index = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.I32) {
              PageCount = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.String) {
              ImageUrl = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.Bool) {
              IsIsolated = iprot.ReadBool();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                Frames = new System.Collections.Generic.List<ComicsPageFrame>();
                Thrift.Protocol.TList _list4 = iprot.ReadListBegin();
                for( int _i5 = 0; _i5 < _list4.Count; ++_i5)
                {
                  ComicsPageFrame _elem6;
                  _elem6 = new ComicsPageFrame();
                  _elem6.Read(iprot);
                  Frames.Add(_elem6);
                }
                iprot.ReadListEnd();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ComicsPage");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (__isset.id) {
        field.Name = "id";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Id);
        oprot.WriteFieldEnd();
      }
      if (__isset.index) {
        field.Name = "index";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Index);
        oprot.WriteFieldEnd();
      }
      if (__isset.pageCount) {
        field.Name = "pageCount";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(PageCount);
        oprot.WriteFieldEnd();
      }
      if (ImageUrl != null && __isset.imageUrl) {
        field.Name = "imageUrl";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(ImageUrl);
        oprot.WriteFieldEnd();
      }
      if (__isset.isIsolated) {
        field.Name = "isIsolated";
        field.Type = Thrift.Protocol.TType.Bool;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(IsIsolated);
        oprot.WriteFieldEnd();
      }
      if (Frames != null && __isset.frames) {
        field.Name = "frames";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, Frames.Count));
          foreach (ComicsPageFrame _iter7 in Frames)
          {
            _iter7.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }

  [System.Runtime.Serialization.DataContractAttribute]
  public partial class HiddenObject : Thrift.Protocol.TBase
  {
    private Identity _id;
    private int _localizedSingleId;
    private int _pageNumber;
    private double _posX;
    private double _posY;
    private double _width;
    private double _height;
    private string _imageUrl;
    private string _title;
    private bool _wasFound;

    public Identity Id
    {
      get
      {
        return _id;
      }
      set
      {
        __isset.id = true;
        this._id = value;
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

    public int PageNumber
    {
      get
      {
        return _pageNumber;
      }
      set
      {
        __isset.pageNumber = true;
        this._pageNumber = value;
      }
    }

    public double PosX
    {
      get
      {
        return _posX;
      }
      set
      {
        __isset.posX = true;
        this._posX = value;
      }
    }

    public double PosY
    {
      get
      {
        return _posY;
      }
      set
      {
        __isset.posY = true;
        this._posY = value;
      }
    }

    public double Width
    {
      get
      {
        return _width;
      }
      set
      {
        __isset.width = true;
        this._width = value;
      }
    }

    public double Height
    {
      get
      {
        return _height;
      }
      set
      {
        __isset.height = true;
        this._height = value;
      }
    }

    public string ImageUrl
    {
      get
      {
        return _imageUrl;
      }
      set
      {
        __isset.imageUrl = true;
        this._imageUrl = value;
      }
    }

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

    public bool WasFound
    {
      get
      {
        return _wasFound;
      }
      set
      {
        __isset.wasFound = true;
        this._wasFound = value;
      }
    }


    public Isset __isset;
    [System.Runtime.Serialization.DataContractAttribute]
    public struct Isset {
      public bool id;
      public bool localizedSingleId;
      public bool pageNumber;
      public bool posX;
      public bool posY;
      public bool width;
      public bool height;
      public bool imageUrl;
      public bool title;
      public bool wasFound;
    }

    public HiddenObject() {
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
            if (field.Type == Thrift.Protocol.TType.Struct) {
              Id = new Identity();
              Id.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I32) {
              LocalizedSingleId = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.I32) {
              PageNumber = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.Double) {
              PosX = iprot.ReadDouble();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.Double) {
              PosY = iprot.ReadDouble();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == Thrift.Protocol.TType.Double) {
              Width = iprot.ReadDouble();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == Thrift.Protocol.TType.Double) {
              Height = iprot.ReadDouble();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == Thrift.Protocol.TType.String) {
              ImageUrl = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == Thrift.Protocol.TType.String) {
              Title = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == Thrift.Protocol.TType.Bool) {
              WasFound = iprot.ReadBool();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("HiddenObject");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (Id != null && __isset.id) {
        field.Name = "id";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        Id.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.localizedSingleId) {
        field.Name = "localizedSingleId";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(LocalizedSingleId);
        oprot.WriteFieldEnd();
      }
      if (__isset.pageNumber) {
        field.Name = "pageNumber";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(PageNumber);
        oprot.WriteFieldEnd();
      }
      if (__isset.posX) {
        field.Name = "posX";
        field.Type = Thrift.Protocol.TType.Double;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(PosX);
        oprot.WriteFieldEnd();
      }
      if (__isset.posY) {
        field.Name = "posY";
        field.Type = Thrift.Protocol.TType.Double;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(PosY);
        oprot.WriteFieldEnd();
      }
      if (__isset.width) {
        field.Name = "width";
        field.Type = Thrift.Protocol.TType.Double;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(Width);
        oprot.WriteFieldEnd();
      }
      if (__isset.height) {
        field.Name = "height";
        field.Type = Thrift.Protocol.TType.Double;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(Height);
        oprot.WriteFieldEnd();
      }
      if (ImageUrl != null && __isset.imageUrl) {
        field.Name = "imageUrl";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(ImageUrl);
        oprot.WriteFieldEnd();
      }
      if (Title != null && __isset.title) {
        field.Name = "title";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Title);
        oprot.WriteFieldEnd();
      }
      if (__isset.wasFound) {
        field.Name = "wasFound";
        field.Type = Thrift.Protocol.TType.Bool;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(WasFound);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as HiddenObject;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return ((__isset.id == other.__isset.id) && ((!__isset.id) || (System.Object.Equals(Id, other.Id))))
        && ((__isset.localizedSingleId == other.__isset.localizedSingleId) && ((!__isset.localizedSingleId) || (System.Object.Equals(LocalizedSingleId, other.LocalizedSingleId))))
        && ((__isset.pageNumber == other.__isset.pageNumber) && ((!__isset.pageNumber) || (System.Object.Equals(PageNumber, other.PageNumber))))
        && ((__isset.posX == other.__isset.posX) && ((!__isset.posX) || (System.Object.Equals(PosX, other.PosX))))
        && ((__isset.posY == other.__isset.posY) && ((!__isset.posY) || (System.Object.Equals(PosY, other.PosY))))
        && ((__isset.width == other.__isset.width) && ((!__isset.width) || (System.Object.Equals(Width, other.Width))))
        && ((__isset.height == other.__isset.height) && ((!__isset.height) || (System.Object.Equals(Height, other.Height))))
        && ((__isset.imageUrl == other.__isset.imageUrl) && ((!__isset.imageUrl) || (System.Object.Equals(ImageUrl, other.ImageUrl))))
        && ((__isset.title == other.__isset.title) && ((!__isset.title) || (System.Object.Equals(Title, other.Title))))
        && ((__isset.wasFound == other.__isset.wasFound) && ((!__isset.wasFound) || (System.Object.Equals(WasFound, other.WasFound))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ ((!__isset.id || Id == null) ? 0 : Id.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.localizedSingleId ? 0 : LocalizedSingleId.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.pageNumber ? 0 : PageNumber.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.posX ? 0 : PosX.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.posY ? 0 : PosY.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.width ? 0 : Width.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.height ? 0 : Height.GetHashCode());
        hashcode = (hashcode * 397) ^ ((!__isset.imageUrl || ImageUrl == null) ? 0 : ImageUrl.GetHashCode());
        hashcode = (hashcode * 397) ^ ((!__isset.title || Title == null) ? 0 : Title.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.wasFound ? 0 : WasFound.GetHashCode());
      }
      return hashcode;
    }
  }

  [System.Runtime.Serialization.DataContractAttribute]
  public partial class GetLibraryResponse : Thrift.Protocol.TBase
  {
    private System.Collections.Generic.List<ComicsReadingProgress> _readingProgresses;
    private Thrift.Collections.THashSet<int> _purchasedBundles;

    public System.Collections.Generic.List<ComicsReadingProgress> ReadingProgresses
    {
      get
      {
        return _readingProgresses;
      }
      set
      {
        __isset.readingProgresses = true;
        this._readingProgresses = value;
      }
    }

    public Thrift.Collections.THashSet<int> PurchasedBundles
    {
      get
      {
        return _purchasedBundles;
      }
      set
      {
        __isset.purchasedBundles = true;
        this._purchasedBundles = value;
      }
    }


    public Isset __isset;
    [System.Runtime.Serialization.DataContractAttribute]
    public struct Isset {
      public bool readingProgresses;
      public bool purchasedBundles;
    }

    public GetLibraryResponse() {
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
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                ReadingProgresses = new System.Collections.Generic.List<ComicsReadingProgress>();
                Thrift.Protocol.TList _list8 = iprot.ReadListBegin();
                for( int _i9 = 0; _i9 < _list8.Count; ++_i9)
                {
                  ComicsReadingProgress _elem10;
                  _elem10 = new ComicsReadingProgress();
                  _elem10.Read(iprot);
                  ReadingProgresses.Add(_elem10);
                }
                iprot.ReadListEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.Set) {
              {
                PurchasedBundles = new Thrift.Collections.THashSet<int>();
                Thrift.Protocol.TSet _set11 = iprot.ReadSetBegin();
                for( int _i12 = 0; _i12 < _set11.Count; ++_i12)
                {
                  int _elem13;
                  _elem13 = iprot.ReadI32();
                  PurchasedBundles.Add(_elem13);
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GetLibraryResponse");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (ReadingProgresses != null && __isset.readingProgresses) {
        field.Name = "readingProgresses";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, ReadingProgresses.Count));
          foreach (ComicsReadingProgress _iter14 in ReadingProgresses)
          {
            _iter14.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (PurchasedBundles != null && __isset.purchasedBundles) {
        field.Name = "purchasedBundles";
        field.Type = Thrift.Protocol.TType.Set;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteSetBegin(new Thrift.Protocol.TSet(Thrift.Protocol.TType.I32, PurchasedBundles.Count));
          foreach (int _iter15 in PurchasedBundles)
          {
            oprot.WriteI32(_iter15);
          }
          oprot.WriteSetEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }

  [System.Runtime.Serialization.DataContractAttribute]
  public partial class RatingDetails : Thrift.Protocol.TBase
  {
    private double _rating;
    private int _numberOfReviews;

    public double Rating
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

    public int NumberOfReviews
    {
      get
      {
        return _numberOfReviews;
      }
      set
      {
        __isset.numberOfReviews = true;
        this._numberOfReviews = value;
      }
    }


    public Isset __isset;
    [System.Runtime.Serialization.DataContractAttribute]
    public struct Isset {
      public bool rating;
      public bool numberOfReviews;
    }

    public RatingDetails() {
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
            if (field.Type == Thrift.Protocol.TType.Double) {
              Rating = iprot.ReadDouble();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I32) {
              NumberOfReviews = iprot.ReadI32();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RatingDetails");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (__isset.rating) {
        field.Name = "rating";
        field.Type = Thrift.Protocol.TType.Double;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(Rating);
        oprot.WriteFieldEnd();
      }
      if (__isset.numberOfReviews) {
        field.Name = "numberOfReviews";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(NumberOfReviews);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as RatingDetails;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return ((__isset.rating == other.__isset.rating) && ((!__isset.rating) || (System.Object.Equals(Rating, other.Rating))))
        && ((__isset.numberOfReviews == other.__isset.numberOfReviews) && ((!__isset.numberOfReviews) || (System.Object.Equals(NumberOfReviews, other.NumberOfReviews))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (!__isset.rating ? 0 : Rating.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.numberOfReviews ? 0 : NumberOfReviews.GetHashCode());
      }
      return hashcode;
    }
  }

  [System.Runtime.Serialization.DataContractAttribute]
  public partial class ComicsOwner : Thrift.Protocol.TBase
  {
    private string _name;
    private bool _isBubble;

    public string Name
    {
      get
      {
        return _name;
      }
      set
      {
        __isset.name = true;
        this._name = value;
      }
    }

    public bool IsBubble
    {
      get
      {
        return _isBubble;
      }
      set
      {
        __isset.isBubble = true;
        this._isBubble = value;
      }
    }


    public Isset __isset;
    [System.Runtime.Serialization.DataContractAttribute]
    public struct Isset {
      public bool name;
      public bool isBubble;
    }

    public ComicsOwner() {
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
            if (field.Type == Thrift.Protocol.TType.String) {
              Name = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.Bool) {
              IsBubble = iprot.ReadBool();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ComicsOwner");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (Name != null && __isset.name) {
        field.Name = "name";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Name);
        oprot.WriteFieldEnd();
      }
      if (__isset.isBubble) {
        field.Name = "isBubble";
        field.Type = Thrift.Protocol.TType.Bool;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(IsBubble);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as ComicsOwner;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return ((__isset.name == other.__isset.name) && ((!__isset.name) || (System.Object.Equals(Name, other.Name))))
        && ((__isset.isBubble == other.__isset.isBubble) && ((!__isset.isBubble) || (System.Object.Equals(IsBubble, other.IsBubble))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ ((!__isset.name || Name == null) ? 0 : Name.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.isBubble ? 0 : IsBubble.GetHashCode());
      }
      return hashcode;
    }
  }

  [System.Runtime.Serialization.DataContractAttribute]
  public partial class SeriesEpisodeNumber : Thrift.Protocol.TBase
  {
    private int _id;
    private int _localizedSeriesId;
    private int _episodeNumber;
    private bool _hasEpisodeNumber;
    private StoryType _storyType;

    public int Id
    {
      get
      {
        return _id;
      }
      set
      {
        __isset.id = true;
        this._id = value;
      }
    }

    public int LocalizedSeriesId
    {
      get
      {
        return _localizedSeriesId;
      }
      set
      {
        __isset.localizedSeriesId = true;
        this._localizedSeriesId = value;
      }
    }

    public int EpisodeNumber
    {
      get
      {
        return _episodeNumber;
      }
      set
      {
        __isset.episodeNumber = true;
        this._episodeNumber = value;
      }
    }

    public bool HasEpisodeNumber
    {
      get
      {
        return _hasEpisodeNumber;
      }
      set
      {
        __isset.hasEpisodeNumber = true;
        this._hasEpisodeNumber = value;
      }
    }

    public StoryType StoryType
    {
      get
      {
        return _storyType;
      }
      set
      {
        __isset.storyType = true;
        this._storyType = value;
      }
    }


    public Isset __isset;
    [System.Runtime.Serialization.DataContractAttribute]
    public struct Isset {
      public bool id;
      public bool localizedSeriesId;
      public bool episodeNumber;
      public bool hasEpisodeNumber;
      public bool storyType;
    }

    public SeriesEpisodeNumber() {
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
              Id = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I32) {
              LocalizedSeriesId = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.I32) {
              EpisodeNumber = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.Bool) {
              HasEpisodeNumber = iprot.ReadBool();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.I32) {
              StoryType = (StoryType)iprot.ReadI32();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("SeriesEpisodeNumber");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (__isset.id) {
        field.Name = "id";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Id);
        oprot.WriteFieldEnd();
      }
      if (__isset.localizedSeriesId) {
        field.Name = "localizedSeriesId";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(LocalizedSeriesId);
        oprot.WriteFieldEnd();
      }
      if (__isset.episodeNumber) {
        field.Name = "episodeNumber";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(EpisodeNumber);
        oprot.WriteFieldEnd();
      }
      if (__isset.hasEpisodeNumber) {
        field.Name = "hasEpisodeNumber";
        field.Type = Thrift.Protocol.TType.Bool;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(HasEpisodeNumber);
        oprot.WriteFieldEnd();
      }
      if (__isset.storyType) {
        field.Name = "storyType";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)StoryType);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as SeriesEpisodeNumber;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return ((__isset.id == other.__isset.id) && ((!__isset.id) || (System.Object.Equals(Id, other.Id))))
        && ((__isset.localizedSeriesId == other.__isset.localizedSeriesId) && ((!__isset.localizedSeriesId) || (System.Object.Equals(LocalizedSeriesId, other.LocalizedSeriesId))))
        && ((__isset.episodeNumber == other.__isset.episodeNumber) && ((!__isset.episodeNumber) || (System.Object.Equals(EpisodeNumber, other.EpisodeNumber))))
        && ((__isset.hasEpisodeNumber == other.__isset.hasEpisodeNumber) && ((!__isset.hasEpisodeNumber) || (System.Object.Equals(HasEpisodeNumber, other.HasEpisodeNumber))))
        && ((__isset.storyType == other.__isset.storyType) && ((!__isset.storyType) || (System.Object.Equals(StoryType, other.StoryType))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (!__isset.id ? 0 : Id.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.localizedSeriesId ? 0 : LocalizedSeriesId.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.episodeNumber ? 0 : EpisodeNumber.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.hasEpisodeNumber ? 0 : HasEpisodeNumber.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.storyType ? 0 : StoryType.GetHashCode());
      }
      return hashcode;
    }
  }

  [System.Runtime.Serialization.DataContractAttribute]
  public partial class AgeRating : Thrift.Protocol.TBase
  {
    private int _id;
    private string _code;

    public int Id
    {
      get
      {
        return _id;
      }
      set
      {
        __isset.id = true;
        this._id = value;
      }
    }

    public string Code
    {
      get
      {
        return _code;
      }
      set
      {
        __isset.code = true;
        this._code = value;
      }
    }


    public Isset __isset;
    [System.Runtime.Serialization.DataContractAttribute]
    public struct Isset {
      public bool id;
      public bool code;
    }

    public AgeRating() {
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
              Id = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.String) {
              Code = iprot.ReadString();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("AgeRating");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (__isset.id) {
        field.Name = "id";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Id);
        oprot.WriteFieldEnd();
      }
      if (Code != null && __isset.code) {
        field.Name = "code";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Code);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as AgeRating;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return ((__isset.id == other.__isset.id) && ((!__isset.id) || (System.Object.Equals(Id, other.Id))))
        && ((__isset.code == other.__isset.code) && ((!__isset.code) || (System.Object.Equals(Code, other.Code))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (!__isset.id ? 0 : Id.GetHashCode());
        hashcode = (hashcode * 397) ^ ((!__isset.code || Code == null) ? 0 : Code.GetHashCode());
      }
      return hashcode;
    }
  }

  [System.Runtime.Serialization.DataContractAttribute]
  public partial class SingleContentPreview : Thrift.Protocol.TBase
  {
    private int _number;
    private string _imageUrl;
    private string _thumbnailImageUrl;

    public int Number
    {
      get
      {
        return _number;
      }
      set
      {
        __isset.number = true;
        this._number = value;
      }
    }

    public string ImageUrl
    {
      get
      {
        return _imageUrl;
      }
      set
      {
        __isset.imageUrl = true;
        this._imageUrl = value;
      }
    }

    public string ThumbnailImageUrl
    {
      get
      {
        return _thumbnailImageUrl;
      }
      set
      {
        __isset.thumbnailImageUrl = true;
        this._thumbnailImageUrl = value;
      }
    }


    public Isset __isset;
    [System.Runtime.Serialization.DataContractAttribute]
    public struct Isset {
      public bool number;
      public bool imageUrl;
      public bool thumbnailImageUrl;
    }

    public SingleContentPreview() {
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
              Number = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.String) {
              ImageUrl = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.String) {
              ThumbnailImageUrl = iprot.ReadString();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("SingleContentPreview");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (__isset.number) {
        field.Name = "number";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Number);
        oprot.WriteFieldEnd();
      }
      if (ImageUrl != null && __isset.imageUrl) {
        field.Name = "imageUrl";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(ImageUrl);
        oprot.WriteFieldEnd();
      }
      if (ThumbnailImageUrl != null && __isset.thumbnailImageUrl) {
        field.Name = "thumbnailImageUrl";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(ThumbnailImageUrl);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as SingleContentPreview;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return ((__isset.number == other.__isset.number) && ((!__isset.number) || (System.Object.Equals(Number, other.Number))))
        && ((__isset.imageUrl == other.__isset.imageUrl) && ((!__isset.imageUrl) || (System.Object.Equals(ImageUrl, other.ImageUrl))))
        && ((__isset.thumbnailImageUrl == other.__isset.thumbnailImageUrl) && ((!__isset.thumbnailImageUrl) || (System.Object.Equals(ThumbnailImageUrl, other.ThumbnailImageUrl))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (!__isset.number ? 0 : Number.GetHashCode());
        hashcode = (hashcode * 397) ^ ((!__isset.imageUrl || ImageUrl == null) ? 0 : ImageUrl.GetHashCode());
        hashcode = (hashcode * 397) ^ ((!__isset.thumbnailImageUrl || ThumbnailImageUrl == null) ? 0 : ThumbnailImageUrl.GetHashCode());
      }
      return hashcode;
    }
  }

  [System.Runtime.Serialization.DataContractAttribute]
  public partial class ComicsAuthor : Thrift.Protocol.TBase
  {
    private int _id;
    private string _name;

    public int Id
    {
      get
      {
        return _id;
      }
      set
      {
        __isset.id = true;
        this._id = value;
      }
    }

    public string Name
    {
      get
      {
        return _name;
      }
      set
      {
        __isset.name = true;
        this._name = value;
      }
    }


    public Isset __isset;
    [System.Runtime.Serialization.DataContractAttribute]
    public struct Isset {
      public bool id;
      public bool name;
    }

    public ComicsAuthor() {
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
              Id = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.String) {
              Name = iprot.ReadString();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ComicsAuthor");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (__isset.id) {
        field.Name = "id";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Id);
        oprot.WriteFieldEnd();
      }
      if (Name != null && __isset.name) {
        field.Name = "name";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Name);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as ComicsAuthor;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return ((__isset.id == other.__isset.id) && ((!__isset.id) || (System.Object.Equals(Id, other.Id))))
        && ((__isset.name == other.__isset.name) && ((!__isset.name) || (System.Object.Equals(Name, other.Name))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (!__isset.id ? 0 : Id.GetHashCode());
        hashcode = (hashcode * 397) ^ ((!__isset.name || Name == null) ? 0 : Name.GetHashCode());
      }
      return hashcode;
    }
  }

  [System.Runtime.Serialization.DataContractAttribute]
  public partial class UserReview : Thrift.Protocol.TBase
  {
    private UserProfile _author;
    private Badge _badge;
    private int _stars;
    private string _text;
    private int _likeCount;
    private bool _likedByCurrentUser;
    private string _createdAt;

    public UserProfile Author
    {
      get
      {
        return _author;
      }
      set
      {
        __isset.author = true;
        this._author = value;
      }
    }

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

    public int Stars
    {
      get
      {
        return _stars;
      }
      set
      {
        __isset.stars = true;
        this._stars = value;
      }
    }

    public string Text
    {
      get
      {
        return _text;
      }
      set
      {
        __isset.text = true;
        this._text = value;
      }
    }

    public int LikeCount
    {
      get
      {
        return _likeCount;
      }
      set
      {
        __isset.likeCount = true;
        this._likeCount = value;
      }
    }

    public bool LikedByCurrentUser
    {
      get
      {
        return _likedByCurrentUser;
      }
      set
      {
        __isset.likedByCurrentUser = true;
        this._likedByCurrentUser = value;
      }
    }

    public string CreatedAt
    {
      get
      {
        return _createdAt;
      }
      set
      {
        __isset.createdAt = true;
        this._createdAt = value;
      }
    }


    public Isset __isset;
    [System.Runtime.Serialization.DataContractAttribute]
    public struct Isset {
      public bool author;
      public bool badge;
      public bool stars;
      public bool text;
      public bool likeCount;
      public bool likedByCurrentUser;
      public bool createdAt;
    }

    public UserReview() {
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
            if (field.Type == Thrift.Protocol.TType.Struct) {
              Author = new UserProfile();
              Author.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              Badge = new Badge();
              Badge.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Stars = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.String) {
              Text = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.I32) {
              LikeCount = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == Thrift.Protocol.TType.Bool) {
              LikedByCurrentUser = iprot.ReadBool();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == Thrift.Protocol.TType.String) {
              CreatedAt = iprot.ReadString();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("UserReview");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (Author != null && __isset.author) {
        field.Name = "author";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        Author.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Badge != null && __isset.badge) {
        field.Name = "badge";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        Badge.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.stars) {
        field.Name = "stars";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Stars);
        oprot.WriteFieldEnd();
      }
      if (Text != null && __isset.text) {
        field.Name = "text";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Text);
        oprot.WriteFieldEnd();
      }
      if (__isset.likeCount) {
        field.Name = "likeCount";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(LikeCount);
        oprot.WriteFieldEnd();
      }
      if (__isset.likedByCurrentUser) {
        field.Name = "likedByCurrentUser";
        field.Type = Thrift.Protocol.TType.Bool;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(LikedByCurrentUser);
        oprot.WriteFieldEnd();
      }
      if (CreatedAt != null && __isset.createdAt) {
        field.Name = "createdAt";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(CreatedAt);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as UserReview;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return ((__isset.author == other.__isset.author) && ((!__isset.author) || (System.Object.Equals(Author, other.Author))))
        && ((__isset.badge == other.__isset.badge) && ((!__isset.badge) || (System.Object.Equals(Badge, other.Badge))))
        && ((__isset.stars == other.__isset.stars) && ((!__isset.stars) || (System.Object.Equals(Stars, other.Stars))))
        && ((__isset.text == other.__isset.text) && ((!__isset.text) || (System.Object.Equals(Text, other.Text))))
        && ((__isset.likeCount == other.__isset.likeCount) && ((!__isset.likeCount) || (System.Object.Equals(LikeCount, other.LikeCount))))
        && ((__isset.likedByCurrentUser == other.__isset.likedByCurrentUser) && ((!__isset.likedByCurrentUser) || (System.Object.Equals(LikedByCurrentUser, other.LikedByCurrentUser))))
        && ((__isset.createdAt == other.__isset.createdAt) && ((!__isset.createdAt) || (System.Object.Equals(CreatedAt, other.CreatedAt))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ ((!__isset.author || Author == null) ? 0 : Author.GetHashCode());
        hashcode = (hashcode * 397) ^ ((!__isset.badge || Badge == null) ? 0 : Badge.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.stars ? 0 : Stars.GetHashCode());
        hashcode = (hashcode * 397) ^ ((!__isset.text || Text == null) ? 0 : Text.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.likeCount ? 0 : LikeCount.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.likedByCurrentUser ? 0 : LikedByCurrentUser.GetHashCode());
        hashcode = (hashcode * 397) ^ ((!__isset.createdAt || CreatedAt == null) ? 0 : CreatedAt.GetHashCode());
      }
      return hashcode;
    }
  }

  [System.Runtime.Serialization.DataContractAttribute]
  public partial class UserSingleReview : Thrift.Protocol.TBase
  {
    private int _id;
    private int _localizedSeriesId;
    private int _localizedSingleId;
    private UserReview _review;

    public int Id
    {
      get
      {
        return _id;
      }
      set
      {
        __isset.id = true;
        this._id = value;
      }
    }

    public int LocalizedSeriesId
    {
      get
      {
        return _localizedSeriesId;
      }
      set
      {
        __isset.localizedSeriesId = true;
        this._localizedSeriesId = value;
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

    public UserReview Review
    {
      get
      {
        return _review;
      }
      set
      {
        __isset.review = true;
        this._review = value;
      }
    }


    public Isset __isset;
    [System.Runtime.Serialization.DataContractAttribute]
    public struct Isset {
      public bool id;
      public bool localizedSeriesId;
      public bool localizedSingleId;
      public bool review;
    }

    public UserSingleReview() {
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
              Id = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I32) {
              LocalizedSeriesId = iprot.ReadI32();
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
            if (field.Type == Thrift.Protocol.TType.Struct) {
              Review = new UserReview();
              Review.Read(iprot);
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("UserSingleReview");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (__isset.id) {
        field.Name = "id";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Id);
        oprot.WriteFieldEnd();
      }
      if (__isset.localizedSeriesId) {
        field.Name = "localizedSeriesId";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(LocalizedSeriesId);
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
      if (Review != null && __isset.review) {
        field.Name = "review";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        Review.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as UserSingleReview;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return ((__isset.id == other.__isset.id) && ((!__isset.id) || (System.Object.Equals(Id, other.Id))))
        && ((__isset.localizedSeriesId == other.__isset.localizedSeriesId) && ((!__isset.localizedSeriesId) || (System.Object.Equals(LocalizedSeriesId, other.LocalizedSeriesId))))
        && ((__isset.localizedSingleId == other.__isset.localizedSingleId) && ((!__isset.localizedSingleId) || (System.Object.Equals(LocalizedSingleId, other.LocalizedSingleId))))
        && ((__isset.review == other.__isset.review) && ((!__isset.review) || (System.Object.Equals(Review, other.Review))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (!__isset.id ? 0 : Id.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.localizedSeriesId ? 0 : LocalizedSeriesId.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.localizedSingleId ? 0 : LocalizedSingleId.GetHashCode());
        hashcode = (hashcode * 397) ^ ((!__isset.review || Review == null) ? 0 : Review.GetHashCode());
      }
      return hashcode;
    }
  }

  [System.Runtime.Serialization.DataContractAttribute]
  public partial class UserSeriesReview : Thrift.Protocol.TBase
  {
    private int _id;
    private int _localizedSeriesId;
    private UserReview _review;

    public int Id
    {
      get
      {
        return _id;
      }
      set
      {
        __isset.id = true;
        this._id = value;
      }
    }

    public int LocalizedSeriesId
    {
      get
      {
        return _localizedSeriesId;
      }
      set
      {
        __isset.localizedSeriesId = true;
        this._localizedSeriesId = value;
      }
    }

    public UserReview Review
    {
      get
      {
        return _review;
      }
      set
      {
        __isset.review = true;
        this._review = value;
      }
    }


    public Isset __isset;
    [System.Runtime.Serialization.DataContractAttribute]
    public struct Isset {
      public bool id;
      public bool localizedSeriesId;
      public bool review;
    }

    public UserSeriesReview() {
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
              Id = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I32) {
              LocalizedSeriesId = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              Review = new UserReview();
              Review.Read(iprot);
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("UserSeriesReview");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (__isset.id) {
        field.Name = "id";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Id);
        oprot.WriteFieldEnd();
      }
      if (__isset.localizedSeriesId) {
        field.Name = "localizedSeriesId";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(LocalizedSeriesId);
        oprot.WriteFieldEnd();
      }
      if (Review != null && __isset.review) {
        field.Name = "review";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        Review.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as UserSeriesReview;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return ((__isset.id == other.__isset.id) && ((!__isset.id) || (System.Object.Equals(Id, other.Id))))
        && ((__isset.localizedSeriesId == other.__isset.localizedSeriesId) && ((!__isset.localizedSeriesId) || (System.Object.Equals(LocalizedSeriesId, other.LocalizedSeriesId))))
        && ((__isset.review == other.__isset.review) && ((!__isset.review) || (System.Object.Equals(Review, other.Review))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (!__isset.id ? 0 : Id.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.localizedSeriesId ? 0 : LocalizedSeriesId.GetHashCode());
        hashcode = (hashcode * 397) ^ ((!__isset.review || Review == null) ? 0 : Review.GetHashCode());
      }
      return hashcode;
    }
  }

  [System.Runtime.Serialization.DataContractAttribute]
  public partial class ListSingleReviewsResponse : Thrift.Protocol.TBase
  {
    private RatingDetails _rating;
    private System.Collections.Generic.List<UserSingleReview> _reviews;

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

    public System.Collections.Generic.List<UserSingleReview> Reviews
    {
      get
      {
        return _reviews;
      }
      set
      {
        __isset.reviews = true;
        this._reviews = value;
      }
    }


    public Isset __isset;
    [System.Runtime.Serialization.DataContractAttribute]
    public struct Isset {
      public bool rating;
      public bool reviews;
    }

    public ListSingleReviewsResponse() {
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
            if (field.Type == Thrift.Protocol.TType.Struct) {
              Rating = new RatingDetails();
              Rating.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                Reviews = new System.Collections.Generic.List<UserSingleReview>();
                Thrift.Protocol.TList _list16 = iprot.ReadListBegin();
                for( int _i17 = 0; _i17 < _list16.Count; ++_i17)
                {
                  UserSingleReview _elem18;
                  _elem18 = new UserSingleReview();
                  _elem18.Read(iprot);
                  Reviews.Add(_elem18);
                }
                iprot.ReadListEnd();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ListSingleReviewsResponse");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (Rating != null && __isset.rating) {
        field.Name = "rating";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        Rating.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Reviews != null && __isset.reviews) {
        field.Name = "reviews";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, Reviews.Count));
          foreach (UserSingleReview _iter19 in Reviews)
          {
            _iter19.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }

  [System.Runtime.Serialization.DataContractAttribute]
  public partial class ListSeriesReviewsResponse : Thrift.Protocol.TBase
  {
    private RatingDetails _rating;
    private System.Collections.Generic.List<UserSeriesReview> _reviews;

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

    public System.Collections.Generic.List<UserSeriesReview> Reviews
    {
      get
      {
        return _reviews;
      }
      set
      {
        __isset.reviews = true;
        this._reviews = value;
      }
    }


    public Isset __isset;
    [System.Runtime.Serialization.DataContractAttribute]
    public struct Isset {
      public bool rating;
      public bool reviews;
    }

    public ListSeriesReviewsResponse() {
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
            if (field.Type == Thrift.Protocol.TType.Struct) {
              Rating = new RatingDetails();
              Rating.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                Reviews = new System.Collections.Generic.List<UserSeriesReview>();
                Thrift.Protocol.TList _list20 = iprot.ReadListBegin();
                for( int _i21 = 0; _i21 < _list20.Count; ++_i21)
                {
                  UserSeriesReview _elem22;
                  _elem22 = new UserSeriesReview();
                  _elem22.Read(iprot);
                  Reviews.Add(_elem22);
                }
                iprot.ReadListEnd();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ListSeriesReviewsResponse");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (Rating != null && __isset.rating) {
        field.Name = "rating";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        Rating.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Reviews != null && __isset.reviews) {
        field.Name = "reviews";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, Reviews.Count));
          foreach (UserSeriesReview _iter23 in Reviews)
          {
            _iter23.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }

  [System.Runtime.Serialization.DataContractAttribute]
  public partial class LeaveSingleReviewRequest : Thrift.Protocol.TBase
  {
    private int _localizedSeriesId;
    private int _localizedSingleId;
    private int _stars;
    private string _text;
    private int _badgeId;

    public int LocalizedSeriesId
    {
      get
      {
        return _localizedSeriesId;
      }
      set
      {
        __isset.localizedSeriesId = true;
        this._localizedSeriesId = value;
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

    public int Stars
    {
      get
      {
        return _stars;
      }
      set
      {
        __isset.stars = true;
        this._stars = value;
      }
    }

    public string Text
    {
      get
      {
        return _text;
      }
      set
      {
        __isset.text = true;
        this._text = value;
      }
    }

    public int BadgeId
    {
      get
      {
        return _badgeId;
      }
      set
      {
        __isset.badgeId = true;
        this._badgeId = value;
      }
    }


    public Isset __isset;
    [System.Runtime.Serialization.DataContractAttribute]
    public struct Isset {
      public bool localizedSeriesId;
      public bool localizedSingleId;
      public bool stars;
      public bool text;
      public bool badgeId;
    }

    public LeaveSingleReviewRequest() {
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
              LocalizedSeriesId = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I32) {
              LocalizedSingleId = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Stars = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.String) {
              Text = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.I32) {
              BadgeId = iprot.ReadI32();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("LeaveSingleReviewRequest");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (__isset.localizedSeriesId) {
        field.Name = "localizedSeriesId";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(LocalizedSeriesId);
        oprot.WriteFieldEnd();
      }
      if (__isset.localizedSingleId) {
        field.Name = "localizedSingleId";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(LocalizedSingleId);
        oprot.WriteFieldEnd();
      }
      if (__isset.stars) {
        field.Name = "stars";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Stars);
        oprot.WriteFieldEnd();
      }
      if (Text != null && __isset.text) {
        field.Name = "text";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Text);
        oprot.WriteFieldEnd();
      }
      if (__isset.badgeId) {
        field.Name = "badgeId";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(BadgeId);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }

  [System.Runtime.Serialization.DataContractAttribute]
  public partial class LeaveSeriesReviewRequest : Thrift.Protocol.TBase
  {
    private int _localizedSeriesId;
    private int _stars;
    private string _text;
    private int _badgeId;

    public int LocalizedSeriesId
    {
      get
      {
        return _localizedSeriesId;
      }
      set
      {
        __isset.localizedSeriesId = true;
        this._localizedSeriesId = value;
      }
    }

    public int Stars
    {
      get
      {
        return _stars;
      }
      set
      {
        __isset.stars = true;
        this._stars = value;
      }
    }

    public string Text
    {
      get
      {
        return _text;
      }
      set
      {
        __isset.text = true;
        this._text = value;
      }
    }

    public int BadgeId
    {
      get
      {
        return _badgeId;
      }
      set
      {
        __isset.badgeId = true;
        this._badgeId = value;
      }
    }


    public Isset __isset;
    [System.Runtime.Serialization.DataContractAttribute]
    public struct Isset {
      public bool localizedSeriesId;
      public bool stars;
      public bool text;
      public bool badgeId;
    }

    public LeaveSeriesReviewRequest() {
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
              LocalizedSeriesId = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Stars = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.String) {
              Text = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.I32) {
              BadgeId = iprot.ReadI32();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("LeaveSeriesReviewRequest");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (__isset.localizedSeriesId) {
        field.Name = "localizedSeriesId";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(LocalizedSeriesId);
        oprot.WriteFieldEnd();
      }
      if (__isset.stars) {
        field.Name = "stars";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Stars);
        oprot.WriteFieldEnd();
      }
      if (Text != null && __isset.text) {
        field.Name = "text";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Text);
        oprot.WriteFieldEnd();
      }
      if (__isset.badgeId) {
        field.Name = "badgeId";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(BadgeId);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }

  [System.Runtime.Serialization.DataContractAttribute]
  public partial class LeaveReviewResponse : Thrift.Protocol.TBase
  {
    private RatingDetails _newRating;

    public RatingDetails NewRating
    {
      get
      {
        return _newRating;
      }
      set
      {
        __isset.newRating = true;
        this._newRating = value;
      }
    }


    public Isset __isset;
    [System.Runtime.Serialization.DataContractAttribute]
    public struct Isset {
      public bool newRating;
    }

    public LeaveReviewResponse() {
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
            if (field.Type == Thrift.Protocol.TType.Struct) {
              NewRating = new RatingDetails();
              NewRating.Read(iprot);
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("LeaveReviewResponse");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (NewRating != null && __isset.newRating) {
        field.Name = "newRating";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        NewRating.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }

  [System.Runtime.Serialization.DataContractAttribute]
  public partial class LikeSingleReviewResponse : Thrift.Protocol.TBase
  {
    private UserSingleReview _review;

    public UserSingleReview Review
    {
      get
      {
        return _review;
      }
      set
      {
        __isset.review = true;
        this._review = value;
      }
    }


    public Isset __isset;
    [System.Runtime.Serialization.DataContractAttribute]
    public struct Isset {
      public bool review;
    }

    public LikeSingleReviewResponse() {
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
            if (field.Type == Thrift.Protocol.TType.Struct) {
              Review = new UserSingleReview();
              Review.Read(iprot);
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("LikeSingleReviewResponse");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (Review != null && __isset.review) {
        field.Name = "review";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        Review.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }

  [System.Runtime.Serialization.DataContractAttribute]
  public partial class LikeSeriesReviewResponse : Thrift.Protocol.TBase
  {
    private UserSeriesReview _review;

    public UserSeriesReview Review
    {
      get
      {
        return _review;
      }
      set
      {
        __isset.review = true;
        this._review = value;
      }
    }


    public Isset __isset;
    [System.Runtime.Serialization.DataContractAttribute]
    public struct Isset {
      public bool review;
    }

    public LikeSeriesReviewResponse() {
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
            if (field.Type == Thrift.Protocol.TType.Struct) {
              Review = new UserSeriesReview();
              Review.Read(iprot);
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("LikeSeriesReviewResponse");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (Review != null && __isset.review) {
        field.Name = "review";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        Review.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }

  [System.Runtime.Serialization.DataContractAttribute]
  public partial class LeavePageCommentRequest : Thrift.Protocol.TBase
  {
    private int _badgeId;

    public int LocalizedSeriesId { get; set; }

    public int LocalizedSingleId { get; set; }

    public string Text { get; set; }

    public int PageNumber { get; set; }

    public int BadgeId
    {
      get
      {
        return _badgeId;
      }
      set
      {
        __isset.badgeId = true;
        this._badgeId = value;
      }
    }


    public Isset __isset;
    [System.Runtime.Serialization.DataContractAttribute]
    public struct Isset {
      public bool badgeId;
    }

    public LeavePageCommentRequest() {
    }

    public LeavePageCommentRequest(int localizedSeriesId, int localizedSingleId, string text, int pageNumber) : this() {
      this.LocalizedSeriesId = localizedSeriesId;
      this.LocalizedSingleId = localizedSingleId;
      this.Text = text;
      this.PageNumber = pageNumber;
    }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      bool isset_localizedSeriesId = false;
      bool isset_localizedSingleId = false;
      bool isset_text = false;
      bool isset_pageNumber = false;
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
              LocalizedSeriesId = iprot.ReadI32();
              isset_localizedSeriesId = true;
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
            if (field.Type == Thrift.Protocol.TType.String) {
              Text = iprot.ReadString();
              isset_text = true;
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
            if (field.Type == Thrift.Protocol.TType.I32) {
              BadgeId = iprot.ReadI32();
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
      if (!isset_localizedSeriesId)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_localizedSingleId)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_text)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_pageNumber)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("LeavePageCommentRequest");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      field.Name = "localizedSeriesId";
      field.Type = Thrift.Protocol.TType.I32;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(LocalizedSeriesId);
      oprot.WriteFieldEnd();
      field.Name = "localizedSingleId";
      field.Type = Thrift.Protocol.TType.I32;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(LocalizedSingleId);
      oprot.WriteFieldEnd();
      field.Name = "text";
      field.Type = Thrift.Protocol.TType.String;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(Text);
      oprot.WriteFieldEnd();
      field.Name = "pageNumber";
      field.Type = Thrift.Protocol.TType.I32;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(PageNumber);
      oprot.WriteFieldEnd();
      if (__isset.badgeId) {
        field.Name = "badgeId";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(BadgeId);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }

  [System.Runtime.Serialization.DataContractAttribute]
  public partial class LeavePageCommentResponse : Thrift.Protocol.TBase
  {
    private bool _success;
    private PageComment _comment;

    public bool Success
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

    public PageComment Comment
    {
      get
      {
        return _comment;
      }
      set
      {
        __isset.comment = true;
        this._comment = value;
      }
    }


    public Isset __isset;
    [System.Runtime.Serialization.DataContractAttribute]
    public struct Isset {
      public bool success;
      public bool comment;
    }

    public LeavePageCommentResponse() {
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
            if (field.Type == Thrift.Protocol.TType.Bool) {
              Success = iprot.ReadBool();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              Comment = new PageComment();
              Comment.Read(iprot);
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("LeavePageCommentResponse");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (__isset.success) {
        field.Name = "success";
        field.Type = Thrift.Protocol.TType.Bool;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(Success);
        oprot.WriteFieldEnd();
      }
      if (Comment != null && __isset.comment) {
        field.Name = "comment";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        Comment.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }

  [System.Runtime.Serialization.DataContractAttribute]
  public partial class MarkViewedPageCommentsRequest : Thrift.Protocol.TBase
  {
    public Thrift.Collections.THashSet<int> CommentIds { get; set; }

    public MarkViewedPageCommentsRequest() {
    }

    public MarkViewedPageCommentsRequest(Thrift.Collections.THashSet<int> commentIds) : this() {
      this.CommentIds = commentIds;
    }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      bool isset_commentIds = false;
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
            if (field.Type == Thrift.Protocol.TType.Set) {
              {
                CommentIds = new Thrift.Collections.THashSet<int>();
                Thrift.Protocol.TSet _set24 = iprot.ReadSetBegin();
                for( int _i25 = 0; _i25 < _set24.Count; ++_i25)
                {
                  int _elem26;
                  _elem26 = iprot.ReadI32();
                  CommentIds.Add(_elem26);
                }
                iprot.ReadSetEnd();
              }
              isset_commentIds = true;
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
      if (!isset_commentIds)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("MarkViewedPageCommentsRequest");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      field.Name = "commentIds";
      field.Type = Thrift.Protocol.TType.Set;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteSetBegin(new Thrift.Protocol.TSet(Thrift.Protocol.TType.I32, CommentIds.Count));
        foreach (int _iter27 in CommentIds)
        {
          oprot.WriteI32(_iter27);
        }
        oprot.WriteSetEnd();
      }
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }

  [System.Runtime.Serialization.DataContractAttribute]
  public partial class MarkViewedPageCommentsResponse : Thrift.Protocol.TBase
  {
    private bool _success;

    public bool Success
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


    public Isset __isset;
    [System.Runtime.Serialization.DataContractAttribute]
    public struct Isset {
      public bool success;
    }

    public MarkViewedPageCommentsResponse() {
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
            if (field.Type == Thrift.Protocol.TType.Bool) {
              Success = iprot.ReadBool();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("MarkViewedPageCommentsResponse");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (__isset.success) {
        field.Name = "success";
        field.Type = Thrift.Protocol.TType.Bool;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(Success);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }

  [System.Runtime.Serialization.DataContractAttribute]
  public partial class News : Thrift.Protocol.TBase
  {
    private int _id;
    private string _title;
    private string _text;
    private string _date;
    private string _coverImageUrl;
    private System.Collections.Generic.List<string> _imageUrls;
    private int _commentsCount;
    private int _likeCount;
    private bool _likedByCurrentUser;

    public int Id
    {
      get
      {
        return _id;
      }
      set
      {
        __isset.id = true;
        this._id = value;
      }
    }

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

    public string Text
    {
      get
      {
        return _text;
      }
      set
      {
        __isset.text = true;
        this._text = value;
      }
    }

    public string Date
    {
      get
      {
        return _date;
      }
      set
      {
        __isset.date = true;
        this._date = value;
      }
    }

    public string CoverImageUrl
    {
      get
      {
        return _coverImageUrl;
      }
      set
      {
        __isset.coverImageUrl = true;
        this._coverImageUrl = value;
      }
    }

    public System.Collections.Generic.List<string> ImageUrls
    {
      get
      {
        return _imageUrls;
      }
      set
      {
        __isset.imageUrls = true;
        this._imageUrls = value;
      }
    }

    public int CommentsCount
    {
      get
      {
        return _commentsCount;
      }
      set
      {
        __isset.commentsCount = true;
        this._commentsCount = value;
      }
    }

    public int LikeCount
    {
      get
      {
        return _likeCount;
      }
      set
      {
        __isset.likeCount = true;
        this._likeCount = value;
      }
    }

    public bool LikedByCurrentUser
    {
      get
      {
        return _likedByCurrentUser;
      }
      set
      {
        __isset.likedByCurrentUser = true;
        this._likedByCurrentUser = value;
      }
    }


    public Isset __isset;
    [System.Runtime.Serialization.DataContractAttribute]
    public struct Isset {
      public bool id;
      public bool title;
      public bool text;
      public bool date;
      public bool coverImageUrl;
      public bool imageUrls;
      public bool commentsCount;
      public bool likeCount;
      public bool likedByCurrentUser;
    }

    public News() {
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
              Id = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.String) {
              Title = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.String) {
              Text = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.String) {
              Date = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.String) {
              CoverImageUrl = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                ImageUrls = new System.Collections.Generic.List<string>();
                Thrift.Protocol.TList _list28 = iprot.ReadListBegin();
                for( int _i29 = 0; _i29 < _list28.Count; ++_i29)
                {
                  string _elem30;
                  _elem30 = iprot.ReadString();
                  ImageUrls.Add(_elem30);
                }
                iprot.ReadListEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == Thrift.Protocol.TType.I32) {
              CommentsCount = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == Thrift.Protocol.TType.I32) {
              LikeCount = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == Thrift.Protocol.TType.Bool) {
              LikedByCurrentUser = iprot.ReadBool();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("News");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (__isset.id) {
        field.Name = "id";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Id);
        oprot.WriteFieldEnd();
      }
      if (Title != null && __isset.title) {
        field.Name = "title";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Title);
        oprot.WriteFieldEnd();
      }
      if (Text != null && __isset.text) {
        field.Name = "text";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Text);
        oprot.WriteFieldEnd();
      }
      if (Date != null && __isset.date) {
        field.Name = "date";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Date);
        oprot.WriteFieldEnd();
      }
      if (CoverImageUrl != null && __isset.coverImageUrl) {
        field.Name = "coverImageUrl";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(CoverImageUrl);
        oprot.WriteFieldEnd();
      }
      if (ImageUrls != null && __isset.imageUrls) {
        field.Name = "imageUrls";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.String, ImageUrls.Count));
          foreach (string _iter31 in ImageUrls)
          {
            oprot.WriteString(_iter31);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.commentsCount) {
        field.Name = "commentsCount";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(CommentsCount);
        oprot.WriteFieldEnd();
      }
      if (__isset.likeCount) {
        field.Name = "likeCount";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(LikeCount);
        oprot.WriteFieldEnd();
      }
      if (__isset.likedByCurrentUser) {
        field.Name = "likedByCurrentUser";
        field.Type = Thrift.Protocol.TType.Bool;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(LikedByCurrentUser);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as News;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return ((__isset.id == other.__isset.id) && ((!__isset.id) || (System.Object.Equals(Id, other.Id))))
        && ((__isset.title == other.__isset.title) && ((!__isset.title) || (System.Object.Equals(Title, other.Title))))
        && ((__isset.text == other.__isset.text) && ((!__isset.text) || (System.Object.Equals(Text, other.Text))))
        && ((__isset.date == other.__isset.date) && ((!__isset.date) || (System.Object.Equals(Date, other.Date))))
        && ((__isset.coverImageUrl == other.__isset.coverImageUrl) && ((!__isset.coverImageUrl) || (System.Object.Equals(CoverImageUrl, other.CoverImageUrl))))
        && ((__isset.imageUrls == other.__isset.imageUrls) && ((!__isset.imageUrls) || (Thrift.Collections.TCollections.Equals(ImageUrls, other.ImageUrls))))
        && ((__isset.commentsCount == other.__isset.commentsCount) && ((!__isset.commentsCount) || (System.Object.Equals(CommentsCount, other.CommentsCount))))
        && ((__isset.likeCount == other.__isset.likeCount) && ((!__isset.likeCount) || (System.Object.Equals(LikeCount, other.LikeCount))))
        && ((__isset.likedByCurrentUser == other.__isset.likedByCurrentUser) && ((!__isset.likedByCurrentUser) || (System.Object.Equals(LikedByCurrentUser, other.LikedByCurrentUser))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (!__isset.id ? 0 : Id.GetHashCode());
        hashcode = (hashcode * 397) ^ ((!__isset.title || Title == null) ? 0 : Title.GetHashCode());
        hashcode = (hashcode * 397) ^ ((!__isset.text || Text == null) ? 0 : Text.GetHashCode());
        hashcode = (hashcode * 397) ^ ((!__isset.date || Date == null) ? 0 : Date.GetHashCode());
        hashcode = (hashcode * 397) ^ ((!__isset.coverImageUrl || CoverImageUrl == null) ? 0 : CoverImageUrl.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.imageUrls ? 0 : Thrift.Collections.TCollections.GetHashCode(ImageUrls));
        hashcode = (hashcode * 397) ^ (!__isset.commentsCount ? 0 : CommentsCount.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.likeCount ? 0 : LikeCount.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.likedByCurrentUser ? 0 : LikedByCurrentUser.GetHashCode());
      }
      return hashcode;
    }
  }

  [System.Runtime.Serialization.DataContractAttribute]
  public partial class UserNewsComment : Thrift.Protocol.TBase
  {
    private int _id;
    private UserProfile _author;
    private Badge _badge;
    private string _text;
    private string _createdAt;
    private int _likeCount;
    private bool _likedByCurrentUser;

    public int Id
    {
      get
      {
        return _id;
      }
      set
      {
        __isset.id = true;
        this._id = value;
      }
    }

    public UserProfile Author
    {
      get
      {
        return _author;
      }
      set
      {
        __isset.author = true;
        this._author = value;
      }
    }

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

    public string Text
    {
      get
      {
        return _text;
      }
      set
      {
        __isset.text = true;
        this._text = value;
      }
    }

    public string CreatedAt
    {
      get
      {
        return _createdAt;
      }
      set
      {
        __isset.createdAt = true;
        this._createdAt = value;
      }
    }

    public int LikeCount
    {
      get
      {
        return _likeCount;
      }
      set
      {
        __isset.likeCount = true;
        this._likeCount = value;
      }
    }

    public bool LikedByCurrentUser
    {
      get
      {
        return _likedByCurrentUser;
      }
      set
      {
        __isset.likedByCurrentUser = true;
        this._likedByCurrentUser = value;
      }
    }


    public Isset __isset;
    [System.Runtime.Serialization.DataContractAttribute]
    public struct Isset {
      public bool id;
      public bool author;
      public bool badge;
      public bool text;
      public bool createdAt;
      public bool likeCount;
      public bool likedByCurrentUser;
    }

    public UserNewsComment() {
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
              Id = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              Author = new UserProfile();
              Author.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              Badge = new Badge();
              Badge.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.String) {
              Text = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.String) {
              CreatedAt = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == Thrift.Protocol.TType.I32) {
              LikeCount = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == Thrift.Protocol.TType.Bool) {
              LikedByCurrentUser = iprot.ReadBool();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("UserNewsComment");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (__isset.id) {
        field.Name = "id";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Id);
        oprot.WriteFieldEnd();
      }
      if (Author != null && __isset.author) {
        field.Name = "author";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        Author.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Badge != null && __isset.badge) {
        field.Name = "badge";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        Badge.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Text != null && __isset.text) {
        field.Name = "text";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Text);
        oprot.WriteFieldEnd();
      }
      if (CreatedAt != null && __isset.createdAt) {
        field.Name = "createdAt";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(CreatedAt);
        oprot.WriteFieldEnd();
      }
      if (__isset.likeCount) {
        field.Name = "likeCount";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(LikeCount);
        oprot.WriteFieldEnd();
      }
      if (__isset.likedByCurrentUser) {
        field.Name = "likedByCurrentUser";
        field.Type = Thrift.Protocol.TType.Bool;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(LikedByCurrentUser);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as UserNewsComment;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return ((__isset.id == other.__isset.id) && ((!__isset.id) || (System.Object.Equals(Id, other.Id))))
        && ((__isset.author == other.__isset.author) && ((!__isset.author) || (System.Object.Equals(Author, other.Author))))
        && ((__isset.badge == other.__isset.badge) && ((!__isset.badge) || (System.Object.Equals(Badge, other.Badge))))
        && ((__isset.text == other.__isset.text) && ((!__isset.text) || (System.Object.Equals(Text, other.Text))))
        && ((__isset.createdAt == other.__isset.createdAt) && ((!__isset.createdAt) || (System.Object.Equals(CreatedAt, other.CreatedAt))))
        && ((__isset.likeCount == other.__isset.likeCount) && ((!__isset.likeCount) || (System.Object.Equals(LikeCount, other.LikeCount))))
        && ((__isset.likedByCurrentUser == other.__isset.likedByCurrentUser) && ((!__isset.likedByCurrentUser) || (System.Object.Equals(LikedByCurrentUser, other.LikedByCurrentUser))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (!__isset.id ? 0 : Id.GetHashCode());
        hashcode = (hashcode * 397) ^ ((!__isset.author || Author == null) ? 0 : Author.GetHashCode());
        hashcode = (hashcode * 397) ^ ((!__isset.badge || Badge == null) ? 0 : Badge.GetHashCode());
        hashcode = (hashcode * 397) ^ ((!__isset.text || Text == null) ? 0 : Text.GetHashCode());
        hashcode = (hashcode * 397) ^ ((!__isset.createdAt || CreatedAt == null) ? 0 : CreatedAt.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.likeCount ? 0 : LikeCount.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.likedByCurrentUser ? 0 : LikedByCurrentUser.GetHashCode());
      }
      return hashcode;
    }
  }

  [System.Runtime.Serialization.DataContractAttribute]
  public partial class ListNewsCommentsResponse : Thrift.Protocol.TBase
  {
    private System.Collections.Generic.List<UserNewsComment> _comments;

    public System.Collections.Generic.List<UserNewsComment> Comments
    {
      get
      {
        return _comments;
      }
      set
      {
        __isset.comments = true;
        this._comments = value;
      }
    }


    public Isset __isset;
    [System.Runtime.Serialization.DataContractAttribute]
    public struct Isset {
      public bool comments;
    }

    public ListNewsCommentsResponse() {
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
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                Comments = new System.Collections.Generic.List<UserNewsComment>();
                Thrift.Protocol.TList _list32 = iprot.ReadListBegin();
                for( int _i33 = 0; _i33 < _list32.Count; ++_i33)
                {
                  UserNewsComment _elem34;
                  _elem34 = new UserNewsComment();
                  _elem34.Read(iprot);
                  Comments.Add(_elem34);
                }
                iprot.ReadListEnd();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ListNewsCommentsResponse");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (Comments != null && __isset.comments) {
        field.Name = "comments";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, Comments.Count));
          foreach (UserNewsComment _iter35 in Comments)
          {
            _iter35.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }

  [System.Runtime.Serialization.DataContractAttribute]
  public partial class LeaveNewsCommentResponse : Thrift.Protocol.TBase
  {
    private bool _success;
    private int _commentsCount;

    public bool Success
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

    public int CommentsCount
    {
      get
      {
        return _commentsCount;
      }
      set
      {
        __isset.commentsCount = true;
        this._commentsCount = value;
      }
    }


    public Isset __isset;
    [System.Runtime.Serialization.DataContractAttribute]
    public struct Isset {
      public bool success;
      public bool commentsCount;
    }

    public LeaveNewsCommentResponse() {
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
            if (field.Type == Thrift.Protocol.TType.Bool) {
              Success = iprot.ReadBool();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I32) {
              CommentsCount = iprot.ReadI32();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("LeaveNewsCommentResponse");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (__isset.success) {
        field.Name = "success";
        field.Type = Thrift.Protocol.TType.Bool;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(Success);
        oprot.WriteFieldEnd();
      }
      if (__isset.commentsCount) {
        field.Name = "commentsCount";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(CommentsCount);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }

  [System.Runtime.Serialization.DataContractAttribute]
  public partial class LikeNewsResponse : Thrift.Protocol.TBase
  {
    private News _news;

    public News News
    {
      get
      {
        return _news;
      }
      set
      {
        __isset.news = true;
        this._news = value;
      }
    }


    public Isset __isset;
    [System.Runtime.Serialization.DataContractAttribute]
    public struct Isset {
      public bool news;
    }

    public LikeNewsResponse() {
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
            if (field.Type == Thrift.Protocol.TType.Struct) {
              News = new News();
              News.Read(iprot);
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("LikeNewsResponse");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (News != null && __isset.news) {
        field.Name = "news";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        News.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }

  [System.Runtime.Serialization.DataContractAttribute]
  public partial class LikeNewsCommentResponse : Thrift.Protocol.TBase
  {
    private UserNewsComment _comment;

    public UserNewsComment Comment
    {
      get
      {
        return _comment;
      }
      set
      {
        __isset.comment = true;
        this._comment = value;
      }
    }


    public Isset __isset;
    [System.Runtime.Serialization.DataContractAttribute]
    public struct Isset {
      public bool comment;
    }

    public LikeNewsCommentResponse() {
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
            if (field.Type == Thrift.Protocol.TType.Struct) {
              Comment = new UserNewsComment();
              Comment.Read(iprot);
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("LikeNewsCommentResponse");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (Comment != null && __isset.comment) {
        field.Name = "comment";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        Comment.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }

  [System.Runtime.Serialization.DataContractAttribute]
  public partial class ComicsShelfSingle : Thrift.Protocol.TBase
  {
    private Identity _localizedSingleId;
    private Identity _localizedSeriesId;

    public Identity LocalizedSingleId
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

    public Identity LocalizedSeriesId
    {
      get
      {
        return _localizedSeriesId;
      }
      set
      {
        __isset.localizedSeriesId = true;
        this._localizedSeriesId = value;
      }
    }


    public Isset __isset;
    [System.Runtime.Serialization.DataContractAttribute]
    public struct Isset {
      public bool localizedSingleId;
      public bool localizedSeriesId;
    }

    public ComicsShelfSingle() {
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
            if (field.Type == Thrift.Protocol.TType.Struct) {
              LocalizedSingleId = new Identity();
              LocalizedSingleId.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              LocalizedSeriesId = new Identity();
              LocalizedSeriesId.Read(iprot);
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ComicsShelfSingle");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (LocalizedSingleId != null && __isset.localizedSingleId) {
        field.Name = "localizedSingleId";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        LocalizedSingleId.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (LocalizedSeriesId != null && __isset.localizedSeriesId) {
        field.Name = "localizedSeriesId";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        LocalizedSeriesId.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }

  [System.Runtime.Serialization.DataContractAttribute]
  public partial class ComicsShelf : Thrift.Protocol.TBase
  {
    private Identity _id;
    private ComicsShelfType _type;
    private string _titleEn;
    private string _titleRu;
    private string _startDate;
    private string _endDate;
    private System.Collections.Generic.List<ComicsShelfSingle> _singles;

    public Identity Id
    {
      get
      {
        return _id;
      }
      set
      {
        __isset.id = true;
        this._id = value;
      }
    }

    public ComicsShelfType Type
    {
      get
      {
        return _type;
      }
      set
      {
        __isset.type = true;
        this._type = value;
      }
    }

    public string TitleEn
    {
      get
      {
        return _titleEn;
      }
      set
      {
        __isset.titleEn = true;
        this._titleEn = value;
      }
    }

    public string TitleRu
    {
      get
      {
        return _titleRu;
      }
      set
      {
        __isset.titleRu = true;
        this._titleRu = value;
      }
    }

    public string StartDate
    {
      get
      {
        return _startDate;
      }
      set
      {
        __isset.startDate = true;
        this._startDate = value;
      }
    }

    public string EndDate
    {
      get
      {
        return _endDate;
      }
      set
      {
        __isset.endDate = true;
        this._endDate = value;
      }
    }

    public System.Collections.Generic.List<ComicsShelfSingle> Singles
    {
      get
      {
        return _singles;
      }
      set
      {
        __isset.singles = true;
        this._singles = value;
      }
    }


    public Isset __isset;
    [System.Runtime.Serialization.DataContractAttribute]
    public struct Isset {
      public bool id;
      public bool type;
      public bool titleEn;
      public bool titleRu;
      public bool startDate;
      public bool endDate;
      public bool singles;
    }

    public ComicsShelf() {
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
            if (field.Type == Thrift.Protocol.TType.Struct) {
              Id = new Identity();
              Id.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Type = (ComicsShelfType)iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.String) {
              TitleEn = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.String) {
              TitleRu = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.String) {
              StartDate = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == Thrift.Protocol.TType.String) {
              EndDate = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                Singles = new System.Collections.Generic.List<ComicsShelfSingle>();
                Thrift.Protocol.TList _list36 = iprot.ReadListBegin();
                for( int _i37 = 0; _i37 < _list36.Count; ++_i37)
                {
                  ComicsShelfSingle _elem38;
                  _elem38 = new ComicsShelfSingle();
                  _elem38.Read(iprot);
                  Singles.Add(_elem38);
                }
                iprot.ReadListEnd();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ComicsShelf");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (Id != null && __isset.id) {
        field.Name = "id";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        Id.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.type) {
        field.Name = "type";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)Type);
        oprot.WriteFieldEnd();
      }
      if (TitleEn != null && __isset.titleEn) {
        field.Name = "titleEn";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(TitleEn);
        oprot.WriteFieldEnd();
      }
      if (TitleRu != null && __isset.titleRu) {
        field.Name = "titleRu";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(TitleRu);
        oprot.WriteFieldEnd();
      }
      if (StartDate != null && __isset.startDate) {
        field.Name = "startDate";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(StartDate);
        oprot.WriteFieldEnd();
      }
      if (EndDate != null && __isset.endDate) {
        field.Name = "endDate";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(EndDate);
        oprot.WriteFieldEnd();
      }
      if (Singles != null && __isset.singles) {
        field.Name = "singles";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, Singles.Count));
          foreach (ComicsShelfSingle _iter39 in Singles)
          {
            _iter39.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }

  [System.Runtime.Serialization.DataContractAttribute]
  public partial class SpecialPromotion : Thrift.Protocol.TBase
  {
    private SpecialPromotionType _type;
    private string _imageUrl;
    private string _startDate;
    private string _endDate;
    private Identity _localizedSeriesId;
    private Identity _comicsShelfId;
    private string _url;

    public SpecialPromotionType Type
    {
      get
      {
        return _type;
      }
      set
      {
        __isset.type = true;
        this._type = value;
      }
    }

    public string ImageUrl
    {
      get
      {
        return _imageUrl;
      }
      set
      {
        __isset.imageUrl = true;
        this._imageUrl = value;
      }
    }

    public string StartDate
    {
      get
      {
        return _startDate;
      }
      set
      {
        __isset.startDate = true;
        this._startDate = value;
      }
    }

    public string EndDate
    {
      get
      {
        return _endDate;
      }
      set
      {
        __isset.endDate = true;
        this._endDate = value;
      }
    }

    public Identity LocalizedSeriesId
    {
      get
      {
        return _localizedSeriesId;
      }
      set
      {
        __isset.localizedSeriesId = true;
        this._localizedSeriesId = value;
      }
    }

    public Identity ComicsShelfId
    {
      get
      {
        return _comicsShelfId;
      }
      set
      {
        __isset.comicsShelfId = true;
        this._comicsShelfId = value;
      }
    }

    public string Url
    {
      get
      {
        return _url;
      }
      set
      {
        __isset.url = true;
        this._url = value;
      }
    }


    public Isset __isset;
    [System.Runtime.Serialization.DataContractAttribute]
    public struct Isset {
      public bool type;
      public bool imageUrl;
      public bool startDate;
      public bool endDate;
      public bool localizedSeriesId;
      public bool comicsShelfId;
      public bool url;
    }

    public SpecialPromotion() {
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
              Type = (SpecialPromotionType)iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.String) {
              ImageUrl = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.String) {
              StartDate = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.String) {
              EndDate = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              LocalizedSeriesId = new Identity();
              LocalizedSeriesId.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              ComicsShelfId = new Identity();
              ComicsShelfId.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == Thrift.Protocol.TType.String) {
              Url = iprot.ReadString();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("SpecialPromotion");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (__isset.type) {
        field.Name = "type";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)Type);
        oprot.WriteFieldEnd();
      }
      if (ImageUrl != null && __isset.imageUrl) {
        field.Name = "imageUrl";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(ImageUrl);
        oprot.WriteFieldEnd();
      }
      if (StartDate != null && __isset.startDate) {
        field.Name = "startDate";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(StartDate);
        oprot.WriteFieldEnd();
      }
      if (EndDate != null && __isset.endDate) {
        field.Name = "endDate";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(EndDate);
        oprot.WriteFieldEnd();
      }
      if (LocalizedSeriesId != null && __isset.localizedSeriesId) {
        field.Name = "localizedSeriesId";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        LocalizedSeriesId.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ComicsShelfId != null && __isset.comicsShelfId) {
        field.Name = "comicsShelfId";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        ComicsShelfId.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Url != null && __isset.url) {
        field.Name = "url";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Url);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as SpecialPromotion;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return ((__isset.type == other.__isset.type) && ((!__isset.type) || (System.Object.Equals(Type, other.Type))))
        && ((__isset.imageUrl == other.__isset.imageUrl) && ((!__isset.imageUrl) || (System.Object.Equals(ImageUrl, other.ImageUrl))))
        && ((__isset.startDate == other.__isset.startDate) && ((!__isset.startDate) || (System.Object.Equals(StartDate, other.StartDate))))
        && ((__isset.endDate == other.__isset.endDate) && ((!__isset.endDate) || (System.Object.Equals(EndDate, other.EndDate))))
        && ((__isset.localizedSeriesId == other.__isset.localizedSeriesId) && ((!__isset.localizedSeriesId) || (System.Object.Equals(LocalizedSeriesId, other.LocalizedSeriesId))))
        && ((__isset.comicsShelfId == other.__isset.comicsShelfId) && ((!__isset.comicsShelfId) || (System.Object.Equals(ComicsShelfId, other.ComicsShelfId))))
        && ((__isset.url == other.__isset.url) && ((!__isset.url) || (System.Object.Equals(Url, other.Url))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (!__isset.type ? 0 : Type.GetHashCode());
        hashcode = (hashcode * 397) ^ ((!__isset.imageUrl || ImageUrl == null) ? 0 : ImageUrl.GetHashCode());
        hashcode = (hashcode * 397) ^ ((!__isset.startDate || StartDate == null) ? 0 : StartDate.GetHashCode());
        hashcode = (hashcode * 397) ^ ((!__isset.endDate || EndDate == null) ? 0 : EndDate.GetHashCode());
        hashcode = (hashcode * 397) ^ ((!__isset.localizedSeriesId || LocalizedSeriesId == null) ? 0 : LocalizedSeriesId.GetHashCode());
        hashcode = (hashcode * 397) ^ ((!__isset.comicsShelfId || ComicsShelfId == null) ? 0 : ComicsShelfId.GetHashCode());
        hashcode = (hashcode * 397) ^ ((!__isset.url || Url == null) ? 0 : Url.GetHashCode());
      }
      return hashcode;
    }
  }

  [System.Runtime.Serialization.DataContractAttribute]
  public partial class Bundle : Thrift.Protocol.TBase
  {
    private int _id;
    private int _priceCategoryId;
    private string _titleEn;
    private string _titleRu;
    private string _descriptionEn;
    private string _descriptionRu;
    private int _archiveLocalizedSeriesId;
    private int _archiveYear;
    private System.Collections.Generic.List<int> _localizedSingleIds;

    public int Id
    {
      get
      {
        return _id;
      }
      set
      {
        __isset.id = true;
        this._id = value;
      }
    }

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

    public string TitleEn
    {
      get
      {
        return _titleEn;
      }
      set
      {
        __isset.titleEn = true;
        this._titleEn = value;
      }
    }

    public string TitleRu
    {
      get
      {
        return _titleRu;
      }
      set
      {
        __isset.titleRu = true;
        this._titleRu = value;
      }
    }

    public string DescriptionEn
    {
      get
      {
        return _descriptionEn;
      }
      set
      {
        __isset.descriptionEn = true;
        this._descriptionEn = value;
      }
    }

    public string DescriptionRu
    {
      get
      {
        return _descriptionRu;
      }
      set
      {
        __isset.descriptionRu = true;
        this._descriptionRu = value;
      }
    }

    public int ArchiveLocalizedSeriesId
    {
      get
      {
        return _archiveLocalizedSeriesId;
      }
      set
      {
        __isset.archiveLocalizedSeriesId = true;
        this._archiveLocalizedSeriesId = value;
      }
    }

    public int ArchiveYear
    {
      get
      {
        return _archiveYear;
      }
      set
      {
        __isset.archiveYear = true;
        this._archiveYear = value;
      }
    }

    public System.Collections.Generic.List<int> LocalizedSingleIds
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


    public Isset __isset;
    [System.Runtime.Serialization.DataContractAttribute]
    public struct Isset {
      public bool id;
      public bool priceCategoryId;
      public bool titleEn;
      public bool titleRu;
      public bool descriptionEn;
      public bool descriptionRu;
      public bool archiveLocalizedSeriesId;
      public bool archiveYear;
      public bool localizedSingleIds;
    }

    public Bundle() {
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
              Id = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I32) {
              PriceCategoryId = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.String) {
              TitleEn = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.String) {
              TitleRu = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.String) {
              DescriptionEn = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == Thrift.Protocol.TType.String) {
              DescriptionRu = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == Thrift.Protocol.TType.I32) {
              ArchiveLocalizedSeriesId = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == Thrift.Protocol.TType.I32) {
              ArchiveYear = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                LocalizedSingleIds = new System.Collections.Generic.List<int>();
                Thrift.Protocol.TList _list40 = iprot.ReadListBegin();
                for( int _i41 = 0; _i41 < _list40.Count; ++_i41)
                {
                  int _elem42;
                  _elem42 = iprot.ReadI32();
                  LocalizedSingleIds.Add(_elem42);
                }
                iprot.ReadListEnd();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("Bundle");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (__isset.id) {
        field.Name = "id";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Id);
        oprot.WriteFieldEnd();
      }
      if (__isset.priceCategoryId) {
        field.Name = "priceCategoryId";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(PriceCategoryId);
        oprot.WriteFieldEnd();
      }
      if (TitleEn != null && __isset.titleEn) {
        field.Name = "titleEn";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(TitleEn);
        oprot.WriteFieldEnd();
      }
      if (TitleRu != null && __isset.titleRu) {
        field.Name = "titleRu";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(TitleRu);
        oprot.WriteFieldEnd();
      }
      if (DescriptionEn != null && __isset.descriptionEn) {
        field.Name = "descriptionEn";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(DescriptionEn);
        oprot.WriteFieldEnd();
      }
      if (DescriptionRu != null && __isset.descriptionRu) {
        field.Name = "descriptionRu";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(DescriptionRu);
        oprot.WriteFieldEnd();
      }
      if (__isset.archiveLocalizedSeriesId) {
        field.Name = "archiveLocalizedSeriesId";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(ArchiveLocalizedSeriesId);
        oprot.WriteFieldEnd();
      }
      if (__isset.archiveYear) {
        field.Name = "archiveYear";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(ArchiveYear);
        oprot.WriteFieldEnd();
      }
      if (LocalizedSingleIds != null && __isset.localizedSingleIds) {
        field.Name = "localizedSingleIds";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.I32, LocalizedSingleIds.Count));
          foreach (int _iter43 in LocalizedSingleIds)
          {
            oprot.WriteI32(_iter43);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }

  [System.Runtime.Serialization.DataContractAttribute]
  public partial class ShopLayout : Thrift.Protocol.TBase
  {
    private Thrift.Collections.THashSet<Identity> _availableSeries;
    private System.Collections.Generic.List<ComicsShelf> _shelves;
    private System.Collections.Generic.List<SpecialPromotion> _promotions;
    private System.Collections.Generic.List<Bundle> _bundles;

    public Thrift.Collections.THashSet<Identity> AvailableSeries
    {
      get
      {
        return _availableSeries;
      }
      set
      {
        __isset.availableSeries = true;
        this._availableSeries = value;
      }
    }

    public System.Collections.Generic.List<ComicsShelf> Shelves
    {
      get
      {
        return _shelves;
      }
      set
      {
        __isset.shelves = true;
        this._shelves = value;
      }
    }

    public System.Collections.Generic.List<SpecialPromotion> Promotions
    {
      get
      {
        return _promotions;
      }
      set
      {
        __isset.promotions = true;
        this._promotions = value;
      }
    }

    public System.Collections.Generic.List<Bundle> Bundles
    {
      get
      {
        return _bundles;
      }
      set
      {
        __isset.bundles = true;
        this._bundles = value;
      }
    }


    public Isset __isset;
    [System.Runtime.Serialization.DataContractAttribute]
    public struct Isset {
      public bool availableSeries;
      public bool shelves;
      public bool promotions;
      public bool bundles;
    }

    public ShopLayout() {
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
            if (field.Type == Thrift.Protocol.TType.Set) {
              {
                AvailableSeries = new Thrift.Collections.THashSet<Identity>();
                Thrift.Protocol.TSet _set44 = iprot.ReadSetBegin();
                for( int _i45 = 0; _i45 < _set44.Count; ++_i45)
                {
                  Identity _elem46;
                  _elem46 = new Identity();
                  _elem46.Read(iprot);
                  AvailableSeries.Add(_elem46);
                }
                iprot.ReadSetEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                Shelves = new System.Collections.Generic.List<ComicsShelf>();
                Thrift.Protocol.TList _list47 = iprot.ReadListBegin();
                for( int _i48 = 0; _i48 < _list47.Count; ++_i48)
                {
                  ComicsShelf _elem49;
                  _elem49 = new ComicsShelf();
                  _elem49.Read(iprot);
                  Shelves.Add(_elem49);
                }
                iprot.ReadListEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                Promotions = new System.Collections.Generic.List<SpecialPromotion>();
                Thrift.Protocol.TList _list50 = iprot.ReadListBegin();
                for( int _i51 = 0; _i51 < _list50.Count; ++_i51)
                {
                  SpecialPromotion _elem52;
                  _elem52 = new SpecialPromotion();
                  _elem52.Read(iprot);
                  Promotions.Add(_elem52);
                }
                iprot.ReadListEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                Bundles = new System.Collections.Generic.List<Bundle>();
                Thrift.Protocol.TList _list53 = iprot.ReadListBegin();
                for( int _i54 = 0; _i54 < _list53.Count; ++_i54)
                {
                  Bundle _elem55;
                  _elem55 = new Bundle();
                  _elem55.Read(iprot);
                  Bundles.Add(_elem55);
                }
                iprot.ReadListEnd();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ShopLayout");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (AvailableSeries != null && __isset.availableSeries) {
        field.Name = "availableSeries";
        field.Type = Thrift.Protocol.TType.Set;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteSetBegin(new Thrift.Protocol.TSet(Thrift.Protocol.TType.Struct, AvailableSeries.Count));
          foreach (Identity _iter56 in AvailableSeries)
          {
            _iter56.Write(oprot);
          }
          oprot.WriteSetEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (Shelves != null && __isset.shelves) {
        field.Name = "shelves";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, Shelves.Count));
          foreach (ComicsShelf _iter57 in Shelves)
          {
            _iter57.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (Promotions != null && __isset.promotions) {
        field.Name = "promotions";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, Promotions.Count));
          foreach (SpecialPromotion _iter58 in Promotions)
          {
            _iter58.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (Bundles != null && __isset.bundles) {
        field.Name = "bundles";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, Bundles.Count));
          foreach (Bundle _iter59 in Bundles)
          {
            _iter59.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }

  [System.Runtime.Serialization.DataContractAttribute]
  public partial class ComicsSingleFriendRecommendation : Thrift.Protocol.TBase
  {
    private Identity _localizedSingleId;
    private Identity _localizedSeriesId;
    private UserProfile _friend;
    private int _stars;

    public Identity LocalizedSingleId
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

    public Identity LocalizedSeriesId
    {
      get
      {
        return _localizedSeriesId;
      }
      set
      {
        __isset.localizedSeriesId = true;
        this._localizedSeriesId = value;
      }
    }

    public UserProfile Friend
    {
      get
      {
        return _friend;
      }
      set
      {
        __isset.friend = true;
        this._friend = value;
      }
    }

    public int Stars
    {
      get
      {
        return _stars;
      }
      set
      {
        __isset.stars = true;
        this._stars = value;
      }
    }


    public Isset __isset;
    [System.Runtime.Serialization.DataContractAttribute]
    public struct Isset {
      public bool localizedSingleId;
      public bool localizedSeriesId;
      public bool friend;
      public bool stars;
    }

    public ComicsSingleFriendRecommendation() {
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
            if (field.Type == Thrift.Protocol.TType.Struct) {
              LocalizedSingleId = new Identity();
              LocalizedSingleId.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              LocalizedSeriesId = new Identity();
              LocalizedSeriesId.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              Friend = new UserProfile();
              Friend.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Stars = iprot.ReadI32();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ComicsSingleFriendRecommendation");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (LocalizedSingleId != null && __isset.localizedSingleId) {
        field.Name = "localizedSingleId";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        LocalizedSingleId.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (LocalizedSeriesId != null && __isset.localizedSeriesId) {
        field.Name = "localizedSeriesId";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        LocalizedSeriesId.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Friend != null && __isset.friend) {
        field.Name = "friend";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        Friend.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.stars) {
        field.Name = "stars";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Stars);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as ComicsSingleFriendRecommendation;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return ((__isset.localizedSingleId == other.__isset.localizedSingleId) && ((!__isset.localizedSingleId) || (System.Object.Equals(LocalizedSingleId, other.LocalizedSingleId))))
        && ((__isset.localizedSeriesId == other.__isset.localizedSeriesId) && ((!__isset.localizedSeriesId) || (System.Object.Equals(LocalizedSeriesId, other.LocalizedSeriesId))))
        && ((__isset.friend == other.__isset.friend) && ((!__isset.friend) || (System.Object.Equals(Friend, other.Friend))))
        && ((__isset.stars == other.__isset.stars) && ((!__isset.stars) || (System.Object.Equals(Stars, other.Stars))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ ((!__isset.localizedSingleId || LocalizedSingleId == null) ? 0 : LocalizedSingleId.GetHashCode());
        hashcode = (hashcode * 397) ^ ((!__isset.localizedSeriesId || LocalizedSeriesId == null) ? 0 : LocalizedSeriesId.GetHashCode());
        hashcode = (hashcode * 397) ^ ((!__isset.friend || Friend == null) ? 0 : Friend.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.stars ? 0 : Stars.GetHashCode());
      }
      return hashcode;
    }
  }

  [System.Runtime.Serialization.DataContractAttribute]
  public partial class PaymentReceipt : Thrift.Protocol.TBase
  {
    private Platform _platform;
    private string _validationToken;
    private string _externalPaymantId;

    public Platform Platform
    {
      get
      {
        return _platform;
      }
      set
      {
        __isset.platform = true;
        this._platform = value;
      }
    }

    public string ValidationToken
    {
      get
      {
        return _validationToken;
      }
      set
      {
        __isset.validationToken = true;
        this._validationToken = value;
      }
    }

    public string ExternalPaymantId
    {
      get
      {
        return _externalPaymantId;
      }
      set
      {
        __isset.externalPaymantId = true;
        this._externalPaymantId = value;
      }
    }


    public Isset __isset;
    [System.Runtime.Serialization.DataContractAttribute]
    public struct Isset {
      public bool platform;
      public bool validationToken;
      public bool externalPaymantId;
    }

    public PaymentReceipt() {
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
              Platform = (Platform)iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.String) {
              ValidationToken = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.String) {
              ExternalPaymantId = iprot.ReadString();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("PaymentReceipt");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (__isset.platform) {
        field.Name = "platform";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)Platform);
        oprot.WriteFieldEnd();
      }
      if (ValidationToken != null && __isset.validationToken) {
        field.Name = "validationToken";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(ValidationToken);
        oprot.WriteFieldEnd();
      }
      if (ExternalPaymantId != null && __isset.externalPaymantId) {
        field.Name = "externalPaymantId";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(ExternalPaymantId);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }

  [System.Runtime.Serialization.DataContractAttribute]
  public partial class PaymentTransaction : Thrift.Protocol.TBase
  {
    private string _transactionId;
    private PaymantTransactionStatus _status;

    public string TransactionId
    {
      get
      {
        return _transactionId;
      }
      set
      {
        __isset.transactionId = true;
        this._transactionId = value;
      }
    }

    public PaymantTransactionStatus Status
    {
      get
      {
        return _status;
      }
      set
      {
        __isset.status = true;
        this._status = value;
      }
    }


    public Isset __isset;
    [System.Runtime.Serialization.DataContractAttribute]
    public struct Isset {
      public bool transactionId;
      public bool status;
    }

    public PaymentTransaction() {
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
            if (field.Type == Thrift.Protocol.TType.String) {
              TransactionId = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Status = (PaymantTransactionStatus)iprot.ReadI32();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("PaymentTransaction");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (TransactionId != null && __isset.transactionId) {
        field.Name = "transactionId";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(TransactionId);
        oprot.WriteFieldEnd();
      }
      if (__isset.status) {
        field.Name = "status";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)Status);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }

  [System.Runtime.Serialization.DataContractAttribute]
  public partial class SubscriptionIdentity : Thrift.Protocol.TBase
  {
    private SubscriptionType _type;
    private int _localizedSeriesId;

    public SubscriptionType Type
    {
      get
      {
        return _type;
      }
      set
      {
        __isset.type = true;
        this._type = value;
      }
    }

    public int LocalizedSeriesId
    {
      get
      {
        return _localizedSeriesId;
      }
      set
      {
        __isset.localizedSeriesId = true;
        this._localizedSeriesId = value;
      }
    }


    public Isset __isset;
    [System.Runtime.Serialization.DataContractAttribute]
    public struct Isset {
      public bool type;
      public bool localizedSeriesId;
    }

    public SubscriptionIdentity() {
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
              Type = (SubscriptionType)iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I32) {
              LocalizedSeriesId = iprot.ReadI32();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("SubscriptionIdentity");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (__isset.type) {
        field.Name = "type";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)Type);
        oprot.WriteFieldEnd();
      }
      if (__isset.localizedSeriesId) {
        field.Name = "localizedSeriesId";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(LocalizedSeriesId);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }

  [System.Runtime.Serialization.DataContractAttribute]
  public partial class Subscription : Thrift.Protocol.TBase
  {
    private SubscriptionIdentity _identity;
    private int _priceCategoryId;
    private bool _isActive;
    private bool _isProlongable;
    private string _activatedAt;
    private string _expiresAt;
    private string _prolongableTo;

    public SubscriptionIdentity Identity
    {
      get
      {
        return _identity;
      }
      set
      {
        __isset.identity = true;
        this._identity = value;
      }
    }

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

    public bool IsActive
    {
      get
      {
        return _isActive;
      }
      set
      {
        __isset.isActive = true;
        this._isActive = value;
      }
    }

    public bool IsProlongable
    {
      get
      {
        return _isProlongable;
      }
      set
      {
        __isset.isProlongable = true;
        this._isProlongable = value;
      }
    }

    public string ActivatedAt
    {
      get
      {
        return _activatedAt;
      }
      set
      {
        __isset.activatedAt = true;
        this._activatedAt = value;
      }
    }

    public string ExpiresAt
    {
      get
      {
        return _expiresAt;
      }
      set
      {
        __isset.expiresAt = true;
        this._expiresAt = value;
      }
    }

    public string ProlongableTo
    {
      get
      {
        return _prolongableTo;
      }
      set
      {
        __isset.prolongableTo = true;
        this._prolongableTo = value;
      }
    }


    public Isset __isset;
    [System.Runtime.Serialization.DataContractAttribute]
    public struct Isset {
      public bool identity;
      public bool priceCategoryId;
      public bool isActive;
      public bool isProlongable;
      public bool activatedAt;
      public bool expiresAt;
      public bool prolongableTo;
    }

    public Subscription() {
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
            if (field.Type == Thrift.Protocol.TType.Struct) {
              Identity = new SubscriptionIdentity();
              Identity.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I32) {
              PriceCategoryId = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.Bool) {
              IsActive = iprot.ReadBool();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.Bool) {
              IsProlongable = iprot.ReadBool();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.String) {
              ActivatedAt = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == Thrift.Protocol.TType.String) {
              ExpiresAt = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == Thrift.Protocol.TType.String) {
              ProlongableTo = iprot.ReadString();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("Subscription");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (Identity != null && __isset.identity) {
        field.Name = "identity";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        Identity.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.priceCategoryId) {
        field.Name = "priceCategoryId";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(PriceCategoryId);
        oprot.WriteFieldEnd();
      }
      if (__isset.isActive) {
        field.Name = "isActive";
        field.Type = Thrift.Protocol.TType.Bool;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(IsActive);
        oprot.WriteFieldEnd();
      }
      if (__isset.isProlongable) {
        field.Name = "isProlongable";
        field.Type = Thrift.Protocol.TType.Bool;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(IsProlongable);
        oprot.WriteFieldEnd();
      }
      if (ActivatedAt != null && __isset.activatedAt) {
        field.Name = "activatedAt";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(ActivatedAt);
        oprot.WriteFieldEnd();
      }
      if (ExpiresAt != null && __isset.expiresAt) {
        field.Name = "expiresAt";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(ExpiresAt);
        oprot.WriteFieldEnd();
      }
      if (ProlongableTo != null && __isset.prolongableTo) {
        field.Name = "prolongableTo";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(ProlongableTo);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }

  [System.Runtime.Serialization.DataContractAttribute]
  public partial class FriendAction : Thrift.Protocol.TBase
  {
    private int _id;
    private FriendActionType _type;
    private UserProfile _friend;
    private string _occurredAt;
    private string _messageEn;
    private string _messageRu;
    private FriendActionObjectType _objectType;
    private int _objectId;
    private FriendActionResultType _resultType;
    private int _resultId;

    public int Id
    {
      get
      {
        return _id;
      }
      set
      {
        __isset.id = true;
        this._id = value;
      }
    }

    public FriendActionType Type
    {
      get
      {
        return _type;
      }
      set
      {
        __isset.type = true;
        this._type = value;
      }
    }

    public UserProfile Friend
    {
      get
      {
        return _friend;
      }
      set
      {
        __isset.friend = true;
        this._friend = value;
      }
    }

    public string OccurredAt
    {
      get
      {
        return _occurredAt;
      }
      set
      {
        __isset.occurredAt = true;
        this._occurredAt = value;
      }
    }

    public string MessageEn
    {
      get
      {
        return _messageEn;
      }
      set
      {
        __isset.messageEn = true;
        this._messageEn = value;
      }
    }

    public string MessageRu
    {
      get
      {
        return _messageRu;
      }
      set
      {
        __isset.messageRu = true;
        this._messageRu = value;
      }
    }

    public FriendActionObjectType ObjectType
    {
      get
      {
        return _objectType;
      }
      set
      {
        __isset.objectType = true;
        this._objectType = value;
      }
    }

    public int ObjectId
    {
      get
      {
        return _objectId;
      }
      set
      {
        __isset.objectId = true;
        this._objectId = value;
      }
    }

    public FriendActionResultType ResultType
    {
      get
      {
        return _resultType;
      }
      set
      {
        __isset.resultType = true;
        this._resultType = value;
      }
    }

    public int ResultId
    {
      get
      {
        return _resultId;
      }
      set
      {
        __isset.resultId = true;
        this._resultId = value;
      }
    }


    public Isset __isset;
    [System.Runtime.Serialization.DataContractAttribute]
    public struct Isset {
      public bool id;
      public bool type;
      public bool friend;
      public bool occurredAt;
      public bool messageEn;
      public bool messageRu;
      public bool objectType;
      public bool objectId;
      public bool resultType;
      public bool resultId;
    }

    public FriendAction() {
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
              Id = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Type = (FriendActionType)iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              Friend = new UserProfile();
              Friend.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.String) {
              OccurredAt = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.String) {
              MessageEn = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == Thrift.Protocol.TType.String) {
              MessageRu = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == Thrift.Protocol.TType.I32) {
              ObjectType = (FriendActionObjectType)iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == Thrift.Protocol.TType.I32) {
              ObjectId = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == Thrift.Protocol.TType.I32) {
              ResultType = (FriendActionResultType)iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == Thrift.Protocol.TType.I32) {
              ResultId = iprot.ReadI32();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("FriendAction");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (__isset.id) {
        field.Name = "id";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Id);
        oprot.WriteFieldEnd();
      }
      if (__isset.type) {
        field.Name = "type";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)Type);
        oprot.WriteFieldEnd();
      }
      if (Friend != null && __isset.friend) {
        field.Name = "friend";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        Friend.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (OccurredAt != null && __isset.occurredAt) {
        field.Name = "occurredAt";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(OccurredAt);
        oprot.WriteFieldEnd();
      }
      if (MessageEn != null && __isset.messageEn) {
        field.Name = "messageEn";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(MessageEn);
        oprot.WriteFieldEnd();
      }
      if (MessageRu != null && __isset.messageRu) {
        field.Name = "messageRu";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(MessageRu);
        oprot.WriteFieldEnd();
      }
      if (__isset.objectType) {
        field.Name = "objectType";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)ObjectType);
        oprot.WriteFieldEnd();
      }
      if (__isset.objectId) {
        field.Name = "objectId";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(ObjectId);
        oprot.WriteFieldEnd();
      }
      if (__isset.resultType) {
        field.Name = "resultType";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)ResultType);
        oprot.WriteFieldEnd();
      }
      if (__isset.resultId) {
        field.Name = "resultId";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(ResultId);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }

  [System.Runtime.Serialization.DataContractAttribute]
  public partial class GetUserFeedResponse : Thrift.Protocol.TBase
  {
    private System.Collections.Generic.List<FriendAction> _actions;

    public System.Collections.Generic.List<FriendAction> Actions
    {
      get
      {
        return _actions;
      }
      set
      {
        __isset.actions = true;
        this._actions = value;
      }
    }


    public Isset __isset;
    [System.Runtime.Serialization.DataContractAttribute]
    public struct Isset {
      public bool actions;
    }

    public GetUserFeedResponse() {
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
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                Actions = new System.Collections.Generic.List<FriendAction>();
                Thrift.Protocol.TList _list60 = iprot.ReadListBegin();
                for( int _i61 = 0; _i61 < _list60.Count; ++_i61)
                {
                  FriendAction _elem62;
                  _elem62 = new FriendAction();
                  _elem62.Read(iprot);
                  Actions.Add(_elem62);
                }
                iprot.ReadListEnd();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GetUserFeedResponse");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (Actions != null && __isset.actions) {
        field.Name = "actions";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, Actions.Count));
          foreach (FriendAction _iter63 in Actions)
          {
            _iter63.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }

  [System.Runtime.Serialization.DataContractAttribute]
  public partial class LeaderboardItem : Thrift.Protocol.TBase
  {
    private int _position;
    private int _score;
    private UserProfile _user;

    public int Position
    {
      get
      {
        return _position;
      }
      set
      {
        __isset.position = true;
        this._position = value;
      }
    }

    public int Score
    {
      get
      {
        return _score;
      }
      set
      {
        __isset.score = true;
        this._score = value;
      }
    }

    public UserProfile User
    {
      get
      {
        return _user;
      }
      set
      {
        __isset.user = true;
        this._user = value;
      }
    }


    public Isset __isset;
    [System.Runtime.Serialization.DataContractAttribute]
    public struct Isset {
      public bool position;
      public bool score;
      public bool user;
    }

    public LeaderboardItem() {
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
              Position = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Score = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              User = new UserProfile();
              User.Read(iprot);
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("LeaderboardItem");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (__isset.position) {
        field.Name = "position";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Position);
        oprot.WriteFieldEnd();
      }
      if (__isset.score) {
        field.Name = "score";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Score);
        oprot.WriteFieldEnd();
      }
      if (User != null && __isset.user) {
        field.Name = "user";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        User.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }

  [System.Runtime.Serialization.DataContractAttribute]
  public partial class Achievement : Thrift.Protocol.TBase
  {
    private int _id;
    private AchievementRewardType _rewardType;
    private string _titleEn;
    private string _titleRu;
    private string _subTitleEn;
    private string _subTitleRu;
    private string _descriptionEn;
    private string _descriptionRu;
    private string _smallImageUrl;
    private string _largeImageUrl;
    private string _largeLockedImageUrl;
    private int _currentProgress;
    private int _maxProgress;
    private bool _isUnlocked;

    public int Id
    {
      get
      {
        return _id;
      }
      set
      {
        __isset.id = true;
        this._id = value;
      }
    }

    public AchievementRewardType RewardType
    {
      get
      {
        return _rewardType;
      }
      set
      {
        __isset.rewardType = true;
        this._rewardType = value;
      }
    }

    public string TitleEn
    {
      get
      {
        return _titleEn;
      }
      set
      {
        __isset.titleEn = true;
        this._titleEn = value;
      }
    }

    public string TitleRu
    {
      get
      {
        return _titleRu;
      }
      set
      {
        __isset.titleRu = true;
        this._titleRu = value;
      }
    }

    public string SubTitleEn
    {
      get
      {
        return _subTitleEn;
      }
      set
      {
        __isset.subTitleEn = true;
        this._subTitleEn = value;
      }
    }

    public string SubTitleRu
    {
      get
      {
        return _subTitleRu;
      }
      set
      {
        __isset.subTitleRu = true;
        this._subTitleRu = value;
      }
    }

    public string DescriptionEn
    {
      get
      {
        return _descriptionEn;
      }
      set
      {
        __isset.descriptionEn = true;
        this._descriptionEn = value;
      }
    }

    public string DescriptionRu
    {
      get
      {
        return _descriptionRu;
      }
      set
      {
        __isset.descriptionRu = true;
        this._descriptionRu = value;
      }
    }

    public string SmallImageUrl
    {
      get
      {
        return _smallImageUrl;
      }
      set
      {
        __isset.smallImageUrl = true;
        this._smallImageUrl = value;
      }
    }

    public string LargeImageUrl
    {
      get
      {
        return _largeImageUrl;
      }
      set
      {
        __isset.largeImageUrl = true;
        this._largeImageUrl = value;
      }
    }

    public string LargeLockedImageUrl
    {
      get
      {
        return _largeLockedImageUrl;
      }
      set
      {
        __isset.largeLockedImageUrl = true;
        this._largeLockedImageUrl = value;
      }
    }

    public int CurrentProgress
    {
      get
      {
        return _currentProgress;
      }
      set
      {
        __isset.currentProgress = true;
        this._currentProgress = value;
      }
    }

    public int MaxProgress
    {
      get
      {
        return _maxProgress;
      }
      set
      {
        __isset.maxProgress = true;
        this._maxProgress = value;
      }
    }

    public bool IsUnlocked
    {
      get
      {
        return _isUnlocked;
      }
      set
      {
        __isset.isUnlocked = true;
        this._isUnlocked = value;
      }
    }


    public Isset __isset;
    [System.Runtime.Serialization.DataContractAttribute]
    public struct Isset {
      public bool id;
      public bool rewardType;
      public bool titleEn;
      public bool titleRu;
      public bool subTitleEn;
      public bool subTitleRu;
      public bool descriptionEn;
      public bool descriptionRu;
      public bool smallImageUrl;
      public bool largeImageUrl;
      public bool largeLockedImageUrl;
      public bool currentProgress;
      public bool maxProgress;
      public bool isUnlocked;
    }

    public Achievement() {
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
              Id = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I32) {
              RewardType = (AchievementRewardType)iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.String) {
              TitleEn = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.String) {
              TitleRu = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.String) {
              SubTitleEn = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == Thrift.Protocol.TType.String) {
              SubTitleRu = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == Thrift.Protocol.TType.String) {
              DescriptionEn = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == Thrift.Protocol.TType.String) {
              DescriptionRu = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == Thrift.Protocol.TType.String) {
              SmallImageUrl = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == Thrift.Protocol.TType.String) {
              LargeImageUrl = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == Thrift.Protocol.TType.String) {
              LargeLockedImageUrl = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == Thrift.Protocol.TType.I32) {
              CurrentProgress = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 13:
            if (field.Type == Thrift.Protocol.TType.I32) {
              MaxProgress = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 14:
            if (field.Type == Thrift.Protocol.TType.Bool) {
              IsUnlocked = iprot.ReadBool();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("Achievement");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (__isset.id) {
        field.Name = "id";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Id);
        oprot.WriteFieldEnd();
      }
      if (__isset.rewardType) {
        field.Name = "rewardType";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)RewardType);
        oprot.WriteFieldEnd();
      }
      if (TitleEn != null && __isset.titleEn) {
        field.Name = "titleEn";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(TitleEn);
        oprot.WriteFieldEnd();
      }
      if (TitleRu != null && __isset.titleRu) {
        field.Name = "titleRu";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(TitleRu);
        oprot.WriteFieldEnd();
      }
      if (SubTitleEn != null && __isset.subTitleEn) {
        field.Name = "subTitleEn";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(SubTitleEn);
        oprot.WriteFieldEnd();
      }
      if (SubTitleRu != null && __isset.subTitleRu) {
        field.Name = "subTitleRu";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(SubTitleRu);
        oprot.WriteFieldEnd();
      }
      if (DescriptionEn != null && __isset.descriptionEn) {
        field.Name = "descriptionEn";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(DescriptionEn);
        oprot.WriteFieldEnd();
      }
      if (DescriptionRu != null && __isset.descriptionRu) {
        field.Name = "descriptionRu";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(DescriptionRu);
        oprot.WriteFieldEnd();
      }
      if (SmallImageUrl != null && __isset.smallImageUrl) {
        field.Name = "smallImageUrl";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(SmallImageUrl);
        oprot.WriteFieldEnd();
      }
      if (LargeImageUrl != null && __isset.largeImageUrl) {
        field.Name = "largeImageUrl";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(LargeImageUrl);
        oprot.WriteFieldEnd();
      }
      if (LargeLockedImageUrl != null && __isset.largeLockedImageUrl) {
        field.Name = "largeLockedImageUrl";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(LargeLockedImageUrl);
        oprot.WriteFieldEnd();
      }
      if (__isset.currentProgress) {
        field.Name = "currentProgress";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(CurrentProgress);
        oprot.WriteFieldEnd();
      }
      if (__isset.maxProgress) {
        field.Name = "maxProgress";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 13;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(MaxProgress);
        oprot.WriteFieldEnd();
      }
      if (__isset.isUnlocked) {
        field.Name = "isUnlocked";
        field.Type = Thrift.Protocol.TType.Bool;
        field.ID = 14;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(IsUnlocked);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as Achievement;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return ((__isset.id == other.__isset.id) && ((!__isset.id) || (System.Object.Equals(Id, other.Id))))
        && ((__isset.rewardType == other.__isset.rewardType) && ((!__isset.rewardType) || (System.Object.Equals(RewardType, other.RewardType))))
        && ((__isset.titleEn == other.__isset.titleEn) && ((!__isset.titleEn) || (System.Object.Equals(TitleEn, other.TitleEn))))
        && ((__isset.titleRu == other.__isset.titleRu) && ((!__isset.titleRu) || (System.Object.Equals(TitleRu, other.TitleRu))))
        && ((__isset.subTitleEn == other.__isset.subTitleEn) && ((!__isset.subTitleEn) || (System.Object.Equals(SubTitleEn, other.SubTitleEn))))
        && ((__isset.subTitleRu == other.__isset.subTitleRu) && ((!__isset.subTitleRu) || (System.Object.Equals(SubTitleRu, other.SubTitleRu))))
        && ((__isset.descriptionEn == other.__isset.descriptionEn) && ((!__isset.descriptionEn) || (System.Object.Equals(DescriptionEn, other.DescriptionEn))))
        && ((__isset.descriptionRu == other.__isset.descriptionRu) && ((!__isset.descriptionRu) || (System.Object.Equals(DescriptionRu, other.DescriptionRu))))
        && ((__isset.smallImageUrl == other.__isset.smallImageUrl) && ((!__isset.smallImageUrl) || (System.Object.Equals(SmallImageUrl, other.SmallImageUrl))))
        && ((__isset.largeImageUrl == other.__isset.largeImageUrl) && ((!__isset.largeImageUrl) || (System.Object.Equals(LargeImageUrl, other.LargeImageUrl))))
        && ((__isset.largeLockedImageUrl == other.__isset.largeLockedImageUrl) && ((!__isset.largeLockedImageUrl) || (System.Object.Equals(LargeLockedImageUrl, other.LargeLockedImageUrl))))
        && ((__isset.currentProgress == other.__isset.currentProgress) && ((!__isset.currentProgress) || (System.Object.Equals(CurrentProgress, other.CurrentProgress))))
        && ((__isset.maxProgress == other.__isset.maxProgress) && ((!__isset.maxProgress) || (System.Object.Equals(MaxProgress, other.MaxProgress))))
        && ((__isset.isUnlocked == other.__isset.isUnlocked) && ((!__isset.isUnlocked) || (System.Object.Equals(IsUnlocked, other.IsUnlocked))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (!__isset.id ? 0 : Id.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.rewardType ? 0 : RewardType.GetHashCode());
        hashcode = (hashcode * 397) ^ ((!__isset.titleEn || TitleEn == null) ? 0 : TitleEn.GetHashCode());
        hashcode = (hashcode * 397) ^ ((!__isset.titleRu || TitleRu == null) ? 0 : TitleRu.GetHashCode());
        hashcode = (hashcode * 397) ^ ((!__isset.subTitleEn || SubTitleEn == null) ? 0 : SubTitleEn.GetHashCode());
        hashcode = (hashcode * 397) ^ ((!__isset.subTitleRu || SubTitleRu == null) ? 0 : SubTitleRu.GetHashCode());
        hashcode = (hashcode * 397) ^ ((!__isset.descriptionEn || DescriptionEn == null) ? 0 : DescriptionEn.GetHashCode());
        hashcode = (hashcode * 397) ^ ((!__isset.descriptionRu || DescriptionRu == null) ? 0 : DescriptionRu.GetHashCode());
        hashcode = (hashcode * 397) ^ ((!__isset.smallImageUrl || SmallImageUrl == null) ? 0 : SmallImageUrl.GetHashCode());
        hashcode = (hashcode * 397) ^ ((!__isset.largeImageUrl || LargeImageUrl == null) ? 0 : LargeImageUrl.GetHashCode());
        hashcode = (hashcode * 397) ^ ((!__isset.largeLockedImageUrl || LargeLockedImageUrl == null) ? 0 : LargeLockedImageUrl.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.currentProgress ? 0 : CurrentProgress.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.maxProgress ? 0 : MaxProgress.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.isUnlocked ? 0 : IsUnlocked.GetHashCode());
      }
      return hashcode;
    }
  }

  [System.Runtime.Serialization.DataContractAttribute]
  public partial class Friend : Thrift.Protocol.TBase
  {
    private UserProfile _friend;
    private bool _isFriend;
    private FrienshipSourceType _sourceType;

    public UserProfile Friend_
    {
      get
      {
        return _friend;
      }
      set
      {
        __isset.friend = true;
        this._friend = value;
      }
    }

    public bool IsFriend
    {
      get
      {
        return _isFriend;
      }
      set
      {
        __isset.isFriend = true;
        this._isFriend = value;
      }
    }

    public FrienshipSourceType SourceType
    {
      get
      {
        return _sourceType;
      }
      set
      {
        __isset.sourceType = true;
        this._sourceType = value;
      }
    }


    public Isset __isset;
    [System.Runtime.Serialization.DataContractAttribute]
    public struct Isset {
      public bool friend;
      public bool isFriend;
      public bool sourceType;
    }

    public Friend() {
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
            if (field.Type == Thrift.Protocol.TType.Struct) {
              Friend_ = new UserProfile();
              Friend_.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.Bool) {
              IsFriend = iprot.ReadBool();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.I32) {
              SourceType = (FrienshipSourceType)iprot.ReadI32();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("Friend");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (Friend_ != null && __isset.friend) {
        field.Name = "friend";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        Friend_.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.isFriend) {
        field.Name = "isFriend";
        field.Type = Thrift.Protocol.TType.Bool;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(IsFriend);
        oprot.WriteFieldEnd();
      }
      if (__isset.sourceType) {
        field.Name = "sourceType";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)SourceType);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }

  [System.Runtime.Serialization.DataContractAttribute]
  public partial class FriendshipRequest : Thrift.Protocol.TBase
  {
    private int _id;
    private int _requesterPlayerId;
    private int _targetPlayerId;
    private FriendshipRequestStatus _status;
    private Friend _friend;

    public int Id
    {
      get
      {
        return _id;
      }
      set
      {
        __isset.id = true;
        this._id = value;
      }
    }

    public int RequesterPlayerId
    {
      get
      {
        return _requesterPlayerId;
      }
      set
      {
        __isset.requesterPlayerId = true;
        this._requesterPlayerId = value;
      }
    }

    public int TargetPlayerId
    {
      get
      {
        return _targetPlayerId;
      }
      set
      {
        __isset.targetPlayerId = true;
        this._targetPlayerId = value;
      }
    }

    public FriendshipRequestStatus Status
    {
      get
      {
        return _status;
      }
      set
      {
        __isset.status = true;
        this._status = value;
      }
    }

    public Friend Friend
    {
      get
      {
        return _friend;
      }
      set
      {
        __isset.friend = true;
        this._friend = value;
      }
    }


    public Isset __isset;
    [System.Runtime.Serialization.DataContractAttribute]
    public struct Isset {
      public bool id;
      public bool requesterPlayerId;
      public bool targetPlayerId;
      public bool status;
      public bool friend;
    }

    public FriendshipRequest() {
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
              Id = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I32) {
              RequesterPlayerId = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.I32) {
              TargetPlayerId = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Status = (FriendshipRequestStatus)iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              Friend = new Friend();
              Friend.Read(iprot);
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("FriendshipRequest");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (__isset.id) {
        field.Name = "id";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Id);
        oprot.WriteFieldEnd();
      }
      if (__isset.requesterPlayerId) {
        field.Name = "requesterPlayerId";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(RequesterPlayerId);
        oprot.WriteFieldEnd();
      }
      if (__isset.targetPlayerId) {
        field.Name = "targetPlayerId";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(TargetPlayerId);
        oprot.WriteFieldEnd();
      }
      if (__isset.status) {
        field.Name = "status";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)Status);
        oprot.WriteFieldEnd();
      }
      if (Friend != null && __isset.friend) {
        field.Name = "friend";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        Friend.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }

  [System.Runtime.Serialization.DataContractAttribute]
  public partial class FriendshipNotification : Thrift.Protocol.TBase
  {
    private int _id;
    private FriendshipNotificationType _type;
    private int _objectId;

    public int Id
    {
      get
      {
        return _id;
      }
      set
      {
        __isset.id = true;
        this._id = value;
      }
    }

    public FriendshipNotificationType Type
    {
      get
      {
        return _type;
      }
      set
      {
        __isset.type = true;
        this._type = value;
      }
    }

    public int ObjectId
    {
      get
      {
        return _objectId;
      }
      set
      {
        __isset.objectId = true;
        this._objectId = value;
      }
    }


    public Isset __isset;
    [System.Runtime.Serialization.DataContractAttribute]
    public struct Isset {
      public bool id;
      public bool type;
      public bool objectId;
    }

    public FriendshipNotification() {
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
              Id = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Type = (FriendshipNotificationType)iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.I32) {
              ObjectId = iprot.ReadI32();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("FriendshipNotification");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (__isset.id) {
        field.Name = "id";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Id);
        oprot.WriteFieldEnd();
      }
      if (__isset.type) {
        field.Name = "type";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)Type);
        oprot.WriteFieldEnd();
      }
      if (__isset.objectId) {
        field.Name = "objectId";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(ObjectId);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }

  [System.Runtime.Serialization.DataContractAttribute]
  public partial class GetAllFriendsResponse : Thrift.Protocol.TBase
  {
    private System.Collections.Generic.List<Friend> _friends;
    private System.Collections.Generic.List<FriendshipRequest> _requets;
    private System.Collections.Generic.List<FriendshipNotification> _notifications;

    public System.Collections.Generic.List<Friend> Friends
    {
      get
      {
        return _friends;
      }
      set
      {
        __isset.friends = true;
        this._friends = value;
      }
    }

    public System.Collections.Generic.List<FriendshipRequest> Requets
    {
      get
      {
        return _requets;
      }
      set
      {
        __isset.requets = true;
        this._requets = value;
      }
    }

    public System.Collections.Generic.List<FriendshipNotification> Notifications
    {
      get
      {
        return _notifications;
      }
      set
      {
        __isset.notifications = true;
        this._notifications = value;
      }
    }


    public Isset __isset;
    [System.Runtime.Serialization.DataContractAttribute]
    public struct Isset {
      public bool friends;
      public bool requets;
      public bool notifications;
    }

    public GetAllFriendsResponse() {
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
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                Friends = new System.Collections.Generic.List<Friend>();
                Thrift.Protocol.TList _list64 = iprot.ReadListBegin();
                for( int _i65 = 0; _i65 < _list64.Count; ++_i65)
                {
                  Friend _elem66;
                  _elem66 = new Friend();
                  _elem66.Read(iprot);
                  Friends.Add(_elem66);
                }
                iprot.ReadListEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                Requets = new System.Collections.Generic.List<FriendshipRequest>();
                Thrift.Protocol.TList _list67 = iprot.ReadListBegin();
                for( int _i68 = 0; _i68 < _list67.Count; ++_i68)
                {
                  FriendshipRequest _elem69;
                  _elem69 = new FriendshipRequest();
                  _elem69.Read(iprot);
                  Requets.Add(_elem69);
                }
                iprot.ReadListEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                Notifications = new System.Collections.Generic.List<FriendshipNotification>();
                Thrift.Protocol.TList _list70 = iprot.ReadListBegin();
                for( int _i71 = 0; _i71 < _list70.Count; ++_i71)
                {
                  FriendshipNotification _elem72;
                  _elem72 = new FriendshipNotification();
                  _elem72.Read(iprot);
                  Notifications.Add(_elem72);
                }
                iprot.ReadListEnd();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GetAllFriendsResponse");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (Friends != null && __isset.friends) {
        field.Name = "friends";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, Friends.Count));
          foreach (Friend _iter73 in Friends)
          {
            _iter73.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (Requets != null && __isset.requets) {
        field.Name = "requets";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, Requets.Count));
          foreach (FriendshipRequest _iter74 in Requets)
          {
            _iter74.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (Notifications != null && __isset.notifications) {
        field.Name = "notifications";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, Notifications.Count));
          foreach (FriendshipNotification _iter75 in Notifications)
          {
            _iter75.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }

  [System.Runtime.Serialization.DataContractAttribute]
  public partial class SearchResult : Thrift.Protocol.TBase
  {
    private System.Collections.Generic.List<ComicsSeriesDetails> _series;
    private System.Collections.Generic.List<ComicsSingleDetails> _singles;
    private System.Collections.Generic.List<UserProfile> _users;

    public System.Collections.Generic.List<ComicsSeriesDetails> Series
    {
      get
      {
        return _series;
      }
      set
      {
        __isset.series = true;
        this._series = value;
      }
    }

    public System.Collections.Generic.List<ComicsSingleDetails> Singles
    {
      get
      {
        return _singles;
      }
      set
      {
        __isset.singles = true;
        this._singles = value;
      }
    }

    public System.Collections.Generic.List<UserProfile> Users
    {
      get
      {
        return _users;
      }
      set
      {
        __isset.users = true;
        this._users = value;
      }
    }


    public Isset __isset;
    [System.Runtime.Serialization.DataContractAttribute]
    public struct Isset {
      public bool series;
      public bool singles;
      public bool users;
    }

    public SearchResult() {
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
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                Series = new System.Collections.Generic.List<ComicsSeriesDetails>();
                Thrift.Protocol.TList _list76 = iprot.ReadListBegin();
                for( int _i77 = 0; _i77 < _list76.Count; ++_i77)
                {
                  ComicsSeriesDetails _elem78;
                  _elem78 = new ComicsSeriesDetails();
                  _elem78.Read(iprot);
                  Series.Add(_elem78);
                }
                iprot.ReadListEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                Singles = new System.Collections.Generic.List<ComicsSingleDetails>();
                Thrift.Protocol.TList _list79 = iprot.ReadListBegin();
                for( int _i80 = 0; _i80 < _list79.Count; ++_i80)
                {
                  ComicsSingleDetails _elem81;
                  _elem81 = new ComicsSingleDetails();
                  _elem81.Read(iprot);
                  Singles.Add(_elem81);
                }
                iprot.ReadListEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                Users = new System.Collections.Generic.List<UserProfile>();
                Thrift.Protocol.TList _list82 = iprot.ReadListBegin();
                for( int _i83 = 0; _i83 < _list82.Count; ++_i83)
                {
                  UserProfile _elem84;
                  _elem84 = new UserProfile();
                  _elem84.Read(iprot);
                  Users.Add(_elem84);
                }
                iprot.ReadListEnd();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("SearchResult");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (Series != null && __isset.series) {
        field.Name = "series";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, Series.Count));
          foreach (ComicsSeriesDetails _iter85 in Series)
          {
            _iter85.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (Singles != null && __isset.singles) {
        field.Name = "singles";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, Singles.Count));
          foreach (ComicsSingleDetails _iter86 in Singles)
          {
            _iter86.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (Users != null && __isset.users) {
        field.Name = "users";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, Users.Count));
          foreach (UserProfile _iter87 in Users)
          {
            _iter87.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }

  [System.Runtime.Serialization.DataContractAttribute]
  public partial class SupportMessage : Thrift.Protocol.TBase
  {
    private int _id;
    private string _text;
    private string _sentAt;
    private bool _income;
    private bool _isViewed;

    public int Id
    {
      get
      {
        return _id;
      }
      set
      {
        __isset.id = true;
        this._id = value;
      }
    }

    public string Text
    {
      get
      {
        return _text;
      }
      set
      {
        __isset.text = true;
        this._text = value;
      }
    }

    public string SentAt
    {
      get
      {
        return _sentAt;
      }
      set
      {
        __isset.sentAt = true;
        this._sentAt = value;
      }
    }

    public bool Income
    {
      get
      {
        return _income;
      }
      set
      {
        __isset.income = true;
        this._income = value;
      }
    }

    public bool IsViewed
    {
      get
      {
        return _isViewed;
      }
      set
      {
        __isset.isViewed = true;
        this._isViewed = value;
      }
    }


    public Isset __isset;
    [System.Runtime.Serialization.DataContractAttribute]
    public struct Isset {
      public bool id;
      public bool text;
      public bool sentAt;
      public bool income;
      public bool isViewed;
    }

    public SupportMessage() {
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
              Id = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.String) {
              Text = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.String) {
              SentAt = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.Bool) {
              Income = iprot.ReadBool();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.Bool) {
              IsViewed = iprot.ReadBool();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("SupportMessage");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (__isset.id) {
        field.Name = "id";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Id);
        oprot.WriteFieldEnd();
      }
      if (Text != null && __isset.text) {
        field.Name = "text";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Text);
        oprot.WriteFieldEnd();
      }
      if (SentAt != null && __isset.sentAt) {
        field.Name = "sentAt";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(SentAt);
        oprot.WriteFieldEnd();
      }
      if (__isset.income) {
        field.Name = "income";
        field.Type = Thrift.Protocol.TType.Bool;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(Income);
        oprot.WriteFieldEnd();
      }
      if (__isset.isViewed) {
        field.Name = "isViewed";
        field.Type = Thrift.Protocol.TType.Bool;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(IsViewed);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }

  [System.Runtime.Serialization.DataContractAttribute]
  public partial class SendSupportMessageRequest : Thrift.Protocol.TBase
  {
    private string _text;

    public string Text
    {
      get
      {
        return _text;
      }
      set
      {
        __isset.text = true;
        this._text = value;
      }
    }


    public Isset __isset;
    [System.Runtime.Serialization.DataContractAttribute]
    public struct Isset {
      public bool text;
    }

    public SendSupportMessageRequest() {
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
            if (field.Type == Thrift.Protocol.TType.String) {
              Text = iprot.ReadString();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("SendSupportMessageRequest");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (Text != null && __isset.text) {
        field.Name = "text";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Text);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }

  [System.Runtime.Serialization.DataContractAttribute]
  public partial class GamePlayerInfo : Thrift.Protocol.TBase
  {
    private bool _isConnected;
    private string _nickname;
    private int _level;
    private bool _energyIsFull;

    public bool IsConnected
    {
      get
      {
        return _isConnected;
      }
      set
      {
        __isset.isConnected = true;
        this._isConnected = value;
      }
    }

    public string Nickname
    {
      get
      {
        return _nickname;
      }
      set
      {
        __isset.nickname = true;
        this._nickname = value;
      }
    }

    public int Level
    {
      get
      {
        return _level;
      }
      set
      {
        __isset.level = true;
        this._level = value;
      }
    }

    public bool EnergyIsFull
    {
      get
      {
        return _energyIsFull;
      }
      set
      {
        __isset.energyIsFull = true;
        this._energyIsFull = value;
      }
    }


    public Isset __isset;
    [System.Runtime.Serialization.DataContractAttribute]
    public struct Isset {
      public bool isConnected;
      public bool nickname;
      public bool level;
      public bool energyIsFull;
    }

    public GamePlayerInfo() {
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
            if (field.Type == Thrift.Protocol.TType.Bool) {
              IsConnected = iprot.ReadBool();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.String) {
              Nickname = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Level = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.Bool) {
              EnergyIsFull = iprot.ReadBool();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GamePlayerInfo");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (__isset.isConnected) {
        field.Name = "isConnected";
        field.Type = Thrift.Protocol.TType.Bool;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(IsConnected);
        oprot.WriteFieldEnd();
      }
      if (Nickname != null && __isset.nickname) {
        field.Name = "nickname";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Nickname);
        oprot.WriteFieldEnd();
      }
      if (__isset.level) {
        field.Name = "level";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Level);
        oprot.WriteFieldEnd();
      }
      if (__isset.energyIsFull) {
        field.Name = "energyIsFull";
        field.Type = Thrift.Protocol.TType.Bool;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(EnergyIsFull);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
