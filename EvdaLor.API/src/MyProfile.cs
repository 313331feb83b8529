/*
 * Maps a user profile record to and from the Thrift wire format and keeps track of which of its 21
 * fields hold a value. Each property setter stores its value and raises the matching flag in
 * __isset. Read fills the object from a protocol stream through those setters. Write emits only
 * flagged fields. Equals, GetHashCode and ToString also look only at flagged fields, so an unset
 * field counts as absent no matter what its backing value is.
 */
#pragma warning disable 1591

namespace EvdaLor.API 
{
  [global::System.Runtime.Serialization.DataContractAttribute]
  public class MyProfile : Thrift.Protocol.TBase
  {
    /// <summary>
    /// Backing storage for the properties below. Code inside this class can assign these directly,
    /// which skips the __isset flags, so Write, Equals, GetHashCode and ToString would ignore such
    /// a change until the flag is also raised.
    /// </summary>
    private int _userId;
    private bool _needNickname;
    private bool _needBirthdate;
    private string _email;
    private string _nickname;
    private string _firstName;
    private string _lastName;
    private global::EvdaLor.API.Sex _sex;
    private string _city;
    private string _avatarOriginalImageUrl;
    private string _avatarSmallImageUrl;
    private string _birthDate;
    private global::EvdaLor.API.UserLevel _currentLevel;
    private global::EvdaLor.API.UserLevel _nextLevel;
    private int _currentScore;
    private int _currentBadgeId;
    private int _currentSkinId;
    private Thrift.Collections.THashSet<global::EvdaLor.API.Identity> _badges;
    private Thrift.Collections.THashSet<global::EvdaLor.API.Identity> _skins;
    private bool _isActive;
    private Thrift.Collections.THashSet<global::EvdaLor.API.LoginType> _loginTypes;

    /// <summary>
    /// Public presence flags, one per field. Property setters only ever raise a flag. Clearing one,
    /// to drop a field from Write, Equals, GetHashCode and ToString, means writing false here
    /// directly.
    /// </summary>
    public Isset __isset;

    /// <summary>
    /// Holds one flag per wire field. All flags start false because it is a struct of bools, so a
    /// new MyProfile has every field marked absent.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute]
    public struct Isset {
      public bool userId;
      public bool needNickname;
      public bool needBirthdate;
      public bool email;
      public bool nickname;
      public bool firstName;
      public bool lastName;
      public bool sex;
      public bool city;
      public bool avatarOriginalImageUrl;
      public bool avatarSmallImageUrl;
      public bool birthDate;
      public bool currentLevel;
      public bool nextLevel;
      public bool currentScore;
      public bool currentBadgeId;
      public bool currentSkinId;
      public bool badges;
      public bool skins;
      public bool isActive;
      public bool loginTypes;
    }

    /// <summary>
    /// Leaves every flag false, so Write on a fresh instance emits only the struct framing and the
    /// stop marker.
    /// </summary>
    public MyProfile()
    {
    }

    /// <summary>
    /// Setting the value marks the field present even when the value is 0. A profile with UserId =
    /// 0 therefore writes field 1, while a profile whose UserId was never set writes nothing for
    /// it.
    /// </summary>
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

    public bool NeedNickname
    {
      get
      {
        return _needNickname;
      }
      set
      {
        __isset.needNickname = true;
        this._needNickname = value;
      }
    }

    public bool NeedBirthdate
    {
      get
      {
        return _needBirthdate;
      }
      set
      {
        __isset.needBirthdate = true;
        this._needBirthdate = value;
      }
    }

    /// <summary>
    /// The setter raises the flag even for null. Write and ToString still skip a null string, but
    /// Equals treats two profiles with Email set to null as equal, and treats them as different
    /// from a profile where Email was never set.
    /// </summary>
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

    /// <summary>
    /// 
    /// <seealso cref="global::EvdaLor.API.Sex"/>
    /// </summary>
    public global::EvdaLor.API.Sex Sex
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

