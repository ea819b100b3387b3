/*
 * Shows a message with either an OK button or Yes and No buttons. Each button carries its own
 * DialogResult, so when the window is shown with ShowDialog, a click closes it and hands that
 * answer back to the caller.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZALRINIA.Aplikacija.BATApp
{
    /// <summary>
    /// The application's own message window: a text, an optional notification line under it,
    /// and either an OK button or Yes/No buttons whose answer is left in DialogResult.
    /// </summary>
    public class Message : Form
    {
        private Label lblMessage;
        private Label lblNotification;
        private FlowLayoutPanel flowButtons;
        private Button btnOK;
        private Button btnYes;
        private Button btnNo;

        public Message(string message)
            : this(message, false)
        {
        }

        public Message(string message, bool visible_YesNoButtons)
        {
            InitializeComponent();
            lblMessage.Text = message;
            // Only one set of buttons is visible: OK alone, or Yes with No. AcceptButton stays OK
            // even when OK is hidden.
            btnOK.Visible = !visible_YesNoButtons;
            btnYes.Visible = visible_YesNoButtons;
            btnNo.Visible = visible_YesNoButtons;
        }

        /// <summary>
        /// Shows or hides the notification line with the given text.
        /// </summary>
        public void SetNotificationLabel(bool visible, string text)
        {
            // A hidden label takes no room, so the message label fills that space.
            lblNotification.Visible = visible;
            lblNotification.Text = text;
        }

        /// <summary>
        /// Writes the notification line in a larger, bold font.
        /// </summary>
        public void ChangeFontNotificationlabel()
        {
            // Keeps the label's font family and changes only the size (11 pt) and the style
            // (bold).
            lblNotification.Font = new Font(lblNotification.Font.FontFamily, 11F, FontStyle.Bold);
        }

        private void InitializeComponent()
        {
            lblMessage = new Label();
            lblNotification = new Label();
            flowButtons = new FlowLayoutPanel();
            btnOK = new Button();
            btnYes = new Button();
            btnNo = new Button();

            lblMessage.Dock = DockStyle.Fill;
            lblMessage.TextAlign = ContentAlignment.MiddleCenter;
            lblMessage.Font = new Font("Microsoft Sans Serif", 10F);
            lblMessage.Name = "lblMessage";

            lblNotification.Dock = DockStyle.Bottom;
            lblNotification.Height = 40;
            lblNotification.TextAlign = ContentAlignment.MiddleCenter;
            lblNotification.ForeColor = Color.DimGray;
            lblNotification.Visible = false;
            lblNotification.Name = "lblNotification";

            flowButtons.Dock = DockStyle.Bottom;
            flowButtons.Height = 40;
            flowButtons.FlowDirection = FlowDirection.RightToLeft;
            flowButtons.Name = "flowButtons";

            btnOK.Text = "OK";
            btnOK.Name = "btnOK";
            btnOK.DialogResult = DialogResult.OK;
            btnNo.Text = "No";
            btnNo.Name = "btnNo";
            btnNo.DialogResult = DialogResult.No;
            btnYes.Text = "Yes";
            btnYes.Name = "btnYes";
            btnYes.DialogResult = DialogResult.Yes;
            flowButtons.Controls.Add(btnOK);
            flowButtons.Controls.Add(btnNo);
            flowButtons.Controls.Add(btnYes);

            Controls.Add(lblMessage);
            Controls.Add(lblNotification);
            Controls.Add(flowButtons);

            AcceptButton = btnOK;
            ClientSize = new Size(420, 180);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            TopMost = true;
            Text = "DV-B Win";
            Name = "Message";
        }
    }
}
