/*
 * Hosts a secondary window for editing the pre- and post-copy scripts and lists the eight path
 * variables those scripts may contain. The owner form supplies the From and To directories.
 * UpdateFromPathExamples and UpdateToPathExamples show each variable's current value, and
 * ScriptReplaceVariables puts the same values into script text read through the ReplaceVars
 * properties. Assigning either script property marks the form initialized, which turns on the
 * unsaved-edits comparison against the owner's previous job. Closing only hides the window, and
 * its size is restored from and saved to registry settings.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using BrateTro.WinRoboCopy.Classes;
using BrateTro.WinRoboCopy.Files;

namespace BrateTro.WinRoboCopy {
	public class ScriptsForm : Form {

		/// <summary>
		/// These tokens appear in the read-only text boxes so users can copy them, and they are
		/// also passed as regex patterns in ScriptReplaceVariables.
		/// </summary>
		protected const string RoboCopyFromRootVariable = "@RoboCopyFromRoot";
		protected const string RoboCopyFromPathVariable = "@RoboCopyFromPath";
		protected const string RoboCopyFromParentPathVariable = "@RoboCopyFromParentPath";
		protected const string RoboCopyFromFolderNameVariable = "@RoboCopyFromFolderName";
		protected const string RoboCopyToRootVariable = "@RoboCopyToRoot";
		protected const string RoboCopyToPathVariable = "@RoboCopyToPath";
		protected const string RoboCopyToParentPathVariable = "@RoboCopyToParentPath";
		protected const string RoboCopyToFolderNameVariable = "@RoboCopyToFolderName";

		private readonly WinRoboCopyForm _winRoboCopyForm;
		/// <summary>
		/// Set while InitSize applies the stored size, so the Resize handler does not write that
		/// same size straight back.
		/// </summary>
		private bool _initializingSize;
		/// <summary>
		/// Stays false until a script property is assigned; until then ScriptsAreSaved always
		/// reports true.
		/// </summary>
		private bool _initialized;
		private IContainer components;
		private Label preRoboCopyScriptLabel;
		private TextBox postRoboCopyScriptTextBox;
		private Label postRoboCopyScriptLabel;
		private TextBox preRoboCopyScriptTextBox;
		private Label variablesLabel;
		private TextBox fromPathVariableTextBox;
		private TextBox toParentPathVariableTextBox;
		private Label fromPathVariableLabel;
		private TextBox fromParentPathVariableTextBox;
		private TextBox fromRootVariableTextBox;
		private TextBox fromFolderNameVariableTextBox;
		private Label fromParentPathVariableLabel;
		private Label fromRootVariableLabel;
		private Label fromFolderNameVariableLabel;
		private TextBox toRootVariableTextBox;
		private TextBox toPathVariableTextBox;
		private TextBox toFolderNameVariableTextBox;
		private Label toRootVariableLabel;
		private Label toParentPathVariableLabel;
		private Label toPathVariableLabel;
		private Label toFolderNameVariableLabel;
		private LinkLabel helpLinkLabel;
		/// <summary>
		/// Shows the full value of any variable label that runs past the form's right edge; see
		/// SetToolTip.
		/// </summary>
		private readonly ToolTip _toolTip = new ToolTip { AutoPopDelay = 5000, InitialDelay = 1000, ReshowDelay = 500, ShowAlways = true };

		public ScriptsForm(WinRoboCopyForm winRoboCopyForm) {
			InitializeComponent();
			_winRoboCopyForm = winRoboCopyForm;
		}

		public Docked Docked { get; set; }

		/// <summary>
		/// Line endings are normalized on both read and write, so comparing with the job's script
		/// finds no false differences. Setting the text also moves the caret to the start.
		/// </summary>
		public string PreRoboCopyScript {
			get { return Utility.NormalizeCrLf(preRoboCopyScriptTextBox.Text); }
			set { preRoboCopyScriptTextBox.Text = Utility.NormalizeCrLf(value); preRoboCopyScriptTextBox.Select(0, 0); _initialized = true; }
		}

		/// <summary>
		/// The script with every variable replaced by the owner form's directories at the moment of
		/// reading.
		/// </summary>
		public string PreRoboCopyScriptReplaceVars {
			get { return ScriptReplaceVariables(PreRoboCopyScript); }
		}

		public string PostRoboCopyScript {
			get { return Utility.NormalizeCrLf(postRoboCopyScriptTextBox.Text); }
			set { postRoboCopyScriptTextBox.Text = Utility.NormalizeCrLf(value); postRoboCopyScriptTextBox.Select(0, 0); _initialized = true; }
		}

		public string PostRoboCopyScriptReplaceVars {
			get { return ScriptReplaceVariables(PostRoboCopyScript); }
		}

		/// <summary>
		/// Null on either side counts as empty. The pre-copy script is compared first and returns
		/// false on the first mismatch.
		/// </summary>
		public bool ScriptsAreSaved {
			get {
				if (!_initialized) {
					return true;
				}
				var roboJob = _winRoboCopyForm.PreviousRoboJob;
				if (roboJob == null) {
					return true;
				}
				var preScriptEdited = PreRoboCopyScript ?? string.Empty;
				var preScriptSaved = Utility.NormalizeCrLf(roboJob.PreRoboCopyScript) ?? string.Empty;
				if (preScriptEdited != preScriptSaved) {
					return false;
				}
				var postScriptEdited = PostRoboCopyScript ?? string.Empty;
				var postScriptSaved = Utility.NormalizeCrLf(roboJob.PostRoboCopyScript) ?? string.Empty;
				return postScriptEdited == postScriptSaved;
			}
		}

		/// <summary>
		/// Cancelling the close keeps this instance alive, so its edited text is still there the
		/// next time it is shown.
		/// </summary>
		private void ScriptsFormFormClosing(object sender, FormClosingEventArgs e) {
			e.Cancel = true;
			Hide();
		}

		/// <summary>
		/// The post label has no top or bottom anchor, so it moves as the form resizes, and both
		/// boxes are fitted around it. At the designer layout the pre box gets 199 - 25 - 3 = 171,
		/// and the post box gets top 199 + 13 + 3 = 215 and height 171.
		/// </summary>
		private void ScriptsFormSizeChanged(object sender, EventArgs e) {
			preRoboCopyScriptTextBox.Height = postRoboCopyScriptLabel.Top - preRoboCopyScriptTextBox.Top - 3;
			postRoboCopyScriptTextBox.Top = postRoboCopyScriptLabel.Top + postRoboCopyScriptLabel.Height + 3;
			postRoboCopyScriptTextBox.Height = preRoboCopyScriptTextBox.Height;
		}

		public string ScriptReplaceVariables(string script) {
			var pathFrom = new Path(_winRoboCopyForm.FromDirectory);
			var pathTo = new Path(_winRoboCopyForm.ToDirectory);
			script = Regex.Replace(script, RoboCopyFromRootVariable, Utility.QuoteSpaces(pathFrom.Root), RegexOptions.Multiline | RegexOptions.IgnoreCase);
			script = Regex.Replace(script, RoboCopyFromPathVariable, Utility.QuoteSpaces(pathFrom.FullPath), RegexOptions.Multiline | RegexOptions.IgnoreCase);
			script = Regex.Replace(script, RoboCopyFromParentPathVariable, Utility.QuoteSpaces(pathFrom.ParentPath), RegexOptions.Multiline | RegexOptions.IgnoreCase);
			script = Regex.Replace(script, RoboCopyFromFolderNameVariable, Utility.QuoteSpaces(pathFrom.FolderName), RegexOptions.Multiline | RegexOptions.IgnoreCase);
			script = Regex.Replace(script, RoboCopyToRootVariable, Utility.QuoteSpaces(pathTo.Root), RegexOptions.Multiline | RegexOptions.IgnoreCase);
			script = Regex.Replace(script, RoboCopyToPathVariable, Utility.QuoteSpaces(pathTo.FullPath), RegexOptions.Multiline | RegexOptions.IgnoreCase);
			script = Regex.Replace(script, RoboCopyToParentPathVariable, Utility.QuoteSpaces(pathTo.ParentPath), RegexOptions.Multiline | RegexOptions.IgnoreCase);
			script = Regex.Replace(script, RoboCopyToFolderNameVariable, Utility.QuoteSpaces(pathTo.FolderName), RegexOptions.Multiline | RegexOptions.IgnoreCase);
			return script;
		}

		/// <summary>
		/// An empty part, for example before a directory is chosen, shows a prompt instead of a
		/// value. Only the parent-path and full-path labels get the tooltip check.
		/// </summary>
		public void UpdateFromPathExamples(string path) {
			var pathFrom = new Path(path);
			fromRootVariableLabel.Text = string.Format(" = {0}", string.IsNullOrEmpty(pathFrom.Root) ? "{select From directory to see variable value}" : Utility.QuoteSpaces(pathFrom.Root));
			fromParentPathVariableLabel.Text = string.Format(" = {0}", string.IsNullOrEmpty(pathFrom.ParentPath) ? "{select From directory to see variable value}" : Utility.QuoteSpaces(pathFrom.ParentPath));
			fromPathVariableLabel.Text = string.Format(" = {0}", string.IsNullOrEmpty(pathFrom.FullPath) ? "{select From directory to see variable value}" : Utility.QuoteSpaces(pathFrom.FullPath));
			fromFolderNameVariableLabel.Text = string.Format(" = {0}", string.IsNullOrEmpty(pathFrom.FolderName) ? "{select From directory to see variable value}" : Utility.QuoteSpaces(pathFrom.FolderName));
			SetToolTip(fromParentPathVariableLabel);
			SetToolTip(fromPathVariableLabel);
		}

		public void UpdateToPathExamples(string path) {
			var pathTo = new Path(path);
			toRootVariableLabel.Text = string.Format(" = {0}", string.IsNullOrEmpty(pathTo.Root) ? "{select To directory to see variable value}" : Utility.QuoteSpaces(pathTo.Root));
			toParentPathVariableLabel.Text = string.Format(" = {0}", string.IsNullOrEmpty(pathTo.ParentPath) ? "{select To directory to see variable value}" : Utility.QuoteSpaces(pathTo.ParentPath));
			toPathVariableLabel.Text = string.Format(" = {0}", string.IsNullOrEmpty(pathTo.FullPath) ? "{select To directory to see variable value}" : Utility.QuoteSpaces(pathTo.FullPath));
			toFolderNameVariableLabel.Text = string.Format(" = {0}", string.IsNullOrEmpty(pathTo.FolderName) ? "{select To directory to see variable value}" : Utility.QuoteSpaces(pathTo.FolderName));
			SetToolTip(toParentPathVariableLabel);
			SetToolTip(toPathVariableLabel);
		}

		/// <summary>
		/// The tooltip is set only when the label's right edge passes the form width. For example,
		/// a label at 166 that grows to 450 wide ends at 616. Passing null clears an earlier
		/// tooltip once the text fits again.
		/// </summary>
		private void SetToolTip(Label label) {
			_toolTip.SetToolTip(label, label.Left + label.Width > Width ? label.Text.TrimStart(' ', '=') : null);
		}

		private void ScriptsFormLoad(object sender, EventArgs e) {
			InitSize();
		}

		/// <summary>
		/// Only user resizes in the normal state are stored, so maximized or minimized sizes and
		/// InitSize's own resize are never saved.
		/// </summary>
		private void ScriptsFormResize(object sender, EventArgs e) {
			if (_initializingSize || !Created || WindowState != FormWindowState.Normal) {
				return;
			}
			RegistrySettings.ScriptFormHeight = Height;
			RegistrySettings.ScriptFormWidth = Width;
		}

		/// <summary>
		/// The stored size is applied only when both dimensions are positive. Any exception leaves
		/// the designer size in place.
		/// </summary>
		private void InitSize() {
			try {
				if (RegistrySettings.ScriptFormHeight > 0 && RegistrySettings.ScriptFormWidth > 0) {
					_initializingSize = true;
					Size = new Size(RegistrySettings.ScriptFormWidth, RegistrySettings.ScriptFormHeight);
					_initializingSize = false;
				}
			} catch {
			}
		}

		/// <summary>
		/// Each time this window is activated, the owner form is passed to WinApi.BringWindowToTop.
		/// </summary>
		private void ScriptsFormActivated(object sender, EventArgs e) {
			WinApi.BringWindowToTop(_winRoboCopyForm);
		}

		/// <summary>
		/// Opens the help page through the shell, then records that the feature was used.
		/// </summary>
		private void HelpLinkLabelClick(object sender, EventArgs e) {
			System.Diagnostics.Process.Start("http://help.example/projects/winrobocopy/scripts");
			FeatureService.FeatureUsed(FeatureService.FeatureScriptsHelpClick);
		}

		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The post-script box is anchored left and right only; its top and height come from
		/// ScriptsFormSizeChanged, not from anchoring.
		/// </summary>
		private void InitializeComponent() {
			var resources = new ComponentResourceManager(typeof(ScriptsForm));
			preRoboCopyScriptLabel = new Label();
			postRoboCopyScriptTextBox = new TextBox();
			postRoboCopyScriptLabel = new Label();
			preRoboCopyScriptTextBox = new TextBox();
			variablesLabel = new Label();
			fromPathVariableTextBox = new TextBox();
			toParentPathVariableTextBox = new TextBox();
			fromPathVariableLabel = new Label();
			fromParentPathVariableTextBox = new TextBox();
			fromRootVariableTextBox = new TextBox();
			fromFolderNameVariableTextBox = new TextBox();
			fromParentPathVariableLabel = new Label();
			fromRootVariableLabel = new Label();
			fromFolderNameVariableLabel = new Label();
			toRootVariableTextBox = new TextBox();
			toPathVariableTextBox = new TextBox();
			toFolderNameVariableTextBox = new TextBox();
			toRootVariableLabel = new Label();
			toParentPathVariableLabel = new Label();
			toPathVariableLabel = new Label();
			toFolderNameVariableLabel = new Label();
			helpLinkLabel = new LinkLabel();
			SuspendLayout();
			// preRoboCopyScriptLabel
			preRoboCopyScriptLabel.AutoSize = true;
			preRoboCopyScriptLabel.Location = new Point(12, 9);
			preRoboCopyScriptLabel.Name = "preRoboCopyScriptLabel";
			preRoboCopyScriptLabel.Size = new Size(296, 13);
			preRoboCopyScriptLabel.TabIndex = 0;
			preRoboCopyScriptLabel.Text = "Pre-RoboCopy Script (script will be run before RoboCopy Job)";
			// postRoboCopyScriptTextBox
			postRoboCopyScriptTextBox.Anchor = AnchorStyles.Left | AnchorStyles.Right;
			postRoboCopyScriptTextBox.BackColor = SystemColors.Window;
			postRoboCopyScriptTextBox.Font = new Font("Courier New", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
			postRoboCopyScriptTextBox.Location = new Point(12, 215);
			postRoboCopyScriptTextBox.Multiline = true;
			postRoboCopyScriptTextBox.Name = "postRoboCopyScriptTextBox";
			postRoboCopyScriptTextBox.ScrollBars = ScrollBars.Both;
			postRoboCopyScriptTextBox.Size = new Size(542, 152);
			postRoboCopyScriptTextBox.TabIndex = 3;
			postRoboCopyScriptTextBox.WordWrap = false;
			// postRoboCopyScriptLabel
			postRoboCopyScriptLabel.Anchor = AnchorStyles.Left;
			postRoboCopyScriptLabel.AutoSize = true;
			postRoboCopyScriptLabel.Location = new Point(12, 199);
			postRoboCopyScriptLabel.Name = "postRoboCopyScriptLabel";
			postRoboCopyScriptLabel.Size = new Size(295, 13);
			postRoboCopyScriptLabel.TabIndex = 2;
			postRoboCopyScriptLabel.Text = "Post-RoboCopy Script  (script will be run after RoboCopy Job)";
			// preRoboCopyScriptTextBox
			preRoboCopyScriptTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			preRoboCopyScriptTextBox.BackColor = SystemColors.Window;
			preRoboCopyScriptTextBox.Font = new Font("Courier New", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
			preRoboCopyScriptTextBox.Location = new Point(12, 25);
			preRoboCopyScriptTextBox.Multiline = true;
			preRoboCopyScriptTextBox.Name = "preRoboCopyScriptTextBox";
			preRoboCopyScriptTextBox.ScrollBars = ScrollBars.Both;
			preRoboCopyScriptTextBox.Size = new Size(542, 144);
			preRoboCopyScriptTextBox.TabIndex = 1;
			preRoboCopyScriptTextBox.WordWrap = false;
			// variablesLabel
			variablesLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			variablesLabel.AutoSize = true;
			variablesLabel.Location = new Point(9, 407);
			variablesLabel.Name = "variablesLabel";
			variablesLabel.Size = new Size(104, 13);
			variablesLabel.TabIndex = 4;
			variablesLabel.Text = "Supported variables:";
			// fromPathVariableTextBox
			fromPathVariableTextBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			fromPathVariableTextBox.BackColor = SystemColors.Control;
			fromPathVariableTextBox.BorderStyle = BorderStyle.None;
			fromPathVariableTextBox.Location = new Point(12, 483);
			fromPathVariableTextBox.Name = "fromPathVariableTextBox";
			fromPathVariableTextBox.ReadOnly = true;
			fromPathVariableTextBox.Size = new Size(148, 13);
			fromPathVariableTextBox.TabIndex = 9;
			fromPathVariableTextBox.Text = RoboCopyFromPathVariable;
			// toParentPathVariableTextBox
			toParentPathVariableTextBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			toParentPathVariableTextBox.BackColor = SystemColors.Control;
			toParentPathVariableTextBox.BorderStyle = BorderStyle.None;
			toParentPathVariableTextBox.Location = new Point(12, 554);
			toParentPathVariableTextBox.Name = "toParentPathVariableTextBox";
			toParentPathVariableTextBox.ReadOnly = true;
			toParentPathVariableTextBox.Size = new Size(148, 13);
			toParentPathVariableTextBox.TabIndex = 15;
			toParentPathVariableTextBox.Text = RoboCopyToParentPathVariable;
			// fromPathVariableLabel
			fromPathVariableLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			fromPathVariableLabel.AutoSize = true;
			fromPathVariableLabel.Location = new Point(166, 483);
			fromPathVariableLabel.Name = "fromPathVariableLabel";
			fromPathVariableLabel.Size = new Size(16, 13);
			fromPathVariableLabel.TabIndex = 10;
			fromPathVariableLabel.Text = "= ";
			// fromParentPathVariableTextBox
			fromParentPathVariableTextBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			fromParentPathVariableTextBox.BackColor = SystemColors.Control;
			fromParentPathVariableTextBox.BorderStyle = BorderStyle.None;
			fromParentPathVariableTextBox.Location = new Point(12, 464);
			fromParentPathVariableTextBox.Name = "fromParentPathVariableTextBox";
			fromParentPathVariableTextBox.ReadOnly = true;
			fromParentPathVariableTextBox.Size = new Size(148, 13);
			fromParentPathVariableTextBox.TabIndex = 7;
			fromParentPathVariableTextBox.Text = RoboCopyFromParentPathVariable;
			// fromRootVariableTextBox
			fromRootVariableTextBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			fromRootVariableTextBox.BackColor = SystemColors.Control;
			fromRootVariableTextBox.BorderStyle = BorderStyle.None;
			fromRootVariableTextBox.Location = new Point(12, 445);
			fromRootVariableTextBox.Name = "fromRootVariableTextBox";
			fromRootVariableTextBox.ReadOnly = true;
			fromRootVariableTextBox.Size = new Size(148, 13);
			fromRootVariableTextBox.TabIndex = 5;
			fromRootVariableTextBox.Text = RoboCopyFromRootVariable;
			// fromFolderNameVariableTextBox
			fromFolderNameVariableTextBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			fromFolderNameVariableTextBox.BackColor = SystemColors.Control;
			fromFolderNameVariableTextBox.BorderStyle = BorderStyle.None;
			fromFolderNameVariableTextBox.Location = new Point(12, 502);
			fromFolderNameVariableTextBox.Name = "fromFolderNameVariableTextBox";
			fromFolderNameVariableTextBox.ReadOnly = true;
			fromFolderNameVariableTextBox.Size = new Size(148, 13);
			fromFolderNameVariableTextBox.TabIndex = 11;
			fromFolderNameVariableTextBox.Text = RoboCopyFromFolderNameVariable;
			// fromParentPathVariableLabel
			fromParentPathVariableLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			fromParentPathVariableLabel.AutoSize = true;
			fromParentPathVariableLabel.Location = new Point(166, 464);
			fromParentPathVariableLabel.Name = "fromParentPathVariableLabel";
			fromParentPathVariableLabel.Size = new Size(16, 13);
			fromParentPathVariableLabel.TabIndex = 8;
			fromParentPathVariableLabel.Text = "= ";
			// fromRootVariableLabel
			fromRootVariableLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			fromRootVariableLabel.AutoSize = true;
			fromRootVariableLabel.Location = new Point(166, 445);
			fromRootVariableLabel.Name = "fromRootVariableLabel";
			fromRootVariableLabel.Size = new Size(16, 13);
			fromRootVariableLabel.TabIndex = 6;
			fromRootVariableLabel.Text = "= ";
			// fromFolderNameVariableLabel
			fromFolderNameVariableLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			fromFolderNameVariableLabel.AutoSize = true;
			fromFolderNameVariableLabel.Location = new Point(166, 502);
			fromFolderNameVariableLabel.Name = "fromFolderNameVariableLabel";
			fromFolderNameVariableLabel.Size = new Size(16, 13);
			fromFolderNameVariableLabel.TabIndex = 12;
			fromFolderNameVariableLabel.Text = "= ";
			// toRootVariableTextBox
			toRootVariableTextBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			toRootVariableTextBox.BackColor = SystemColors.Control;
			toRootVariableTextBox.BorderStyle = BorderStyle.None;
			toRootVariableTextBox.Location = new Point(12, 535);
			toRootVariableTextBox.Name = "toRootVariableTextBox";
			toRootVariableTextBox.ReadOnly = true;
			toRootVariableTextBox.Size = new Size(148, 13);
			toRootVariableTextBox.TabIndex = 13;
			toRootVariableTextBox.Text = RoboCopyToRootVariable;
			// toPathVariableTextBox
			toPathVariableTextBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			toPathVariableTextBox.BackColor = SystemColors.Control;
			toPathVariableTextBox.BorderStyle = BorderStyle.None;
			toPathVariableTextBox.Location = new Point(12, 573);
			toPathVariableTextBox.Name = "toPathVariableTextBox";
			toPathVariableTextBox.ReadOnly = true;
			toPathVariableTextBox.Size = new Size(148, 13);
			toPathVariableTextBox.TabIndex = 17;
			toPathVariableTextBox.Text = RoboCopyToPathVariable;
			// toFolderNameVariableTextBox
			toFolderNameVariableTextBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			toFolderNameVariableTextBox.BackColor = SystemColors.Control;
			toFolderNameVariableTextBox.BorderStyle = BorderStyle.None;
			toFolderNameVariableTextBox.Location = new Point(12, 592);
			toFolderNameVariableTextBox.Name = "toFolderNameVariableTextBox";
			toFolderNameVariableTextBox.ReadOnly = true;
			toFolderNameVariableTextBox.Size = new Size(148, 13);
			toFolderNameVariableTextBox.TabIndex = 19;
			toFolderNameVariableTextBox.Text = RoboCopyToFolderNameVariable;
			// toRootVariableLabel
			toRootVariableLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			toRootVariableLabel.AutoSize = true;
			toRootVariableLabel.Location = new Point(166, 535);
			toRootVariableLabel.Name = "toRootVariableLabel";
			toRootVariableLabel.Size = new Size(16, 13);
			toRootVariableLabel.TabIndex = 14;
			toRootVariableLabel.Text = "= ";
			// toParentPathVariableLabel
			toParentPathVariableLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			toParentPathVariableLabel.AutoSize = true;
			toParentPathVariableLabel.Location = new Point(166, 554);
			toParentPathVariableLabel.Name = "toParentPathVariableLabel";
			toParentPathVariableLabel.Size = new Size(16, 13);
			toParentPathVariableLabel.TabIndex = 16;
			toParentPathVariableLabel.Text = "= ";
			// toPathVariableLabel
			toPathVariableLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			toPathVariableLabel.AutoSize = true;
			toPathVariableLabel.Location = new Point(166, 573);
			toPathVariableLabel.Name = "toPathVariableLabel";
			toPathVariableLabel.Size = new Size(16, 13);
			toPathVariableLabel.TabIndex = 18;
			toPathVariableLabel.Text = "= ";
			// toFolderNameVariableLabel
			toFolderNameVariableLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			toFolderNameVariableLabel.AutoSize = true;
			toFolderNameVariableLabel.Location = new Point(166, 592);
			toFolderNameVariableLabel.Name = "toFolderNameVariableLabel";
			toFolderNameVariableLabel.Size = new Size(16, 13);
			toFolderNameVariableLabel.TabIndex = 20;
			toFolderNameVariableLabel.Text = "= ";
			// helpLinkLabel
			helpLinkLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			helpLinkLabel.AutoSize = true;
			helpLinkLabel.Location = new Point(525, 407);
			helpLinkLabel.Name = "helpLinkLabel";
			helpLinkLabel.Size = new Size(29, 13);
			helpLinkLabel.TabIndex = 21;
			helpLinkLabel.TabStop = true;
			helpLinkLabel.Text = "Help";
			helpLinkLabel.Click += HelpLinkLabelClick;
			// ScriptsForm
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new Size(566, 622);
			Controls.Add(helpLinkLabel);
			Controls.Add(toFolderNameVariableLabel);
			Controls.Add(toPathVariableLabel);
			Controls.Add(toParentPathVariableLabel);
			Controls.Add(toRootVariableLabel);
			Controls.Add(toFolderNameVariableTextBox);
			Controls.Add(toPathVariableTextBox);
			Controls.Add(toRootVariableTextBox);
			Controls.Add(fromFolderNameVariableLabel);
			Controls.Add(fromRootVariableLabel);
			Controls.Add(fromParentPathVariableLabel);
			Controls.Add(fromFolderNameVariableTextBox);
			Controls.Add(fromRootVariableTextBox);
			Controls.Add(fromParentPathVariableTextBox);
			Controls.Add(fromPathVariableLabel);
			Controls.Add(toParentPathVariableTextBox);
			Controls.Add(fromPathVariableTextBox);
			Controls.Add(variablesLabel);
			Controls.Add(preRoboCopyScriptTextBox);
			Controls.Add(postRoboCopyScriptTextBox);
			Controls.Add(postRoboCopyScriptLabel);
			Controls.Add(preRoboCopyScriptLabel);
			Icon = (Icon)resources.GetObject("$this.Icon");
			MinimumSize = new Size(320, 383);
			Name = "ScriptsForm";
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.Manual;
			Text = "Scripts";
			Activated += ScriptsFormActivated;
			FormClosing += ScriptsFormFormClosing;
			Load += ScriptsFormLoad;
			SizeChanged += ScriptsFormSizeChanged;
			Resize += ScriptsFormResize;
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
