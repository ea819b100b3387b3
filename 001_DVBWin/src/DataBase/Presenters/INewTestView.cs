/*
 * Shows test settings for a BLU, BVR or BVS device, with one method for each device type.
 */
namespace ZALRINIA.Aplikacija.DataBase.Presenters
{
    public interface INewTestView
    {
        void ShowBLUTestSettings(BLL.Uredjaji.BLU device);
        void ShowBVRTestSettings(BLL.Uredjaji.BVR device);
        void ShowBVSTestSettings(BLL.Uredjaji.BVS device);
    }
}
