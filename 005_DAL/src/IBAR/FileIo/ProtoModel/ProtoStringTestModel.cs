/*
 * Protobuf contract for one string test. It carries the test number, date and mode, the resistance
 * warning and end limits, reference and average values for resistance and voltage, and the
 * per-cell results. The constructor copies a CommonLayer StringTestModel and converts each cell
 * result, and GetModel builds a new StringTestModel from the stored values. WarningLimit and
 * EndLimit hold the model's ResistanceWarningLimit and ResistanceEndLimit, so the names in the
 * file differ from the names in the model.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ZALRINIA.DAL.IBAR.FileIo.ProtoModel {
  [ProtoContract]
  public class ProtoStringTestModel {
    [ProtoMember(1)]
    public int TestNo { get; set; }
    [ProtoMember(2)]
    public DateTime Date { get; set; }
    /// <summary>
    /// The enum is stored by its numeric value, so renumbering TestTypeEnum members changes how
    /// existing files read back.
    /// </summary>
    [ProtoMember(3)]
    public CommonLayer.IBAR.Enums.TestTypeEnum TestMode { get; set; }
    [ProtoMember(4)]
    public double WarningLimit { get; set; }
    [ProtoMember(5)]
    public double EndLimit { get; set; }
    [ProtoMember(6)]
    public List<ProtoCellResultModel> CellResults { get; set; }
    [ProtoMember(7)]
    public double ResistanceReferenceValue { get; set; }
    [ProtoMember(8)]
    public double VoltageReferenceValue { get; set; }
    [ProtoMember(9)]
    public double ResistanceAverageValue { get; set; }
    [ProtoMember(10)]
    public double VoltageAverageValue { get; set; }

    public ProtoStringTestModel() {
    }

    public ProtoStringTestModel(global::CommonLayer.IBAR.Result.StringTestModel model) {
      TestNo = model.TestNo;
      Date = model.Date;
      TestMode = model.TestMode;
      WarningLimit = model.ResistanceWarningLimit;
      EndLimit = model.ResistanceEndLimit;
      ResistanceAverageValue = model.ResistanceAverageValue;
      ResistanceReferenceValue = model.ResistanceReferenceValue;
      VoltageAverageValue = model.VoltageAverageValue;
      VoltageReferenceValue = model.VoltageReferenceValue;
      CellResults = new List<ProtoCellResultModel>();
      // The source model's CellResults must not be null, or this loop throws.
      foreach(global::CommonLayer.IBAR.Result.CellResultmodel cellResult in model.CellResults) {
        CellResults.Add(new ProtoCellResultModel(cellResult));
      }
    }

    public global::CommonLayer.IBAR.Result.StringTestModel GetModel() {
      global::CommonLayer.IBAR.Result.StringTestModel ret = new global::CommonLayer.IBAR.Result.StringTestModel {
        Date=Date,
        ResistanceEndLimit=EndLimit,
        TestMode=TestMode,
        TestNo=TestNo,
        ResistanceWarningLimit=WarningLimit,
        ResistanceReferenceValue=ResistanceReferenceValue,
        VoltageReferenceValue=VoltageReferenceValue,
        ResistanceAverageValue=ResistanceAverageValue,
        VoltageAverageValue=VoltageAverageValue,
        CellResults = new List<global::CommonLayer.IBAR.Result.CellResultmodel>()
      };
      // A test saved with no cells reads back with CellResults null. This check yields an empty
      // list instead, as Convert does for the tests.
      if (CellResults != null) {
        foreach(ProtoCellResultModel cellResult in CellResults) {
          ret.CellResults.Add(cellResult.GetModel());
        }
      }
      return ret;
    }
  }
}
