/*
 * Saves a ResultModel to a protobuf file and loads it back, converting it to and from
 * ProtoResultModel, which does the file and stream work.
 */
using CommonLayer.IBAR.Result;
using ZALRINIA.DAL.IBAR.FileIo.ProtoModel;

namespace ZALRINIA.DAL.IBAR.FileIo {
  public class FileIoManager {
    public void Save(ResultModel model,string path) {
      ProtoResultModel protoModel = new ProtoResultModel(model);
      protoModel.Serialize(path);
    }

    public ResultModel Open(string path) {
      ProtoResultModel protoModel = new ProtoResultModel();
      return protoModel.Deserialize(path);
    }
  }
}
