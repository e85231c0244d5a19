/*
 * The main window. It carries a RoboJob between its fields, the jobs file (through RoboJobManager)
 * and the Scripts window, shows robocopy's command for its fields as they change, runs and stops
 * the copy, and shows the output and the progress that OutputManager writes into its boxes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using BrateTro.WinRoboCopy.Classes;
using BrateTro.WinRoboCopy.Resources;

namespace BrateTro.WinRoboCopy {
	/// <summary>
	/// Builds its controls in code, and InitializeComponent also wires every handler. The controls
	/// that other classes read or fill are public fields.
	/// </summary>
	public class WinRoboCopyForm : Form {

		/// <summary>
		/// Serves as the program name in the command preview and as the location that Language
		/// hands to RoboLocator to find robocopy's language.
		/// </summary>
		public const string RoboCopyRunLocation = "robocopy.exe";

		/// <summary>
		/// Options that keep robocopy running or write files of their own, which this window cannot
		/// follow to their end.
		/// </summary>
		private static readonly string[] UnsupportedOptions = { "/MON", "/MOT", "/RH", "/JOB", "/SAVE", "/QUIT" };

		private readonly ScriptsForm _scriptsForm;
		private readonly RoboJobManager _roboJobManager;
		private bool _suspendCommandFormUpdate;
		private IContainer components;
		private ToolTip toolTip;
		private Label nameLabel;
		public ComboBox NameComboBox;
		private Button saveButton;
		private Button deleteButton;
		private Label fromLabel;
		public TextBox FromTextBox;
		private Label toLabel;
		public TextBox ToTextBox;
		private Label filesLabel;
		public TextBox FilesTextBox;
		private Label xfLabel;
		private TextBox xfTextBox;
		private Label xdLabel;
		private TextBox xdTextBox;
		private Label otherLabel;
		public TextBox OtherTextBox;
		private CheckBox sCheckBox;
		private CheckBox eCheckBox;
		private CheckBox vCheckBox;
		private CheckBox zCheckBox;
		private CheckBox lCheckBox;
		private CheckBox xCheckBox;
		private CheckBox xcCheckBox;
		private CheckBox xnCheckBox;
		private CheckBox xoCheckBox;
		private CheckBox xxCheckBox;
		private CheckBox xlCheckBox;
		private CheckBox isCheckBox;
		private CheckBox itCheckBox;
		private CheckBox fftCheckBox;
		private Label rLabel;
		private NumericUpDown rNumericUpDown;
		private Label wLabel;
		private NumericUpDown wNumericUpDown;
		private Label mtLabel;
		private NumericUpDown mtNumericUpDown;
		private CheckBox loggingCheckBox;
		private TextBox commandTextBox;
		private Button roboCopyButton;
		private Button stopButton;
		private Button scriptsButton;
		private Label currentDirectoryLabel;
		public TextBox CurrentDirectoryTextBox;
		public TextBox DirectoryFileCountTextBox;
		public ProgressBar DirectoryProgressBar;
		public TextBox DirectoryPercentTextBox;
		private Label currentFileLabel;
		public TextBox CurrentFileTextBox;
		public TextBox FileSizeTextBox;
		public ProgressBar FileProgressBar;
		public TextBox PercentTextBox;
		public RichTextBox OutputTextBox;
		private StatusStrip statusStrip;
		public ToolStripStatusLabel RoboCountToolStripStatusLabel;
		private ToolStripStatusLabel languageToolStripStatusLabel;

		/// <summary>
		/// The controls must exist before ScriptsForm and RoboJobManager are given this form.
		/// RoboJobManager also takes the Scripts window, so it is made last.
		/// </summary>
		public WinRoboCopyForm() {
			InitializeComponent();
			RoboJobDictionary = new Dictionary<string, RoboJob>();
			_scriptsForm = new ScriptsForm(this);
			_roboJobManager = new RoboJobManager(this, _scriptsForm);
		}

		public Dictionary<string, RoboJob> RoboJobDictionary { get; private set; }

		/// <summary>
		/// The job whose values the fields last received from LoadRoboJob; selecting it again in
		/// the combo box does not reload it.
		/// </summary>
		public RoboJob PreviousRoboJob { get; set; }

		/// <summary>
		/// While set, field changes leave the command preview as it is; clearing it refreshes it.
		/// </summary>
		public bool SuspendCommandFormUpdate {
			get { return _suspendCommandFormUpdate; }
			set { _suspendCommandFormUpdate = value; if (!value) { UpdateCommand(); } }
		}

		/// <summary>
		/// Set in FormClosing only after the unsaved-scripts check lets the close go on, and before
		/// a running copy is stopped.
		/// </summary>
		public bool FormIsClosing { get; private set; }

		public string AppName {
			get { return "WinRoboCopy"; }
		}

		public string FromDirectory {
			get { return FromTextBox.Text.Trim(); }
		}

		public string ToDirectory {
			get { return ToTextBox.Text.Trim(); }
		}

		/// <summary>
		/// A new array on each read. Its order sets both the order of the switches in the command
		/// and each box's grid position, so reordering it moves boxes and changes the command.
		/// </summary>
		private CheckBox[] OptionCheckBoxes {
			get { return new[] { sCheckBox, eCheckBox, vCheckBox, zCheckBox, lCheckBox, xCheckBox, xcCheckBox, xnCheckBox, xoCheckBox, xxCheckBox, xlCheckBox, isCheckBox, itCheckBox, fftCheckBox }; }
		}

		private TextBox[] ProgressTextBoxes {
			get { return new[] { CurrentDirectoryTextBox, DirectoryFileCountTextBox, DirectoryPercentTextBox, CurrentFileTextBox, FileSizeTextBox, PercentTextBox }; }
		}

		/// <summary>
		/// Text fields are trimmed, the scripts come from the Scripts window, and the NumericUpDown
		/// decimals are cast to int. The logging box and the preview are not part of a job.
		/// </summary>
		public RoboJob CreateRoboJobFromForm() {
			return new RoboJob {
				Name = NameComboBox.Text.Trim(),
				From = FromTextBox.Text.Trim(),
				To = ToTextBox.Text.Trim(),
				Files = FilesTextBox.Text.Trim(),
				Xf = xfTextBox.Text.Trim(),
				Xd = xdTextBox.Text.Trim(),
				Other = OtherTextBox.Text.Trim(),
				PreRoboCopyScript = _scriptsForm.PreRoboCopyScript,
				PostRoboCopyScript = _scriptsForm.PostRoboCopyScript,
				S = sCheckBox.Checked,
				E = eCheckBox.Checked,
				V = vCheckBox.Checked,
				Z = zCheckBox.Checked,
				L = lCheckBox.Checked,
				X = xCheckBox.Checked,
				R = (int)rNumericUpDown.Value,
				W = (int)wNumericUpDown.Value,
				Xc = xcCheckBox.Checked,
				Xn = xnCheckBox.Checked,
				Xo = xoCheckBox.Checked,
				Xx = xxCheckBox.Checked,
				Xl = xlCheckBox.Checked,
				Is = isCheckBox.Checked,
				It = itCheckBox.Checked,
				Fft = fftCheckBox.Checked,
				Mt = (int)mtNumericUpDown.Value
			};
		}

		/// <summary>
		/// robocopy's arguments for the fields; without argumentsOnly, robocopy itself in front.
		/// </summary>
		public string GetCommandFromForm(bool argumentsOnly) {
			var command = new StringBuilder();
			if (!argumentsOnly) {
				command.AppendFormat("{0} ", RoboCopyRunLocation);
			}
			// From and To go through Utility.GetPath, and Files is added trimmed. An empty Files
			// still leaves its separating space.
			command.AppendFormat("{0} {1} {2}", Utility.GetPath(FromTextBox), Utility.GetPath(ToTextBox), FilesTextBox.Text.Trim());
			// A checked box adds its own Text, so each box's caption is also its switch.
			foreach (var checkBox in OptionCheckBoxes) {
				if (checkBox.Checked) {
					command.AppendFormat(" {0}", checkBox.Text);
				}
			}
			// /R and /W are always written; /MT is written only above 0. With Files "*.*", only /S
			// checked, R 3, W 5 and MT 0, the preview ends "*.* /S /R:3 /W:5" after robocopy.exe
			// and the two paths.
			command.AppendFormat(" /R:{0} /W:{1}", rNumericUpDown.Value, wNumericUpDown.Value);
			if (mtNumericUpDown.Value > 0) {
				command.AppendFormat(" /MT:{0}", mtNumericUpDown.Value);
			}
			// /XF and /XD appear only when their boxes hold text, and the Other text goes last,
			// trimmed.
			if (xfTextBox.Text.Trim().Length > 0) {
				command.AppendFormat(" /XF {0}", xfTextBox.Text.Trim());
			}
			if (xdTextBox.Text.Trim().Length > 0) {
				command.AppendFormat(" /XD {0}", xdTextBox.Text.Trim());
			}
			if (OtherTextBox.Text.Trim().Length > 0) {
				command.AppendFormat(" {0}", OtherTextBox.Text.Trim());
			}
			return command.ToString();
		}

		/// <summary>
		/// Scans only Other, ignoring case, for an option that stands alone or is followed by a
		/// colon: "/MON:3" and "/job" match, while "/MONITOR" and "/SAVEX" do not. It shows the
		/// warning itself for the first match in list order and returns true.
		/// </summary>
		public bool UnsupportedOptionInUse() {
			foreach (var option in UnsupportedOptions) {
				if (Regex.IsMatch(OtherTextBox.Text, string.Format(@"(^|\s){0}(:|\s|$)", option), RegexOptions.IgnoreCase)) {
					MessageBoxEx.Show(this, string.Format("The {0} option is not supported by {1}.", option, AppName), AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Can be called from any thread. Off the UI thread it calls itself again through Invoker,
		/// which waits for the call and skips a disposed form. Stop is always set opposite to
		/// RoboCopy.
		/// </summary>
		public void SetRoboCopyButtonEnabled(bool enabled) {
			if (InvokeRequired) {
				Invoker.SafeInvoke(this, new Action<bool>(SetRoboCopyButtonEnabled), enabled);
				return;
			}
			roboCopyButton.Enabled = enabled;
			stopButton.Enabled = !enabled;
		}

		/// <summary>
		/// Uses the same thread handling as SetRoboCopyButtonEnabled. 0 is within both bars' range,
		/// since their Minimum keeps its default of 0.
		/// </summary>
		public void ClearDirAndFileProgress() {
			if (InvokeRequired) {
				Invoker.SafeInvoke(this, new Action(ClearDirAndFileProgress));
				return;
			}
			foreach (var textBox in ProgressTextBoxes) {
				textBox.Text = string.Empty;
			}
			DirectoryProgressBar.Value = 0;
			FileProgressBar.Value = 0;
		}

		/// <summary>
		/// Rebuilds the whole preview from every field on each change. While suspended it does
		/// nothing, so the two dozen field changes in LoadRoboJob give one rebuild at its end.
		/// </summary>
		private void UpdateCommand() {
			if (!SuspendCommandFormUpdate) {
				commandTextBox.Text = GetCommandFromForm(false);
			}
		}

		/// <summary>
		/// Suspension is set first and cleared last, so the preview is rebuilt once from the
		/// complete job. Utility.UpdateRoboJob runs on the job before any value is read. R and W
		/// must lie from 0 to 1000000 and Mt from 0 to 128, or the Value setters throw
		/// ArgumentOutOfRangeException.
		/// </summary>
		private void LoadRoboJob(RoboJob roboJob) {
			SuspendCommandFormUpdate = true;
			Utility.UpdateRoboJob(roboJob);
			// Setting From and To still updates the Scripts window's path examples through the
			// TextChanged handlers; only the preview waits.
			FromTextBox.Text = roboJob.From;
			ToTextBox.Text = roboJob.To;
			FilesTextBox.Text = roboJob.Files;
			xfTextBox.Text = roboJob.Xf;
			xdTextBox.Text = roboJob.Xd;
			OtherTextBox.Text = roboJob.Other;
			sCheckBox.Checked = roboJob.S;
			eCheckBox.Checked = roboJob.E;
			vCheckBox.Checked = roboJob.V;
			zCheckBox.Checked = roboJob.Z;
			lCheckBox.Checked = roboJob.L;
			xCheckBox.Checked = roboJob.X;
			rNumericUpDown.Value = roboJob.R;
			wNumericUpDown.Value = roboJob.W;
			xcCheckBox.Checked = roboJob.Xc;
			xnCheckBox.Checked = roboJob.Xn;
			xoCheckBox.Checked = roboJob.Xo;
			xxCheckBox.Checked = roboJob.Xx;
			xlCheckBox.Checked = roboJob.Xl;
			isCheckBox.Checked = roboJob.Is;
			itCheckBox.Checked = roboJob.It;
			fftCheckBox.Checked = roboJob.Fft;
			mtNumericUpDown.Value = roboJob.Mt;
			_scriptsForm.PreRoboCopyScript = roboJob.PreRoboCopyScript;
			_scriptsForm.PostRoboCopyScript = roboJob.PostRoboCopyScript;
			PreviousRoboJob = roboJob;
			RegistrySettings.LastRoboJob = roboJob.Name;
			SuspendCommandFormUpdate = false;
		}

		/// <summary>
		/// Returns true without a prompt when the scripts are saved; otherwise only a Yes answer
		/// returns true.
		/// </summary>
		private bool ConfirmUnsavedScripts() {
			return _scriptsForm.ScriptsAreSaved || MessageBoxEx.Show(this, "The scripts have changes that are not saved. Continue and lose them?", AppName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes;
		}

		/// <summary>
		/// Tooltips in robocopy's language; German and an unknown language get the English ones.
		/// </summary>
		private void SetToolTips() {
			ResourceManager resourceManager;
			switch (Language.RoboCopyLanguage) {
				case RoboLocator.Language.French:
					resourceManager = LangFrench.ResourceManager;
					break;
				case RoboLocator.Language.Spanish:
					resourceManager = LangSpanish.ResourceManager;
					break;
				case RoboLocator.Language.Italian:
					resourceManager = LangItalian.ResourceManager;
					break;
				case RoboLocator.Language.BrazilPort:
					resourceManager = LangBrazilPort.ResourceManager;
					break;
				case RoboLocator.Language.PortPort:
					resourceManager = LangPortPort.ResourceManager;
					break;
				default:
					resourceManager = LangEnglish.ResourceManager;
					break;
			}
			// The values are resource names looked up in the chosen language's resources. A name
			// missing there makes GetString return null for that control.
			var toolTips = new Dictionary<Control, string> {
				{ FromTextBox, "SourceDirectoryToolTip" }, { ToTextBox, "DestinationDirToolTip" }, { FilesTextBox, "FilesToolTip" },
				{ xfTextBox, "XfToolTip" }, { xdTextBox, "XdToolTip" }, { sCheckBox, "SToolTip" }, { eCheckBox, "EToolTip" },
				{ vCheckBox, "VToolTip" }, { zCheckBox, "ZToolTip" }, { lCheckBox, "LToolTip" }, { xCheckBox, "XToolTip" },
				{ xcCheckBox, "XcToolTip" }, { xnCheckBox, "XnToolTip" }, { xoCheckBox, "XoToolTip" }, { xxCheckBox, "XxToolTip" },
				{ xlCheckBox, "XlToolTip" }, { isCheckBox, "IsToolTip" }, { itCheckBox, "ItToolTip" }, { fftCheckBox, "FftToolTip" },
				{ rNumericUpDown, "RToolTip" }, { wNumericUpDown, "WToolTip" }, { mtNumericUpDown, "MtToolTip" }
			};
			foreach (var pair in toolTips) {
				toolTip.SetToolTip(pair.Key, resourceManager.GetString(pair.Value));
			}
			languageToolStripStatusLabel.Text = RoboLocator.LanguageString(Language.RoboCopyLanguage);
		}

		/// <summary>
		/// Order matters: the licence check comes first, the language is found before SetToolTips
		/// uses it, and the jobs are loaded before LoadJobsComboBox runs. Setting the logging box
		/// from the registry leaves the stored value and feature use alone, because the handler
		/// sees that they already match.
		/// </summary>
		private void WinRoboCopyFormLoad(object sender, EventArgs e) {
			Utility.CheckLicense(this);
			FeatureService.FeatureUsed(FeatureService.FeatureStartUp);
			Language.SetRoboCopyLanguage();
			SetToolTips();
			Utility.ShowRoboCount(-1, RoboCountToolStripStatusLabel);
			loggingCheckBox.Checked = RegistrySettings.LoggingEnabled;
			_roboJobManager.LoadJobsDictionaryFromXmlFile();
			_roboJobManager.LoadJobsComboBox();
			UpdateCommand();
		}

		/// <summary>
		/// If unsaved scripts are kept, the close is cancelled and nothing else changes. Otherwise
		/// a running copy is stopped before shutdown is reported.
		/// </summary>
		private void WinRoboCopyFormFormClosing(object sender, FormClosingEventArgs e) {
			if (!ConfirmUnsavedScripts()) {
				e.Cancel = true;
				return;
			}
			FormIsClosing = true;
			if (_roboJobManager.IsCopying) {
				_roboJobManager.StopCopy();
			}
			FeatureService.FeatureUsed(FeatureService.FeatureShutdown);
		}

		private void NameComboBoxSelectedIndexChanged(object sender, EventArgs e) {
			var roboJob = NameComboBox.SelectedItem as RoboJob;
			// Ignores non-RoboJob items, the job already loaded and a No to the unsaved-scripts
			// prompt. After a No, the combo box shows the new choice while the fields keep the old
			// job.
			if (roboJob != null && roboJob != PreviousRoboJob && ConfirmUnsavedScripts()) {
				LoadRoboJob(roboJob);
			}
		}

		private void SaveButtonClick(object sender, EventArgs e) {
			RegistrySettings.LastRoboJob = NameComboBox.Text.Trim();
			_roboJobManager.SaveJob();
			FeatureService.FeatureUsed(FeatureService.FeatureSaveJob);
		}

		private void DeleteButtonClick(object sender, EventArgs e) {
			_roboJobManager.DeleteJob();
		}

		private void RoboCopyButtonClick(object sender, EventArgs e) {
			RegistrySettings.LastRoboJob = NameComboBox.Text.Trim();
			_roboJobManager.RoboCopy();
		}

		private void StopButtonClick(object sender, EventArgs e) {
			FeatureService.FeatureUsed(FeatureService.FeatureRoboCopyStop);
			_roboJobManager.StopCopy();
		}

		/// <summary>
		/// Puts the Scripts window against this form's right edge at the same top and shows it
		/// owned by this form. It then refreshes the window's path examples from the trimmed From
		/// and To.
		/// </summary>
		private void ScriptsButtonClick(object sender, EventArgs e) {
			_scriptsForm.Location = new Point(Right, Top);
			_scriptsForm.Show(this);
			_scriptsForm.UpdateFromPathExamples(FromDirectory);
			_scriptsForm.UpdateToPathExamples(ToDirectory);
		}

		private void LoggingCheckBoxCheckedChanged(object sender, EventArgs e) {
			// Only a change made by the user differs from the stored value, so only that is stored
			// and reported as a feature use.
			if (RegistrySettings.LoggingEnabled == loggingCheckBox.Checked) {
				return;
			}
			RegistrySettings.LoggingEnabled = loggingCheckBox.Checked;
			FeatureService.FeatureUsed(loggingCheckBox.Checked ? FeatureService.FeatureLoggingOn : FeatureService.FeatureLoggingOff);
		}

		private void FromTextBoxTextChanged(object sender, EventArgs e) {
			_scriptsForm.UpdateFromPathExamples(FromDirectory);
			UpdateCommand();
		}

		private void ToTextBoxTextChanged(object sender, EventArgs e) {
			_scriptsForm.UpdateToPathExamples(ToDirectory);
			UpdateCommand();
		}

		private void CommandFieldChanged(object sender, EventArgs e) {
			UpdateCommand();
		}

		private void PathTextBoxDragEnter(object sender, DragEventArgs e) {
			DragDropHelper.PathDragEnter(e);
		}

		/// <summary>
		/// Only a From drop also passes the Files box; a To drop passes null in its place.
		/// </summary>
		private void FromTextBoxDragDrop(object sender, DragEventArgs e) {
			FeatureService.FeatureUsed(FeatureService.FeatureDragDropFiles);
			DragDropHelper.PathDragDrop(this, e, FromTextBox, FilesTextBox);
		}

		private void ToTextBoxDragDrop(object sender, DragEventArgs e) {
			FeatureService.FeatureUsed(FeatureService.FeatureDragDropFiles);
			DragDropHelper.PathDragDrop(this, e, ToTextBox, null);
		}

		private void FileTextBoxDragEnter(object sender, DragEventArgs e) {
			DragDropHelper.FileDragEnter(e);
		}

		private void FileTextBoxDragDrop(object sender, DragEventArgs e) {
			FeatureService.FeatureUsed(FeatureService.FeatureDragDropFiles);
			DragDropHelper.FileDragDrop(this, e, (TextBox)sender, FromTextBox);
		}

		private void XdTextBoxDragEnter(object sender, DragEventArgs e) {
			DragDropHelper.PathOnlyDragEnter(e);
		}

		private void XdTextBoxDragDrop(object sender, DragEventArgs e) {
			FeatureService.FeatureUsed(FeatureService.FeatureDragDropFiles);
			DragDropHelper.PathOnlyDragDrop(this, e, xdTextBox);
		}

		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private static void Place(Control control, string name, string text, int x, int y, int width, int height, int tabIndex) {
			control.Location = new Point(x, y);
			control.Name = name;
			control.Size = new Size(width, height);
			control.TabIndex = tabIndex;
			control.Text = text;
		}

		/// <summary>
		/// Lays out rows from top to bottom with a running y and tab index, so a new row moves all
		/// rows below it. The six fields leave y at 42 + 6*26 = 198, where the option boxes start.
		/// Box n goes to x = 78 + (n % 7)*70 and y + (n / 7)*24, so /FFT, n = 13, lands at x 498 in
		/// row two. The output box starts at y 394 and gets 600 - 394 = 206 pixels. Files gets
		/// "*.*" before its TextChanged handler is attached, so that causes no refresh.
		/// </summary>
		private void InitializeComponent() {
			components = new Container();
			toolTip = new ToolTip(components) { ShowAlways = true };
			nameLabel = new Label();
			NameComboBox = new ComboBox();
			saveButton = new Button();
			deleteButton = new Button();
			fromLabel = new Label();
			FromTextBox = new TextBox();
			toLabel = new Label();
			ToTextBox = new TextBox();
			filesLabel = new Label();
			FilesTextBox = new TextBox();
			xfLabel = new Label();
			xfTextBox = new TextBox();
			xdLabel = new Label();
			xdTextBox = new TextBox();
			otherLabel = new Label();
			OtherTextBox = new TextBox();
			sCheckBox = new CheckBox();
			eCheckBox = new CheckBox();
			vCheckBox = new CheckBox();
			zCheckBox = new CheckBox();
			lCheckBox = new CheckBox();
			xCheckBox = new CheckBox();
			xcCheckBox = new CheckBox();
			xnCheckBox = new CheckBox();
			xoCheckBox = new CheckBox();
			xxCheckBox = new CheckBox();
			xlCheckBox = new CheckBox();
			isCheckBox = new CheckBox();
			itCheckBox = new CheckBox();
			fftCheckBox = new CheckBox();
			rLabel = new Label();
			rNumericUpDown = new NumericUpDown();
			wLabel = new Label();
			wNumericUpDown = new NumericUpDown();
			mtLabel = new Label();
			mtNumericUpDown = new NumericUpDown();
			loggingCheckBox = new CheckBox();
			commandTextBox = new TextBox();
			roboCopyButton = new Button();
			stopButton = new Button();
			scriptsButton = new Button();
			currentDirectoryLabel = new Label();
			CurrentDirectoryTextBox = new TextBox();
			DirectoryFileCountTextBox = new TextBox();
			DirectoryProgressBar = new ProgressBar();
			DirectoryPercentTextBox = new TextBox();
			currentFileLabel = new Label();
			CurrentFileTextBox = new TextBox();
			FileSizeTextBox = new TextBox();
			FileProgressBar = new ProgressBar();
			PercentTextBox = new TextBox();
			OutputTextBox = new RichTextBox();
			statusStrip = new StatusStrip();
			RoboCountToolStripStatusLabel = new ToolStripStatusLabel();
			languageToolStripStatusLabel = new ToolStripStatusLabel();
			((ISupportInitialize)rNumericUpDown).BeginInit();
			((ISupportInitialize)wNumericUpDown).BeginInit();
			((ISupportInitialize)mtNumericUpDown).BeginInit();
			statusStrip.SuspendLayout();
			SuspendLayout();
			// job name, Save and Delete
			Place(nameLabel, "nameLabel", "RoboJob", 12, 15, 60, 13, 0);
			Place(NameComboBox, "NameComboBox", "", 78, 12, 520, 21, 1);
			NameComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			NameComboBox.SelectedIndexChanged += NameComboBoxSelectedIndexChanged;
			Place(saveButton, "saveButton", "Save", 604, 11, 75, 23, 2);
			saveButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			saveButton.Click += SaveButtonClick;
			Place(deleteButton, "deleteButton", "Delete", 685, 11, 75, 23, 3);
			deleteButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			deleteButton.Click += DeleteButtonClick;
			// From, To, Files, Xf, Xd and Other
			var y = 42;
			var tabIndex = 4;
			foreach (var field in new[] { new { Label = fromLabel, Text = "From", Box = FromTextBox, Name = "From" }, new { Label = toLabel, Text = "To", Box = ToTextBox, Name = "To" }, new { Label = filesLabel, Text = "Files", Box = FilesTextBox, Name = "Files" }, new { Label = xfLabel, Text = "/XF", Box = xfTextBox, Name = "xf" }, new { Label = xdLabel, Text = "/XD", Box = xdTextBox, Name = "xd" }, new { Label = otherLabel, Text = "Other", Box = OtherTextBox, Name = "Other" } }) {
				Place(field.Label, field.Name.ToLower() + "Label", field.Text, 12, y + 3, 60, 13, tabIndex++);
				Place(field.Box, field.Name + "TextBox", "", 78, y, 682, 20, tabIndex++);
				field.Box.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
				y += 26;
			}
			FilesTextBox.Text = "*.*";
			FromTextBox.TextChanged += FromTextBoxTextChanged;
			ToTextBox.TextChanged += ToTextBoxTextChanged;
			FilesTextBox.TextChanged += CommandFieldChanged;
			xfTextBox.TextChanged += CommandFieldChanged;
			xdTextBox.TextChanged += CommandFieldChanged;
			OtherTextBox.TextChanged += CommandFieldChanged;
			FromTextBox.AllowDrop = true;
			FromTextBox.DragEnter += PathTextBoxDragEnter;
			FromTextBox.DragDrop += FromTextBoxDragDrop;
			ToTextBox.AllowDrop = true;
			ToTextBox.DragEnter += PathTextBoxDragEnter;
			ToTextBox.DragDrop += ToTextBoxDragDrop;
			FilesTextBox.AllowDrop = true;
			FilesTextBox.DragEnter += FileTextBoxDragEnter;
			FilesTextBox.DragDrop += FileTextBoxDragDrop;
			xfTextBox.AllowDrop = true;
			xfTextBox.DragEnter += FileTextBoxDragEnter;
			xfTextBox.DragDrop += FileTextBoxDragDrop;
			xdTextBox.AllowDrop = true;
			xdTextBox.DragEnter += XdTextBoxDragEnter;
			xdTextBox.DragDrop += XdTextBoxDragDrop;
			// the option boxes, seven a row
			var column = 0;
			foreach (var checkBox in OptionCheckBoxes) {
				checkBox.AutoSize = true;
				checkBox.CheckedChanged += CommandFieldChanged;
				checkBox.Location = new Point(78 + column % 7 * 70, y + column / 7 * 24);
				checkBox.TabIndex = tabIndex++;
				column++;
			}
			sCheckBox.Text = "/S";
			eCheckBox.Text = "/E";
			vCheckBox.Text = "/V";
			zCheckBox.Text = "/Z";
			lCheckBox.Text = "/L";
			xCheckBox.Text = "/X";
			xcCheckBox.Text = "/XC";
			xnCheckBox.Text = "/XN";
			xoCheckBox.Text = "/XO";
			xxCheckBox.Text = "/XX";
			xlCheckBox.Text = "/XL";
			isCheckBox.Text = "/IS";
			itCheckBox.Text = "/IT";
			fftCheckBox.Text = "/FFT";
			y += 52;
			// /R, /W and /MT
			var x = 78;
			foreach (var number in new[] { new { Label = rLabel, Text = "/R:", Box = rNumericUpDown }, new { Label = wLabel, Text = "/W:", Box = wNumericUpDown }, new { Label = mtLabel, Text = "/MT:", Box = mtNumericUpDown } }) {
				Place(number.Label, number.Text.Trim('/', ':').ToLower() + "Label", number.Text, x, y + 2, 34, 13, tabIndex++);
				Place(number.Box, number.Text.Trim('/', ':').ToLower() + "NumericUpDown", "", x + 36, y, 70, 20, tabIndex++);
				number.Box.ValueChanged += CommandFieldChanged;
				x += 130;
			}
			rNumericUpDown.Maximum = 1000000;
			wNumericUpDown.Maximum = 1000000;
			mtNumericUpDown.Maximum = 128;
			Place(loggingCheckBox, "loggingCheckBox", "Log output", x, y, 100, 20, tabIndex++);
			loggingCheckBox.AutoSize = true;
			loggingCheckBox.CheckedChanged += LoggingCheckBoxCheckedChanged;
			y += 28;
			// command preview and the buttons
			Place(commandTextBox, "commandTextBox", "", 12, y, 748, 20, tabIndex++);
			commandTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			commandTextBox.ReadOnly = true;
			y += 28;
			Place(roboCopyButton, "roboCopyButton", "RoboCopy", 12, y, 90, 23, tabIndex++);
			roboCopyButton.Click += RoboCopyButtonClick;
			Place(stopButton, "stopButton", "Stop", 108, y, 75, 23, tabIndex++);
			stopButton.Enabled = false;
			stopButton.Click += StopButtonClick;
			Place(scriptsButton, "scriptsButton", "Scripts", 189, y, 75, 23, tabIndex++);
			scriptsButton.Click += ScriptsButtonClick;
			y += 32;
			// progress of the current folder and file
			Place(currentDirectoryLabel, "currentDirectoryLabel", "Folder", 12, y + 3, 60, 13, tabIndex++);
			Place(CurrentDirectoryTextBox, "CurrentDirectoryTextBox", "", 78, y, 362, 20, tabIndex++);
			Place(DirectoryFileCountTextBox, "DirectoryFileCountTextBox", "", 446, y, 80, 20, tabIndex++);
			Place(DirectoryProgressBar, "DirectoryProgressBar", "", 532, y, 150, 20, tabIndex++);
			Place(DirectoryPercentTextBox, "DirectoryPercentTextBox", "", 688, y, 72, 20, tabIndex++);
			y += 26;
			Place(currentFileLabel, "currentFileLabel", "File", 12, y + 3, 60, 13, tabIndex++);
			Place(CurrentFileTextBox, "CurrentFileTextBox", "", 78, y, 362, 20, tabIndex++);
			Place(FileSizeTextBox, "FileSizeTextBox", "", 446, y, 80, 20, tabIndex++);
			Place(FileProgressBar, "FileProgressBar", "", 532, y, 150, 20, tabIndex++);
			Place(PercentTextBox, "PercentTextBox", "", 688, y, 72, 20, tabIndex++);
			foreach (var textBox in ProgressTextBoxes) {
				textBox.ReadOnly = true;
			}
			y += 30;
			// output
			Place(OutputTextBox, "OutputTextBox", "", 12, y, 748, 600 - y, tabIndex);
			OutputTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			OutputTextBox.Font = new Font("Courier New", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
			OutputTextBox.ReadOnly = true;
			OutputTextBox.WordWrap = false;
			// statusStrip
			statusStrip.Items.AddRange(new ToolStripItem[] { RoboCountToolStripStatusLabel, languageToolStripStatusLabel });
			statusStrip.Name = "statusStrip";
			RoboCountToolStripStatusLabel.Name = "RoboCountToolStripStatusLabel";
			languageToolStripStatusLabel.Name = "languageToolStripStatusLabel";
			// WinRoboCopyForm
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new Size(772, 632);
			Controls.AddRange(new Control[] { nameLabel, NameComboBox, saveButton, deleteButton, fromLabel, FromTextBox, toLabel, ToTextBox, filesLabel, FilesTextBox, xfLabel, xfTextBox, xdLabel, xdTextBox, otherLabel, OtherTextBox });
			Controls.AddRange(OptionCheckBoxes);
			Controls.AddRange(new Control[] { rLabel, rNumericUpDown, wLabel, wNumericUpDown, mtLabel, mtNumericUpDown, loggingCheckBox, commandTextBox, roboCopyButton, stopButton, scriptsButton });
			Controls.AddRange(new Control[] { currentDirectoryLabel, CurrentDirectoryTextBox, DirectoryFileCountTextBox, DirectoryProgressBar, DirectoryPercentTextBox, currentFileLabel, CurrentFileTextBox, FileSizeTextBox, FileProgressBar, PercentTextBox, OutputTextBox, statusStrip });
			MinimumSize = new Size(640, 480);
			Name = "WinRoboCopyForm";
			StartPosition = FormStartPosition.CenterScreen;
			Text = AppName;
			FormClosing += WinRoboCopyFormFormClosing;
			Load += WinRoboCopyFormLoad;
			((ISupportInitialize)rNumericUpDown).EndInit();
			((ISupportInitialize)wNumericUpDown).EndInit();
			((ISupportInitialize)mtNumericUpDown).EndInit();
			statusStrip.ResumeLayout(false);
			statusStrip.PerformLayout();
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
