/*
 * Saves and loads a ResultModel by handing it to the data layer's ProtoResultModel, which does the
 * serialization to and from a file path. Seed builds a sample ResultModel in memory with fixed
 * values, so no file or device is needed.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

using CommonLayer.IBAR.Result;

namespace ZALRINIA.BLL.FileIo.Ibar
{
    public class FileIoManager
    {
        public void Save(ResultModel model, string path)
        {
            // The model is wrapped in a ProtoResultModel before writing, and the path is passed on
            // as given.
            ZALRINIA.DAL.IBAR.FileIo.ProtoModel.ProtoResultModel @pro = new ZALRINIA.DAL.IBAR.FileIo.ProtoModel.ProtoResultModel(model);
            @pro.Serialize(path);
        }

        public ResultModel Open(string path)
        {
            ZALRINIA.DAL.IBAR.FileIo.ProtoModel.ProtoResultModel @pro = new ZALRINIA.DAL.IBAR.FileIo.ProtoModel.ProtoResultModel();
            // Deserialize on a freshly built ProtoResultModel returns the ResultModel read from
            // the path.
            return @pro.Deserialize(path);
        }
    }

    public class Seed
    {
        public ResultModel CreateModel()
        {
            ResultModel model = new ResultModel()
            {
                StringNo = 1,
                Tests = new List<StringTestModel>()
            };
            // This single list instance is assigned to all 20 tests, so a change to one test's
            // cells shows in every test.
            List<CellResultmodel> cellResults = new List<CellResultmodel>();
            for (int i = 0; i < 120; i++)
            {
                CellResultmodel cell = new CellResultmodel()
                {
                    CellNo = i,
                    ResistanceValue = 100,
                    VoltageValue = 200,
                };
                cellResults.Add(cell);
            }
            for (int i = 0; i < 20; i++)
            {
                // Each test reads DateTime.Now separately, so the dates can differ slightly
                // between tests.
                StringTestModel test = new StringTestModel()
                {
                    Date = DateTime.Now,
                    TestNo = i,
                    ResistanceEndLimit = 12,
                    TestMode = CommonLayer.IBAR.Enums.TestTypeEnum.VoltageMeasurement,
                    ResistanceWarningLimit = 21,
                    CellResults = cellResults
                };
                model.Tests.Add(test);
            }
            return model;
        }
    }
}
