/*
 * Builds the settings window, sets the starting selections of its drop-down lists, and loads a
 * saved binary setup file into its input fields. The constructor fills the form's state before
 * `InitializeComponent` and sets list defaults after it. `Title` holds the working directory, and
 * `OpenSettingsFile` later uses it to find the settings folder. The file is read in a fixed order
 * of fields, and each field goes straight into a text box or a list index. The about box runs on
 * its own thread with its own message loop.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.IO;

public partial class SettingsForm : Form
{
    /// <summary>
    /// Fields are set before `InitializeComponent`, and list indexes are set after it, because the
    /// combo boxes exist only once that call has created them. `Title` stores the directory at
    /// startup, so later changes to the current directory do not move the settings folder that
    /// `OpenSettingsFile` opens. Two list indexes are computed through `hashState` and `Module1.bc`
    /// rather than written as literals.
    /// </summary>
    public SettingsForm()
    {
        HashState hashState = new HashState(949981725u);
        Items = new ItemCollection();
        Title = Directory.GetCurrentDirectory();
        LinkMode = 1;
        Gain = 1;
        Delay = 1;
        Velocity = 1;
        Tempo = 1;
        Options = new TimingBlock();
        ChannelA = new Channel();
        ChannelB = new Channel();
        ChannelC = new Channel();
        ChannelD = new Channel();
        ChannelE = new Channel();
        ChannelF = new Channel();
        PatternA = new MixedRecord();
        PatternB = new MixedRecord();
        PatternC = new MixedRecord();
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
    /// Turns the timer on with an 8 ms interval and attaches `PlaybackTimer_Tick`. Each call
    /// attaches the handler again.
    /// </summary>
    private void StartRefreshTimer(object sender, EventArgs e)
    {
        PlaybackTimer.Enabled = true;
        PlaybackTimer.Interval = 8;
        PlaybackTimer.Tick += new EventHandler(PlaybackTimer_Tick);
    }

    private void ToggleCheckBox(CheckBox checkbox) => checkbox.Checked = !checkbox.Checked;
    /// <summary>
    /// `Application.Run` starts a separate message loop for the about box on the calling thread.
    /// The dialog therefore pumps its own messages and does not block the main form. The new thread
    /// is a foreground thread by default, so the process stays alive until the about box closes.
    /// </summary>
    public static void RunWorker ()
    {
        Application.Run(new AboutBox());
    }
    private void OnStartWorkerClick (object sender, EventArgs e) 
    {
       new Thread(RunWorker).Start();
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
    private void OpenSettingsFile (object sender, EventArgs e)
    {
        OpenProjectDialog.InitialDirectory = Title + "\\settings";
        if (OpenProjectDialog.ShowDialog () == DialogResult.OK)
        {
            string filename = OpenProjectDialog.FileName;
            try
            {
                // If the file is shorter than the layout, `ReadSingle` or `ReadInt16` throws
                // `EndOfStreamException`. That is an `IOException`, so it reaches the catch below,
                // but fields already filled keep their new values.
                FileStream fileStream = new FileStream(filename, FileMode.Open, FileAccess.Read);
                BinaryReader br = new BinaryReader(fileStream);
                TextBoxRow06.Text = br.ReadSingle().ToString();
                // The stored Int16 becomes the list index directly. It must fall within the list's
                // item count, or be -1 to clear the selection.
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
                TextBoxRow15.Text = br.ReadSingle().ToString();
                TextBoxRow20.Text = br.ReadSingle().ToString();
                ComboRow02.SelectedIndex = br.ReadInt16();
                TextBoxRow12.Text = br.ReadInt16().ToString();
                TextBoxRow11.Text = br.ReadInt16().ToString();
                TextBoxRow13.Text = br.ReadInt16().ToString();
                TextBoxRow14.Text = br.ReadInt16().ToString();
                TextBoxRow16.Text = br.ReadSingle().ToString();
                TextBoxRow31.Text = br.ReadSingle().ToString();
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
                TextBoxRow32.Text = br.ReadSingle().ToString();
                TextBoxRow49.Text = br.ReadSingle().ToString();
                TextBoxRow48.Text = br.ReadSingle().ToString();
                TextBoxRow63.Text = br.ReadSingle().ToString();
                TextBoxRow40.Text = br.ReadSingle().ToString();
                ComboRow04.SelectedIndex = br.ReadInt16();
                TextBoxRow47.Text = br.ReadInt16().ToString();
                TextBoxRow61.Text = br.ReadInt16().ToString();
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
                IsDirty = true;
            }
            catch (IOException)
            {
                statusLabel.Visible = true;
                statusLabel.Text = "| Unable to load file";
            }
        }
        statusLabel.Visible = false;
    }
}
