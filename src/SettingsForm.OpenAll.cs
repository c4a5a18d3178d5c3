public partial class SettingsForm : System.Windows.Forms.Form {
    /// <summary>
    /// Fills the settings screen from a binary file chosen by the user. The file has no header,
    /// tags or lengths, so each value's position alone decides which control it reaches. Moving,
    /// adding or removing a single read shifts every later value onto the wrong control. The read
    /// sequence is therefore the file format, and any change here needs the matching change in the
    /// bytes.
    /// </summary>
    private void OpenAll_Click(object sender, System.EventArgs e) {
        // The starting folder is StartDirectory followed by a backslash and "settings", joined as
        // plain strings; for example a StartDirectory of "Setups" gives "Setups\settings".
        SetDialogInitialDirectory(OpenAllDialog, ConcatStrings(StartDirectory, "\\settings"));
        // The last result is hidden first. Only an OK result loads anything.
        statusLabel.Visible = false;
        if (ShowDialogBox(OpenAllDialog) == System.Windows.Forms.DialogResult.OK) {
            string fileName = GetDialogFileName(OpenAllDialog);
            try {
                // FileMode.Open requires the file to already exist, and FileAccess.Read opens it
                // only for reading. `using` closes it on every path out of the try.
                using System.IO.FileStream stream = OpenFileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                // BinaryReader reads little-endian values of fixed width: ReadInt16 takes 2 bytes,
                // ReadSingle and ReadInt32 take 4, and ReadBoolean takes 1. Each value's byte
                // offset is the sum of the widths read before it.
                System.IO.BinaryReader reader = CreateBinaryReader(stream);
                // The first three values are 16-bit list indexes read through the helper, at
                // offsets 0, 2 and 4. A value of -1 clears the selection. A value past the end of
                // the list makes SelectedIndex throw ArgumentOutOfRangeException.
                SetListSelectedIndex(ComboRow15, ReadInt16Value(reader));
                SetListSelectedIndex(ComboRow16, ReadInt16Value(reader));
                SetListSelectedIndex(ComboRow18, ReadInt16Value(reader));
                // Offsets so far: three Int16 values fill bytes 0–5, so this Single is bytes 6–9
                // and the next Int16 is bytes 10–11. ToString uses the current culture, so 1.5
                // appears as "1,5" where the comma is the decimal separator.
                TextBoxRow108.Text = ReadSingleValue(reader).ToString();
                // An Int16 is shown as whole-number text rather than used as a list index.
                TextBoxRow111.Text = reader.ReadInt16().ToString();
                // From this line on, the reader's methods are called directly instead of through
                // the helpers used above. The bytes read are the same width for the same type.
                ComboRow17.SelectedIndex = reader.ReadInt16();
                ComboRow14.SelectedIndex = reader.ReadInt16();
                TextBoxRow110.Text = reader.ReadSingle().ToString();
                TextBoxRow109.Text = reader.ReadSingle().ToString();
                TextBoxRow107.Text = reader.ReadSingle().ToString();
                TextBoxRow106.Text = reader.ReadSingle().ToString();
                TextBoxRow104.Text = reader.ReadSingle().ToString();
                TextBoxRow105.Text = reader.ReadSingle().ToString();
                TextBoxRow99.Text = reader.ReadSingle().ToString();
                TextBoxRow103.Text = reader.ReadSingle().ToString();
                TextBoxRow102.Text = reader.ReadSingle().ToString();
                TextBoxRow101.Text = reader.ReadSingle().ToString();
                TextBoxRow100.Text = reader.ReadSingle().ToString();
                // A TrackBar accepts only values from Minimum to Maximum. A stored Int32 outside
                // that range makes the assignment throw ArgumentOutOfRangeException.
                TrackBarRow06.Value = reader.ReadInt32();
                TextBoxRow136.Text = reader.ReadSingle().ToString();
                TextBoxRow134.Text = reader.ReadSingle().ToString();
                TextBoxRow133.Text = reader.ReadSingle().ToString();
                // In each block like this one, a single Int16 list index sits between two runs of
                // Singles, so it is 2 bytes wide, not 4.
                ComboRow22.SelectedIndex = reader.ReadInt16();
                TextBoxRow139.Text = reader.ReadSingle().ToString();
                TextBoxRow138.Text = reader.ReadSingle().ToString();
                TextBoxRow137.Text = reader.ReadSingle().ToString();
                TextBoxRow135.Text = reader.ReadSingle().ToString();
                TrackBarRow04.Value = reader.ReadInt32();
                TextBoxRow121.Text = reader.ReadSingle().ToString();
                TextBoxRow122.Text = reader.ReadSingle().ToString();
                TextBoxRow125.Text = reader.ReadSingle().ToString();
                ComboRow20.SelectedIndex = reader.ReadInt16();
                TextBoxRow124.Text = reader.ReadSingle().ToString();
                TextBoxRow123.Text = reader.ReadSingle().ToString();
                TextBoxRow120.Text = reader.ReadSingle().ToString();
                TextBoxRow119.Text = reader.ReadSingle().ToString();
                // Three consecutive Int16 values set three list selections here, 6 bytes in total.
                ComboSource.SelectedIndex = reader.ReadInt16();
                ComboTarget.SelectedIndex = reader.ReadInt16();
                ComboMapping.SelectedIndex = reader.ReadInt16();
                TextBoxHost.Text = reader.ReadSingle().ToString();
                // This value is an Int16 written out as text. It is not a Single, so it takes only
                // 2 bytes.
                TextBoxAlias.Text = reader.ReadInt16().ToString();
                ComboScale.SelectedIndex = reader.ReadInt16();
                ComboTheme.SelectedIndex = reader.ReadInt16();
                TextBoxPort.Text = reader.ReadSingle().ToString();
                TextBoxUser.Text = reader.ReadSingle().ToString();
                TextBoxToken.Text = reader.ReadSingle().ToString();
                TextBoxKey.Text = reader.ReadSingle().ToString();
                TextBoxLabel.Text = reader.ReadSingle().ToString();
                TextBoxSecret.Text = reader.ReadSingle().ToString();
                TextBoxRow71.Text = reader.ReadSingle().ToString();
                TextBoxRow67.Text = reader.ReadSingle().ToString();
                TextBoxRow70.Text = reader.ReadSingle().ToString();
                TextBoxRow69.Text = reader.ReadSingle().ToString();
                TextBoxRow68.Text = reader.ReadSingle().ToString();
                // The slider position is a 4-byte Int32, not a 2-byte Int16 like the list indexes.
                TrackBarRow02.Value = reader.ReadInt32();
                TextBoxRow82.Text = reader.ReadSingle().ToString();
                TextBoxRow80.Text = reader.ReadSingle().ToString();
                TextBoxRow79.Text = reader.ReadSingle().ToString();
                ComboRow08.SelectedIndex = reader.ReadInt16();
                TextBoxRow85.Text = reader.ReadSingle().ToString();
                TextBoxRow84.Text = reader.ReadSingle().ToString();
                TextBoxRow83.Text = reader.ReadSingle().ToString();
                TextBoxRow81.Text = reader.ReadSingle().ToString();
                TrackBarRow01.Value = reader.ReadInt32();
                TextBoxRow74.Text = reader.ReadSingle().ToString();
                TextBoxRow75.Text = reader.ReadSingle().ToString();
                TextBoxRow78.Text = reader.ReadSingle().ToString();
                ComboRow07.SelectedIndex = reader.ReadInt16();
                TextBoxRow77.Text = reader.ReadSingle().ToString();
                TextBoxRow76.Text = reader.ReadSingle().ToString();
                TextBoxRow73.Text = reader.ReadSingle().ToString();
                TextBoxRow72.Text = reader.ReadSingle().ToString();
                ComboRow10.SelectedIndex = reader.ReadInt16();
                ComboRow11.SelectedIndex = reader.ReadInt16();
                ComboRow13.SelectedIndex = reader.ReadInt16();
                TextBoxRow95.Text = reader.ReadSingle().ToString();
                TextBoxRow98.Text = reader.ReadInt16().ToString();
                ComboRow12.SelectedIndex = reader.ReadInt16();
                ComboRow09.SelectedIndex = reader.ReadInt16();
                TextBoxRow97.Text = reader.ReadSingle().ToString();
                TextBoxRow96.Text = reader.ReadSingle().ToString();
                TextBoxRow94.Text = reader.ReadSingle().ToString();
                TextBoxRow93.Text = reader.ReadSingle().ToString();
                TextBoxRow91.Text = reader.ReadSingle().ToString();
                TextBoxRow92.Text = reader.ReadSingle().ToString();
                TextBoxRow86.Text = reader.ReadSingle().ToString();
                TextBoxRow90.Text = reader.ReadSingle().ToString();
                TextBoxRow89.Text = reader.ReadSingle().ToString();
                TextBoxRow88.Text = reader.ReadSingle().ToString();
                TextBoxRow87.Text = reader.ReadSingle().ToString();
                TrackBarRow05.Value = reader.ReadInt32();
                TextBoxRow129.Text = reader.ReadSingle().ToString();
                TextBoxRow127.Text = reader.ReadSingle().ToString();
                TextBoxRow126.Text = reader.ReadSingle().ToString();
                ComboRow21.SelectedIndex = reader.ReadInt16();
                TextBoxRow132.Text = reader.ReadSingle().ToString();
                TextBoxRow131.Text = reader.ReadSingle().ToString();
                TextBoxRow130.Text = reader.ReadSingle().ToString();
                TextBoxRow128.Text = reader.ReadSingle().ToString();
                TrackBarRow03.Value = reader.ReadInt32();
                TextBoxRow114.Text = reader.ReadSingle().ToString();
                TextBoxRow115.Text = reader.ReadSingle().ToString();
                TextBoxRow118.Text = reader.ReadSingle().ToString();
                ComboRow19.SelectedIndex = reader.ReadInt16();
                TextBoxRow117.Text = reader.ReadSingle().ToString();
                TextBoxRow116.Text = reader.ReadSingle().ToString();
                TextBoxRow113.Text = reader.ReadSingle().ToString();
                TextBoxRow112.Text = reader.ReadSingle().ToString();
                // Fifteen Singles in a row follow, 60 bytes in total. They go to text boxes whose
                // numbers are not in ascending order, so the file order is not the numbering
                // order.
                TextBoxRow147.Text = reader.ReadSingle().ToString();
                TextBoxRow148.Text = reader.ReadSingle().ToString();
                TextBoxRow149.Text = reader.ReadSingle().ToString();
                TextBoxRow150.Text = reader.ReadSingle().ToString();
                TextBoxRow141.Text = reader.ReadSingle().ToString();
                TextBoxRow143.Text = reader.ReadSingle().ToString();
                TextBoxRow144.Text = reader.ReadSingle().ToString();
                TextBoxRow145.Text = reader.ReadSingle().ToString();
                TextBoxRow146.Text = reader.ReadSingle().ToString();
                TextBoxRow140.Text = reader.ReadSingle().ToString();
                TextBoxRow152.Text = reader.ReadSingle().ToString();
                TextBoxRow153.Text = reader.ReadSingle().ToString();
                TextBoxRow154.Text = reader.ReadSingle().ToString();
                TextBoxRow151.Text = reader.ReadSingle().ToString();
                TextBoxRow142.Text = reader.ReadSingle().ToString();
                TextBoxRow06.Text = reader.ReadSingle().ToString();
                ComboRow01.SelectedIndex = reader.ReadInt16();
                // Inside each block the four Int16 text values, like the five Singles after them,
                // go to controls in a mixed order (08, 07, 09, 10). Keep this order if the block
                // is edited.
                TextBoxRow08.Text = reader.ReadInt16().ToString();
                TextBoxRow07.Text = reader.ReadInt16().ToString();
                TextBoxRow09.Text = reader.ReadInt16().ToString();
                TextBoxRow10.Text = reader.ReadInt16().ToString();
                TextBoxRow02.Text = reader.ReadSingle().ToString();
                TextBoxRow01.Text = reader.ReadSingle().ToString();
                TextBoxRow03.Text = reader.ReadSingle().ToString();
                TextBoxRow05.Text = reader.ReadSingle().ToString();
                TextBoxRow04.Text = reader.ReadSingle().ToString();
                TextBoxRow61.Text = reader.ReadSingle().ToString();
                // This is the second block; its leading Single is read here.
                TextBoxRow20.Text = reader.ReadSingle().ToString();
                ComboRow02.SelectedIndex = reader.ReadInt16();
                TextBoxRow12.Text = reader.ReadInt16().ToString();
                TextBoxRow11.Text = reader.ReadInt16().ToString();
                TextBoxRow13.Text = reader.ReadInt16().ToString();
                TextBoxRow14.Text = reader.ReadInt16().ToString();
                TextBoxRow16.Text = reader.ReadSingle().ToString();
                TextBoxRow15.Text = reader.ReadSingle().ToString();
                TextBoxRow17.Text = reader.ReadSingle().ToString();
                TextBoxRow19.Text = reader.ReadSingle().ToString();
                TextBoxRow18.Text = reader.ReadSingle().ToString();
                TextBoxRow66.Text = reader.ReadSingle().ToString();
                TextBoxRow30.Text = reader.ReadSingle().ToString();
                ComboRow03.SelectedIndex = reader.ReadInt16();
                TextBoxRow22.Text = reader.ReadInt16().ToString();
                TextBoxRow21.Text = reader.ReadInt16().ToString();
                TextBoxRow23.Text = reader.ReadInt16().ToString();
                TextBoxRow24.Text = reader.ReadInt16().ToString();
                TextBoxRow26.Text = reader.ReadSingle().ToString();
                TextBoxRow25.Text = reader.ReadSingle().ToString();
                TextBoxRow27.Text = reader.ReadSingle().ToString();
                TextBoxRow29.Text = reader.ReadSingle().ToString();
                TextBoxRow28.Text = reader.ReadSingle().ToString();
                TextBoxRow65.Text = reader.ReadSingle().ToString();
                TextBoxRow60.Text = reader.ReadSingle().ToString();
                ComboRow06.SelectedIndex = reader.ReadInt16();
                TextBoxRow52.Text = reader.ReadInt16().ToString();
                TextBoxRow51.Text = reader.ReadInt16().ToString();
                TextBoxRow53.Text = reader.ReadInt16().ToString();
                TextBoxRow54.Text = reader.ReadInt16().ToString();
                TextBoxRow56.Text = reader.ReadSingle().ToString();
                TextBoxRow55.Text = reader.ReadSingle().ToString();
                TextBoxRow57.Text = reader.ReadSingle().ToString();
                TextBoxRow59.Text = reader.ReadSingle().ToString();
                TextBoxRow58.Text = reader.ReadSingle().ToString();
                TextBoxRow64.Text = reader.ReadSingle().ToString();
                TextBoxRow50.Text = reader.ReadSingle().ToString();
                ComboRow05.SelectedIndex = reader.ReadInt16();
                TextBoxRow42.Text = reader.ReadInt16().ToString();
                TextBoxRow41.Text = reader.ReadInt16().ToString();
                TextBoxRow43.Text = reader.ReadInt16().ToString();
                TextBoxRow44.Text = reader.ReadInt16().ToString();
                TextBoxRow46.Text = reader.ReadSingle().ToString();
                TextBoxRow45.Text = reader.ReadSingle().ToString();
                TextBoxRow47.Text = reader.ReadSingle().ToString();
                TextBoxRow49.Text = reader.ReadSingle().ToString();
                TextBoxRow48.Text = reader.ReadSingle().ToString();
                TextBoxRow63.Text = reader.ReadSingle().ToString();
                TextBoxRow40.Text = reader.ReadSingle().ToString();
                ComboRow04.SelectedIndex = reader.ReadInt16();
                TextBoxRow32.Text = reader.ReadInt16().ToString();
                TextBoxRow31.Text = reader.ReadInt16().ToString();
                TextBoxRow33.Text = reader.ReadInt16().ToString();
                TextBoxRow34.Text = reader.ReadInt16().ToString();
                TextBoxRow36.Text = reader.ReadSingle().ToString();
                TextBoxRow35.Text = reader.ReadSingle().ToString();
                TextBoxRow37.Text = reader.ReadSingle().ToString();
                TextBoxRow39.Text = reader.ReadSingle().ToString();
                TextBoxRow38.Text = reader.ReadSingle().ToString();
                TextBoxRow62.Text = reader.ReadSingle().ToString();
                // ReadBoolean reads one byte and treats any nonzero value as true. The three radio
                // buttons are set in the order 03, 02, 01.
                RadioRow03.Checked = reader.ReadBoolean();
                RadioRow02.Checked = reader.ReadBoolean();
                RadioRow01.Checked = reader.ReadBoolean();
                // Six Singles, 24 bytes, follow the radio buttons and come before the final
                // switch.
                TextBoxRow159.Text = reader.ReadSingle().ToString();
                TextBoxRow156.Text = reader.ReadSingle().ToString();
                TextBoxRow160.Text = reader.ReadSingle().ToString();
                TextBoxRow157.Text = reader.ReadSingle().ToString();
                TextBoxRow158.Text = reader.ReadSingle().ToString();
                TextBoxRow155.Text = reader.ReadSingle().ToString();
                // This is the last value read. Any bytes after it are ignored. If the file ends
                // early at any read, EndOfStreamException, a kind of IOException, is caught below.
                // Controls filled before that point keep their new values.
                CheckRow01.Checked = reader.ReadBoolean();
                // The reader is closed before the stream it reads from.
                reader.Close();
                stream.Close();
                // The loaded message is shown only when every read above has finished without an
                // exception.
                statusLabel.Visible = true;
                statusLabel.Text = "| File is loaded";
                // Both flags are set only on a complete load; a failed or cancelled load leaves
                // them as they were.
                IsProfileChanged = true;
                IsSetupChanged = true;
            } catch (System.Exception ex) when (ex is System.IO.IOException || ex is System.ArgumentOutOfRangeException) {
                // This catch handles IOException and its subclasses, such as a missing file, a
                // locked file or a file that ends too soon, and an ArgumentOutOfRangeException
                // from a list index or slider value.
                statusLabel.Visible = true;
                statusLabel.Text = "| Unable to load file";
            }
        }
    }
}
