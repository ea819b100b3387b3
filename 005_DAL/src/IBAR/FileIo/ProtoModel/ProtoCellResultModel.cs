/*
 * Protobuf contract for one cell's measurement: cell number, voltage and resistance. The
 * constructor and GetModel copy these three values to and from the CommonLayer CellResultmodel.
 */
using ProtoBuf;

namespace ZALRINIA.DAL.IBAR.FileIo.ProtoModel {
  [ProtoContract]
  public class ProtoCellResultModel {
    /// <summary>
    /// Tag numbers identify fields inside saved files, so changing a tag stops older files from
    /// reading back correctly.
    /// </summary>
    [ProtoMember(1)]
    public int CellNo { get; set; }
    [ProtoMember(2)]
    public double VoltageValue { get; set; }
    [ProtoMember(3)]
    public double ResistanceValue { get; set; }

    public ProtoCellResultModel() {
    }

    public ProtoCellResultModel(global::CommonLayer.IBAR.Result.CellResultmodel model) {
      CellNo = model.CellNo;
      VoltageValue = model.VoltageValue;
      ResistanceValue = model.ResistanceValue;
    }

    public global::CommonLayer.IBAR.Result.CellResultmodel GetModel() {
      return new global::CommonLayer.IBAR.Result.CellResultmodel {
        CellNo = this.CellNo,
        ResistanceValue = this.ResistanceValue,
        VoltageValue = this.VoltageValue
      };
    }
  }
}
