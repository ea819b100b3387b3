/*
 * Event arguments that carry a CloseResult outcome together with the Windows Forms CloseReason for
 * a viewer being closed.
 */
using System;
using System.Windows.Forms;

namespace ZALRINIA.Aplikacija.BATApp.Args
{
    public class ViewerCloseArgs : EventArgs
    {
        public CloseResult _result { get; set; }
        public CloseReason _reason { get; set; }

       
    }
    
}
