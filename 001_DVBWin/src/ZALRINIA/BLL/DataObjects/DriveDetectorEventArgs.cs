using System;

namespace ZALRINIA.BLL.DataObjects
{
    /// <summary>
    /// Argumenti dogadjaja detekcije diska (DriveDetectorEventHandler u Eventi.cs).
    /// </summary>
    public class DriveDetectorEventArgs : EventArgs
    {
    }
}