    /// <summary>
    /// Holds the nested struct by reference. Changes made to the returned object through this
    /// getter show up in later Write and Equals calls without raising any flag again.
    /// </summary>
    public global::EvdaLor.API.UserLevel CurrentLevel
    {
      get
      {
        return _currentLevel;
      }
      set
      {
        __isset.currentLevel = true;
        this._currentLevel = value;
      }
    }

    public global::EvdaLor.API.UserLevel NextLevel
    {
      get
      {
        return _nextLevel;
      }
      set
      {
        __isset.nextLevel = true;
        this._nextLevel = value;
      }
    }

    public int CurrentScore
    {
      get
      {
        return _currentScore;
      }
      set
      {
        __isset.currentScore = true;
        this._currentScore = value;
      }
    }

    public int CurrentBadgeId
    {
      get
      {
        return _currentBadgeId;
      }
      set
      {
        __isset.currentBadgeId = true;
        this._currentBadgeId = value;
      }
    }

    public int CurrentSkinId
    {
      get
      {
        return _currentSkinId;
      }
      set
      {
        __isset.currentSkinId = true;
        this._currentSkinId = value;
      }
    }

    /// <summary>
    /// The setter keeps the caller's set instance rather than a copy. Elements added to that set
    /// afterwards are included the next time Write, Equals or GetHashCode runs.
    /// </summary>
    public Thrift.Collections.THashSet<global::EvdaLor.API.Identity> Badges
    {
      get
      {
        return _badges;
      }
      set
      {
        __isset.badges = true;
        this._badges = value;
      }
    }

