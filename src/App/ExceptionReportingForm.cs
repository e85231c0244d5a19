/*
 * Shows an unhandled exception: its type, message and stack trace. Send reports it and its inner
 * exceptions through FeatureService.ReportException and says whether that worked.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BrateTro.WinRoboCopy.Classes;

namespace BrateTro.WinRoboCopy.App {
	public class ExceptionReportingForm : Form {

		/// <summary>
		/// Kept so that every click on Send reports the same exception, and Send can be clicked
		/// again after a failure.
		/// </summary>
		private readonly Exception _exception;
		private Label messageLabel;
		private TextBox exceptionTextBox;
		private Label sendResultLabel;
		private Button sendButton;
		private Button closeButton;

		/// <summary>
		/// InitializeComponent must run first because it creates the text box. A null exception
		/// gives an empty box, since the description loop never runs.
		/// </summary>
		public ExceptionReportingForm(Exception exception) {
			InitializeComponent();
			_exception = exception;
			exceptionTextBox.Text = exception.GetExceptionDescription();
		}

		/// <summary>
		/// Errors from the report never leave the handler; the label shows the innermost
		/// exception's message instead.
		/// </summary>
		private void SendButtonClick(object sender, EventArgs e) {
			try {
				FeatureService.ReportException(_exception);
				sendResultLabel.Text = "The exception report was sent. Thank you.";
			} catch (Exception ex) {
				sendResultLabel.Text = string.Format("The exception report could not be sent: {0}", ex.GetBaseException().Message);
			}
		}

		private void CloseButtonClick(object sender, EventArgs e) {
			Close();
		}

		private void InitializeComponent() {
			messageLabel = new Label();
			exceptionTextBox = new TextBox();
			sendResultLabel = new Label();
			sendButton = new Button();
			closeButton = new Button();
			SuspendLayout();
			// messageLabel
			messageLabel.AutoSize = true;
			messageLabel.Location = new Point(12, 9);
			messageLabel.Name = "messageLabel";
			messageLabel.TabIndex = 0;
			messageLabel.Text = "WinRoboCopy has met an unexpected error. Send the report below to help fix it.";
			// exceptionTextBox
			exceptionTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			exceptionTextBox.Location = new Point(12, 30);
			exceptionTextBox.Multiline = true;
			exceptionTextBox.Name = "exceptionTextBox";
			exceptionTextBox.ReadOnly = true;
			exceptionTextBox.ScrollBars = ScrollBars.Both;
			exceptionTextBox.Size = new Size(560, 240);
			exceptionTextBox.TabIndex = 1;
			exceptionTextBox.WordWrap = false;
			// sendResultLabel
			sendResultLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			sendResultLabel.AutoSize = true;
			sendResultLabel.Location = new Point(12, 285);
			sendResultLabel.Name = "sendResultLabel";
			sendResultLabel.TabIndex = 2;
			// sendButton
			sendButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			sendButton.Location = new Point(416, 280);
			sendButton.Name = "sendButton";
			sendButton.Size = new Size(75, 23);
			sendButton.TabIndex = 3;
			sendButton.Text = "Send";
			sendButton.Click += SendButtonClick;
			// closeButton
			closeButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			closeButton.Location = new Point(497, 280);
			closeButton.Name = "closeButton";
			closeButton.Size = new Size(75, 23);
			closeButton.TabIndex = 4;
			closeButton.Text = "Close";
			closeButton.Click += CloseButtonClick;
			// ExceptionReportingForm
			CancelButton = closeButton;
			ClientSize = new Size(584, 315);
			Controls.Add(messageLabel);
			Controls.Add(exceptionTextBox);
			Controls.Add(sendResultLabel);
			Controls.Add(sendButton);
			Controls.Add(closeButton);
			Name = "ExceptionReportingForm";
			StartPosition = FormStartPosition.CenterScreen;
			Text = "WinRoboCopy Exception";
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
