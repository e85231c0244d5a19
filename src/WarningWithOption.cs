/*
 * A warning with a "Do not show this warning again" box. OK with the box checked stores true under
 * the setting name given, so the caller shows the warning no more.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BrateTro.WinRoboCopy.Classes;

namespace BrateTro.WinRoboCopy {
	public class WarningWithOption : Form {

		private readonly string _settingName;
		private Label messageLabel;
		private CheckBox doNotShowCheckBox;
		private Button okButton;
		private Button cancelButton;

		/// <summary>
		/// Title and message only fill the caption and label; the setting name is used solely when
		/// OK is clicked.
		/// </summary>
		public WarningWithOption(string title, string message, string settingName) {
			InitializeComponent();
			Text = title;
			messageLabel.Text = message;
			_settingName = settingName;
		}

		/// <summary>
		/// Enter also reaches this handler through AcceptButton. An unchecked box, Cancel or Esc
		/// stores nothing, so the setting is never written false here.
		/// </summary>
		private void OkButtonClick(object sender, EventArgs e) {
			if (doNotShowCheckBox.Checked) {
				Utility.SetRegSetting(_settingName, true);
			}
		}

		private void InitializeComponent() {
			messageLabel = new Label();
			doNotShowCheckBox = new CheckBox();
			okButton = new Button();
			cancelButton = new Button();
			SuspendLayout();
			// messageLabel
			messageLabel.Location = new Point(12, 12);
			messageLabel.Name = "messageLabel";
			messageLabel.Size = new Size(460, 120);
			messageLabel.TabIndex = 0;
			// doNotShowCheckBox
			doNotShowCheckBox.AutoSize = true;
			doNotShowCheckBox.Location = new Point(12, 144);
			doNotShowCheckBox.Name = "doNotShowCheckBox";
			doNotShowCheckBox.TabIndex = 1;
			doNotShowCheckBox.Text = "Do not show this warning again";
			// okButton
			okButton.DialogResult = DialogResult.OK;
			okButton.Location = new Point(316, 170);
			okButton.Name = "okButton";
			okButton.Size = new Size(75, 23);
			okButton.TabIndex = 2;
			okButton.Text = "OK";
			okButton.Click += OkButtonClick;
			// cancelButton
			cancelButton.DialogResult = DialogResult.Cancel;
			cancelButton.Location = new Point(397, 170);
			cancelButton.Name = "cancelButton";
			cancelButton.Size = new Size(75, 23);
			cancelButton.TabIndex = 3;
			cancelButton.Text = "Cancel";
			// WarningWithOption
			AcceptButton = okButton;
			CancelButton = cancelButton;
			ClientSize = new Size(484, 205);
			Controls.Add(messageLabel);
			Controls.Add(doNotShowCheckBox);
			Controls.Add(okButton);
			Controls.Add(cancelButton);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "WarningWithOption";
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