    public Thrift.Collections.THashSet<global::EvdaLor.API.Identity> Skins
    {
      get
      {
        return _skins;
      }
      set
      {
        __isset.skins = true;
        this._skins = value;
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

    /// <summary>
    /// 
    /// <seealso cref="global::EvdaLor.API.LoginType"/>
    /// </summary>
    public Thrift.Collections.THashSet<global::EvdaLor.API.LoginType> LoginTypes
    {
      get
      {
        return _loginTypes;
      }
      set
      {
        __isset.loginTypes = true;
        this._loginTypes = value;
      }
    }


    /// <summary>
    /// Populates this instance from iprot one field at a time, using the property setters so each
    /// value read also raises its flag. Read does not clear earlier state first, so a field missing
    /// from the stream keeps its previous value and flag. If the stream repeats a field ID, the
    /// later occurrence wins.
    /// </summary>
    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      // Runs until the peer's stop marker. A stream that ends without one leaves the outcome to
      // the protocol's own read calls.
      while (true)
      {
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        // A Stop field carries no ID or payload, so the loop ends here without calling
        // ReadFieldEnd.
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        // Dispatch is by numeric field ID, not by name, so renaming a property does not affect the
        // wire format. Changing an ID in a case label, or in Write, does.
        switch (field.ID)
        {
          case 1:
            // The type check guards against a peer that uses the same ID with a different type.
            // For example, if field 1 arrives as a string, it is skipped and UserId keeps its
            // earlier value and flag.
            if (field.Type == Thrift.Protocol.TType.I32) {
              UserId = iprot.ReadI32();
            } else { 
              // Skip consumes the whole payload of the unexpected type, including nested structs
              // and collections, so the next ReadFieldBegin starts on a field boundary.
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.Bool) {
              NeedNickname = iprot.ReadBool();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.Bool) {
              NeedBirthdate = iprot.ReadBool();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.String) {
              Email = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.String) {
              Nickname = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == Thrift.Protocol.TType.String) {
              FirstName = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == Thrift.Protocol.TType.String) {
              LastName = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == Thrift.Protocol.TType.I32) {
              // The cast accepts any 32-bit integer, so a number that matches no named Sex member
              // is stored as is, without an error.
              Sex = (global::EvdaLor.API.Sex)iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == Thrift.Protocol.TType.String) {
              City = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == Thrift.Protocol.TType.String) {
              AvatarOriginalImageUrl = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == Thrift.Protocol.TType.String) {
              AvatarSmallImageUrl = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == Thrift.Protocol.TType.String) {
              BirthDate = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 13:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              // A new UserLevel is assigned before its Read call, which raises the flag first. If
              // the nested Read throws, CurrentLevel is left partly filled but still marked
              // present.
              CurrentLevel = new global::EvdaLor.API.UserLevel();
              CurrentLevel.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 14:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              NextLevel = new global::EvdaLor.API.UserLevel();
              NextLevel.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 15:
            if (field.Type == Thrift.Protocol.TType.I32) {
              CurrentScore = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 16:
            if (field.Type == Thrift.Protocol.TType.I32) {
              CurrentBadgeId = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 17:
            if (field.Type == Thrift.Protocol.TType.I32) {
              CurrentSkinId = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 18:
            if (field.Type == Thrift.Protocol.TType.Set)
            {
              {
                // Each occurrence of field 18 starts from an empty set. Elements from a previous
                // Read or an earlier set are discarded rather than merged.
                Badges = new Thrift.Collections.THashSet<global::EvdaLor.API.Identity>();
                Thrift.Protocol.TSet _set20 = iprot.ReadSetBegin();
                // The loop trusts the element count from the set header. Each element is a full
                // Identity struct that reads its own framing from the same protocol.
                for( int _i21 = 0; _i21 < _set20.Count; ++_i21)
                {
                  global::EvdaLor.API.Identity _elem22;
                  _elem22 = new global::EvdaLor.API.Identity();
                  _elem22.Read(iprot);
                  // Adding into a hash set means elements that compare equal collapse. In that
                  // case the resulting Count can be lower than the count announced on the wire.
                  Badges.Add(_elem22);
                }
                iprot.ReadSetEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 19:
            if (field.Type == Thrift.Protocol.TType.Set)
            {
              {
                Skins = new Thrift.Collections.THashSet<global::EvdaLor.API.Identity>();
                Thrift.Protocol.TSet _set23 = iprot.ReadSetBegin();
                for( int _i24 = 0; _i24 < _set23.Count; ++_i24)
                {
                  global::EvdaLor.API.Identity _elem25;
                  _elem25 = new global::EvdaLor.API.Identity();
                  _elem25.Read(iprot);
                  Skins.Add(_elem25);
                }
                iprot.ReadSetEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 20:
            if (field.Type == Thrift.Protocol.TType.Bool) {
              IsActive = iprot.ReadBool();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 21:
            if (field.Type == Thrift.Protocol.TType.Set)
            {
              {
                // LoginTypes is rebuilt on every occurrence, the same as Badges and Skins.
                LoginTypes = new Thrift.Collections.THashSet<global::EvdaLor.API.LoginType>();
                Thrift.Protocol.TSet _set26 = iprot.ReadSetBegin();
                for( int _i27 = 0; _i27 < _set26.Count; ++_i27)
                {
                  global::EvdaLor.API.LoginType _elem28;
                  // Elements travel as plain 32-bit integers and are cast to LoginType without a
                  // range check. Repeated values, such as two entries of 3, collapse into one set
                  // member.
                  _elem28 = (global::EvdaLor.API.LoginType)iprot.ReadI32();
                  LoginTypes.Add(_elem28);
                }
                iprot.ReadSetEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown field IDs, for example ones a newer peer sends, are consumed and ignored, so
          // their content is lost if this object is written back out.
          default: 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // Each recognised or skipped field is closed before the next header is read, which keeps
        // the protocol's field state balanced.
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Emits the struct as a sequence of present fields in ascending ID order, 1 through 21,
    /// followed by a stop marker. Read depends on that marker to end its loop.
    /// </summary>
    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("MyProfile");
      oprot.WriteStructBegin(struc);
      // A single TField is reused for every field. Name, Type and ID are all overwritten before
      // each WriteFieldBegin, so no value carries over from the previous field.
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // Value-type fields are written whenever their flag is set, including default values such as
      // 0 or false.
      if (__isset.userId) {
        field.Name = "userId";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(UserId);
        oprot.WriteFieldEnd();
      }
      if (__isset.needNickname) {
        field.Name = "needNickname";
        field.Type = Thrift.Protocol.TType.Bool;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(NeedNickname);
        oprot.WriteFieldEnd();
      }
      if (__isset.needBirthdate) {
        field.Name = "needBirthdate";
        field.Type = Thrift.Protocol.TType.Bool;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(NeedBirthdate);
        oprot.WriteFieldEnd();
      }
      // Reference fields need both the flag and a non-null value. A flagged null is silently left
      // out rather than written as an empty string.
      if (Email != null && __isset.email) {
        field.Name = "email";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Email);
        oprot.WriteFieldEnd();
      }
      if (Nickname != null && __isset.nickname) {
        field.Name = "nickname";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Nickname);
        oprot.WriteFieldEnd();
      }
      if (FirstName != null && __isset.firstName) {
        field.Name = "firstName";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(FirstName);
        oprot.WriteFieldEnd();
      }
      if (LastName != null && __isset.lastName) {
        field.Name = "lastName";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(LastName);
        oprot.WriteFieldEnd();
      }
      // The enum is sent as its underlying integer, mirroring the cast in Read, so unnamed numeric
      // values pass through unchanged.
      if (__isset.sex) {
        field.Name = "sex";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)Sex);
        oprot.WriteFieldEnd();
      }
      if (City != null && __isset.city) {
        field.Name = "city";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(City);
        oprot.WriteFieldEnd();
      }
      if (AvatarOriginalImageUrl != null && __isset.avatarOriginalImageUrl) {
        field.Name = "avatarOriginalImageUrl";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(AvatarOriginalImageUrl);
        oprot.WriteFieldEnd();
      }
      if (AvatarSmallImageUrl != null && __isset.avatarSmallImageUrl) {
        field.Name = "avatarSmallImageUrl";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(AvatarSmallImageUrl);
        oprot.WriteFieldEnd();
      }
      if (BirthDate != null && __isset.birthDate) {
        field.Name = "birthDate";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(BirthDate);
        oprot.WriteFieldEnd();
      }
      // The nested struct writes its own begin, fields, stop and end between this field's begin
      // and end.
      if ((CurrentLevel != null) && __isset.currentLevel) {
        field.Name = "currentLevel";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 13;
        oprot.WriteFieldBegin(field);
        CurrentLevel.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if ((NextLevel != null) && __isset.nextLevel) {
        field.Name = "nextLevel";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 14;
        oprot.WriteFieldBegin(field);
        NextLevel.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.currentScore) {
        field.Name = "currentScore";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 15;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(CurrentScore);
        oprot.WriteFieldEnd();
      }
      if (__isset.currentBadgeId) {
        field.Name = "currentBadgeId";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 16;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(CurrentBadgeId);
        oprot.WriteFieldEnd();
      }
      if (__isset.currentSkinId) {
        field.Name = "currentSkinId";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 17;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(CurrentSkinId);
        oprot.WriteFieldEnd();
      }
      if (Badges != null && __isset.badges) {
        field.Name = "badges";
        field.Type = Thrift.Protocol.TType.Set;
        field.ID = 18;
        oprot.WriteFieldBegin(field);
        {
          // The set header records the element type and the current Count before iterating.
          // Changing the set during this loop would make the header and the payload disagree.
          oprot.WriteSetBegin(new Thrift.Protocol.TSet(Thrift.Protocol.TType.Struct, Badges.Count));
          foreach (global::EvdaLor.API.Identity _iter29 in Badges)
          {
            _iter29.Write(oprot);
          }
          oprot.WriteSetEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (Skins != null && __isset.skins) {
        field.Name = "skins";
        field.Type = Thrift.Protocol.TType.Set;
        field.ID = 19;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteSetBegin(new Thrift.Protocol.TSet(Thrift.Protocol.TType.Struct, Skins.Count));
          foreach (global::EvdaLor.API.Identity _iter30 in Skins)
          {
            _iter30.Write(oprot);
          }
          oprot.WriteSetEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.isActive) {
        field.Name = "isActive";
        field.Type = Thrift.Protocol.TType.Bool;
        field.ID = 20;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(IsActive);
        oprot.WriteFieldEnd();
      }
      if (LoginTypes != null && __isset.loginTypes) {
        field.Name = "loginTypes";
        field.Type = Thrift.Protocol.TType.Set;
        field.ID = 21;
        oprot.WriteFieldBegin(field);
        {
          // Login types are declared as I32 elements, which is the type Read expects when it casts
          // them back.
          oprot.WriteSetBegin(new Thrift.Protocol.TSet(Thrift.Protocol.TType.I32, LoginTypes.Count));
          foreach (global::EvdaLor.API.LoginType _iter31 in LoginTypes)
          {
            oprot.WriteI32((int)_iter31);
          }
          oprot.WriteSetEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Without the stop marker, a reader would try to read the next bytes as another field
      // header.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Value equality that ignores the backing value of any unset field. Two profiles that both
    /// leave UserId unset compare equal even if their private _userId values differ.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as MyProfile;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // For each field the flags must agree first. Values are compared only when both are set. For
      // example, A with Email set to "x" and B with Email unset are unequal, while A and B both
      // with Email unset are equal whatever their stored strings. The three sets are compared with
      // TCollections.Equals rather than by reference.
      return ((__isset.userId == other.__isset.userId) && ((!__isset.userId) || (global::System.Object.Equals(UserId, other.UserId))))
        && ((__isset.needNickname == other.__isset.needNickname) && ((!__isset.needNickname) || (global::System.Object.Equals(NeedNickname, other.NeedNickname))))
        && ((__isset.needBirthdate == other.__isset.needBirthdate) && ((!__isset.needBirthdate) || (global::System.Object.Equals(NeedBirthdate, other.NeedBirthdate))))
        && ((__isset.email == other.__isset.email) && ((!__isset.email) || (global::System.Object.Equals(Email, other.Email))))
        && ((__isset.nickname == other.__isset.nickname) && ((!__isset.nickname) || (global::System.Object.Equals(Nickname, other.Nickname))))
        && ((__isset.firstName == other.__isset.firstName) && ((!__isset.firstName) || (global::System.Object.Equals(FirstName, other.FirstName))))
        && ((__isset.lastName == other.__isset.lastName) && ((!__isset.lastName) || (global::System.Object.Equals(LastName, other.LastName))))
        && ((__isset.sex == other.__isset.sex) && ((!__isset.sex) || (global::System.Object.Equals(Sex, other.Sex))))
        && ((__isset.city == other.__isset.city) && ((!__isset.city) || (global::System.Object.Equals(City, other.City))))
        && ((__isset.avatarOriginalImageUrl == other.__isset.avatarOriginalImageUrl) && ((!__isset.avatarOriginalImageUrl) || (global::System.Object.Equals(AvatarOriginalImageUrl, other.AvatarOriginalImageUrl))))
        && ((__isset.avatarSmallImageUrl == other.__isset.avatarSmallImageUrl) && ((!__isset.avatarSmallImageUrl) || (global::System.Object.Equals(AvatarSmallImageUrl, other.AvatarSmallImageUrl))))
        && ((__isset.birthDate == other.__isset.birthDate) && ((!__isset.birthDate) || (global::System.Object.Equals(BirthDate, other.BirthDate))))
        && ((__isset.currentLevel == other.__isset.currentLevel) && ((!__isset.currentLevel) || (global::System.Object.Equals(CurrentLevel, other.CurrentLevel))))
        && ((__isset.nextLevel == other.__isset.nextLevel) && ((!__isset.nextLevel) || (global::System.Object.Equals(NextLevel, other.NextLevel))))
        && ((__isset.currentScore == other.__isset.currentScore) && ((!__isset.currentScore) || (global::System.Object.Equals(CurrentScore, other.CurrentScore))))
        && ((__isset.currentBadgeId == other.__isset.currentBadgeId) && ((!__isset.currentBadgeId) || (global::System.Object.Equals(CurrentBadgeId, other.CurrentBadgeId))))
        && ((__isset.currentSkinId == other.__isset.currentSkinId) && ((!__isset.currentSkinId) || (global::System.Object.Equals(CurrentSkinId, other.CurrentSkinId))))
        && ((__isset.badges == other.__isset.badges) && ((!__isset.badges) || (Thrift.Collections.TCollections.Equals(Badges, other.Badges))))
        && ((__isset.skins == other.__isset.skins) && ((!__isset.skins) || (Thrift.Collections.TCollections.Equals(Skins, other.Skins))))
        && ((__isset.isActive == other.__isset.isActive) && ((!__isset.isActive) || (global::System.Object.Equals(IsActive, other.IsActive))))
        && ((__isset.loginTypes == other.__isset.loginTypes) && ((!__isset.loginTypes) || (Thrift.Collections.TCollections.Equals(LoginTypes, other.LoginTypes))));
    }

    /// <summary>
    /// Builds the hash to agree with Equals by feeding 0 for every unset field, so objects that
    /// Equals treats as equal receive the same hash.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      // Multiplying by 397 overflows quickly on a large profile, and unchecked makes it wrap
      // instead of throwing, even in a checked build.
      unchecked {
        // Fields are mixed in declaration order, so the same values in different fields give
        // different hashes. With only UserId = 5 set, this step gives 0 * 397 ^ 5 = 5, and each of
        // the remaining 20 steps multiplies by 397 and XORs in 0.
        hashcode = (hashcode * 397) ^ ((__isset.userId) ? UserId.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.needNickname) ? NeedNickname.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.needBirthdate) ? NeedBirthdate.GetHashCode() : 0);
        // A flagged null contributes 0, which is the same as an unset field, even though Equals
        // can tell those two cases apart.
        hashcode = (hashcode * 397) ^ (((__isset.email) && (Email != null)) ? Email.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ (((__isset.nickname) && (Nickname != null)) ? Nickname.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ (((__isset.firstName) && (FirstName != null)) ? FirstName.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ (((__isset.lastName) && (LastName != null)) ? LastName.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.sex) ? Sex.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ (((__isset.city) && (City != null)) ? City.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ (((__isset.avatarOriginalImageUrl) && (AvatarOriginalImageUrl != null)) ? AvatarOriginalImageUrl.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ (((__isset.avatarSmallImageUrl) && (AvatarSmallImageUrl != null)) ? AvatarSmallImageUrl.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ (((__isset.birthDate) && (BirthDate != null)) ? BirthDate.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ (((__isset.currentLevel) && (CurrentLevel != null)) ? CurrentLevel.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ (((__isset.nextLevel) && (NextLevel != null)) ? NextLevel.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.currentScore) ? CurrentScore.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.currentBadgeId) ? CurrentBadgeId.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.currentSkinId) ? CurrentSkinId.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ (((__isset.badges) && (Badges != null)) ? Thrift.Collections.TCollections.GetHashCode(Badges) : 0);
        hashcode = (hashcode * 397) ^ (((__isset.skins) && (Skins != null)) ? Thrift.Collections.TCollections.GetHashCode(Skins) : 0);
        hashcode = (hashcode * 397) ^ ((__isset.isActive) ? IsActive.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ (((__isset.loginTypes) && (LoginTypes != null)) ? Thrift.Collections.TCollections.GetHashCode(LoginTypes) : 0);
      }
      return hashcode;
    }

    /// <summary>
    /// Produces a debug string of only the present fields, in ID order, skipping flagged nulls.
    /// With only UserId = 5 and IsActive = true set, it returns "MyProfile(UserId: 5, IsActive:
    /// True)".
    /// </summary>
    public override string ToString()
    {
      var tmp32 = new System.Text.StringBuilder("MyProfile(");
      // Tracks whether any entry has been written yet, so a ", " separator goes only between
      // entries. With no fields present, the result is "MyProfile()".
      bool __first = true;
      if (__isset.userId) {
        if(!__first) { tmp32.Append(", "); }
        __first = false;
        tmp32.Append("UserId: ");
        tmp32.Append(UserId);
      }
      if (__isset.needNickname) {
        if(!__first) { tmp32.Append(", "); }
        __first = false;
        tmp32.Append("NeedNickname: ");
        tmp32.Append(NeedNickname);
      }
      if (__isset.needBirthdate) {
        if(!__first) { tmp32.Append(", "); }
        __first = false;
        tmp32.Append("NeedBirthdate: ");
        tmp32.Append(NeedBirthdate);
      }
      if (Email != null && __isset.email) {
        if(!__first) { tmp32.Append(", "); }
        __first = false;
        tmp32.Append("Email: ");
        tmp32.Append(Email);
      }
      if (Nickname != null && __isset.nickname) {
        if(!__first) { tmp32.Append(", "); }
        __first = false;
        tmp32.Append("Nickname: ");
        tmp32.Append(Nickname);
      }
      if (FirstName != null && __isset.firstName) {
        if(!__first) { tmp32.Append(", "); }
        __first = false;
        tmp32.Append("FirstName: ");
        tmp32.Append(FirstName);
      }
      if (LastName != null && __isset.lastName) {
        if(!__first) { tmp32.Append(", "); }
        __first = false;
        tmp32.Append("LastName: ");
        tmp32.Append(LastName);
      }
      if (__isset.sex) {
        if(!__first) { tmp32.Append(", "); }
        __first = false;
        tmp32.Append("Sex: ");
        tmp32.Append(Sex);
      }
      if (City != null && __isset.city) {
        if(!__first) { tmp32.Append(", "); }
        __first = false;
        tmp32.Append("City: ");
        tmp32.Append(City);
      }
      if (AvatarOriginalImageUrl != null && __isset.avatarOriginalImageUrl) {
        if(!__first) { tmp32.Append(", "); }
        __first = false;
        tmp32.Append("AvatarOriginalImageUrl: ");
        tmp32.Append(AvatarOriginalImageUrl);
      }
      if (AvatarSmallImageUrl != null && __isset.avatarSmallImageUrl) {
        if(!__first) { tmp32.Append(", "); }
        __first = false;
        tmp32.Append("AvatarSmallImageUrl: ");
        tmp32.Append(AvatarSmallImageUrl);
      }
      if (BirthDate != null && __isset.birthDate) {
        if(!__first) { tmp32.Append(", "); }
        __first = false;
        tmp32.Append("BirthDate: ");
        tmp32.Append(BirthDate);
      }
      if (CurrentLevel != null && __isset.currentLevel) {
        if(!__first) { tmp32.Append(", "); }
        __first = false;
        tmp32.Append("CurrentLevel: ");
        // The nested UserLevel is appended through its own ToString, so its text appears inline.
        tmp32.Append(CurrentLevel);
      }
      if (NextLevel != null && __isset.nextLevel) {
        if(!__first) { tmp32.Append(", "); }
        __first = false;
        tmp32.Append("NextLevel: ");
        tmp32.Append(NextLevel);
      }
      if (__isset.currentScore) {
        if(!__first) { tmp32.Append(", "); }
        __first = false;
        tmp32.Append("CurrentScore: ");
        tmp32.Append(CurrentScore);
      }
      if (__isset.currentBadgeId) {
        if(!__first) { tmp32.Append(", "); }
        __first = false;
        tmp32.Append("CurrentBadgeId: ");
        tmp32.Append(CurrentBadgeId);
      }
      if (__isset.currentSkinId) {
        if(!__first) { tmp32.Append(", "); }
        __first = false;
        tmp32.Append("CurrentSkinId: ");
        tmp32.Append(CurrentSkinId);
      }
      if (Badges != null && __isset.badges) {
        if(!__first) { tmp32.Append(", "); }
        __first = false;
        tmp32.Append("Badges: ");
        // Sets are appended through their own ToString, so the text shown for Badges, Skins and
        // LoginTypes depends on that collection type.
        tmp32.Append(Badges);
      }
      if (Skins != null && __isset.skins) {
        if(!__first) { tmp32.Append(", "); }
        __first = false;
        tmp32.Append("Skins: ");
        tmp32.Append(Skins);
      }
      if (__isset.isActive) {
        if(!__first) { tmp32.Append(", "); }
        __first = false;
        tmp32.Append("IsActive: ");
        tmp32.Append(IsActive);
      }
      if (LoginTypes != null && __isset.loginTypes) {
        if(!__first) { tmp32.Append(", "); }
        __first = false;
        tmp32.Append("LoginTypes: ");
        tmp32.Append(LoginTypes);
      }
      // The closing parenthesis is appended unconditionally, after every field check has run.
      tmp32.Append(")");
      return tmp32.ToString();
    }
  }

}
