/*
 * Builds a modal Yes/No/Cancel question entirely in its constructor. Each button carries its own
 * DialogResult, so when the box is shown with ShowDialog a click closes it and returns that
 * result. Enter answers Yes and Esc answers Cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZALRINIA.Aplikacija.BATApp.Controls
{
    /// <summary>
    /// Question box with Yes, No and Cancel (used to ask whether to save before closing).
    /// </summary>
    public class CustomMessageBox : Form
    {
        private Label lblText;
        private FlowLayoutPanel flowButtons;
        private Button btnYes;
        private Button btnNo;
        private Button btnCancel;

        public CustomMessageBox(string text)
        {
            lblText = new Label();
            flowButtons = new FlowLayoutPanel();
            btnYes = new Button();
            btnNo = new Button();
            btnCancel = new Button();

            lblText.Dock = DockStyle.Fill;
            lblText.TextAlign = ContentAlignment.MiddleCenter;
            lblText.Text = text;
            lblText.Name = "lblText";

            flowButtons.Dock = DockStyle.Bottom;
            flowButtons.Height = 40;
            // With right-to-left flow, the first button added sits at the right edge, so adding
            // Cancel, No and Yes in that order shows Yes, No, Cancel from left to right.
            flowButtons.FlowDirection = FlowDirection.RightToLeft;

            btnCancel.Text = "Cancel";
            btnCancel.Name = "btnCancel";
            // A DialogResult set on the button both closes the modal form and becomes its result,
            // so no click handlers are needed.
            btnCancel.DialogResult = DialogResult.Cancel;
            btnNo.Text = "No";
            btnNo.Name = "btnNo";
            btnNo.DialogResult = DialogResult.No;
            btnYes.Text = "Yes";
            btnYes.Name = "btnYes";
            btnYes.DialogResult = DialogResult.Yes;
            flowButtons.Controls.Add(btnCancel);
            flowButtons.Controls.Add(btnNo);
            flowButtons.Controls.Add(btnYes);

            // WinForms docks the controls from the last added back to the first, so the bottom
            // strip takes its 40 px before the Fill label takes the rest; with the two Add calls
            // swapped, the label would run under the buttons.
            Controls.Add(lblText);
            Controls.Add(flowButtons);

            AcceptButton = btnYes;
            CancelButton = btnCancel;
            ClientSize = new Size(400, 150);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "DV-B Win";
            Name = "CustomMessageBox";
        }
    }
}
