/*
 * Event handler delegate that receives a sender and DriveDetectorEventArgs.
 */
using System.Windows.Forms;
using ZALRINIA.BLL.DataObjects;

namespace ZALRINIA.Aplikacija
{
    public delegate void DriveDetectorEventHandler(object sender, DriveDetectorEventArgs e);
}
