/*
 * Builds the settings window, sets the starting selections of its drop-down lists, and loads a
 * saved binary setup file into its input fields. The constructor fills the form's state before
 * `InitializeComponent` and sets list defaults after it. `StartDirectory` holds the working
 * directory, and `OpenSetup_Click` later uses it to find the settings folder. The file is read in
 * a fixed order of fields, and each field goes straight into a text box or a list index. The about
 * box runs on its own thread with its own message loop. The timer's tick writes changed values into
 * a running LFS process.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.IO;
using System.Diagnostics;
using System.Linq;
using System.Reflection;

public partial class SettingsForm : Form
{
    /// <summary>
    /// Fields are set before `InitializeComponent`, and list indexes are set after it, because the
    /// combo boxes exist only once that call has created them. `StartDirectory` stores the directory
    /// at startup, so later changes to the current directory do not move the settings folder that
    /// `OpenSetup_Click` opens. Two list indexes are computed through `hashState` and `Module1.bc`
    /// rather than written as literals.
    /// </summary>
    public SettingsForm()
    {
        HashState hashState = new HashState(949981725u);
        Items = new ItemCollection();
        StartDirectory = Directory.GetCurrentDirectory();
        Volume = 1;
        Gain = 1;
        Delay = 1;
        Velocity = 1;
        Tempo = 1;
        Options = new TimingBlock();
        Setup1 = new SetupRecord();
        Setup2 = new SetupRecord();
        Setup3 = new SetupRecord();
        Setup4 = new SetupRecord();
        Setup5 = new SetupRecord();
        Setup6 = new SetupRecord();
        Profile1 = new ProfileRecord();
        Profile2 = new ProfileRecord();
        Profile3 = new ProfileRecord();
        InitializeComponent();
        ComboRow01.SelectedIndex = 4;
        ComboDevice.SelectedIndex = 1;
        ComboInput.SelectedIndex = 2;
        ComboRow02.SelectedIndex = 4;
        ComboRow03.SelectedIndex = 1;
        ComboRow05.SelectedIndex = 1;
        ComboRow04.SelectedIndex = 1;
        ComboOutput.SelectedIndex = Module1.bc<int>(3702803366u ^ hashState.Mix(4, 2209185111u));
        ComboRow07.SelectedIndex = 4;
        ComboPreset.SelectedIndex = Module1.bc<int>(2206173501u ^ hashState.Mix(6, 183400920u));
        ComboBank.SelectedIndex = 7;
        ComboRow06.SelectedIndex = 4;
    }

    /// <summary>
    /// Turns the timer on with an 8 ms interval and attaches `RefreshTimer_Tick`. Each call
    /// attaches the handler again.
    /// </summary>
    private void StartRefreshTimer(object sender, EventArgs e)
    {
        RefreshTimer.Enabled = true;
        RefreshTimer.Interval = 8;
        RefreshTimer.Tick += new EventHandler(RefreshTimer_Tick);
    }

    /// <summary>
    /// The LFS process the timer is attached to; null until one is found.
    /// </summary>
    private Process Game;

    /// <summary>
    /// Attaches to a running LFS, keeping its main module's base in `Options.ModuleBase`, then
    /// writes what a raised flag marks as changed into each car slot: `IsSetupChanged` the six setup
    /// groups as Setup1-6, `IsProfileChanged` the three profiles as Profile1-3. Each flag is lowered
    /// before the controls are read, so a bad number throws once and not on every tick.
    /// </summary>
    private void RefreshTimer_Tick(object sender, EventArgs e)
    {
        if (Game == null || Game.HasExited)
        {
            Process[] found = GetProcessesByName("LFS");
            if (found.Length == 0)
                return;
            Game = found[0];
            ProcessMemory.OpenProcess(Game.Id);
            Options.ModuleBase = (ulong)GetProcessMainModule(Game).BaseAddress.ToInt64();
        }
        if (IsSetupChanged)
        {
            IsSetupChanged = false;
            FillRecord(Setup1, new Control[] { ComboRow01, TextBoxRow08, TextBoxRow07, TextBoxRow09, TextBoxRow10 }, new Control[] { TextBoxRow06, TextBoxRow02, TextBoxRow01, TextBoxRow03, TextBoxRow05, TextBoxRow04, TextBoxRow61 });
            FillRecord(Setup2, new Control[] { ComboRow02, TextBoxRow12, TextBoxRow11, TextBoxRow13, TextBoxRow14 }, new Control[] { TextBoxRow20, TextBoxRow16, TextBoxRow15, TextBoxRow17, TextBoxRow19, TextBoxRow18, TextBoxRow66 });
            FillRecord(Setup3, new Control[] { ComboRow03, TextBoxRow22, TextBoxRow21, TextBoxRow23, TextBoxRow24 }, new Control[] { TextBoxRow30, TextBoxRow26, TextBoxRow25, TextBoxRow27, TextBoxRow29, TextBoxRow28, TextBoxRow65 });
            FillRecord(Setup4, new Control[] { ComboRow06, TextBoxRow52, TextBoxRow51, TextBoxRow53, TextBoxRow54 }, new Control[] { TextBoxRow60, TextBoxRow56, TextBoxRow55, TextBoxRow57, TextBoxRow59, TextBoxRow58, TextBoxRow64 });
            FillRecord(Setup5, new Control[] { ComboRow05, TextBoxRow42, TextBoxRow41, TextBoxRow43, TextBoxRow44 }, new Control[] { TextBoxRow50, TextBoxRow46, TextBoxRow45, TextBoxRow47, TextBoxRow49, TextBoxRow48, TextBoxRow63 });
            FillRecord(Setup6, new Control[] { ComboRow04, TextBoxRow32, TextBoxRow31, TextBoxRow33, TextBoxRow34 }, new Control[] { TextBoxRow40, TextBoxRow36, TextBoxRow35, TextBoxRow37, TextBoxRow39, TextBoxRow38, TextBoxRow62 });
            WriteRecords(ConfigHost.PointerOffsets.Slot01, ConfigHost.SetupSettings.Slot01, Setup1, Setup2, Setup3, Setup4, Setup5, Setup6);
            WriteRecords(ConfigHost.PointerOffsets.Slot02, ConfigHost.SetupSettings.Slot02, Setup1, Setup2, Setup3, Setup4, Setup5, Setup6);
            WriteRecords(ConfigHost.PointerOffsets.Slot03, ConfigHost.SetupSettings.Slot03, Setup1, Setup2, Setup3, Setup4, Setup5, Setup6);
        }
        if (IsProfileChanged)
        {
            IsProfileChanged = false;
            FillRecord(Profile1, new Control[] { ComboRow15, ComboRow16, ComboRow18, TextBoxRow111, ComboRow17, ComboRow14, ComboRow22, ComboRow20 }, new Control[] { TextBoxRow108, TextBoxRow110, TextBoxRow109, TextBoxRow107, TextBoxRow106, TextBoxRow104, TextBoxRow105, TextBoxRow99, TextBoxRow103, TextBoxRow102, TextBoxRow101, TextBoxRow100, TrackBarRow06, TextBoxRow136, TextBoxRow134, TextBoxRow133, TextBoxRow139, TextBoxRow138, TextBoxRow137, TextBoxRow135, TrackBarRow04, TextBoxRow121, TextBoxRow122, TextBoxRow125, TextBoxRow124, TextBoxRow123, TextBoxRow120, TextBoxRow119, TextBoxRow147, TextBoxRow148, TextBoxRow149, TextBoxRow150, TextBoxRow141, TextBoxRow159, TextBoxRow156 });
            FillRecord(Profile2, new Control[] { ComboSource, ComboTarget, ComboMapping, TextBoxAlias, ComboScale, ComboTheme, ComboRow08, ComboRow07 }, new Control[] { TextBoxHost, TextBoxPort, TextBoxUser, TextBoxToken, TextBoxKey, TextBoxLabel, TextBoxSecret, TextBoxRow71, TextBoxRow67, TextBoxRow70, TextBoxRow69, TextBoxRow68, TrackBarRow02, TextBoxRow82, TextBoxRow80, TextBoxRow79, TextBoxRow85, TextBoxRow84, TextBoxRow83, TextBoxRow81, TrackBarRow01, TextBoxRow74, TextBoxRow75, TextBoxRow78, TextBoxRow77, TextBoxRow76, TextBoxRow73, TextBoxRow72, TextBoxRow143, TextBoxRow144, TextBoxRow145, TextBoxRow146, TextBoxRow140, TextBoxRow160, TextBoxRow157 });
            FillRecord(Profile3, new Control[] { ComboRow10, ComboRow11, ComboRow13, TextBoxRow98, ComboRow12, ComboRow09, ComboRow21, ComboRow19 }, new Control[] { TextBoxRow95, TextBoxRow97, TextBoxRow96, TextBoxRow94, TextBoxRow93, TextBoxRow91, TextBoxRow92, TextBoxRow86, TextBoxRow90, TextBoxRow89, TextBoxRow88, TextBoxRow87, TrackBarRow05, TextBoxRow129, TextBoxRow127, TextBoxRow126, TextBoxRow132, TextBoxRow131, TextBoxRow130, TextBoxRow128, TrackBarRow03, TextBoxRow114, TextBoxRow115, TextBoxRow118, TextBoxRow117, TextBoxRow116, TextBoxRow113, TextBoxRow112, TextBoxRow152, TextBoxRow153, TextBoxRow154, TextBoxRow151, TextBoxRow142, TextBoxRow158, TextBoxRow155 });
            WriteRecords(ConfigHost.PointerOffsets.Slot01, ConfigHost.ProfileSettings.Slot01, Profile1);
            WriteRecords(ConfigHost.PointerOffsets.Slot02, ConfigHost.ProfileSettings.Slot02, Profile2);
            WriteRecords(ConfigHost.PointerOffsets.Slot03, ConfigHost.ProfileSettings.Slot03, Profile3);
        }
    }

    /// <summary>
    /// Sets a record's fields Short1, Short2, ... and Float1, Float2, ... from the given controls:
    /// a combo box gives its index, a trackbar its value and a text box its number.
    /// </summary>
    private static void FillRecord(object record, Control[] shorts, Control[] floats)
    {
        for (int i = 0; i < shorts.Length; i++)
            record.GetType().GetField("Short" + (i + 1)).SetValue(record, Convert.ToInt16(GetControlValue(shorts[i])));
        for (int i = 0; i < floats.Length; i++)
            record.GetType().GetField("Float" + (i + 1)).SetValue(record, Convert.ToSingle(GetControlValue(floats[i])));
    }

    private static object GetControlValue(Control control)
    {
        if (control is ComboBox)
            return GetSelectedIndex((ComboBox)control);
        if (control is TrackBar)
            return GetTrackBarValue((TrackBar)control);
        return GetControlText(control);
    }

    /// <summary>
    /// Writes the records' fields in declared order, little-endian and back to back, at the given
    /// offset inside the car block whose 32-bit address sits at `Options.ModuleBase` plus
    /// pointerOffset.
    /// </summary>
    private void WriteRecords(int pointerOffset, int offset, params object[] records)
    {
        MemoryStream stream = new MemoryStream();
        BinaryWriter writer = new BinaryWriter(stream);
        foreach (object record in records)
            foreach (FieldInfo field in record.GetType().GetFields().OrderBy(f => f.MetadataToken))
                if (field.FieldType == typeof(short))
                    writer.Write((short)field.GetValue(record));
                else
                    writer.Write((float)field.GetValue(record));
        byte[] pointer = ProcessMemory.ReadProcessMemory((IntPtr)(long)Options.ModuleBase + pointerOffset, 4u, out _);
        ProcessMemory.WriteProcessMemory((IntPtr)(BitConverter.ToInt32(pointer, 0) + offset), (uint)stream.Length, stream.ToArray());
    }

    private void ToggleCheckBox(CheckBox checkbox) => checkbox.Checked = !checkbox.Checked;
    /// <summary>
    /// `Application.Run` starts a separate message loop for the about box on the calling thread.
    /// The dialog therefore pumps its own messages and does not block the main form. The new thread
    /// is a foreground thread by default, so the process stays alive until the about box closes.
    /// </summary>
    public static void RunAboutBox ()
    {
        Application.Run(new AboutBox());
    }
    private void About_Click (object sender, EventArgs e) 
    {
       new Thread(RunAboutBox).Start();
    }
    private void HandlePlaceholderOne (object sender, EventArgs e) 
    {
    }
    private void HandlePlaceholderTwo (object sender, EventArgs e) 
    {
    }
    private void HandlePlaceholderThree (object sender, EventArgs e) 
    {
    }
    private void HandlePlaceholderFour (object sender, EventArgs e) 
    {
    }
    private void HandlePlaceholderFive (object sender, EventArgs e) 
    {
    }
    /// <summary>
    /// Reads a fixed binary layout with no header or length field. The layout starts with one
    /// Single. Then come six groups, each made of an Int16 list index, four Int16 values and seven
    /// Singles, except the last group, which has six Singles. That makes 4 + 5 × 38 + 34 = 228
    /// bytes, read little-endian by `BinaryReader`.
    /// </summary>
    private void OpenSetup_Click (object sender, EventArgs e)
    {
        OpenSetupDialog.InitialDirectory = StartDirectory + "\\settings";
        statusLabel.Visible = false;
        if (OpenSetupDialog.ShowDialog () == DialogResult.OK)
        {
            string filename = OpenSetupDialog.FileName;
            try
            {
                // If the file is shorter than the layout, `ReadSingle` or `ReadInt16` throws
                // `EndOfStreamException`. That is an `IOException`, so it reaches the catch below,
                // but fields already filled keep their new values. `using` closes the file on
                // that path too.
                using FileStream fileStream = new FileStream(filename, FileMode.Open, FileAccess.Read);
                BinaryReader br = new BinaryReader(fileStream);
                TextBoxRow06.Text = br.ReadSingle().ToString();
                // The stored Int16 becomes the list index directly. It must fall within the list's
                // item count, or be -1 to clear the selection; any other value throws
                // `ArgumentOutOfRangeException`, which the catch below reports as a failed load.
                ComboRow01.SelectedIndex = br.ReadInt16();
                TextBoxRow08.Text = br.ReadInt16().ToString();
                TextBoxRow07.Text = br.ReadInt16().ToString();
                TextBoxRow09.Text = br.ReadInt16().ToString();
                TextBoxRow10.Text = br.ReadInt16().ToString();
                // `ToString()` formats with the current culture, so the decimal separator shown
                // depends on the system locale.
                TextBoxRow02.Text = br.ReadSingle().ToString();
                TextBoxRow01.Text = br.ReadSingle().ToString();
                TextBoxRow03.Text = br.ReadSingle().ToString();
                TextBoxRow05.Text = br.ReadSingle().ToString();
                TextBoxRow04.Text = br.ReadSingle().ToString();
                TextBoxRow61.Text = br.ReadSingle().ToString();
                TextBoxRow20.Text = br.ReadSingle().ToString();
                ComboRow02.SelectedIndex = br.ReadInt16();
                TextBoxRow12.Text = br.ReadInt16().ToString();
                TextBoxRow11.Text = br.ReadInt16().ToString();
                TextBoxRow13.Text = br.ReadInt16().ToString();
                TextBoxRow14.Text = br.ReadInt16().ToString();
                TextBoxRow16.Text = br.ReadSingle().ToString();
                TextBoxRow15.Text = br.ReadSingle().ToString();
                TextBoxRow17.Text = br.ReadSingle().ToString();
                TextBoxRow19.Text = br.ReadSingle().ToString();
                TextBoxRow18.Text = br.ReadSingle().ToString();
                TextBoxRow66.Text = br.ReadSingle().ToString();
                TextBoxRow30.Text = br.ReadSingle().ToString();
                ComboRow03.SelectedIndex = br.ReadInt16();
                TextBoxRow22.Text = br.ReadInt16().ToString();
                TextBoxRow21.Text = br.ReadInt16().ToString();
                TextBoxRow23.Text = br.ReadInt16().ToString();
                TextBoxRow24.Text = br.ReadInt16().ToString();
                TextBoxRow26.Text = br.ReadSingle().ToString();
                TextBoxRow25.Text = br.ReadSingle().ToString();
                TextBoxRow27.Text = br.ReadSingle().ToString();
                TextBoxRow29.Text = br.ReadSingle().ToString();
                TextBoxRow28.Text = br.ReadSingle().ToString();
                TextBoxRow65.Text = br.ReadSingle().ToString();
                TextBoxRow60.Text = br.ReadSingle().ToString();
                ComboRow06.SelectedIndex = br.ReadInt16();
                TextBoxRow52.Text = br.ReadInt16().ToString();
                TextBoxRow51.Text = br.ReadInt16().ToString();
                TextBoxRow53.Text = br.ReadInt16().ToString();
                TextBoxRow54.Text = br.ReadInt16().ToString();
                TextBoxRow56.Text = br.ReadSingle().ToString();
                TextBoxRow55.Text = br.ReadSingle().ToString();
                TextBoxRow57.Text = br.ReadSingle().ToString();
                TextBoxRow59.Text = br.ReadSingle().ToString();
                TextBoxRow58.Text = br.ReadSingle().ToString();
                TextBoxRow64.Text = br.ReadSingle().ToString();
                TextBoxRow50.Text = br.ReadSingle().ToString();
                ComboRow05.SelectedIndex = br.ReadInt16();
                TextBoxRow42.Text = br.ReadInt16().ToString();
                TextBoxRow41.Text = br.ReadInt16().ToString();
                TextBoxRow43.Text = br.ReadInt16().ToString();
                TextBoxRow44.Text = br.ReadInt16().ToString();
                TextBoxRow46.Text = br.ReadSingle().ToString();
                TextBoxRow45.Text = br.ReadSingle().ToString();
                TextBoxRow47.Text = br.ReadSingle().ToString();
                TextBoxRow49.Text = br.ReadSingle().ToString();
                TextBoxRow48.Text = br.ReadSingle().ToString();
                TextBoxRow63.Text = br.ReadSingle().ToString();
                TextBoxRow40.Text = br.ReadSingle().ToString();
                ComboRow04.SelectedIndex = br.ReadInt16();
                TextBoxRow32.Text = br.ReadInt16().ToString();
                TextBoxRow31.Text = br.ReadInt16().ToString();
                TextBoxRow33.Text = br.ReadInt16().ToString();
                TextBoxRow34.Text = br.ReadInt16().ToString();
                TextBoxRow36.Text = br.ReadSingle().ToString();
                TextBoxRow35.Text = br.ReadSingle().ToString();
                TextBoxRow37.Text = br.ReadSingle().ToString();
                TextBoxRow39.Text = br.ReadSingle().ToString();
                TextBoxRow38.Text = br.ReadSingle().ToString();
                TextBoxRow62.Text = br.ReadSingle().ToString();
                br.Close();
                fileStream.Close();
                statusLabel.Visible = true;
                statusLabel.Text = "| File is loaded";
                // Marks the form as changed once every field has been read.
                IsSetupChanged = true;
            }
            catch (Exception ex) when (ex is IOException || ex is ArgumentOutOfRangeException)
            {
                statusLabel.Visible = true;
                statusLabel.Text = "| Unable to load file";
            }
        }
    }
}
