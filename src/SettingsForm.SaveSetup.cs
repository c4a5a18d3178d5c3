/*
 * Saves the form's entered values to a binary file and keeps flags for edits. When the chosen file
 * is confirmed, the save handler reads each text box and combo box in a fixed order and writes one
 * parsed number per control through a single writer. The result is reported in statusLabel.
 * Separate small handlers each set one boolean property when their events fire, and one handler
 * ignores its event.
 */
using System;
using System.IO;
using System.Windows.Forms;

public partial class SettingsForm : Form
{
    /// <summary>
    /// Opens the dialog held in SaveSetupDialog and, on OK, writes 72 values to the
    /// chosen file: 30 Int16 values and 42 Single values.
    /// </summary>
    private void SaveSetup_Click(object sender, EventArgs e)
    {
        // The dialog starts in the settings folder under StartDirectory.
        SetDialogInitialDirectory(SaveSetupDialog, ConcatStrings(StartDirectory, "\\settings"));
        // The last result is hidden first. Any result other than OK then skips the write entirely.
        SetToolStripItemVisible(statusLabel, false);
        if (ShowDialogBox(SaveSetupDialog) == DialogResult.OK)
        {
            string fileName = GetDialogFileName(SaveSetupDialog);
            try
            {
                // The values are collected in memory and the file is written only once every one
                // has been parsed, so a bad value leaves an old setup at the same path as it was.
                MemoryStream stream = new MemoryStream();
                BinaryWriter writer = CreateBinaryWriter(stream);
                // The write order sets the file layout. One leading Single is followed by six
                // groups. Each group holds a combo index as Int16, then four Int16 text fields,
                // then seven Single fields, except the last group, which has six. That gives 1 + 6
                // × 5 = 31 writes before the Singles are counted. Moving any line shifts every
                // later value.
                WriteSingleValue(writer, ParseSingle(GetControlText(TextBoxRow06)));
                // A combo box contributes its selected index, not its text, narrowed to 16 bits.
                WriteInt16Value(writer, ToInt16Value(GetSelectedIndex(ComboRow01)));
                // Controls are not written in name order: TextBoxRow08 comes before TextBoxRow07,
                // and the same swap recurs in every group.
                WriteInt16Value(writer, ParseInt16(GetControlText(TextBoxRow08)));
                WriteInt16Value(writer, ParseInt16(GetControlText(TextBoxRow07)));
                WriteInt16Value(writer, ParseInt16(GetControlText(TextBoxRow09)));
                WriteInt16Value(writer, ParseInt16(GetControlText(TextBoxRow10)));
                // Each Single is parsed from text with ParseSingle, so the text must hold a number
                // that parser accepts.
                WriteSingleValue(writer, ParseSingle(GetControlText(TextBoxRow02)));
                WriteSingleValue(writer, ParseSingle(GetControlText(TextBoxRow01)));
                WriteSingleValue(writer, ParseSingle(GetControlText(TextBoxRow03)));
                WriteSingleValue(writer, ParseSingle(GetControlText(TextBoxRow05)));
                WriteSingleValue(writer, ParseSingle(GetControlText(TextBoxRow04)));
                WriteSingleValue(writer, ParseSingle(GetControlText(TextBoxRow61)));
                WriteSingleValue(writer, ParseSingle(GetControlText(TextBoxRow20)));
                WriteInt16Value(writer, ToInt16Value(GetSelectedIndex(ComboRow02)));
                WriteInt16Value(writer, ParseInt16(GetControlText(TextBoxRow12)));
                WriteInt16Value(writer, ParseInt16(GetControlText(TextBoxRow11)));
                WriteInt16Value(writer, ParseInt16(GetControlText(TextBoxRow13)));
                WriteInt16Value(writer, ParseInt16(GetControlText(TextBoxRow14)));
                WriteSingleValue(writer, ParseSingle(GetControlText(TextBoxRow16)));
                WriteSingleValue(writer, ParseSingle(GetControlText(TextBoxRow15)));
                WriteSingleValue(writer, ParseSingle(GetControlText(TextBoxRow17)));
                WriteSingleValue(writer, ParseSingle(GetControlText(TextBoxRow19)));
                WriteSingleValue(writer, ParseSingle(GetControlText(TextBoxRow18)));
                WriteSingleValue(writer, ParseSingle(GetControlText(TextBoxRow66)));
                WriteSingleValue(writer, ParseSingle(GetControlText(TextBoxRow30)));
                WriteInt16Value(writer, ToInt16Value(GetSelectedIndex(ComboRow03)));
                WriteInt16Value(writer, ParseInt16(GetControlText(TextBoxRow22)));
                WriteInt16Value(writer, ParseInt16(GetControlText(TextBoxRow21)));
                WriteInt16Value(writer, ParseInt16(GetControlText(TextBoxRow23)));
                WriteInt16Value(writer, ParseInt16(GetControlText(TextBoxRow24)));
                WriteSingleValue(writer, ParseSingle(GetControlText(TextBoxRow26)));
                WriteSingleValue(writer, ParseSingle(GetControlText(TextBoxRow25)));
                WriteSingleValue(writer, ParseSingle(GetControlText(TextBoxRow27)));
                WriteSingleValue(writer, ParseSingle(GetControlText(TextBoxRow29)));
                WriteSingleValue(writer, ParseSingle(GetControlText(TextBoxRow28)));
                WriteSingleValue(writer, ParseSingle(GetControlText(TextBoxRow65)));
                WriteSingleValue(writer, ParseSingle(GetControlText(TextBoxRow60)));
                WriteInt16Value(writer, ToInt16Value(GetSelectedIndex(ComboRow06)));
                WriteInt16Value(writer, ParseInt16(GetControlText(TextBoxRow52)));
                WriteInt16Value(writer, ParseInt16(GetControlText(TextBoxRow51)));
                WriteInt16Value(writer, ParseInt16(GetControlText(TextBoxRow53)));
                WriteInt16Value(writer, ParseInt16(GetControlText(TextBoxRow54)));
                WriteSingleValue(writer, ParseSingle(GetControlText(TextBoxRow56)));
                WriteSingleValue(writer, ParseSingle(GetControlText(TextBoxRow55)));
                WriteSingleValue(writer, ParseSingle(GetControlText(TextBoxRow57)));
                WriteSingleValue(writer, ParseSingle(GetControlText(TextBoxRow59)));
                WriteSingleValue(writer, ParseSingle(GetControlText(TextBoxRow58)));
                WriteSingleValue(writer, ParseSingle(GetControlText(TextBoxRow64)));
                WriteSingleValue(writer, ParseSingle(GetControlText(TextBoxRow50)));
                WriteInt16Value(writer, ToInt16Value(GetSelectedIndex(ComboRow05)));
                WriteInt16Value(writer, ParseInt16(GetControlText(TextBoxRow42)));
                WriteInt16Value(writer, ParseInt16(GetControlText(TextBoxRow41)));
                WriteInt16Value(writer, ParseInt16(GetControlText(TextBoxRow43)));
                WriteInt16Value(writer, ParseInt16(GetControlText(TextBoxRow44)));
                WriteSingleValue(writer, ParseSingle(GetControlText(TextBoxRow46)));
                WriteSingleValue(writer, ParseSingle(GetControlText(TextBoxRow45)));
                WriteSingleValue(writer, ParseSingle(GetControlText(TextBoxRow47)));
                WriteSingleValue(writer, ParseSingle(GetControlText(TextBoxRow49)));
                WriteSingleValue(writer, ParseSingle(GetControlText(TextBoxRow48)));
                WriteSingleValue(writer, ParseSingle(GetControlText(TextBoxRow63)));
                WriteSingleValue(writer, ParseSingle(GetControlText(TextBoxRow40)));
                WriteInt16Value(writer, ToInt16Value(GetSelectedIndex(ComboRow04)));
                WriteInt16Value(writer, ParseInt16(GetControlText(TextBoxRow32)));
                WriteInt16Value(writer, ParseInt16(GetControlText(TextBoxRow31)));
                WriteInt16Value(writer, ParseInt16(GetControlText(TextBoxRow33)));
                WriteInt16Value(writer, ParseInt16(GetControlText(TextBoxRow34)));
                WriteSingleValue(writer, ParseSingle(GetControlText(TextBoxRow36)));
                WriteSingleValue(writer, ParseSingle(GetControlText(TextBoxRow35)));
                WriteSingleValue(writer, ParseSingle(GetControlText(TextBoxRow37)));
                WriteSingleValue(writer, ParseSingle(GetControlText(TextBoxRow39)));
                WriteSingleValue(writer, ParseSingle(GetControlText(TextBoxRow38)));
                // This is the last group, and it ends after six Singles. No seventh value follows,
                // unlike the earlier groups.
                WriteSingleValue(writer, ParseSingle(GetControlText(TextBoxRow62)));
                // The writer is closed before the stream, so anything it has buffered reaches the
                // stream first.
                CloseWriter(writer);
                CloseStream(stream);
                File.WriteAllBytes(fileName, stream.ToArray());
                // The success message is set only after every value has been written and both
                // objects are closed.
                SetToolStripItemVisible(statusLabel, true);
                SetToolStripItemText(statusLabel, "| File is saved");
            }
            catch (Exception ex) when (ex is IOException || ex is FormatException || ex is OverflowException)
            {
                SetToolStripItemVisible(statusLabel, true);
                SetToolStripItemText(statusLabel, "| Unable to save file");
            }
        }
    }

    /// <summary>
    /// Sets IsRunning to true. Repeated events leave it true, and this handler never sets it back
    /// to false.
    /// </summary>
    private void MarkValueEdited(object sender, EventArgs e)
    {
        IsRunning = true;
    }

    /// <summary>
    /// Sets IsSetupChanged to true whenever an attached event fires. It does not read sender or the
    /// event arguments.
    /// </summary>
    private void MarkSetupChanged(object sender, EventArgs e)
    {
        IsSetupChanged = true;
    }

    /// <summary>
    /// Does nothing, so any event wired to it has no effect.
    /// </summary>
    private void HandleNoOpEvent(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Sets IsLooping to true. Like the other marking handlers, it only ever turns the flag on.
    /// </summary>
    private void MarkColorEdited(object sender, EventArgs e)
    {
        IsLooping = true;
    }

    /// <summary>
    /// Sets IsProfileChanged to true on each event it is attached to.
    /// </summary>
    private void MarkProfileChanged(object sender, EventArgs e)
    {
        IsProfileChanged = true;
    }
}
