/*
 * Dumps the form's fields into a binary settings file, and fills a few text boxes back from the
 * start of such a file. SaveAll_Click converts each control's value to a fixed-size number or
 * boolean and writes them in one long, hand-ordered sequence, so that sequence is the whole file
 * format. LoadValues1_Click and LoadValues2_Click are the same procedure aimed at two different
 * groups of five text boxes; each reads five 4-byte floats from the start of the chosen file. All
 * three handlers set statusLabel to report the outcome. EnableEditing, MarkChanged and the two load
 * handlers only raise flags whose effects lie elsewhere in the class.
 */
using System.Windows.Forms;
using System.IO;

public partial class SettingsForm : Form
{
    /// <summary>
    /// Runs only when the user confirms the save dialog. There is no header or length field, so a
    /// reader must consume the values with the same types in exactly this order.
    /// </summary>
    void SaveAll_Click(object sender, System.EventArgs e)
    {
        // Every time the handler runs, the dialog is pointed at a "settings" folder beneath the
        // path held in StartDirectory.
        SaveAllDialog.InitialDirectory = StartDirectory + "\\settings"; //Location to save the files
        // The last result is hidden first. Cancelling skips the write and the status text.
        statusLabel.Visible = false;
        if(SaveAllDialog.ShowDialog() == DialogResult.OK) //If the dialog went through Okay
        {
            string savePath = SaveAllDialog.FileName; //Grab file path from the dialog result
            try
            {
                // The values are collected in memory, and the whole file is replaced only once
                // every value has converted, so a bad value leaves an existing file as it was.
                MemoryStream stream = new MemoryStream();
                BinaryWriter writer = new BinaryWriter(stream); //Create a binary writer from the file stream
                // BinaryWriter writes little-endian values: Int16 is 2 bytes, Single and Int32 are
                // 4 bytes, and Boolean is 1 byte. A combo box with nothing selected has
                // SelectedIndex -1, which is stored as Int16 -1. The record therefore begins with
                // ComboRow15 at bytes 0-1, ComboRow16 at 2-3, ComboRow18 at 4-5, then the
                // TextBoxRow108 float at 6-9 and the TextBoxRow111 Int16 at 10-11.
                writer.Write(System.Convert.ToInt16(ComboRow15.SelectedIndex)); //Write to the binary document in order.
                writer.Write(System.Convert.ToInt16(ComboRow16.SelectedIndex));
                writer.Write(System.Convert.ToInt16(ComboRow18.SelectedIndex));
                // Text is parsed with the current culture, so the decimal separator follows the
                // user's regional settings. Empty or non-numeric text makes Convert throw
                // FormatException, which the catch below reports as a failed save.
                writer.Write(System.Convert.ToSingle(TextBoxRow108.Text));
                // Text boxes converted with ToInt16 must hold whole numbers from -32768 to 32767.
                // A value such as 40000 throws OverflowException, and a value such as 1.5 throws
                // FormatException.
                writer.Write(System.Convert.ToInt16(TextBoxRow111.Text));
                writer.Write(System.Convert.ToInt16(ComboRow17.SelectedIndex));
                writer.Write(System.Convert.ToInt16(ComboRow14.SelectedIndex));
                writer.Write(System.Convert.ToSingle(TextBoxRow110.Text));
                writer.Write(System.Convert.ToSingle(TextBoxRow109.Text));
                writer.Write(System.Convert.ToSingle(TextBoxRow107.Text));
                writer.Write(System.Convert.ToSingle(TextBoxRow106.Text));
                writer.Write(System.Convert.ToSingle(TextBoxRow104.Text));
                writer.Write(System.Convert.ToSingle(TextBoxRow105.Text));
                writer.Write(System.Convert.ToSingle(TextBoxRow99.Text));
                writer.Write(System.Convert.ToSingle(TextBoxRow103.Text));
                writer.Write(System.Convert.ToSingle(TextBoxRow102.Text));
                writer.Write(System.Convert.ToSingle(TextBoxRow101.Text));
                writer.Write(System.Convert.ToSingle(TextBoxRow100.Text));
                // A TrackBar value is already an int and is stored as a 4-byte Int32.
                writer.Write(TrackBarRow06.Value);
                writer.Write(System.Convert.ToSingle(TextBoxRow136.Text));
                writer.Write(System.Convert.ToSingle(TextBoxRow134.Text));
                writer.Write(System.Convert.ToSingle(TextBoxRow133.Text));
                writer.Write(System.Convert.ToInt16(ComboRow22.SelectedIndex));
                writer.Write(System.Convert.ToSingle(TextBoxRow139.Text));
                writer.Write(System.Convert.ToSingle(TextBoxRow138.Text));
                writer.Write(System.Convert.ToSingle(TextBoxRow137.Text));
                writer.Write(System.Convert.ToSingle(TextBoxRow135.Text));
                writer.Write(TrackBarRow04.Value);
                writer.Write(System.Convert.ToSingle(TextBoxRow121.Text));
                writer.Write(System.Convert.ToSingle(TextBoxRow122.Text));
                writer.Write(System.Convert.ToSingle(TextBoxRow125.Text));
                writer.Write(System.Convert.ToInt16(ComboRow20.SelectedIndex));
                writer.Write(System.Convert.ToSingle(TextBoxRow124.Text));
                writer.Write(System.Convert.ToSingle(TextBoxRow123.Text));
                writer.Write(System.Convert.ToSingle(TextBoxRow120.Text));
                writer.Write(System.Convert.ToSingle(TextBoxRow119.Text));
                writer.Write(System.Convert.ToInt16(ComboSource.SelectedIndex));
                writer.Write(System.Convert.ToInt16(ComboTarget.SelectedIndex));
                writer.Write(System.Convert.ToInt16(ComboMapping.SelectedIndex));
                // TextBoxHost, TextBoxPort, TextBoxUser, TextBoxToken, TextBoxKey, TextBoxLabel
                // and TextBoxSecret are parsed as Single, and TextBoxAlias as Int16, so their text
                // must be numeric just like the TextBoxRow fields.
                writer.Write(System.Convert.ToSingle(TextBoxHost.Text));
                writer.Write(System.Convert.ToInt16(TextBoxAlias.Text));
                writer.Write(System.Convert.ToInt16(ComboScale.SelectedIndex));
                writer.Write(System.Convert.ToInt16(ComboTheme.SelectedIndex));
                writer.Write(System.Convert.ToSingle(TextBoxPort.Text));
                writer.Write(System.Convert.ToSingle(TextBoxUser.Text));
                writer.Write(System.Convert.ToSingle(TextBoxToken.Text));
                writer.Write(System.Convert.ToSingle(TextBoxKey.Text));
                writer.Write(System.Convert.ToSingle(TextBoxLabel.Text));
                writer.Write(System.Convert.ToSingle(TextBoxSecret.Text));
                writer.Write(System.Convert.ToSingle(TextBoxRow71.Text));
                writer.Write(System.Convert.ToSingle(TextBoxRow67.Text));
                writer.Write(System.Convert.ToSingle(TextBoxRow70.Text));
                writer.Write(System.Convert.ToSingle(TextBoxRow69.Text));
                writer.Write(System.Convert.ToSingle(TextBoxRow68.Text));
                writer.Write(TrackBarRow02.Value);
                writer.Write(System.Convert.ToSingle(TextBoxRow82.Text));
                writer.Write(System.Convert.ToSingle(TextBoxRow80.Text));
                writer.Write(System.Convert.ToSingle(TextBoxRow79.Text));
                writer.Write(System.Convert.ToInt16(ComboRow08.SelectedIndex));
                writer.Write(System.Convert.ToSingle(TextBoxRow85.Text));
                writer.Write(System.Convert.ToSingle(TextBoxRow84.Text));
                writer.Write(System.Convert.ToSingle(TextBoxRow83.Text));
                writer.Write(System.Convert.ToSingle(TextBoxRow81.Text));
                writer.Write(TrackBarRow01.Value);
                writer.Write(System.Convert.ToSingle(TextBoxRow74.Text));
                writer.Write(System.Convert.ToSingle(TextBoxRow75.Text));
                writer.Write(System.Convert.ToSingle(TextBoxRow78.Text));
                writer.Write(System.Convert.ToInt16(ComboRow07.SelectedIndex));
                writer.Write(System.Convert.ToSingle(TextBoxRow77.Text));
                writer.Write(System.Convert.ToSingle(TextBoxRow76.Text));
                writer.Write(System.Convert.ToSingle(TextBoxRow73.Text));
                writer.Write(System.Convert.ToSingle(TextBoxRow72.Text));
                writer.Write(System.Convert.ToInt16(ComboRow10.SelectedIndex));
                writer.Write(System.Convert.ToInt16(ComboRow11.SelectedIndex));
                writer.Write(System.Convert.ToInt16(ComboRow13.SelectedIndex));
                writer.Write(System.Convert.ToSingle(TextBoxRow95.Text));
                writer.Write(System.Convert.ToInt16(TextBoxRow98.Text));
                writer.Write(System.Convert.ToInt16(ComboRow12.SelectedIndex));
                writer.Write(System.Convert.ToInt16(ComboRow09.SelectedIndex));
                writer.Write(System.Convert.ToSingle(TextBoxRow97.Text));
                writer.Write(System.Convert.ToSingle(TextBoxRow96.Text));
                writer.Write(System.Convert.ToSingle(TextBoxRow94.Text));
                writer.Write(System.Convert.ToSingle(TextBoxRow93.Text));
                writer.Write(System.Convert.ToSingle(TextBoxRow91.Text));
                writer.Write(System.Convert.ToSingle(TextBoxRow92.Text));
                writer.Write(System.Convert.ToSingle(TextBoxRow86.Text));
                writer.Write(System.Convert.ToSingle(TextBoxRow90.Text));
                writer.Write(System.Convert.ToSingle(TextBoxRow89.Text));
                writer.Write(System.Convert.ToSingle(TextBoxRow88.Text));
                writer.Write(System.Convert.ToSingle(TextBoxRow87.Text));
                writer.Write(TrackBarRow05.Value);
                writer.Write(System.Convert.ToSingle(TextBoxRow129.Text));
                writer.Write(System.Convert.ToSingle(TextBoxRow127.Text));
                writer.Write(System.Convert.ToSingle(TextBoxRow126.Text));
                writer.Write(System.Convert.ToInt16(ComboRow21.SelectedIndex));
                writer.Write(System.Convert.ToSingle(TextBoxRow132.Text));
                writer.Write(System.Convert.ToSingle(TextBoxRow131.Text));
                writer.Write(System.Convert.ToSingle(TextBoxRow130.Text));
                writer.Write(System.Convert.ToSingle(TextBoxRow128.Text));
                writer.Write(TrackBarRow03.Value);
                writer.Write(System.Convert.ToSingle(TextBoxRow114.Text));
                writer.Write(System.Convert.ToSingle(TextBoxRow115.Text));
                writer.Write(System.Convert.ToSingle(TextBoxRow118.Text));
                writer.Write(System.Convert.ToInt16(ComboRow19.SelectedIndex));
                writer.Write(System.Convert.ToSingle(TextBoxRow117.Text));
                writer.Write(System.Convert.ToSingle(TextBoxRow116.Text));
                writer.Write(System.Convert.ToSingle(TextBoxRow113.Text));
                writer.Write(System.Convert.ToSingle(TextBoxRow112.Text));
                // These five fields are written in the same order in which LoadValues1_Click fills
                // its text boxes, and the five that follow the next one match the order
                // LoadValues2_Click uses.
                writer.Write(System.Convert.ToSingle(TextBoxRow147.Text));
                writer.Write(System.Convert.ToSingle(TextBoxRow148.Text));
                writer.Write(System.Convert.ToSingle(TextBoxRow149.Text));
                writer.Write(System.Convert.ToSingle(TextBoxRow150.Text));
                writer.Write(System.Convert.ToSingle(TextBoxRow141.Text));
                writer.Write(System.Convert.ToSingle(TextBoxRow143.Text));
                writer.Write(System.Convert.ToSingle(TextBoxRow144.Text));
                writer.Write(System.Convert.ToSingle(TextBoxRow145.Text));
                writer.Write(System.Convert.ToSingle(TextBoxRow146.Text));
                writer.Write(System.Convert.ToSingle(TextBoxRow140.Text));
                writer.Write(System.Convert.ToSingle(TextBoxRow152.Text));
                writer.Write(System.Convert.ToSingle(TextBoxRow153.Text));
                writer.Write(System.Convert.ToSingle(TextBoxRow154.Text));
                writer.Write(System.Convert.ToSingle(TextBoxRow151.Text));
                writer.Write(System.Convert.ToSingle(TextBoxRow142.Text));
                // From here, six groups share one layout: a float, a combo index as Int16, four
                // Int16 text fields, five floats and a closing float. That comes to 4 + 2 + 8 + 20
                // + 4 = 38 bytes per group, or 228 bytes for the groups built around ComboRow01,
                // 02, 03, 06, 05 and 04.
                writer.Write(System.Convert.ToSingle(TextBoxRow06.Text));
                writer.Write(System.Convert.ToInt16(ComboRow01.SelectedIndex));
                writer.Write(System.Convert.ToInt16(TextBoxRow08.Text));
                writer.Write(System.Convert.ToInt16(TextBoxRow07.Text));
                writer.Write(System.Convert.ToInt16(TextBoxRow09.Text));
                writer.Write(System.Convert.ToInt16(TextBoxRow10.Text));
                writer.Write(System.Convert.ToSingle(TextBoxRow02.Text));
                writer.Write(System.Convert.ToSingle(TextBoxRow01.Text));
                writer.Write(System.Convert.ToSingle(TextBoxRow03.Text));
                writer.Write(System.Convert.ToSingle(TextBoxRow05.Text));
                writer.Write(System.Convert.ToSingle(TextBoxRow04.Text));
                writer.Write(System.Convert.ToSingle(TextBoxRow61.Text));
                writer.Write(System.Convert.ToSingle(TextBoxRow20.Text));
                writer.Write(System.Convert.ToInt16(ComboRow02.SelectedIndex));
                writer.Write(System.Convert.ToInt16(TextBoxRow12.Text));
                writer.Write(System.Convert.ToInt16(TextBoxRow11.Text));
                writer.Write(System.Convert.ToInt16(TextBoxRow13.Text));
                writer.Write(System.Convert.ToInt16(TextBoxRow14.Text));
                writer.Write(System.Convert.ToSingle(TextBoxRow16.Text));
                writer.Write(System.Convert.ToSingle(TextBoxRow15.Text));
                writer.Write(System.Convert.ToSingle(TextBoxRow17.Text));
                writer.Write(System.Convert.ToSingle(TextBoxRow19.Text));
                writer.Write(System.Convert.ToSingle(TextBoxRow18.Text));
                writer.Write(System.Convert.ToSingle(TextBoxRow66.Text));
                writer.Write(System.Convert.ToSingle(TextBoxRow30.Text));
                writer.Write(System.Convert.ToInt16(ComboRow03.SelectedIndex));
                writer.Write(System.Convert.ToInt16(TextBoxRow22.Text));
                writer.Write(System.Convert.ToInt16(TextBoxRow21.Text));
                writer.Write(System.Convert.ToInt16(TextBoxRow23.Text));
                writer.Write(System.Convert.ToInt16(TextBoxRow24.Text));
                writer.Write(System.Convert.ToSingle(TextBoxRow26.Text));
                writer.Write(System.Convert.ToSingle(TextBoxRow25.Text));
                writer.Write(System.Convert.ToSingle(TextBoxRow27.Text));
                writer.Write(System.Convert.ToSingle(TextBoxRow29.Text));
                writer.Write(System.Convert.ToSingle(TextBoxRow28.Text));
                writer.Write(System.Convert.ToSingle(TextBoxRow65.Text));
                writer.Write(System.Convert.ToSingle(TextBoxRow60.Text));
                writer.Write(System.Convert.ToInt16(ComboRow06.SelectedIndex));
                writer.Write(System.Convert.ToInt16(TextBoxRow52.Text));
                writer.Write(System.Convert.ToInt16(TextBoxRow51.Text));
                writer.Write(System.Convert.ToInt16(TextBoxRow53.Text));
                writer.Write(System.Convert.ToInt16(TextBoxRow54.Text));
                writer.Write(System.Convert.ToSingle(TextBoxRow56.Text));
                writer.Write(System.Convert.ToSingle(TextBoxRow55.Text));
                writer.Write(System.Convert.ToSingle(TextBoxRow57.Text));
                writer.Write(System.Convert.ToSingle(TextBoxRow59.Text));
                writer.Write(System.Convert.ToSingle(TextBoxRow58.Text));
                writer.Write(System.Convert.ToSingle(TextBoxRow64.Text));
                writer.Write(System.Convert.ToSingle(TextBoxRow50.Text));
                writer.Write(System.Convert.ToInt16(ComboRow05.SelectedIndex));
                writer.Write(System.Convert.ToInt16(TextBoxRow42.Text));
                writer.Write(System.Convert.ToInt16(TextBoxRow41.Text));
                writer.Write(System.Convert.ToInt16(TextBoxRow43.Text));
                writer.Write(System.Convert.ToInt16(TextBoxRow44.Text));
                writer.Write(System.Convert.ToSingle(TextBoxRow46.Text));
                writer.Write(System.Convert.ToSingle(TextBoxRow45.Text));
                writer.Write(System.Convert.ToSingle(TextBoxRow47.Text));
                writer.Write(System.Convert.ToSingle(TextBoxRow49.Text));
                writer.Write(System.Convert.ToSingle(TextBoxRow48.Text));
                writer.Write(System.Convert.ToSingle(TextBoxRow63.Text));
                writer.Write(System.Convert.ToSingle(TextBoxRow40.Text));
                writer.Write(System.Convert.ToInt16(ComboRow04.SelectedIndex));
                writer.Write(System.Convert.ToInt16(TextBoxRow32.Text));
                writer.Write(System.Convert.ToInt16(TextBoxRow31.Text));
                writer.Write(System.Convert.ToInt16(TextBoxRow33.Text));
                writer.Write(System.Convert.ToInt16(TextBoxRow34.Text));
                writer.Write(System.Convert.ToSingle(TextBoxRow36.Text));
                writer.Write(System.Convert.ToSingle(TextBoxRow35.Text));
                writer.Write(System.Convert.ToSingle(TextBoxRow37.Text));
                writer.Write(System.Convert.ToSingle(TextBoxRow39.Text));
                writer.Write(System.Convert.ToSingle(TextBoxRow38.Text));
                writer.Write(System.Convert.ToSingle(TextBoxRow62.Text));
                // Each radio state is stored as a single byte (0 or 1), written in the order
                // RadioRow03, RadioRow02, RadioRow01.
                writer.Write(RadioRow03.Checked);
                writer.Write(RadioRow02.Checked);
                writer.Write(RadioRow01.Checked);
                writer.Write(System.Convert.ToSingle(TextBoxRow159.Text));
                writer.Write(System.Convert.ToSingle(TextBoxRow156.Text));
                writer.Write(System.Convert.ToSingle(TextBoxRow160.Text));
                writer.Write(System.Convert.ToSingle(TextBoxRow157.Text));
                writer.Write(System.Convert.ToSingle(TextBoxRow158.Text));
                writer.Write(System.Convert.ToSingle(TextBoxRow155.Text));
                // The CheckState enum is converted through its underlying value. Unchecked (0) is
                // stored as false, and both Checked and Indeterminate are stored as true, so the
                // third state cannot be recovered from the file.
                writer.Write(System.Convert.ToBoolean(CheckRow01.CheckState));

                // Closing the writer flushes it and also closes the stream under it; the
                // following stream.Close has no further effect.
                writer.Close();
                stream.Close();
                File.WriteAllBytes(savePath, stream.ToArray()); //Create the file
                // This line is reached only when every conversion and write has succeeded.
                statusLabel.Visible = true;
                statusLabel.Text = "| File is saved";
            }
            catch(System.Exception ex) when (ex is IOException || ex is System.FormatException || ex is System.OverflowException)
            {
                // This catch covers IOException and its subclasses, such as a missing directory or
                // a locked file, and conversion errors from the field values.
                statusLabel.Visible = true;
                statusLabel.Text = "| Unable to save file";
            }
        }
    }
    /// <summary>
    /// Sets both flags together; none of the handlers shown here ever clears them.
    /// </summary>
    void EnableEditing(object sender, System.EventArgs e)
    {
        IsRunning = true;
        IsLooping = true;
    }
    /// <summary>
    /// Raises IsSetupChanged along with IsProfileChanged, so the next tick writes the setup groups
    /// and the profiles.
    /// </summary>
    void MarkChanged(object sender, System.EventArgs e)
    {
        IsSetupChanged = true;
        IsProfileChanged = true;
    }
    /// <summary>
    /// Fills TextBoxRow147, 148, 149, 150 and 141 from the chosen file, using the same dialog
    /// folder rule as SaveAll_Click.
    /// </summary>
    void LoadValues1_Click(object sender, System.EventArgs e)
    {
        LoadValues1Dialog.InitialDirectory = StartDirectory + "\\settings";
        statusLabel.Visible = false;
        if(LoadValues1Dialog.ShowDialog() == DialogResult.OK)
        {
            string loadPath = LoadValues1Dialog.FileName;
            try
            {
                // FileMode.Open requires the file to exist; a missing file throws
                // FileNotFoundException, which is an IOException and so is reported by the catch
                // below. `using` closes the file on that path too.
                using FileStream stream = new FileStream(loadPath, FileMode.Open, FileAccess.Read);
                BinaryReader reader = new BinaryReader(stream);
                // Each ReadSingle consumes the next 4 bytes, so these five calls read bytes 0-3,
                // 4-7, 8-11, 12-15 and 16-19 of the file. The number is shown using the current
                // culture's format. A file shorter than 20 bytes throws EndOfStreamException, also
                // an IOException; any text boxes filled before that point keep their new text.
                this.TextBoxRow147.Text = reader.ReadSingle().ToString();
                this.TextBoxRow148.Text = reader.ReadSingle().ToString();
                this.TextBoxRow149.Text = reader.ReadSingle().ToString();
                this.TextBoxRow150.Text = reader.ReadSingle().ToString();
                this.TextBoxRow141.Text = reader.ReadSingle().ToString();

                // Closing the reader also closes the stream under it.
                reader.Close();
                stream.Close();
                statusLabel.Visible = true;
                statusLabel.Text = "| File is loaded";
                // IsProfileChanged is set only after all five reads have succeeded; a failed load
                // leaves it as it was.
                IsProfileChanged = true;
            }
            catch(IOException)
            {
                // The failure message does not undo any text boxes already filled by earlier
                // reads.
                statusLabel.Visible = true;
                statusLabel.Text = "| Unable to load file";
            }
        }
    }
    /// <summary>
    /// Follows the same steps as LoadValues1_Click, but uses its own dialog, LoadValues2Dialog, and
    /// fills TextBoxRow143, 144, 145, 146 and 140 instead.
    /// </summary>
    void LoadValues2_Click(object sender, System.EventArgs e)
    {
        LoadValues2Dialog.InitialDirectory = StartDirectory + "\\settings";
        statusLabel.Visible = false;
        if(LoadValues2Dialog.ShowDialog() == DialogResult.OK)
        {
            string loadPath = LoadValues2Dialog.FileName;
            try
            {
                using FileStream stream = new FileStream(loadPath, FileMode.Open, FileAccess.Read);
                BinaryReader reader = new BinaryReader(stream);
                // These reads also start at byte 0 of the chosen file and move forward 4 bytes per
                // field, with the same end-of-file and culture behaviour as in LoadValues1_Click.
                this.TextBoxRow143.Text = reader.ReadSingle().ToString();
                this.TextBoxRow144.Text = reader.ReadSingle().ToString();
                this.TextBoxRow145.Text = reader.ReadSingle().ToString();
                this.TextBoxRow146.Text = reader.ReadSingle().ToString();
                this.TextBoxRow140.Text = reader.ReadSingle().ToString();

                reader.Close();
                stream.Close();
                statusLabel.Visible = true;
                statusLabel.Text = "| File is loaded";
                // As in LoadValues1_Click, IsProfileChanged is set only after a complete read.
                IsProfileChanged = true;
            }
            catch(IOException)
            {
                statusLabel.Visible = true;
                statusLabel.Text = "| Unable to load file";
            }
        }
    }
}
