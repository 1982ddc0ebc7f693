/*
 * Tests that drive Form1 as Main would create it: each test makes a new temp folder the current
 * directory, sets DISPLAY_MODES, then creates and shows the form. Controls are found by name,
 * changed or clicked, and checked together with the Config.lua lines the form writes in that
 * folder. Expected resolutions are built from the primary screen size, so the tests give the same
 * results on any monitor. Dispose closes the form, restores the old current folder and deletes the
 * temp folder.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Config.Tests
{
	/* ******************************* Config FORM TESTS ******************************* */
	/// <summary>
	/// Form1 as Main creates it, in a fresh current folder; one class, so the tests
	/// that share the current folder and the environment never run side by side.
	/// </summary>
	public class Form1Tests : IDisposable
	{
	// ********************* VARIABLES **************************
	#region Variables

	private readonly string previousFolder = Environment.CurrentDirectory;
	/// <summary>
	/// A random name gives each test its own empty folder, so a Config.lua left by one test never
	/// reaches another.
	/// </summary>
	private readonly string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
	private Form1 form;

	// Primary screen size
	private static readonly int W = Screen.PrimaryScreen.Bounds.Width;
	private static readonly int H = Screen.PrimaryScreen.Bounds.Height;
	/// <summary>
	/// Items in the list use "W x H" with spaces, while DISPLAY_MODES uses "WxH"; on a 1920x1080
	/// screen HalfRes is "960 x 540" and OtherRatioRes is "960 x 270", which has twice the screen's
	/// width-to-height ratio.
	/// </summary>
	private static readonly string ScreenRes = W + " x " + H;
	private static readonly string HalfRes = W / 2 + " x " + H / 2;
	private static readonly string OtherRatioRes = W / 2 + " x " + H / 4;

	#endregion
	// ******************* CONSTRUCTORS *************************
	#region Constructors
	public Form1Tests()
	{
		Directory.CreateDirectory(folder);
		Environment.CurrentDirectory = folder;
	}

	public void Dispose()
	{
		// form stays null when a test fails before Open.
		if (form != null)
			form.Dispose();
		// The old folder is restored first, so the process no longer uses the folder that is being
		// deleted.
		Environment.CurrentDirectory = previousFolder;
		Directory.Delete(folder, true);
	}
	#endregion
	// ************************ HELPERS *********************************
	#region Helpers
	/// <summary>
	/// Set the display modes, create and show the form as Main does
	/// </summary>
	private void Open(string modes = null)
	{
		// A null value removes the variable, so Open() starts the form with no display modes
		// given.
		Environment.SetEnvironmentVariable("DISPLAY_MODES", modes);
		form = new Form1();
		form.Show();
	}

	/// <summary>
	/// Display modes: the screen twice, its half, another ratio and a larger one
	/// </summary>
	private static string Modes()
	{
		// On a 1920x1080 screen this gives "1920x1080 1920x1080 960x540 960x270 3840x2160": a
		// duplicate, a different ratio and a mode larger than the screen.
		return W + "x" + H + " " + W + "x" + H + " " + W / 2 + "x" + H / 2 + " "
			+ W / 2 + "x" + H / 4 + " " + W * 2 + "x" + H * 2;
	}

	private T Find<T>(string name) where T : Control
	{
		// The search includes nested controls. Single throws when no control or more than one
		// control has the name, so a renamed control makes the test fail.
		return (T)form.Controls.Find(name, true).Single();
	}

	private string[] Resolutions()
	{
		return Find<ComboBox>("cbResolution").Items.Cast<string>().ToArray();
	}

	/// <summary>
	/// Choose French, the half resolution, full screen and three volumes
	/// </summary>
	private void SetControls()
	{
		Find<ComboBox>("cbLang").SelectedItem = "Français";
		Find<ComboBox>("cbResolution").SelectedItem = HalfRes;
		Find<CheckBox>("ckbFullScreen").Checked = true;
		// Saved volumes are five times the trackbar value, so 3, 7 and 11 are expected as 15, 35
		// and 55.
		Find<TrackBar>("tbarGlobalVolume").Value = 3;
		Find<TrackBar>("tbarSoundVolume").Value = 7;
		Find<TrackBar>("tbarMusicVolume").Value = 11;
	}

	private void AssertSavedControls()
	{
		string[] lines = File.ReadAllLines("Config.lua");
		Assert.Contains("Config.Lang = \"fr\";", lines);
		Assert.Contains("Config.Width = " + W / 2 + ";", lines);
		Assert.Contains("Config.Height = " + H / 2 + ";", lines);
		Assert.Contains("Config.Fullscreen = true;", lines);
		Assert.Contains("Config.GlobalVolume = 15;", lines);
		Assert.Contains("Config.SoundVolume = 35;", lines);
		Assert.Contains("Config.MusicVolume = 55;", lines);
	}
	#endregion
	// ************************ START *********************************
	#region Start
	[Fact]
	public void StartWithoutConfigCreatesItAndShowsDefaults()
	{
		Open();

		// The default language follows the installed UI culture, so the expected texts depend on
		// the machine.
		bool french = CultureInfo.InstalledUICulture.TwoLetterISOLanguageName == "fr";
		// A missing Config.lua is expected to be created empty.
		Assert.Equal(0, new FileInfo("Config.lua").Length);
		Assert.Equal(ScreenRes, Find<ComboBox>("cbResolution").SelectedItem);
		Assert.False(Find<CheckBox>("ckbFullScreen").Checked);
		Assert.Equal(15, Find<TrackBar>("tbarGlobalVolume").Value);
		Assert.Equal(20, Find<TrackBar>("tbarSoundVolume").Value);
		Assert.Equal(15, Find<TrackBar>("tbarMusicVolume").Value);
		Assert.Equal(french ? "Français" : "English", Find<ComboBox>("cbLang").SelectedItem);
		Assert.Equal(french ? "Sauver la configuration" : "Save configuration", Find<Button>("btnSave").Text);
	}

	[Fact]
	public void StartShowsPreviousValuesAndAddsTheirResolution()
	{
		// The language that the system does not give
		bool french = CultureInfo.InstalledUICulture.TwoLetterISOLanguageName == "fr";
		// The language in the file is the one the system would not pick, so the check shows the
		// file value overrides the default.
		File.WriteAllLines("Config.lua", new[] {
			"Config.Lang = " + (french ? "\"en\";" : "\"fr\";"),
			"-- Screen Resolution", "Config.Width = 800;", "Config.Height = 450;", "Config.Fullscreen = true;",
			"Config.GlobalVolume = 40;", "Config.SoundVolume = 55;", "Config.MusicVolume = 10;" });
		Open(W + "x" + H);

		// Only the screen mode is given; the file's 800 x 450 is appended after it and selected.
		Assert.Equal(new[] { ScreenRes, "800 x 450" }, Resolutions());
		Assert.Equal("800 x 450", Find<ComboBox>("cbResolution").SelectedItem);
		Assert.True(Find<CheckBox>("ckbFullScreen").Checked);
		// File volumes are divided by five: 40, 55 and 10 become 8, 11 and 2.
		Assert.Equal(8, Find<TrackBar>("tbarGlobalVolume").Value);
		Assert.Equal(11, Find<TrackBar>("tbarSoundVolume").Value);
		Assert.Equal(2, Find<TrackBar>("tbarMusicVolume").Value);
		Assert.Equal(french ? "English" : "Français", Find<ComboBox>("cbLang").SelectedItem);
	}

	[Fact]
	public void StartStopsReadingAtAValueThatIsNotANumber()
	{
		File.WriteAllLines("Config.lua", new[] {
			"Config.GlobalVolume = 40;", "Config.Width = wide;", "Config.MusicVolume = 10;" });
		Open();

		Assert.Equal(ScreenRes, Find<ComboBox>("cbResolution").SelectedItem);
		// Reading stops at "wide": GlobalVolume before it gives 40 / 5 = 8, while MusicVolume
		// after it keeps its default of 15.
		Assert.Equal(8, Find<TrackBar>("tbarGlobalVolume").Value);
		Assert.Equal(15, Find<TrackBar>("tbarMusicVolume").Value);
	}
	#endregion
	// ************************ RESOLUTIONS *********************************
	#region Resolutions
	[Fact]
	public void ResolutionsListScreenRatioModesNoLargerThanTheScreenOnce()
	{
		Open(Modes());

		// The duplicate appears once, and both the other ratio and the doubled size are left out.
		Assert.Equal(new[] { ScreenRes, HalfRes }, Resolutions());
	}

	[Fact]
	public void ViewAllAddsOtherRatiosAndUncheckingGoesBackToTheScreen()
	{
		Open(Modes());
		CheckBox viewAll = Find<CheckBox>("ckbAllRes");
		ComboBox resolution = Find<ComboBox>("cbResolution");

		viewAll.Checked = true;
		Assert.Equal(new[] { ScreenRes, HalfRes, OtherRatioRes }, Resolutions());
		Assert.Equal(ScreenRes, resolution.SelectedItem);

		// Selecting the other-ratio mode before unchecking shows that a mode removed from the list
		// resets the selection to the screen.
		resolution.SelectedItem = OtherRatioRes;
		viewAll.Checked = false;
		Assert.Equal(new[] { ScreenRes, HalfRes }, Resolutions());
		Assert.Equal(ScreenRes, resolution.SelectedItem);
	}
	#endregion
	// ************************ SAVE *********************************
	#region Save
	[Fact]
	public void SaveWritesTheChosenValues()
	{
		Open(Modes());
		SetControls();

		Find<Button>("btnSave").PerformClick();

		AssertSavedControls();
	}

	[Fact]
	public void SaveAndLaunchSavesStartsTheGameAndCloses()
	{
		File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "RecklessSquad.exe"), "RecklessSquad.exe");
		Open(Modes());
		SetControls();

		Find<Button>("btnLaunch").PerformClick();

		AssertSavedControls();
		// The form is expected to close itself after saving and starting the game.
		Assert.True(form.IsDisposed);
	}
	#endregion
	}
	/* ***************************** END Config FORM TESTS ******************************* */
}
