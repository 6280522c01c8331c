/*
 * Runs a five-step wizard in which the user picks sensors to record, a target file with a refresh
 * interval, and a title, description and picture for the recording. The caller passes in a row
 * list and a data file object. The available sensor list is filled only through
 * InsertSupportedSensor. The Next handler checks the sensor and file steps before the wizard moves
 * on. On Finish the picture is loaded, the file name setting and the data file's metadata are
 * written, and each row's first-column check box is set by whether its PID was chosen. Intervall
 * can be read afterwards.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using TELDAFEN.CarDiagnosticCenter.Properties;
using System.IO;
using GlacialComponents.Controls;
using System.Collections.Generic;
using System.Globalization;

namespace TELDAFEN.CarDiagnosticCenter.UI.Formulare
{
	public class SensorDataRecordDialog : KryptonForm
	{
		/// <summary>
		/// The caller's row list. Finish reads a hex PID from the third subitem of each row and
		/// writes the check state into the first subitem.
		/// </summary>
		private GlacialList _glacialList;
		/// <summary>
		/// The caller's data file object. Title, description and, if given, an image are written
		/// only in the Finish handler.
		/// </summary>
		private MBRecordingDataFile _dataFile;
        private System.ComponentModel.IContainer components;
        private WizardBase.IntermediateStep intermediateStep1;
        private WizardBase.FinishStep finishStep1;
        private WizardBase.WizardControl wizardDatalogging;
        private WizardBase.StartStep wizStepStart;
        private WizardBase.IntermediateStep wizStepChoosePID;
        private Label labelSupportedPIDS;
        private ListBox listBoxChoosenPIDS;
        private ListBox listBoxAvailablePIDS;
        private Button buttonAllRemove;
        private Label labelChoosenPIDS;
        private Button buttonAllAdd;
        private ImageList imageList1;
        private Button buttonSingleAdd;
        private Button buttonSingleRemove;
        private WizardBase.IntermediateStep wizStepSaveAs;
        private Button buttonFileNameSaveAs;
        private TextBox textFilename;
        private Label labelFilenameDesc;
        private GroupBox groupMisc;
        private NumericUpDown numericSensorRefreshData;
        private Label lblSensorrefreshData;
        private WizardBase.FinishStep wizStepFinish;
        private Label labelFinishInfo2;
        private Label labelFinishInfo;
        private WizardBase.IntermediateStep wizStepDataInfo;
        private TextBox textDescription;
        private Label labelDescription;
        private TextBox textTitle;
        private Label labelTitle;
        private Button buttonChoosePicture;
        private TextBox textBoxPicture;
        private Label labelPicture;

		/// <summary>
		/// InitializeComponent must run first, because every later line in the constructor uses
		/// controls it creates. The default title joins a resource prefix with the current time,
		/// formatted by the current culture.
		/// </summary>
		public SensorDataRecordDialog(ref GlacialList list, ref MBRecordingDataFile dataFile)
		{
			_glacialList = list;
			_dataFile = dataFile;
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Pressing Esc on the form triggers the wizard's cancel button, which goes through the
			// cancel handler.
			this.CancelButton = wizardDatalogging.CancelButton;
			// Apply text to ui elements
			InitializeCultureInfo(System.Threading.Thread.CurrentThread.CurrentCulture.Name);
			// apply the default filename
			textFilename.Text = Settings.Default.DataRecordingFile;
			textTitle.Text = string.Format("{0} {1}", Properties.Resources.RESDataFileDefaultTitle, DateTime.Now.ToString());
		}

		/// <summary>
		/// Sets the culture of the shared resource class, so later resource lookups anywhere that
		/// use it are affected too. Then it replaces the German designer texts on the wizard
		/// buttons, step headers and labels.
		/// </summary>
		private void InitializeCultureInfo(string culture)
		{
			Properties.Resources.Culture = new System.Globalization.CultureInfo(culture);
			this.Text = Properties.Resources.RESDataloggingDialogTitle;
			// The Wizard
			wizardDatalogging.BackButtonText = Properties.Resources.RESWizardBackButton;
			wizardDatalogging.NextButtonText = Properties.Resources.RESWizardNextButton;
			wizardDatalogging.FinishButtonText = Properties.Resources.RESWizardFinishButton;
			wizardDatalogging.CancelButtonText = Properties.Resources.RESWizardCancelButton;
			// The first step
			wizStepStart.Title = Properties.Resources.RESWizardDataloggingTitle;
			wizStepStart.Subtitle = Properties.Resources.RESWizardDataloggingSubtitle;
			// The second step - PIDs
			wizStepChoosePID.Title = Properties.Resources.RESWizardStepSensorTitle;
			wizStepChoosePID.Subtitle = Properties.Resources.RESWizardStepSensorSubTitle;
			labelSupportedPIDS.Text = Properties.Resources.RESWizardAvailableSensors;
			labelChoosenPIDS.Text = Properties.Resources.RESWizardChosenSensors;
			// The Third step - Filename
			wizStepSaveAs.Title = Properties.Resources.RESWizardStepFileTitle;
			wizStepSaveAs.Subtitle = Properties.Resources.RESWizardStepFileSubTitle;
			labelFilenameDesc.Text = Properties.Resources.RESWizardStepFileFilename;
			groupMisc.Text = Properties.Resources.RESWizardStepFileOtherSettings;
			lblSensorrefreshData.Text = Properties.Resources.RESRefreshInterval;
			// forth step - DataInfo
			wizStepDataInfo.Title = Properties.Resources.RESWizardStepDataInfoTitle;
			wizStepDataInfo.Subtitle = Properties.Resources.RESWizardStepDataInfoSubTitle;
			labelTitle.Text = Properties.Resources.RESWizardStepDataInfoTitleLabel;
			labelDescription.Text = Properties.Resources.RESWizardStepDataInfoDescLabel;
			labelPicture.Text = Properties.Resources.RESWizardStepDataInfoPicLabel;
			// The Last Step
			labelFinishInfo.Text = Properties.Resources.RESWizardFinishTitle;
			labelFinishInfo2.Text = Properties.Resources.RESWizardFinishSentence;
		}

		/// <summary>
		/// Does a linear scan of the chosen list, so Finish costs rows times chosen items. Every
		/// item must be a DataItem, or the foreach cast throws.
		/// </summary>
		private bool IsSensorChoosen(int pid)
		{
			foreach (DataItem diItem in listBoxChoosenPIDS.Items)
			{
				if(diItem.Pid == pid)
					return true;
			}
			return false;
		}

		#region Custom Methods

		/// <summary>
		/// Inserts a supported sensor into the list of available sensors
		/// </summary>
		/// <param name="pid"></param>
		/// <param name="description"></param>
		public void InsertSupportedSensor(int pid, string description)
		{
			// The list box is sorted, so the new entry is placed by its display text, not
			// appended. Duplicate PIDs are not rejected.
			listBoxAvailablePIDS.Items.Add(new DataItem(pid, description));
		}

		public decimal Intervall
		{
			// Kept between 50 and 65535 by the NumericUpDown limits, with 500 as the designer
			// default.
			get { return numericSensorRefreshData.Value; }
		}
		
		#endregion

		#region Events...
		private void wizardDatalogging_CancelButtonClick(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		private void buttonSingleAdd_Click(object sender, EventArgs e)
		{
			// The selection is copied into an array first, because removing items changes
			// SelectedItems and would break an enumeration over it. With no selection, nothing
			// moves and no item is selected afterwards.
			object[] items = new object[listBoxAvailablePIDS.SelectedItems.Count];
			listBoxAvailablePIDS.SelectedItems.CopyTo(items, 0);
			foreach (object item in items)
			{
				listBoxChoosenPIDS.Items.Add(item);
				listBoxAvailablePIDS.Items.Remove(item);
			}
			if (items.Length > 0)
				listBoxChoosenPIDS.SelectedItem = items[0];
		}

		private void buttonAllAdd_Click(object sender, EventArgs e)
		{
			// Same pattern as the single add, but for every item. Afterwards the first moved item
			// is selected in the chosen list.
			object[] items = new object[listBoxAvailablePIDS.Items.Count];
			listBoxAvailablePIDS.Items.CopyTo(items, 0);
			foreach (object item in items)
			{
				listBoxChoosenPIDS.Items.Add(item);
				listBoxAvailablePIDS.Items.Remove(item);
			}
			if (items.Length > 0)
				listBoxChoosenPIDS.SelectedItem = items[0];
		}

		private void buttonAllRemove_Click(object sender, EventArgs e)
		{
			// Moves every chosen sensor back to the available list, using the same copy-first
			// pattern.
			object[] items = new object[listBoxChoosenPIDS.Items.Count];
			listBoxChoosenPIDS.Items.CopyTo(items, 0);
			foreach (object item in items)
			{
				listBoxAvailablePIDS.Items.Add(item);
				listBoxChoosenPIDS.Items.Remove(item);
			}
			if (items.Length > 0)
				listBoxAvailablePIDS.SelectedItem = items[0];
		}

		private void buttonSingleRemove_Click(object sender, EventArgs e)
		{
			// Moves only the selected chosen sensors back, using the same copy-first pattern.
			object[] items = new object[listBoxChoosenPIDS.SelectedItems.Count];
			listBoxChoosenPIDS.SelectedItems.CopyTo(items, 0);
			foreach (object item in items)
			{
				listBoxAvailablePIDS.Items.Add(item);
				listBoxChoosenPIDS.Items.Remove(item);
			}
			if (items.Length > 0)
				listBoxAvailablePIDS.SelectedItem = items[0];
		}

		private void buttonFileNameSaveAs_Click(object sender, EventArgs e)
		{
			SaveFileDialog saveFile = new SaveFileDialog();
			saveFile.Filter = "Car Diagnostic DataFile (*.cdd)|*.cdd";
			saveFile.OverwritePrompt = true;
			try
			{
				// If the text is not a usable path, GetDirectoryName throws and the current
				// directory is used instead. In both cases the dialog is shown from the finally
				// block.
				saveFile.InitialDirectory = Path.GetDirectoryName(textFilename.Text);
			}
			catch
			{
				saveFile.InitialDirectory = Directory.GetCurrentDirectory();
			}
			finally
			{
				if (saveFile.ShowDialog() == DialogResult.OK)
				{
					textFilename.Text = saveFile.FileName;
				}
			}
		}

		private void listBoxPIDS_DoubleClick(object sender, EventArgs e)
		{
			// One handler serves both list boxes. The sender decides the direction: a double-click
			// on the available list adds the selection, and one on the chosen list removes it.
			if (sender == listBoxAvailablePIDS)
			{
				this.buttonSingleAdd_Click(sender, e);
			}
			else if (sender == listBoxChoosenPIDS)
			{
				this.buttonSingleRemove_Click(sender, e);
			}
		}

		private void wizardDatalogging_FinishButtonClick(object sender, EventArgs e)
		{
			// The Bitmap constructor throws if the file is missing or not an image; the picture is
			// loaded first so Finish stops with the dialog open and the shared data file untouched.
			Bitmap picture = null;
			if (!String.IsNullOrEmpty(textBoxPicture.Text))
			{
				try
				{ picture = new Bitmap(textBoxPicture.Text); }
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message, Properties.Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
			}
			// saving informations
			Settings.Default.DataRecordingFile = textFilename.Text;
			_dataFile.Description = textDescription.Text;
			_dataFile.Title = textTitle.Text;
			// When no picture is given, whatever image the data file already holds is left
			// unchanged.
			if (picture != null)
			{ _dataFile.Image = picture; }
			// mark the chosen pids in the list
			foreach (GLItem item in _glacialList.Items)
			{
				// The subitem must hold plain hex digits with no "0x" prefix. For example, "0C"
				// parses to 12, which is then compared with DataItem.Pid.
				int pid = int.Parse(item.SubItems[2].Text, System.Globalization.NumberStyles.HexNumber);
				// extration of pids	
				if (IsSensorChoosen(pid))
				{
					item.SubItems[0].Checked = true;
				}
				else
					item.SubItems[0].Checked = false;
			}
			// close this dialog
			DialogResult = DialogResult.OK;
			this.Close();
		}

		/// <summary>
		/// Step indices follow the order in which InitializeComponent adds the steps: 1 is sensor
		/// selection and 2 is the file step. Setting args.Cancel keeps the wizard on its current
		/// step. Other steps pass without checks.
		/// </summary>
		private void wizardDatalogging_NextButtonClick(WizardBase.WizardControl sender, WizardBase.WizardNextButtonClickEventArgs args)
		{
			switch (sender.CurrentStepIndex)
			{
				case 1:
					if (listBoxChoosenPIDS.Items.Count < 1)
					{
						MessageBox.Show(Properties.Resources.MSGNoSensorIsChoosen, Properties.Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
						args.Cancel = true;
					}
					break;
				case 2: //  checking if the filename is OK
					bool valid = true;
					try
					{
						// Only the directory part is checked, not the file name. "C:\data\run.cdd"
						// passes if C:\data exists. A bare "run.cdd" yields an empty directory,
						// for which Directory.Exists returns false, so it is rejected.
						valid = Directory.Exists(Path.GetDirectoryName(textFilename.Text));
					}
					catch
					{
						valid = false;
					}
					if (!valid)
					{
						MessageBox.Show(Properties.Resources.MSGNoFileChoosen, Properties.Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						args.Cancel = true;
					}
					break;
			}
		}

		/// <summary>
		/// Uses the same fallback as the save dialog: an unusable path in the text box opens the
		/// dialog at the current directory. The chosen path is only stored here, and Finish loads
		/// it as a Bitmap.
		/// </summary>
		private void buttonChoosePicture_Click(object sender, EventArgs e)
		{
			OpenFileDialog openFile = new OpenFileDialog();
			openFile.Filter = "Alle Bilddateien |*.jpg;*.bmp;*.png";
			try
			{
				openFile.InitialDirectory = Path.GetDirectoryName(textBoxPicture.Text);
			}
			catch
			{
				openFile.InitialDirectory = Directory.GetCurrentDirectory();
			}
			finally
			{
				if (openFile.ShowDialog() == DialogResult.OK)
				{
					textBoxPicture.Text = openFile.FileName;
				}
			}
		}
		#endregion Events...

		/// <summary>
		/// components holds the image list only. The wizard and its controls are disposed by the
		/// base form through its Controls tree.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Wizard Designer Generated
		/// <summary>
		/// The order of the WizardSteps.Add calls fixes the step indices that the Next handler
		/// switches on. The German texts set here are overwritten by InitializeCultureInfo after
		/// this method returns.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SensorDataRecordDialog));
			this.imageList1 = new ImageList(this.components);
			this.wizardDatalogging = new WizardBase.WizardControl();
			this.wizStepStart = new WizardBase.StartStep();
			this.wizStepChoosePID = new WizardBase.IntermediateStep();
			this.buttonAllAdd = new Button();
			this.buttonSingleAdd = new Button();
			this.buttonSingleRemove = new Button();
			this.buttonAllRemove = new Button();
			this.labelChoosenPIDS = new Label();
			this.labelSupportedPIDS = new Label();
			this.listBoxChoosenPIDS = new ListBox();
			this.listBoxAvailablePIDS = new ListBox();
			this.wizStepSaveAs = new WizardBase.IntermediateStep();
			this.groupMisc = new GroupBox();
			this.numericSensorRefreshData = new NumericUpDown();
			this.lblSensorrefreshData = new Label();
			this.buttonFileNameSaveAs = new Button();
			this.textFilename = new TextBox();
			this.labelFilenameDesc = new Label();
			this.wizStepDataInfo = new WizardBase.IntermediateStep();
			this.buttonChoosePicture = new Button();
			this.textBoxPicture = new TextBox();
			this.labelPicture = new Label();
			this.textDescription = new TextBox();
			this.labelDescription = new Label();
			this.textTitle = new TextBox();
			this.labelTitle = new Label();
			this.wizStepFinish = new WizardBase.FinishStep();
			this.labelFinishInfo2 = new Label();
			this.labelFinishInfo = new Label();
			this.intermediateStep1 = new WizardBase.IntermediateStep();
			this.finishStep1 = new WizardBase.FinishStep();
			this.wizStepChoosePID.SuspendLayout();
			this.wizStepSaveAs.SuspendLayout();
			this.groupMisc.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericSensorRefreshData)).BeginInit();
			this.wizStepDataInfo.SuspendLayout();
			this.wizStepFinish.SuspendLayout();
			this.SuspendLayout();
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Fuchsia;
			this.imageList1.Images.SetKeyName(0, "steprightall.PNG");
			this.imageList1.Images.SetKeyName(1, "stepleft.png");
			this.imageList1.Images.SetKeyName(2, "stepleftall.PNG");
			this.imageList1.Images.SetKeyName(3, "stepright.png");
			this.imageList1.Images.SetKeyName(4, "Save.png");
			this.imageList1.Images.SetKeyName(5, "open.png");
			// 
			// wizardDatalogging
			// 
			this.wizardDatalogging.BackButtonEnabled = true;
			this.wizardDatalogging.BackButtonVisible = true;
			this.wizardDatalogging.CancelButtonEnabled = true;
			this.wizardDatalogging.CancelButtonVisible = true;
			this.wizardDatalogging.Dock = System.Windows.Forms.DockStyle.Fill;
			this.wizardDatalogging.HelpButtonEnabled = true;
			this.wizardDatalogging.HelpButtonVisible = false;
			this.wizardDatalogging.Location = new System.Drawing.Point(0, 0);
			this.wizardDatalogging.Name = "wizardDatalogging";
			this.wizardDatalogging.NextButtonEnabled = true;
			this.wizardDatalogging.NextButtonVisible = true;
			this.wizardDatalogging.Size = new System.Drawing.Size(515, 362);
			this.wizardDatalogging.WizardSteps.Add(this.wizStepStart);
			this.wizardDatalogging.WizardSteps.Add(this.wizStepChoosePID);
			this.wizardDatalogging.WizardSteps.Add(this.wizStepSaveAs);
			this.wizardDatalogging.WizardSteps.Add(this.wizStepDataInfo);
			this.wizardDatalogging.WizardSteps.Add(this.wizStepFinish);
			this.wizardDatalogging.CancelButtonClick += new System.EventHandler(this.wizardDatalogging_CancelButtonClick);
			this.wizardDatalogging.FinishButtonClick += new System.EventHandler(this.wizardDatalogging_FinishButtonClick);
			this.wizardDatalogging.NextButtonClick += new WizardBase.WizardNextButtonClickEventHandler(this.wizardDatalogging_NextButtonClick);
			// 
			// wizStepStart
			// 
			this.wizStepStart.BindingImage = ((System.Drawing.Image)(resources.GetObject("wizStepStart.BindingImage")));
			this.wizStepStart.Icon = ((System.Drawing.Image)(resources.GetObject("wizStepStart.Icon")));
			this.wizStepStart.Name = "wizStepStart";
			this.wizStepStart.Subtitle = "\r\nMit Hilfe diesem Assistenten ist es möglich die unterstützten Sensoren aufzuze" +
				"ichnen um diese später analysieren zu können.\r\n\r\nKlicken Sie nun auf -Weiter-" +
				" um mit dem Vorgang fortzufahren.";
			this.wizStepStart.SubtitleFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.wizStepStart.Title = "Aufzeichnung von Sensorwerten";
			this.wizStepStart.TitleFont = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold);
			// 
			// wizStepChoosePID
			// 
			this.wizStepChoosePID.BindingImage = ((System.Drawing.Image)(resources.GetObject("wizStepChoosePID.BindingImage")));
			this.wizStepChoosePID.Controls.Add(this.buttonAllAdd);
			this.wizStepChoosePID.Controls.Add(this.buttonSingleAdd);
			this.wizStepChoosePID.Controls.Add(this.buttonSingleRemove);
			this.wizStepChoosePID.Controls.Add(this.buttonAllRemove);
			this.wizStepChoosePID.Controls.Add(this.labelChoosenPIDS);
			this.wizStepChoosePID.Controls.Add(this.labelSupportedPIDS);
			this.wizStepChoosePID.Controls.Add(this.listBoxChoosenPIDS);
			this.wizStepChoosePID.Controls.Add(this.listBoxAvailablePIDS);
			this.wizStepChoosePID.Name = "wizStepChoosePID";
			this.wizStepChoosePID.Subtitle = "Wählen Sie hier die Sensordaten aus, die Sie aufzeichnen möchten.";
			this.wizStepChoosePID.SubtitleFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.wizStepChoosePID.Title = "Definieren von Sensordaten";
			this.wizStepChoosePID.TitleFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			// 
			// buttonAllAdd
			// 
			this.buttonAllAdd.ImageKey = "steprightall.PNG";
			this.buttonAllAdd.ImageList = this.imageList1;
			this.buttonAllAdd.Location = new System.Drawing.Point(239, 153);
			this.buttonAllAdd.Name = "buttonAllAdd";
			this.buttonAllAdd.Size = new System.Drawing.Size(37, 29);
			this.buttonAllAdd.TabIndex = 7;
			this.buttonAllAdd.UseVisualStyleBackColor = true;
			this.buttonAllAdd.Click += new System.EventHandler(this.buttonAllAdd_Click);
			// 
			// buttonSingleAdd
			// 
			this.buttonSingleAdd.ImageKey = "stepright.png";
			this.buttonSingleAdd.ImageList = this.imageList1;
			this.buttonSingleAdd.Location = new System.Drawing.Point(239, 118);
			this.buttonSingleAdd.Name = "buttonSingleAdd";
			this.buttonSingleAdd.Size = new System.Drawing.Size(37, 29);
			this.buttonSingleAdd.TabIndex = 6;
			this.buttonSingleAdd.UseVisualStyleBackColor = true;
			this.buttonSingleAdd.Click += new System.EventHandler(this.buttonSingleAdd_Click);
			// 
			// buttonSingleRemove
			// 
			this.buttonSingleRemove.ImageKey = "stepleft.png";
			this.buttonSingleRemove.ImageList = this.imageList1;
			this.buttonSingleRemove.Location = new System.Drawing.Point(239, 256);
			this.buttonSingleRemove.Name = "buttonSingleRemove";
			this.buttonSingleRemove.Size = new System.Drawing.Size(37, 29);
			this.buttonSingleRemove.TabIndex = 5;
			this.buttonSingleRemove.UseVisualStyleBackColor = true;
			this.buttonSingleRemove.Click += new System.EventHandler(this.buttonSingleRemove_Click);
			// 
			// buttonAllRemove
			// 
			this.buttonAllRemove.ImageKey = "stepleftall.PNG";
			this.buttonAllRemove.ImageList = this.imageList1;
			this.buttonAllRemove.Location = new System.Drawing.Point(239, 221);
			this.buttonAllRemove.Name = "buttonAllRemove";
			this.buttonAllRemove.Size = new System.Drawing.Size(37, 29);
			this.buttonAllRemove.TabIndex = 4;
			this.buttonAllRemove.UseVisualStyleBackColor = true;
			this.buttonAllRemove.Click += new System.EventHandler(this.buttonAllRemove_Click);
			// 
			// labelChoosenPIDS
			// 
			this.labelChoosenPIDS.Location = new System.Drawing.Point(279, 77);
			this.labelChoosenPIDS.Name = "labelChoosenPIDS";
			this.labelChoosenPIDS.Size = new System.Drawing.Size(224, 13);
			this.labelChoosenPIDS.TabIndex = 3;
			this.labelChoosenPIDS.Text = "Ausgwählte Sensoren:";
			// 
			// labelSupportedPIDS
			// 
			this.labelSupportedPIDS.Location = new System.Drawing.Point(12, 77);
			this.labelSupportedPIDS.Name = "labelSupportedPIDS";
			this.labelSupportedPIDS.Size = new System.Drawing.Size(221, 13);
			this.labelSupportedPIDS.TabIndex = 2;
			this.labelSupportedPIDS.Text = "Verfügbare Sensoren:";
			// 
			// listBoxChoosenPIDS
			// 
			this.listBoxChoosenPIDS.FormattingEnabled = true;
			this.listBoxChoosenPIDS.HorizontalScrollbar = true;
			this.listBoxChoosenPIDS.Location = new System.Drawing.Point(282, 93);
			this.listBoxChoosenPIDS.Name = "listBoxChoosenPIDS";
			this.listBoxChoosenPIDS.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.listBoxChoosenPIDS.Size = new System.Drawing.Size(221, 212);
			this.listBoxChoosenPIDS.Sorted = true;
			this.listBoxChoosenPIDS.TabIndex = 1;
			this.listBoxChoosenPIDS.DoubleClick += new System.EventHandler(this.listBoxPIDS_DoubleClick);
			// 
			// listBoxAvailablePIDS
			// 
			this.listBoxAvailablePIDS.FormattingEnabled = true;
			this.listBoxAvailablePIDS.HorizontalScrollbar = true;
			this.listBoxAvailablePIDS.Location = new System.Drawing.Point(12, 93);
			this.listBoxAvailablePIDS.Name = "listBoxAvailablePIDS";
			this.listBoxAvailablePIDS.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.listBoxAvailablePIDS.Size = new System.Drawing.Size(221, 212);
			this.listBoxAvailablePIDS.Sorted = true;
			this.listBoxAvailablePIDS.TabIndex = 0;
			this.listBoxAvailablePIDS.DoubleClick += new System.EventHandler(this.listBoxPIDS_DoubleClick);
			// 
			// wizStepSaveAs
			// 
			this.wizStepSaveAs.BindingImage = ((System.Drawing.Image)(resources.GetObject("wizStepSaveAs.BindingImage")));
			this.wizStepSaveAs.Controls.Add(this.groupMisc);
			this.wizStepSaveAs.Controls.Add(this.buttonFileNameSaveAs);
			this.wizStepSaveAs.Controls.Add(this.textFilename);
			this.wizStepSaveAs.Controls.Add(this.labelFilenameDesc);
			this.wizStepSaveAs.Name = "wizStepSaveAs";
			this.wizStepSaveAs.Subtitle = "Geben Sie hier die Datei an, in welcher die Daten gespeichert werden sollen.";
			this.wizStepSaveAs.SubtitleFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.wizStepSaveAs.Title = "Speicherort festlegen";
			this.wizStepSaveAs.TitleFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			// 
			// groupMisc
			// 
			this.groupMisc.Controls.Add(this.numericSensorRefreshData);
			this.groupMisc.Controls.Add(this.lblSensorrefreshData);
			this.groupMisc.Location = new System.Drawing.Point(15, 137);
			this.groupMisc.Name = "groupMisc";
			this.groupMisc.Size = new System.Drawing.Size(488, 75);
			this.groupMisc.TabIndex = 3;
			this.groupMisc.TabStop = false;
			this.groupMisc.Text = "Weitere Einstellungen";
			// 
			// numericSensorRefreshData
			// 
			this.numericSensorRefreshData.Location = new System.Drawing.Point(9, 43);
			this.numericSensorRefreshData.Maximum = new decimal(new int[] {
						65535,
						0,
						0,
						0});
			this.numericSensorRefreshData.Minimum = new decimal(new int[] {
						50,
						0,
						0,
						0});
			this.numericSensorRefreshData.Name = "numericSensorRefreshData";
			this.numericSensorRefreshData.Size = new System.Drawing.Size(85, 20);
			this.numericSensorRefreshData.TabIndex = 7;
			this.numericSensorRefreshData.Value = new decimal(new int[] {
						500,
						0,
						0,
						0});
			// 
			// lblSensorrefreshData
			// 
			this.lblSensorrefreshData.AutoSize = true;
			this.lblSensorrefreshData.Location = new System.Drawing.Point(6, 24);
			this.lblSensorrefreshData.Name = "lblSensorrefreshData";
			this.lblSensorrefreshData.Size = new System.Drawing.Size(134, 13);
			this.lblSensorrefreshData.TabIndex = 6;
			this.lblSensorrefreshData.Text = "Aktualisierungsinterval (ms)";
			// 
			// buttonFileNameSaveAs
			// 
			this.buttonFileNameSaveAs.ImageKey = "Save.png";
			this.buttonFileNameSaveAs.ImageList = this.imageList1;
			this.buttonFileNameSaveAs.Location = new System.Drawing.Point(460, 91);
			this.buttonFileNameSaveAs.Name = "buttonFileNameSaveAs";
			this.buttonFileNameSaveAs.Size = new System.Drawing.Size(43, 23);
			this.buttonFileNameSaveAs.TabIndex = 2;
			this.buttonFileNameSaveAs.UseVisualStyleBackColor = true;
			this.buttonFileNameSaveAs.Click += new System.EventHandler(this.buttonFileNameSaveAs_Click);
			// 
			// textFilename
			// 
			this.textFilename.Location = new System.Drawing.Point(15, 93);
			this.textFilename.Name = "textFilename";
			this.textFilename.Size = new System.Drawing.Size(439, 20);
			this.textFilename.TabIndex = 1;
			// 
			// labelFilenameDesc
			// 
			this.labelFilenameDesc.AutoSize = true;
			this.labelFilenameDesc.Location = new System.Drawing.Point(12, 77);
			this.labelFilenameDesc.Name = "labelFilenameDesc";
			this.labelFilenameDesc.Size = new System.Drawing.Size(61, 13);
			this.labelFilenameDesc.TabIndex = 0;
			this.labelFilenameDesc.Text = "Dateiname:";
			// 
			// wizStepDataInfo
			// 
			this.wizStepDataInfo.BindingImage = ((System.Drawing.Image)(resources.GetObject("wizStepDataInfo.BindingImage")));
			this.wizStepDataInfo.Controls.Add(this.buttonChoosePicture);
			this.wizStepDataInfo.Controls.Add(this.textBoxPicture);
			this.wizStepDataInfo.Controls.Add(this.labelPicture);
			this.wizStepDataInfo.Controls.Add(this.textDescription);
			this.wizStepDataInfo.Controls.Add(this.labelDescription);
			this.wizStepDataInfo.Controls.Add(this.textTitle);
			this.wizStepDataInfo.Controls.Add(this.labelTitle);
			this.wizStepDataInfo.Name = "wizStepDataInfo";
			this.wizStepDataInfo.Subtitle = "Geben Sie hier Informationen zu der Datendatei an, um dieses später leichter zuor" +
				"dnen zu können.";
			this.wizStepDataInfo.SubtitleFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.wizStepDataInfo.Title = "Datendatei Informationen angeben";
			this.wizStepDataInfo.TitleFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			// 
			// buttonChoosePicture
			// 
			this.buttonChoosePicture.ImageKey = "open.png";
			this.buttonChoosePicture.ImageList = this.imageList1;
			this.buttonChoosePicture.Location = new System.Drawing.Point(460, 281);
			this.buttonChoosePicture.Name = "buttonChoosePicture";
			this.buttonChoosePicture.Size = new System.Drawing.Size(43, 23);
			this.buttonChoosePicture.TabIndex = 6;
			this.buttonChoosePicture.UseVisualStyleBackColor = true;
			this.buttonChoosePicture.Click += new System.EventHandler(this.buttonChoosePicture_Click);
			// 
			// textBoxPicture
			// 
			this.textBoxPicture.Location = new System.Drawing.Point(15, 283);
			this.textBoxPicture.Name = "textBoxPicture";
			this.textBoxPicture.Size = new System.Drawing.Size(439, 20);
			this.textBoxPicture.TabIndex = 5;
			// 
			// labelPicture
			// 
			this.labelPicture.AutoSize = true;
			this.labelPicture.Location = new System.Drawing.Point(12, 267);
			this.labelPicture.Name = "labelPicture";
			this.labelPicture.Size = new System.Drawing.Size(27, 13);
			this.labelPicture.TabIndex = 4;
			this.labelPicture.Text = "Bild:";
			// 
			// textDescription
			// 
			this.textDescription.Location = new System.Drawing.Point(15, 143);
			this.textDescription.Multiline = true;
			this.textDescription.Name = "textDescription";
			this.textDescription.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.textDescription.Size = new System.Drawing.Size(488, 106);
			this.textDescription.TabIndex = 3;
			// 
			// labelDescription
			// 
			this.labelDescription.AutoSize = true;
			this.labelDescription.Location = new System.Drawing.Point(12, 125);
			this.labelDescription.Name = "labelDescription";
			this.labelDescription.Size = new System.Drawing.Size(75, 13);
			this.labelDescription.TabIndex = 2;
			this.labelDescription.Text = "Beschreibung:";
			// 
			// textTitle
			// 
			this.textTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.textTitle.Location = new System.Drawing.Point(15, 93);
			this.textTitle.Name = "textTitle";
			this.textTitle.Size = new System.Drawing.Size(488, 20);
			this.textTitle.TabIndex = 1;
			// 
			// labelTitle
			// 
			this.labelTitle.AutoSize = true;
			this.labelTitle.Location = new System.Drawing.Point(12, 77);
			this.labelTitle.Name = "labelTitle";
			this.labelTitle.Size = new System.Drawing.Size(30, 13);
			this.labelTitle.TabIndex = 0;
			this.labelTitle.Text = "Titel:";
			// 
			// wizStepFinish
			// 
			this.wizStepFinish.BackgroundImage = Properties.Resources.back;
			this.wizStepFinish.Controls.Add(this.labelFinishInfo2);
			this.wizStepFinish.Controls.Add(this.labelFinishInfo);
			this.wizStepFinish.Name = "wizStepFinish";
			// 
			// labelFinishInfo2
			// 
			this.labelFinishInfo2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelFinishInfo2.ForeColor = System.Drawing.Color.Green;
			this.labelFinishInfo2.Location = new System.Drawing.Point(12, 78);
			this.labelFinishInfo2.Name = "labelFinishInfo2";
			this.labelFinishInfo2.Size = new System.Drawing.Size(491, 45);
			this.labelFinishInfo2.TabIndex = 1;
			this.labelFinishInfo2.Text = "Wenn Sie jetzt auf -Fertig- klicken, wird die Datenaufzeichnung gestartet. Der Vo" +
				"rgang wird so lange durchgeführt, bis die \"Stop\" Schaltfläche betätigt wird.\r\n";
			// 
			// labelFinishInfo
			// 
			this.labelFinishInfo.BackColor = System.Drawing.Color.Transparent;
			this.labelFinishInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelFinishInfo.Location = new System.Drawing.Point(6, 9);
			this.labelFinishInfo.Name = "labelFinishInfo";
			this.labelFinishInfo.Size = new System.Drawing.Size(346, 22);
			this.labelFinishInfo.TabIndex = 0;
			this.labelFinishInfo.Text = "Die Datenaufzeichnung kann nun begonnen werden.";
			// 
			// intermediateStep1
			// 
			this.intermediateStep1.BindingImage = ((System.Drawing.Image)(resources.GetObject("intermediateStep1.BindingImage")));
			this.intermediateStep1.Name = "intermediateStep1";
			this.intermediateStep1.SubtitleFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.intermediateStep1.Title = "New WizardControl step.";
			this.intermediateStep1.TitleFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			// 
			// finishStep1
			// 
			this.finishStep1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("finishStep1.BackgroundImage")));
			this.finishStep1.Name = "finishStep1";
			// 
			// SensorDataRecordDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(515, 362);
			this.Controls.Add(this.wizardDatalogging);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SensorDataRecordDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Datenaufzeichnung";
			this.wizStepChoosePID.ResumeLayout(false);
			this.wizStepSaveAs.ResumeLayout(false);
			this.wizStepSaveAs.PerformLayout();
			this.groupMisc.ResumeLayout(false);
			this.groupMisc.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericSensorRefreshData)).EndInit();
			this.wizStepDataInfo.ResumeLayout(false);
			this.wizStepDataInfo.PerformLayout();
			this.wizStepFinish.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion Wizard Designer Generated
	}
}
