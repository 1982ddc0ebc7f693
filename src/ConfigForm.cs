/*
 * Edits the settings file Config.lua in the working directory through a Windows Forms dialog. The
 * constructor builds the controls and switches the labels to French when the installed UI language
 * is French. It then fills the resolution list from the display modes of the default device and
 * reads the file to preselect values. Saving rewrites the whole file from the controls, and the
 * launch button saves, starts RecklessSquad.exe and closes the form. Volumes are stored as
 * percents in the file and shown as 0–20 slider steps in the form, converted by a factor of 5.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Globalization;

namespace Config
{
	/* ******************************* Config FORM ******************************* */
	public class Form1 : Form
	{
	// ********************* VARIABLES **************************
	#region Variables

	// Programms components
	private System.ComponentModel.IContainer components;
	
	// Options
	private System.Windows.Forms.Label lblLang;
	private System.Windows.Forms.ComboBox cbLang;
	private System.Windows.Forms.ComboBox cbResolution;
	private System.Windows.Forms.Label lblResolution;
	private System.Windows.Forms.GroupBox gbGeneral;
	private System.Windows.Forms.GroupBox gbVolume;
	private System.Windows.Forms.TrackBar tbarGlobalVolume;
	private System.Windows.Forms.Label lblSoundVolume;
	private System.Windows.Forms.Label lblGlobalVolume;
	private System.Windows.Forms.CheckBox ckbFullScreen;
	private System.Windows.Forms.Label lblFullScreen;
	private System.Windows.Forms.TrackBar tbarMusicVolume;
	private System.Windows.Forms.Label lblMusicVolume;
	private System.Windows.Forms.TrackBar tbarSoundVolume;
	private System.Windows.Forms.Button btnSave;
	private System.Windows.Forms.Button btnLaunch;
	private System.Windows.Forms.CheckBox ckbAllRes;

	/// <summary>
	/// Managed mirror of the Win32 DEVMODE layout that EnumDisplaySettings fills. The field order
	/// and the fixed 32-character strings decide where each value lands, so fields can't be
	/// reordered or removed.
	/// </summary>
	public struct DEVMODE {
		private const int CCHDEVICENAME = 32;
		private const int CCHFORMNAME = 32;

		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = CCHDEVICENAME)]
		public string dmDeviceName;
		public short dmSpecVersion;
		public short dmDriverVersion;
		public short dmSize;
		public short dmDriverExtra;
		public int dmFields;
		public int dmPositionX;
		public int dmPositionY;
		public ScreenOrientation dmDisplayOrientation;
		public int dmDisplayFixedOutput;
		public short dmColor;
		public short dmDuplex;
		public short dmYResolution;
		public short dmTTOption;
		public short dmCollate;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = CCHFORMNAME)]
		public string dmFormName;
		public short dmLogPixels;
		public int dmBitsPerPel;
		/// <summary>
		/// Only the pixel width and height are read by this form.
		/// </summary>
		public int dmPelsWidth;
		public int dmPelsHeight;
		public int dmDisplayFlags;
		public int dmDisplayFrequency;
		public int dmICMMethod;
		public int dmICMIntent;
		public int dmMediaType;
		public int dmDitherType;
		public int dmReserved1;
		public int dmReserved2;
		public int dmPanningWidth;
		public int dmPanningHeight;


	}

	/// <summary>
	/// Special mode numbers that EnumDisplaySettings accepts for the current mode and the
	/// registry-stored mode; the loop in ManageResolutions passes plain indexes from 0.
	/// </summary>
	private const int ENUM_CURRENT_SETTINGS = -1;
	private const int ENUM_REGISTRY_SETTINGS = -2;

	// Get resolution list
	[DllImport("user32.dll")]
	public static extern bool EnumDisplaySettings(string deviceName, int modeNum, ref DEVMODE devMode);

	#endregion
	
	// ******************* CONSTRUCTORS *************************
	#region Constructors
	/// <summary>
	/// Cleans up all used resources.
	/// </summary>
	/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
	protected override void Dispose( bool disposing )
	{
		if( disposing )
		{
			if (components != null) {
				components.Dispose();
			}
		}
		base.Dispose( disposing );
	}
	
	/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent() {
			this.lblLang = new System.Windows.Forms.Label();
			this.cbLang = new System.Windows.Forms.ComboBox();
			this.cbResolution = new System.Windows.Forms.ComboBox();
			this.lblResolution = new System.Windows.Forms.Label();
			this.gbGeneral = new System.Windows.Forms.GroupBox();
			this.ckbFullScreen = new System.Windows.Forms.CheckBox();
			this.lblFullScreen = new System.Windows.Forms.Label();
			this.gbVolume = new System.Windows.Forms.GroupBox();
			this.tbarMusicVolume = new System.Windows.Forms.TrackBar();
			this.lblMusicVolume = new System.Windows.Forms.Label();
			this.tbarSoundVolume = new System.Windows.Forms.TrackBar();
			this.tbarGlobalVolume = new System.Windows.Forms.TrackBar();
			this.lblSoundVolume = new System.Windows.Forms.Label();
			this.lblGlobalVolume = new System.Windows.Forms.Label();
			this.btnSave = new System.Windows.Forms.Button();
			this.btnLaunch = new System.Windows.Forms.Button();
			this.ckbAllRes = new System.Windows.Forms.CheckBox();
			this.gbGeneral.SuspendLayout();
			this.gbVolume.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tbarMusicVolume)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tbarSoundVolume)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tbarGlobalVolume)).BeginInit();
			this.SuspendLayout();
			// 
			// lblLang
			// 
			this.lblLang.AutoSize = true;
			this.lblLang.Location = new System.Drawing.Point(6, 30);
			this.lblLang.Name = "lblLang";
			this.lblLang.Size = new System.Drawing.Size(61, 13);
			this.lblLang.TabIndex = 0;
			this.lblLang.Text = "Language :";
			// 
			// cbLang
			// 
			this.cbLang.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbLang.FormattingEnabled = true;
			this.cbLang.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.cbLang.Items.AddRange(new object[] {
			"English",
			"Français"});
			this.cbLang.Location = new System.Drawing.Point(136, 27);
			this.cbLang.Name = "cbLang";
			this.cbLang.Size = new System.Drawing.Size(109, 21);
			this.cbLang.Sorted = true;
			this.cbLang.TabIndex = 1;
			// 
			// cbResolution
			// 
			this.cbResolution.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbResolution.Location = new System.Drawing.Point(136, 76);
			this.cbResolution.Name = "cbResolution";
			this.cbResolution.Size = new System.Drawing.Size(109, 21);
			this.cbResolution.TabIndex = 3;
			// 
			// lblResolution
			// 
			this.lblResolution.AutoSize = true;
			this.lblResolution.Location = new System.Drawing.Point(6, 79);
			this.lblResolution.Name = "lblResolution";
			this.lblResolution.Size = new System.Drawing.Size(95, 13);
			this.lblResolution.TabIndex = 2;
			this.lblResolution.Text = "Screen resolution :";
			// 
			// gbGeneral
			// 
			this.gbGeneral.Controls.Add(this.ckbAllRes);
			this.gbGeneral.Controls.Add(this.ckbFullScreen);
			this.gbGeneral.Controls.Add(this.lblFullScreen);
			this.gbGeneral.Controls.Add(this.cbResolution);
			this.gbGeneral.Controls.Add(this.lblResolution);
			this.gbGeneral.Controls.Add(this.cbLang);
			this.gbGeneral.Controls.Add(this.lblLang);
			this.gbGeneral.Location = new System.Drawing.Point(12, 13);
			this.gbGeneral.Name = "gbGeneral";
			this.gbGeneral.Size = new System.Drawing.Size(334, 158);
			this.gbGeneral.TabIndex = 4;
			this.gbGeneral.TabStop = false;
			this.gbGeneral.Text = "General options";
			// 
			// ckbFullScreen
			// 
			this.ckbFullScreen.AutoSize = true;
			this.ckbFullScreen.Location = new System.Drawing.Point(140, 125);
			this.ckbFullScreen.Name = "ckbFullScreen";
			this.ckbFullScreen.Size = new System.Drawing.Size(15, 14);
			this.ckbFullScreen.TabIndex = 5;
			this.ckbFullScreen.UseVisualStyleBackColor = true;
			// 
			// lblFullScreen
			// 
			this.lblFullScreen.AutoSize = true;
			this.lblFullScreen.Location = new System.Drawing.Point(6, 125);
			this.lblFullScreen.Name = "lblFullScreen";
			this.lblFullScreen.Size = new System.Drawing.Size(66, 13);
			this.lblFullScreen.TabIndex = 4;
			this.lblFullScreen.Text = "Full Screen :";
			// 
			// gbVolume
			// 
			this.gbVolume.Controls.Add(this.tbarMusicVolume);
			this.gbVolume.Controls.Add(this.lblMusicVolume);
			this.gbVolume.Controls.Add(this.tbarSoundVolume);
			this.gbVolume.Controls.Add(this.tbarGlobalVolume);
			this.gbVolume.Controls.Add(this.lblSoundVolume);
			this.gbVolume.Controls.Add(this.lblGlobalVolume);
			this.gbVolume.Location = new System.Drawing.Point(12, 191);
			this.gbVolume.Name = "gbVolume";
			this.gbVolume.Size = new System.Drawing.Size(334, 174);
			this.gbVolume.TabIndex = 5;
			this.gbVolume.TabStop = false;
			this.gbVolume.Text = "Volume options";
			// 
			// tbarMusicVolume
			// 
			this.tbarMusicVolume.Location = new System.Drawing.Point(119, 123);
			this.tbarMusicVolume.Maximum = 20;
			this.tbarMusicVolume.Name = "tbarMusicVolume";
			this.tbarMusicVolume.Size = new System.Drawing.Size(198, 45);
			this.tbarMusicVolume.TabIndex = 7;
			// 
			// lblMusicVolume
			// 
			this.lblMusicVolume.AutoSize = true;
			this.lblMusicVolume.Location = new System.Drawing.Point(6, 129);
			this.lblMusicVolume.Name = "lblMusicVolume";
			this.lblMusicVolume.Size = new System.Drawing.Size(78, 13);
			this.lblMusicVolume.TabIndex = 6;
			this.lblMusicVolume.Text = "Music volume :";
			// 
			// tbarSoundVolume
			// 
			this.tbarSoundVolume.Location = new System.Drawing.Point(119, 77);
			this.tbarSoundVolume.Maximum = 20;
			this.tbarSoundVolume.Name = "tbarSoundVolume";
			this.tbarSoundVolume.Size = new System.Drawing.Size(198, 45);
			this.tbarSoundVolume.TabIndex = 5;
			// 
			// tbarGlobalVolume
			// 
			this.tbarGlobalVolume.Location = new System.Drawing.Point(119, 30);
			this.tbarGlobalVolume.Maximum = 20;
			this.tbarGlobalVolume.Name = "tbarGlobalVolume";
			this.tbarGlobalVolume.Size = new System.Drawing.Size(198, 45);
			this.tbarGlobalVolume.TabIndex = 4;
			// 
			// lblSoundVolume
			// 
			this.lblSoundVolume.AutoSize = true;
			this.lblSoundVolume.Location = new System.Drawing.Point(6, 83);
			this.lblSoundVolume.Name = "lblSoundVolume";
			this.lblSoundVolume.Size = new System.Drawing.Size(81, 13);
			this.lblSoundVolume.TabIndex = 2;
			this.lblSoundVolume.Text = "Sound volume :";
			// 
			// lblGlobalVolume
			// 
			this.lblGlobalVolume.AutoSize = true;
			this.lblGlobalVolume.Location = new System.Drawing.Point(6, 30);
			this.lblGlobalVolume.Name = "lblGlobalVolume";
			this.lblGlobalVolume.Size = new System.Drawing.Size(80, 13);
			this.lblGlobalVolume.TabIndex = 0;
			this.lblGlobalVolume.Text = "Global volume :";
			// 
			// btnSave
			// 
			this.btnSave.Location = new System.Drawing.Point(139, 381);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(190, 23);
			this.btnSave.TabIndex = 6;
			this.btnSave.Text = "Save configuration";
			this.btnSave.UseVisualStyleBackColor = true;
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// btnLaunch
			// 
			this.btnLaunch.Location = new System.Drawing.Point(139, 416);
			this.btnLaunch.Name = "btnLaunch";
			this.btnLaunch.Size = new System.Drawing.Size(190, 23);
			this.btnLaunch.TabIndex = 7;
			this.btnLaunch.Text = "Save and launch Reckless Squad";
			this.btnLaunch.UseVisualStyleBackColor = true;
			this.btnLaunch.Click += new System.EventHandler(this.btnLaunch_Click);
			// 
			// ckbAllRes
			// 
			this.ckbAllRes.AutoSize = true;
			this.ckbAllRes.Location = new System.Drawing.Point(255, 78);
			this.ckbAllRes.Name = "ckbAllRes";
			this.ckbAllRes.Size = new System.Drawing.Size(62, 17);
			this.ckbAllRes.TabIndex = 6;
			this.ckbAllRes.Text = "View all";
			this.ckbAllRes.UseVisualStyleBackColor = true;
			this.ckbAllRes.CheckedChanged += new System.EventHandler(this.ckbAllRes_CheckedChanged);
			// 
			// Form1
			// 
			this.AcceptButton = this.btnSave;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(361, 454);
			this.Controls.Add(this.btnLaunch);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.gbVolume);
			this.Controls.Add(this.gbGeneral);
			this.Name = "Form1";
			this.Text = "Configuration";
			this.gbGeneral.ResumeLayout(false);
			this.gbGeneral.PerformLayout();
			this.gbVolume.ResumeLayout(false);
			this.gbVolume.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.tbarMusicVolume)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tbarSoundVolume)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tbarGlobalVolume)).EndInit();
			this.ResumeLayout(false);

		}

	public Form1()
	{
		// Must run before the Manage calls, which read and set these controls. ManageResolutions
		// must precede ManagePreviousValues so the saved resolution is matched against, or added
		// to, the built list, and so the saved language overrides the one picked from the system
		// culture.
		InitializeComponent();
		
		// Init languages
		ManageLanguage();
		// Init resolutions list
		ManageResolutions();

		// Init previous values
		ManagePreviousValues();

	}

	#endregion
	// ************************* INIT FORM METHODES *********************
	#region Init Form
	/// <summary>
	/// Initialize form languages
	/// </summary>
	private void ManageLanguage()
	{
		// The label text follows the installed Windows UI language, not the combo choice; the
		// combo only records which language gets written to the file.
		if (CultureInfo.InstalledUICulture.TwoLetterISOLanguageName == "fr") {
			this.gbGeneral.Text = "Options Générales";
			this.gbVolume.Text = "Options de volume";
			
			this.lblLang.Text = "Langue :";
			this.lblResolution.Text = "Résolution d'écran :";
			ckbAllRes.Text = "Tout voir";
			this.lblFullScreen.Text = "Plein écran";
			this.lblGlobalVolume.Text = "Volume global";
			this.lblMusicVolume.Text = "Volume de la musique";
			this.lblSoundVolume.Text = "Volume des sons";
			this.btnLaunch.Text = "Sauver et lancer Reckless Squad";
			this.btnSave.Text = "Sauver la configuration";
			
			this.cbLang.SelectedItem = "Français";
		}
		else {
			this.cbLang.SelectedItem = "English";
		}
	}

	/// <summary>
	/// Init resolutions list
	/// </summary>
	private void ManageResolutions()
	{
		// Get list of available resolutions	
		List<string> lstResolutions = new List<string>();

		// Aspect ratio of the primary screen, for example 1920 x 1080 gives 1.777..., used to keep
		// only modes of the same shape unless View all is checked.
		double ratio = (double)Screen.PrimaryScreen.Bounds.Width / Screen.PrimaryScreen.Bounds.Height;

		DEVMODE devMode = new DEVMODE();
		// Win32 requires dmSize to hold the structure size before the call. The loop asks for mode
		// 0, 1, 2... on the default display device (null name) and stops at the first index for
		// which the call returns false.
		devMode.dmSize = (short)Marshal.SizeOf(typeof(DEVMODE));
		for (int modeNum = 0; EnumDisplaySettings(null, modeNum, ref devMode); modeNum++)
		{
			// Modes that differ only in color depth or refresh rate give the same text here; the
			// duplicates are dropped below.
			lstResolutions.Add(devMode.dmPelsWidth + " x " + devMode.dmPelsHeight);
		}
		
		for (int i = 0; i < lstResolutions.Count; i++)
		{
			string resolution = lstResolutions[i];
			
			// Split(' ') on "1280 x 720" gives "1280", "x", "720", so index 0 is the width and
			// index 2 the height.
			double width = Double.Parse(resolution.Split(' ')[0]);
			double height = Double.Parse(resolution.Split(' ')[2]);
			// A mode is listed once, and only if it fits inside the primary screen. Unless View
			// all is checked it must also have exactly the screen's ratio: on a 1920 x 1080
			// screen, 1280 x 720 passes but 1280 x 1024 does not.
			if (!cbResolution.Items.Contains(resolution)
			    && width <= Screen.PrimaryScreen.Bounds.Width
			    && height <= Screen.PrimaryScreen.Bounds.Height
			    && (this.ckbAllRes.Checked || width/height == ratio)
			   )
				cbResolution.Items.Add(resolution);
		}
	}

	/// <summary>
	/// Set the previous values
	/// </summary>
	private void ManagePreviousValues()
	{
		// Create config file if not exist
		if (!File.Exists("Config.lua")) {
			// File.Create returns an open stream; closing it releases the file so the reader below
			// can open the empty file.
			File.Create("Config.lua").Close();
		}
		
		StreamReader file = new StreamReader("Config.lua");
		
		string line, conf, value;
		
		// Default values
		string fullScreen = "";
		// These defaults are used for any key the file lacks; width and height default to the
		// primary screen's current size.
		int globalVolume = 75;
		int musicVolume = 75;
		int sndVolume = 100;
		int width = Screen.PrimaryScreen.Bounds.Width;
		int height = Screen.PrimaryScreen.Bounds.Height;
		string res;
		
		// Read all lines of config file
		try {
			// Only lines starting with Config are parsed; comments and blank lines are skipped.
			while (!file.EndOfStream) {
				line = file.ReadLine();
				
				if (line.StartsWith("Config")) {
					// For "Config.Width = 1024;" the text before the first space splits on '.' to
					// give Width, and the third space-separated token, cut at ';', gives 1024. A
					// line without this shape, or with a non-numeric value, throws, and the catch
					// below ends reading there while keeping the values parsed so far.
					conf = line.Split(' ')[0].Split('.')[1];
					value = line.Split(' ')[2].Split(';')[0];
					
					// Set volume
					// ****************
					if (conf == "GlobalVolume") {
						globalVolume = int.Parse(value);
					}
					else if (conf == "SoundVolume") {
						sndVolume = int.Parse(value);
					}
					else if (conf == "MusicVolume") {
						musicVolume = int.Parse(value);
					}

					// Set res
					// ****************
					else if (conf == "Width") {
						width = int.Parse(value);
					}
					else if (conf == "Height") {
						height = int.Parse(value);
					}


					// Set fullscreen
					// ****************
					else if (conf == "Fullscreen") {
						fullScreen = value;
					}

					// Set lang
					// ****************
					else if (conf == "Lang") {
						// The comparison includes the quotes, since SaveConf writes the language
						// as "fr" or "en".
						cbLang.SelectedItem = (value == "\"fr\"") ? "Français" : "English";
					}
				}
			}
		}
		catch (Exception) {}
		finally { file.Close(); }
	
		// Set values
		res = width+" x "+height;
		// A saved resolution that the filter dropped is added back so it can still be selected.
		if (!cbResolution.Items.Contains(res)) {
			cbResolution.Items.Add(res);
		}
		cbResolution.SelectedItem = res;

		// Matches the lower-case true that SaveConf writes; any other value leaves the box
		// unchecked.
		if (fullScreen == "true") {
			ckbFullScreen.Checked = true;
		}

		// Percents map to slider steps of 5 by integer division: 75 gives 15 and 100 gives 20, the
		// sliders' maximum.
		tbarGlobalVolume.Value = globalVolume / 5;
		tbarMusicVolume.Value = musicVolume / 5;
		tbarSoundVolume.Value = sndVolume / 5;
	}
	#endregion
	// ************************ OTHER METHODES *********************************
	#region Methods
	/// <summary>
	/// Save configuration into config file
	/// </summary>
	private void SaveConf()
	{
		// English is written unless Français is the selected item.
		string lang = "\"en\"";
		
		// Get choosen lang
		if ((string)cbLang.SelectedItem == "Français") {
			lang = "\"fr\"";
		}
		
		// Go through config file
		StreamWriter file = new StreamWriter("Config.lua");
		// The writer has already truncated Config.lua, so the whole file is rebuilt with one
		// Config.Key = value; line per setting, the shape ManagePreviousValues parses.
		try {

			// Write header
			// **************
			file.WriteLine("-- ===========================================================================================");
			file.WriteLine("--");
			file.WriteLine("-- CONFIGURATION FILE");
			file.WriteLine("-- Use this file to modify the game configuration");
			file.WriteLine("--");
			file.WriteLine("-- ===========================================================================================");
			// WriteLine adds its own line end after the two newlines, so each separator yields
			// three empty lines.
			file.WriteLine("\n\n");
			
			
			// Write languages
			// ****************
			file.WriteLine("-- Language of the game");
			file.WriteLine("Config.Lang = "+lang+";");
			
			file.WriteLine("\n\n");
			
			// Write resolution
			// *****************
			file.WriteLine("-- Screen Resolution");
			// The selected item is a "W x H" string, so tokens 0 and 2 are the width and the
			// height.
			file.WriteLine("Config.Width = "+cbResolution.SelectedItem.ToString().Split(' ')[0]+";");
			file.WriteLine("Config.Height = "+cbResolution.SelectedItem.ToString().Split(' ')[2]+";");
			// bool.ToString gives True or False; lower-casing yields the true or false that Lua
			// and ManagePreviousValues read.
			file.WriteLine("Config.Fullscreen = "+ckbFullScreen.Checked.ToString().ToLower()+";");
		
			file.WriteLine("\n\n");

			
			// Write volume
			// ***************
			file.WriteLine("-- Global volume (Default : 75%)");
			// Slider steps are turned back into percents, for example 15 becomes 75.
			file.WriteLine("Config.GlobalVolume = "+(tbarGlobalVolume.Value*5)+";");
			
			file.WriteLine("\n\n");
			
			file.WriteLine("-- Sounds volume (Default : 100%)");
			file.WriteLine("Config.SoundVolume = "+(tbarSoundVolume.Value*5)+";");
			
			file.WriteLine("\n\n");
			
			file.WriteLine("-- Music volume (Default : 75%)");
			file.WriteLine("Config.MusicVolume = "+(tbarMusicVolume.Value*5)+";");
			
		}
		catch (Exception) {
		}
		finally
		{
			file.Close();
		}
	}

	#endregion
	// *********************** EVENTS ********************************
	#region Events

	/// <summary>
	/// Save configuration on click
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	void btnSave_Click(object sender, EventArgs e)
	{
		SaveConf();
	}
	
	/// <summary>
	/// Save configuration and launch RecklessSquad on click
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	void btnLaunch_Click(object sender, EventArgs e)
	{
		// The file is written before launching so the game reads the new values. The form closes
		// whether or not the start succeeds, and the failure message follows the installed UI
		// language.
		SaveConf();
		try {
			Process.Start("RecklessSquad.exe");
		}
		catch (Exception) {
			if (CultureInfo.InstalledUICulture.TwoLetterISOLanguageName == "fr") {
				MessageBox.Show("Impossible de lancer Reckless Squad");
			}
			else {
				MessageBox.Show("Impossible to launch Reckless Squad");
			}
		}
		this.Close();
	}
	
	/// <summary>
	/// Display all resolutions
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	void ckbAllRes_CheckedChanged(object sender, EventArgs e)
	{
		// Rebuilding the list drops the selection, so the current text is saved first;
		// ManagePreviousValues always leaves an item selected.
		string value = cbResolution.SelectedItem.ToString();
		
		cbResolution.Items.Clear();
		ManageResolutions();
		
		// If the new filter removes the chosen mode, the primary screen's current size is selected
		// instead.
		if (cbResolution.Items.Contains(value))
			cbResolution.SelectedItem = value;
		else
			cbResolution.SelectedItem = Screen.PrimaryScreen.Bounds.Width+" x "+Screen.PrimaryScreen.Bounds.Height;
			
	}
	#endregion
	}
	/* ***************************** END Config FORM ******************************* */
}
