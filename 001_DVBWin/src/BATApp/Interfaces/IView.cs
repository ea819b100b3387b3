/*
 * Pairs a battery presenter and view that hold references to each other; BatteryData goes into the
 * presenter only through the write-only Model property, and the view takes settings through
 * SetBatterySettings and gives them back through GetBaterySettings.
 */
using CommonLayer.BVR;

namespace ZALRINIA.Aplikacija.BATApp.Interfaces
{
    public interface IBatteryPresenter
    {
        IBatteryView View { get; set; }
        BatteryData Model { set; }
        void CreateNewBattery();
        void InitializeView();
    }

    public interface IBatteryView
    { 
        IBatteryPresenter Presenter { get; set; }
        BatteryData GetBaterySettings();
        void SetBatterySettings(BatteryData settings);
    }
}
