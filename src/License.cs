/*
 * The licence terms, shown on the first start by Utility.CheckLicense. Accept closes the dialog
 * with OK, Decline with Cancel.
 */
using System.Drawing;
using System.Windows.Forms;

namespace BrateTro.WinRoboCopy {
	/// <summary>
	/// Has no handlers. The result comes from the buttons' DialogResult: OK on Accept or Enter,
	/// Cancel on Decline, Esc or closing the window.
	/// </summary>
	public class License : Form {

		private TextBox licenseTextBox;
		private Button acceptButton;
		private Button declineButton;

		public License() {
			InitializeComponent();
		}

		private void InitializeComponent() {
			licenseTextBox = new TextBox();
			acceptButton = new Button();
			declineButton = new Button();
			SuspendLayout();
			// licenseTextBox
			licenseTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			licenseTextBox.Location = new Point(12, 12);
			licenseTextBox.Multiline = true;
			licenseTextBox.Name = "licenseTextBox";
			licenseTextBox.ReadOnly = true;
			licenseTextBox.ScrollBars = ScrollBars.Vertical;
			licenseTextBox.Size = new Size(460, 200);
			licenseTextBox.TabIndex = 0;
			licenseTextBox.Text = "WinRoboCopy Licence\r\n\r\n" +
				"WinRoboCopy is a front end for robocopy. It is provided \"as is\", without warranty of any kind, " +
				"express or implied. In no event shall the authors be liable for any claim, damages or other " +
				"liability arising from the use of WinRoboCopy, including lost or overwritten files.\r\n\r\n" +
				"robocopy options such as /MIR and /PURGE delete files. Check every RoboJob before you run it.\r\n\r\n" +
				"Click Accept to accept these terms, or Decline to close WinRoboCopy.";
			// acceptButton
			acceptButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			acceptButton.DialogResult = DialogResult.OK;
			acceptButton.Location = new Point(316, 224);
			acceptButton.Name = "acceptButton";
			acceptButton.Size = new Size(75, 23);
			acceptButton.TabIndex = 1;
			acceptButton.Text = "Accept";
			// declineButton
			declineButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			declineButton.DialogResult = DialogResult.Cancel;
			declineButton.Location = new Point(397, 224);
			declineButton.Name = "declineButton";
			declineButton.Size = new Size(75, 23);
			declineButton.TabIndex = 2;
			declineButton.Text = "Decline";
			// License
			AcceptButton = acceptButton;
			CancelButton = declineButton;
			ClientSize = new Size(484, 259);
			Controls.Add(licenseTextBox);
			Controls.Add(acceptButton);
			Controls.Add(declineButton);
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "License";
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "WinRoboCopy Licence";
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
