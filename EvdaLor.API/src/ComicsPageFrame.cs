/*
 * ComicsPageFrame holds a page number, a frame number and a rectangle given as X, Y, width and
 * height in doubles, and moves them to and from a Thrift protocol. Each property setter also
 * raises a matching flag in __isset. Write emits only flagged fields. Read assigns through the
 * properties, so every field it recognizes becomes flagged. Equals, GetHashCode and ToString
 * consider only flagged fields, so an instance carries whether each field is present as well as
 * its value.
 */
using System;
using System.Runtime.Serialization;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace EvdaLor.API
{
  [DataContract]
  public class ComicsPageFrame : TBase
  {
    /// <summary>
    /// The backing fields start at zero. Writing them directly bypasses the presence flags, so
    /// Write, Equals and ToString would not see the change.
    /// </summary>
    private int _pageNumber;
    private int _frameNumber;
    private double _coordX;
    private double _coordY;
    private double _width;
    private double _height;

    /// <summary>
    /// Assigning any value, including 0, marks the field present. The property cannot clear the
    /// flag; to drop the field, set __isset.pageNumber to false.
    /// </summary>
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

    public int FrameNumber
    {
      get
      {
        return _frameNumber;
      }
      set
      {
        __isset.frameNumber = true;
        this._frameNumber = value;
      }
    }

    public double CoordX
    {
      get
      {
        return _coordX;
      }
      set
      {
        __isset.coordX = true;
        this._coordX = value;
      }
    }

    public double CoordY
    {
      get
      {
        return _coordY;
      }
      set
      {
        __isset.coordY = true;
        this._coordY = value;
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


    /// <summary>
    /// This is a public field rather than a property, so callers can change a flag in place, for
    /// example frame.__isset.width = false, without copying the struct.
    /// </summary>
    public Isset __isset;
    [DataContract]
    public struct Isset {
      public bool pageNumber;
      public bool frameNumber;
      public bool coordX;
      public bool coordY;
      public bool width;
      public bool height;
    }

    /// <summary>
    /// A new instance has every flag false, so Write emits only the stop marker and ToString
    /// returns "ComicsPageFrame()".
    /// </summary>
    public ComicsPageFrame() {
    }

    /// <summary>
    /// Reads field headers until the Stop marker and dispatches on the numeric ID. An ID from 1 to
    /// 6 with an unexpected wire type is skipped rather than raising, and so is any unknown ID.
    /// Fields absent from the stream keep their current values and flags, because nothing is reset
    /// first. For example, a stream holding only ID 2 as I32 5 sets FrameNumber to 5 and flags it,
    /// leaving the other five fields as they were.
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
            if (field.Type == TType.I32) {
              PageNumber = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              FrameNumber = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Double) {
              CoordX = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Double) {
              CoordY = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.Double) {
              Width = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.Double) {
              Height = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // This runs for read and skipped fields alike, keeping the protocol's field bracketing
        // balanced.
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// The IDs and wire types written here must match the cases in Read, or a reader will skip the
    /// field. One TField instance is reused, with its name, type and ID overwritten before each
    /// field.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("ComicsPageFrame");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.pageNumber) {
        field.Name = "pageNumber";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(PageNumber);
        oprot.WriteFieldEnd();
      }
      if (__isset.frameNumber) {
        field.Name = "frameNumber";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(FrameNumber);
        oprot.WriteFieldEnd();
      }
      if (__isset.coordX) {
        field.Name = "coordX";
        field.Type = TType.Double;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(CoordX);
        oprot.WriteFieldEnd();
      }
      if (__isset.coordY) {
        field.Name = "coordY";
        field.Type = TType.Double;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(CoordY);
        oprot.WriteFieldEnd();
      }
      if (__isset.width) {
        field.Name = "width";
        field.Type = TType.Double;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(Width);
        oprot.WriteFieldEnd();
      }
      if (__isset.height) {
        field.Name = "height";
        field.Type = TType.Double;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(Height);
        oprot.WriteFieldEnd();
      }
      // The stop marker ends the loop in Read; without it a reader would keep consuming bytes as
      // field headers.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Two instances are equal when each field has the same flag in both and, where flagged, the
    /// same value; stored values of unflagged fields are ignored. Setting PageNumber to 0 makes an
    /// instance differ from a new one, although both read 0. Doubles go through Object.Equals, so
    /// NaN equals NaN here.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as ComicsPageFrame;
      if (other == null) {
        return false;
      }
      if (ReferenceEquals(this, other)) {
        return true;
      }
      return ((__isset.pageNumber == other.__isset.pageNumber) && ((!__isset.pageNumber) || (global::System.Object.Equals(PageNumber, other.PageNumber))))
        && ((__isset.frameNumber == other.__isset.frameNumber) && ((!__isset.frameNumber) || (global::System.Object.Equals(FrameNumber, other.FrameNumber))))
        && ((__isset.coordX == other.__isset.coordX) && ((!__isset.coordX) || (global::System.Object.Equals(CoordX, other.CoordX))))
        && ((__isset.coordY == other.__isset.coordY) && ((!__isset.coordY) || (global::System.Object.Equals(CoordY, other.CoordY))))
        && ((__isset.width == other.__isset.width) && ((!__isset.width) || (global::System.Object.Equals(Width, other.Width))))
        && ((__isset.height == other.__isset.height) && ((!__isset.height) || (global::System.Object.Equals(Height, other.Height))));
    }

    /// <summary>
    /// Folds the fields in order, multiplying by 397 and XORing each contribution. Unflagged fields
    /// contribute 0, matching Equals, which ignores them. The unchecked block lets the
    /// multiplication wrap instead of throwing. With only PageNumber = 1 set, the value is 1 after
    /// the first step, then is multiplied by 397 five more times with wraparound.
    /// </summary>
    public override int GetHashCode() {
      unchecked {
        int hashcode = 0;
        hashcode = (hashcode * 397) ^ ((!__isset.pageNumber) ? (0) : PageNumber.GetHashCode());
        hashcode = (hashcode * 397) ^ ((!__isset.frameNumber) ? (0) : FrameNumber.GetHashCode());
        hashcode = (hashcode * 397) ^ ((!__isset.coordX) ? (0) : CoordX.GetHashCode());
        hashcode = (hashcode * 397) ^ ((!__isset.coordY) ? (0) : CoordY.GetHashCode());
        hashcode = (hashcode * 397) ^ ((!__isset.width) ? (0) : Width.GetHashCode());
        hashcode = (hashcode * 397) ^ ((!__isset.height) ? (0) : Height.GetHashCode());
        return hashcode;
      }
    }

    /// <summary>
    /// Lists only flagged fields, in ID order, separated by ", ". tmp23 stays true until the first
    /// field is written, which suppresses the leading separator. With PageNumber 2 and Width 1.5
    /// set, the result is "ComicsPageFrame(PageNumber: 2, Width: 1.5)"; doubles are formatted with
    /// the current culture.
    /// </summary>
    public override string ToString() {
      var tmp22 = new System.Text.StringBuilder("ComicsPageFrame(");
      bool tmp23 = true;
      if (__isset.pageNumber) {
        if(!tmp23) { tmp22.Append(", "); }
        tmp23 = false;
        tmp22.Append("PageNumber: ");
        tmp22.Append(PageNumber);
      }
      if (__isset.frameNumber) {
        if(!tmp23) { tmp22.Append(", "); }
        tmp23 = false;
        tmp22.Append("FrameNumber: ");
        tmp22.Append(FrameNumber);
      }
      if (__isset.coordX) {
        if(!tmp23) { tmp22.Append(", "); }
        tmp23 = false;
        tmp22.Append("CoordX: ");
        tmp22.Append(CoordX);
      }
      if (__isset.coordY) {
        if(!tmp23) { tmp22.Append(", "); }
        tmp23 = false;
        tmp22.Append("CoordY: ");
        tmp22.Append(CoordY);
      }
      if (__isset.width) {
        if(!tmp23) { tmp22.Append(", "); }
        tmp23 = false;
        tmp22.Append("Width: ");
        tmp22.Append(Width);
      }
      if (__isset.height) {
        if(!tmp23) { tmp22.Append(", "); }
        tmp23 = false;
        tmp22.Append("Height: ");
        tmp22.Append(Height);
      }
      tmp22.Append(")");
      return tmp22.ToString();
    }
  }

}
