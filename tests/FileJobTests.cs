/*
 * The window's jobs through its own buttons: start, the setup, profile and all-in-one files, the
 * three five-value loaders, a short file, a cancelled dialog and the about box.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using static FormDriver;

public class FileJobTests : IDisposable
{
	/// <summary>
	/// Each test instance gets its own folder under the temp path, named with a new GUID in "N"
	/// form (32 hex digits, no dashes), so runs do not share files.
	/// </summary>
	private readonly string folder = Path.Combine(Path.GetTempPath(), "security-" + Guid.NewGuid().ToString("N"));

	/// <summary>
	/// xUnit builds a new instance for each test, so every test starts with an empty folder.
	/// </summary>
	public FileJobTests()
	{
		Directory.CreateDirectory(folder);
	}

	public void Dispose()
	{
		// The recursive delete also removes every file the test left behind.
		Directory.Delete(folder, true);
	}

	[Fact]
	public void StartShowsFourTabsTheDefaultSelectionsThePictureAndStartsTheTimer()
	{
		using (SettingsForm form = new SettingsForm())
		{
			// Show raises Load, which the designer wires to StartRefreshTimer, so the timer checks
			// below hold only after this call.
			form.Show();
			Assert.Equal("Settings", form.Text);
			// Compares the tab pages with the four named fields position by position, so both the
			// set of tabs and their order are checked.
			Assert.Equal(new[] { "TabGeneral", "TabAdvanced", "TabExtra", "TabExtraTwo" }.Select(name => Get<TabPage>(form, name)), Get<TabControl>(form, "MainTabs").TabPages.Cast<TabPage>());
			string[] selections = { "ComboRow01", "ComboDevice", "ComboInput", "ComboRow02", "ComboRow03", "ComboRow05", "ComboRow04", "ComboOutput", "ComboRow07", "ComboPreset", "ComboBank", "ComboRow06" };
			// Expected indexes pair with the names in selections by position; for example
			// ComboBank must stand at 7 and ComboOutput at 0.
			Assert.Equal(new[] { 4, 1, 2, 4, 1, 1, 1, 0, 4, 0, 7, 4 }, selections.Select(name => Get<ComboBox>(form, name).SelectedIndex));
			Assert.NotNull(Get<PictureBox>(form, "PictureBoxRow01").Image);
			Assert.True(form.RefreshTimer.Enabled);
			Assert.Equal(8, form.RefreshTimer.Interval);
		}
	}

	/// <summary>
	/// Saves a form whose every control holds its own value, loads the file into a fresh form, and
	/// checks that exactly count controls moved off their starting value, each to the saved one.
	/// </summary>
	private void RoundTrip(string save, string load, int length, int count, string flag)
	{
		// Three forms: source is filled and saved, loaded reads the file back, and fresh gives the
		// starting values to compare against.
		string file = Path.Combine(folder, save);
		using (SettingsForm source = new SettingsForm())
		using (SettingsForm loaded = new SettingsForm())
		using (SettingsForm fresh = new SettingsForm())
		{
			Fill(source);
			Assert.EndsWith("\\settings", Click(source, save, file).InitialDirectory);
			// The file size is fixed for each kind: 228 bytes for a setup, 472 for a profile and
			// 700 for all.
			Assert.Equal(length, new FileInfo(file).Length);
			Assert.EndsWith("\\settings", Click(loaded, load, file).InitialDirectory);
			var saved = Values(source);
			var start = Values(fresh);
			// Only controls that moved off a fresh form's value count. Fill gives every control a
			// value unlike its start, so each control the file carries shows up here.
			var changed = Values(loaded).Where(value => value.Value != start[value.Key]).ToList();
			// Putting the key into both strings makes a failure name the control that came back
			// wrong.
			Assert.All(changed, value => Assert.Equal(value.Key + "=" + saved[value.Key], value.Key + "=" + value.Value));
			// For a setup, 72 = six groups of twelve controls; 203 for all is 72 + 131, the
			// profile's count.
			Assert.Equal(count, changed.Count);
			Assert.True(Get<bool>(loaded, flag));
			Assert.Equal("| File is saved", Status(source));
			Assert.Equal("| File is loaded", Status(loaded));
		}
	}

	/// <summary>
	/// The status text that the window shows, or null while the label is hidden.
	/// </summary>
	private static string Status(SettingsForm form)
	{
		ToolStripStatusLabel label = Get<ToolStripStatusLabel>(form, "statusLabel");
		// Available is false while the label is hidden, so a hidden label yields null rather than
		// stale text.
		return label.Available ? label.Text : null;
	}

	[Fact]
	public void SetupSavedThenOpenedGivesBackEveryValueOfTheSixGroups()
	{
		RoundTrip("SaveSetupButton", "OpenSetupButton", 228, 72, "IsSetupChanged");
	}

	[Fact]
	public void ProfileSavedThenLoadedGivesBackEveryValueAndAllSixTrackbars()
	{
		RoundTrip("SaveProfileButton", "LoadProfileButton", 472, 131, "IsProfileChanged");
	}

	[Fact]
	public void AllSavedThenOpenedGivesBackEveryValue()
	{
		RoundTrip("SaveAllButton", "OpenAllButton", 700, 203, "IsSetupChanged");
	}

	[Fact]
	public void SaveSetupWritesTheSetupBytesThatSaveAllHoldsFromOffset444()
	{
		// Both files are written from the same filled form, so their setup bytes must agree.
		string setup = Path.Combine(folder, "setup.dat"), all = Path.Combine(folder, "all.dat");
		using (SettingsForm form = new SettingsForm())
		{
			Fill(form);
			Click(form, "SaveSetupButton", setup);
			Click(form, "SaveAllButton", all);
			// Bytes 444 to 671 of the all file must match the 228 setup bytes exactly.
			Assert.Equal(File.ReadAllBytes(all).Skip(444).Take(228), File.ReadAllBytes(setup));
		}
	}

	[Theory]
	[InlineData("LoadValues1Button", new[] { "TextBoxRow147", "TextBoxRow148", "TextBoxRow149", "TextBoxRow150", "TextBoxRow141" })]
	[InlineData("LoadValues2Button", new[] { "TextBoxRow143", "TextBoxRow144", "TextBoxRow145", "TextBoxRow146", "TextBoxRow140" })]
	[InlineData("LoadValues3Button", new[] { "TextBoxRow152", "TextBoxRow153", "TextBoxRow154", "TextBoxRow151", "TextBoxRow142" })]
	public void FiveValueLoaderPutsTheFileIntoItsFiveBoxes(string button, string[] boxes)
	{
		string file = Path.Combine(folder, "five.dat");
		// Writes five 4-byte Singles, 11, 22, 33, 44 and 55, for a 20-byte file.
		using (BinaryWriter writer = new BinaryWriter(File.Create(file)))
			for (int i = 1; i <= 5; i++)
				writer.Write(i * 11f);
		using (SettingsForm form = new SettingsForm())
		{
			Assert.EndsWith("\\settings", Click(form, button, file).InitialDirectory);
			// Whole-number floats must show without a decimal part, so 11f appears as "11".
			Assert.Equal(new[] { "11", "22", "33", "44", "55" }, boxes.Select(name => Get<TextBox>(form, name).Text));
			Assert.True(Get<bool>(form, "IsProfileChanged"));
			Assert.Equal("| File is loaded", Status(form));
		}
	}

	[Fact]
	public void ShortFileKeepsTheFieldsReadBeforeItEndedAndRaisesNoFlag()
	{
		string file = Path.Combine(folder, "short.dat");
		// Eight bytes: the Single and the two Int16s that open a setup record. The file ends
		// before the next Single.
		using (BinaryWriter writer = new BinaryWriter(File.Create(file)))
		{
			writer.Write(2f);
			writer.Write((short)3);
			writer.Write((short)7);
		}
		using (SettingsForm form = new SettingsForm())
		{
			Click(form, "OpenSetupButton", file);
			Assert.Equal("2", Get<TextBox>(form, "TextBoxRow06").Text);
			Assert.Equal(3, Get<ComboBox>(form, "ComboRow01").SelectedIndex);
			Assert.Equal("7", Get<TextBox>(form, "TextBoxRow08").Text);
			// TextBoxRow07 is the first field past the end of the file, so it keeps its starting
			// "0".
			Assert.Equal("0", Get<TextBox>(form, "TextBoxRow07").Text);
			Assert.False(Get<bool>(form, "IsSetupChanged"));
			Assert.Equal("| Unable to load file", Status(form));
		}
	}

	[Theory]
	[InlineData("OpenSetupButton", 4)]
	[InlineData("LoadProfileButton", 0)]
	[InlineData("OpenAllButton", 0)]
	public void ListIndexOutOfRangeEndsAsAFailedLoad(string button, int offset)
	{
		string file = Path.Combine(folder, "index.dat");
		// 700 zero bytes hold one 20, beyond the ten items "0" to "9" that every combo box has.
		byte[] bytes = new byte[700];
		// For a setup, offset 4 is the first Int16, right after the leading 4-byte Single; the
		// other two buttons get the byte at offset 0.
		bytes[offset] = 20;
		File.WriteAllBytes(file, bytes);
		using (SettingsForm form = new SettingsForm())
		{
			Click(form, button, file);
			Assert.Equal("| Unable to load file", Status(form));
			Assert.False(Get<bool>(form, "IsSetupChanged") || Get<bool>(form, "IsProfileChanged"));
		}
	}

	[Theory]
	[InlineData("SaveSetupButton", "TextBoxRow62")]
	[InlineData("SaveProfileButton", "TextBoxRow155")]
	[InlineData("SaveAllButton", "TextBoxRow155")]
	public void SaveWithAnEmptyBoxKeepsTheOldFileAndSaysItFailed(string button, string box)
	{
		string file = Path.Combine(folder, "old.dat");
		File.WriteAllBytes(file, new byte[] { 1, 2, 3 });
		using (SettingsForm form = new SettingsForm())
		{
			// Turns off the overwrite prompt on every save dialog, because the driver answers only
			// the file dialog itself.
			foreach (var field in typeof(SettingsForm).GetFields(System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance))
				if (field.GetValue(form) is SaveFileDialog dialog)
					dialog.OverwritePrompt = false;
			// An empty box cannot be read as a number, so the save has to fail.
			Get<TextBox>(form, box).Text = "";
			Click(form, button, file);
			// The old three bytes must still be there, so a failed save leaves the file as it was.
			Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(file));
			Assert.Equal("| Unable to save file", Status(form));
		}
	}

	[Fact]
	public void CancelledDialogChangesNothing()
	{
		using (SettingsForm form = new SettingsForm())
		{
			var before = Values(form);
			// With a null path the driver presses Cancel; a non-null return shows that the dialog
			// did open.
			Assert.NotNull(Click(form, "OpenAllButton", null));
			Assert.Equal(before, Values(form));
			Assert.False(Get<bool>(form, "IsSetupChanged") || Get<bool>(form, "IsProfileChanged"));
		}
	}

	[Fact]
	public void AboutOpensOnItsOwnThreadWithNameAndVersionAndOkClosesIt()
	{
		using (SettingsForm form = new SettingsForm())
		{
			Click(form, "AboutButton");
			AboutBox about = null;
			// Waits until an AboutBox is listed in OpenForms and has a handle, since it opens on
			// another thread.
			Pump(() => (about = Application.OpenForms.OfType<AboutBox>().FirstOrDefault()) != null && about.IsHandleCreated);
			// Invoke runs the lambda on the about box's own thread, so a different thread ID
			// proves it is not the test's thread.
			Assert.NotEqual(Thread.CurrentThread.ManagedThreadId, (int)about.Invoke(new Func<int>(() => Thread.CurrentThread.ManagedThreadId)));
			Assert.Equal("Security 1.0.0", about.Controls.OfType<Label>().Single().Text);
			// The click has to run on the box's own thread; the Pump that follows waits until OK
			// has closed it.
			about.Invoke(new Action(() => about.Controls.OfType<Button>().Single().PerformClick()));
			Pump(() => about.IsDisposed);
		}
	}
}
