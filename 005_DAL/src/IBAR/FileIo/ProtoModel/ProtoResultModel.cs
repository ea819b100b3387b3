/*
 * Root protobuf contract for a saved result file, holding the string number, the list of tests and
 * a modification date. The ResultModel constructor converts each test. Serialize writes this
 * object to a file that is created or truncated. Deserialize reads a file and turns it into a
 * ResultModel through Convert.
 */
using System;
using System.Collections.Generic;
using System.IO;
using CommonLayer.IBAR.Result;
using ProtoBuf;

namespace ZALRINIA.DAL.IBAR.FileIo.ProtoModel {
  [ProtoContract]
  public class ProtoResultModel {
    [ProtoMember(1)]
    public int StringNo { get; set; }
    [ProtoMember(2)]
    public List<ProtoStringTestModel> Tests { get; set; }
    [ProtoMember(3)]
    public DateTime ModificationDate { get; set; }

    public ProtoResultModel() {
    }

    public ProtoResultModel(ResultModel model) {
      StringNo = model.StringNo;
      Tests = new List<ProtoStringTestModel>();
      foreach (StringTestModel test in model.Tests) {
        Tests.Add(new ProtoStringTestModel(test));
      }
    }

    public void Serialize(string path) {
      using (var file = File.Create(path)) {
        Serializer.Serialize(file, this);
      }
    }

    /// <summary>
    /// The result comes from the file alone; this instance's own fields are not used.
    /// </summary>
    public ResultModel Deserialize(string path) {
      ProtoResultModel model;
      using (var file = File.OpenRead(path)) {
        model = Serializer.Deserialize<ProtoResultModel>(file);
      }
      return Convert(model);
      
    }

    private ResultModel Convert(ProtoResultModel model) {
      ResultModel ret = new ResultModel {
        StringNo =model.StringNo,
        Tests = new List<StringTestModel>()
      };
      // A list with no tests is written with no entries, and reading it back leaves Tests null,
      // because the parameterless constructor does not create a list. This check turns that case
      // into an empty Tests list.
      if (model.Tests != null) {
        foreach(ProtoStringTestModel test in model.Tests) {
          ret.Tests.Add(test.GetModel());
        }
      }
      return ret;
    }
  }
}
