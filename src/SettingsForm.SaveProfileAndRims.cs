/*
 * Collects every tweak value on the form into a fixed-order binary settings file, and copies rim
 * files byte for byte into another running process's memory. Saving walks the controls in one
 * hard-coded sequence: text boxes become Single or Int16, combo indexes become Int16, track bars
 * become Int32 and check states become Boolean. The file has no field names, so its layout is
 * defined only by that sequence. Each rim loader finds its target by reading a 4-byte pointer from
 * the process at Options.ModuleBase plus a per-slot offset, then adding a second per-slot offset.
 * The three loaders differ only in their dialog and slot members.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

public partial class SettingsForm : System.Windows.Forms.Form
{
    /// <summary>
    /// Runs when the save button is clicked. It shows the save dialog in the settings folder and,
    /// if a name is chosen, writes all values and reports the result in statusLabel.
    /// </summary>
    private void SaveProfile_Click(object sender, System.EventArgs e)
    {
        // StartDirectory is used as the base folder, so the dialog opens in its settings subfolder;
        // the user can still browse elsewhere.
        SaveProfileDialog.InitialDirectory = StartDirectory + "\\settings";

        // The last result is hidden first. Both the success path and the failure path end with
        // break, so one confirmed dialog gives exactly one save attempt. Pressing Cancel ends the
        // loop before anything is opened or written.
        statusLabel.Visible = false;
        while(SaveProfileDialog.ShowDialog() == DialogResult.OK)
        {

            System.String fileName = SaveProfileDialog.FileName;

            try
            {
                // The values are collected in memory; the file of that name is replaced only after
                // every value has converted, so a bad value leaves an existing file as it was.
                MemoryStream stream = new MemoryStream();
                // BinaryWriter writes little-endian values with no separators: 2 bytes per Int16,
                // 4 per Single or Int32, and 1 per Boolean. For example, the first three combo
                // indexes take bytes 0 to 5 and TextBoxRow108 takes bytes 6 to 9.
                BinaryWriter writeBinary = new BinaryWriter(stream);

                #region Write settings
                // The write order below is the file format. Any code that reads these files must
                // read the same types in the same order, and inserting, removing or reordering a
                // line shifts every later value. A combo with nothing selected has SelectedIndex
                // -1, stored as Int16 -1.
                writeBinary.Write(Convert.ToInt16(ComboRow15.SelectedIndex));
                writeBinary.Write(Convert.ToInt16(ComboRow16.SelectedIndex));
                writeBinary.Write(Convert.ToInt16(ComboRow18.SelectedIndex));
                // Convert.ToSingle parses with the current culture, so the expected decimal
                // separator depends on the user's regional settings. Empty or non-numeric text
                // throws FormatException, which the catch below reports as a failed save.
                writeBinary.Write(Convert.ToSingle(TextBoxRow108.Text));
                // Text converted to Int16 must be a whole number from -32768 to 32767; outside
                // that range Convert.ToInt16 throws OverflowException.
                writeBinary.Write(Convert.ToInt16(TextBoxRow111.Text));
                writeBinary.Write(Convert.ToInt16(ComboRow17.SelectedIndex));
                writeBinary.Write(Convert.ToInt16(ComboRow14.SelectedIndex));
                writeBinary.Write(Convert.ToSingle(TextBoxRow110.Text));
                writeBinary.Write(Convert.ToSingle(TextBoxRow109.Text));
                writeBinary.Write(Convert.ToSingle(TextBoxRow107.Text));
                writeBinary.Write(Convert.ToSingle(TextBoxRow106.Text));
                writeBinary.Write(Convert.ToSingle(TextBoxRow104.Text));
                writeBinary.Write(Convert.ToSingle(TextBoxRow105.Text));
                writeBinary.Write(Convert.ToSingle(TextBoxRow99.Text));
                writeBinary.Write(Convert.ToSingle(TextBoxRow103.Text));
                writeBinary.Write(Convert.ToSingle(TextBoxRow102.Text));
                writeBinary.Write(Convert.ToSingle(TextBoxRow101.Text));
                writeBinary.Write(Convert.ToSingle(TextBoxRow100.Text));
                // The track bar position is stored as a 4-byte Int32, unlike the 2-byte combo
                // indexes.
                writeBinary.Write(TrackBarRow06.Value);
                writeBinary.Write(Convert.ToSingle(TextBoxRow136.Text));
                writeBinary.Write(Convert.ToSingle(TextBoxRow134.Text));
                writeBinary.Write(Convert.ToSingle(TextBoxRow133.Text));
                writeBinary.Write(Convert.ToInt16(ComboRow22.SelectedIndex));
                writeBinary.Write(Convert.ToSingle(TextBoxRow139.Text));
                writeBinary.Write(Convert.ToSingle(TextBoxRow138.Text));
                writeBinary.Write(Convert.ToSingle(TextBoxRow137.Text));
                writeBinary.Write(Convert.ToSingle(TextBoxRow135.Text));
                writeBinary.Write(TrackBarRow04.Value);
                writeBinary.Write(Convert.ToSingle(TextBoxRow121.Text));
                writeBinary.Write(Convert.ToSingle(TextBoxRow122.Text));
                writeBinary.Write(Convert.ToSingle(TextBoxRow125.Text));
                writeBinary.Write(Convert.ToInt16(ComboRow20.SelectedIndex));
                writeBinary.Write(Convert.ToSingle(TextBoxRow124.Text));
                writeBinary.Write(Convert.ToSingle(TextBoxRow123.Text));
                writeBinary.Write(Convert.ToSingle(TextBoxRow120.Text));
                writeBinary.Write(Convert.ToSingle(TextBoxRow119.Text));
                writeBinary.Write(Convert.ToInt16(ComboSource.SelectedIndex));
                writeBinary.Write(Convert.ToInt16(ComboTarget.SelectedIndex));
                writeBinary.Write(Convert.ToInt16(ComboMapping.SelectedIndex));
                writeBinary.Write(Convert.ToSingle(TextBoxHost.Text));
                writeBinary.Write(Convert.ToInt16(TextBoxAlias.Text));
                writeBinary.Write(Convert.ToInt16(ComboScale.SelectedIndex));
                writeBinary.Write(Convert.ToInt16(ComboTheme.SelectedIndex));
                writeBinary.Write(Convert.ToSingle(TextBoxPort.Text));
                writeBinary.Write(Convert.ToSingle(TextBoxUser.Text));
                writeBinary.Write(Convert.ToSingle(TextBoxToken.Text));
                writeBinary.Write(Convert.ToSingle(TextBoxKey.Text));
                writeBinary.Write(Convert.ToSingle(TextBoxLabel.Text));
                writeBinary.Write(Convert.ToSingle(TextBoxSecret.Text));
                writeBinary.Write(Convert.ToSingle(TextBoxRow71.Text));
                writeBinary.Write(Convert.ToSingle(TextBoxRow67.Text));
                writeBinary.Write(Convert.ToSingle(TextBoxRow70.Text));
                writeBinary.Write(Convert.ToSingle(TextBoxRow69.Text));
                writeBinary.Write(Convert.ToSingle(TextBoxRow68.Text));
                writeBinary.Write(TrackBarRow02.Value);
                writeBinary.Write(Convert.ToSingle(TextBoxRow82.Text));
                writeBinary.Write(Convert.ToSingle(TextBoxRow80.Text));
                writeBinary.Write(Convert.ToSingle(TextBoxRow79.Text));
                writeBinary.Write(Convert.ToInt16(ComboRow08.SelectedIndex));
                writeBinary.Write(Convert.ToSingle(TextBoxRow85.Text));
                writeBinary.Write(Convert.ToSingle(TextBoxRow84.Text));
                writeBinary.Write(Convert.ToSingle(TextBoxRow83.Text));
                writeBinary.Write(Convert.ToSingle(TextBoxRow81.Text));
                writeBinary.Write(TrackBarRow01.Value);
                writeBinary.Write(Convert.ToSingle(TextBoxRow74.Text));
                writeBinary.Write(Convert.ToSingle(TextBoxRow75.Text));
                writeBinary.Write(Convert.ToSingle(TextBoxRow78.Text));
                writeBinary.Write(Convert.ToInt16(ComboRow07.SelectedIndex));
                writeBinary.Write(Convert.ToSingle(TextBoxRow77.Text));
                writeBinary.Write(Convert.ToSingle(TextBoxRow76.Text));
                writeBinary.Write(Convert.ToSingle(TextBoxRow73.Text));
                writeBinary.Write(Convert.ToSingle(TextBoxRow72.Text));
                writeBinary.Write(Convert.ToInt16(ComboRow10.SelectedIndex));
                writeBinary.Write(Convert.ToInt16(ComboRow11.SelectedIndex));
                writeBinary.Write(Convert.ToInt16(ComboRow13.SelectedIndex));
                writeBinary.Write(Convert.ToSingle(TextBoxRow95.Text));
                writeBinary.Write(Convert.ToInt16(TextBoxRow98.Text));
                writeBinary.Write(Convert.ToInt16(ComboRow12.SelectedIndex));
                writeBinary.Write(Convert.ToInt16(ComboRow09.SelectedIndex));
                writeBinary.Write(Convert.ToSingle(TextBoxRow97.Text));
                writeBinary.Write(Convert.ToSingle(TextBoxRow96.Text));
                writeBinary.Write(Convert.ToSingle(TextBoxRow94.Text));
                writeBinary.Write(Convert.ToSingle(TextBoxRow93.Text));
                writeBinary.Write(Convert.ToSingle(TextBoxRow91.Text));
                writeBinary.Write(Convert.ToSingle(TextBoxRow92.Text));
                writeBinary.Write(Convert.ToSingle(TextBoxRow86.Text));
                writeBinary.Write(Convert.ToSingle(TextBoxRow90.Text));
                writeBinary.Write(Convert.ToSingle(TextBoxRow89.Text));
                writeBinary.Write(Convert.ToSingle(TextBoxRow88.Text));
                writeBinary.Write(Convert.ToSingle(TextBoxRow87.Text));
                writeBinary.Write(TrackBarRow05.Value);
                writeBinary.Write(Convert.ToSingle(TextBoxRow129.Text));
                writeBinary.Write(Convert.ToSingle(TextBoxRow127.Text));
                writeBinary.Write(Convert.ToSingle(TextBoxRow126.Text));
                writeBinary.Write(Convert.ToInt16(ComboRow21.SelectedIndex));
                writeBinary.Write(Convert.ToSingle(TextBoxRow132.Text));
                writeBinary.Write(Convert.ToSingle(TextBoxRow131.Text));
                writeBinary.Write(Convert.ToSingle(TextBoxRow130.Text));
                writeBinary.Write(Convert.ToSingle(TextBoxRow128.Text));
                writeBinary.Write(TrackBarRow03.Value);
                writeBinary.Write(Convert.ToSingle(TextBoxRow114.Text));
                writeBinary.Write(Convert.ToSingle(TextBoxRow115.Text));
                writeBinary.Write(Convert.ToSingle(TextBoxRow118.Text));
                writeBinary.Write(Convert.ToInt16(ComboRow19.SelectedIndex));
                writeBinary.Write(Convert.ToSingle(TextBoxRow117.Text));
                writeBinary.Write(Convert.ToSingle(TextBoxRow116.Text));
                writeBinary.Write(Convert.ToSingle(TextBoxRow113.Text));
                writeBinary.Write(Convert.ToSingle(TextBoxRow112.Text));
                writeBinary.Write(Convert.ToSingle(TextBoxRow147.Text));
                writeBinary.Write(Convert.ToSingle(TextBoxRow148.Text));
                writeBinary.Write(Convert.ToSingle(TextBoxRow149.Text));
                writeBinary.Write(Convert.ToSingle(TextBoxRow150.Text));
                writeBinary.Write(Convert.ToSingle(TextBoxRow141.Text));
                writeBinary.Write(Convert.ToSingle(TextBoxRow143.Text));
                writeBinary.Write(Convert.ToSingle(TextBoxRow144.Text));
                writeBinary.Write(Convert.ToSingle(TextBoxRow145.Text));
                writeBinary.Write(Convert.ToSingle(TextBoxRow146.Text));
                writeBinary.Write(Convert.ToSingle(TextBoxRow140.Text));
                writeBinary.Write(Convert.ToSingle(TextBoxRow152.Text));
                writeBinary.Write(Convert.ToSingle(TextBoxRow153.Text));
                writeBinary.Write(Convert.ToSingle(TextBoxRow154.Text));
                writeBinary.Write(Convert.ToSingle(TextBoxRow151.Text));
                writeBinary.Write(Convert.ToSingle(TextBoxRow142.Text));

                // Each radio button state is one byte: 1 when checked and 0 otherwise.
                writeBinary.Write(RadioRow03.Checked);
                writeBinary.Write(RadioRow02.Checked);
                writeBinary.Write(RadioRow01.Checked);

                writeBinary.Write(Convert.ToSingle(TextBoxRow159.Text));
                writeBinary.Write(Convert.ToSingle(TextBoxRow156.Text));
                writeBinary.Write(Convert.ToSingle(TextBoxRow160.Text));
                writeBinary.Write(Convert.ToSingle(TextBoxRow157.Text));
                writeBinary.Write(Convert.ToSingle(TextBoxRow158.Text));
                writeBinary.Write(Convert.ToSingle(TextBoxRow155.Text));
                // CheckState is boxed and converted through its underlying value. Unchecked (0)
                // gives false, while Checked (1) and Indeterminate (2) both give true.
                writeBinary.Write(Convert.ToBoolean(CheckRow01.CheckState));
                // Closing the writer flushes its buffer to the stream; the data reaches the disk
                // in one write after it.
                writeBinary.Close();
                stream.Close();
                File.WriteAllBytes(fileName, stream.ToArray());
                #endregion  

                // This status is reached only after every value converted and was written.
                statusLabel.Visible = true;
                statusLabel.Text = "| File is saved";

                break;
            }
            catch (Exception ex) when (ex is IOException || ex is FormatException || ex is OverflowException)
            {
                // IOException covers failures to create or write the file, such as a missing
                // folder or a file held open by another program; the other two, a value that
                // does not convert.
                statusLabel.Visible = true;
                statusLabel.Text = "| Unable to save file";

                break;
            }
        }
    }



    private void Option1_Changed(object sender, System.EventArgs e)
    {
    }

    private void Option2_Changed(object sender, System.EventArgs e)
    {
    }

    private void Option3_Changed(object sender, System.EventArgs e)
    {
    }

    private void Option4_Changed(object sender, System.EventArgs e)
    {
    }

    private void Option5_Changed(object sender, System.EventArgs e)
    {
    }

    /// <summary>
    /// Lets the user pick a rim file and, when a matching process is running, writes the file's
    /// entire contents into that process at the first rim slot's address.
    /// </summary>
    private void LoadRim1_Click(object sender, System.EventArgs e)
    {
        // Opens in the Rims subfolder under the settings folder of StartDirectory.
        LoadRim1Dialog.InitialDirectory = StartDirectory + "\\settings\\Rims";
        if (LoadRim1Dialog.ShowDialog() == DialogResult.OK)
        {
            System.String fileName = LoadRim1Dialog.FileName;
            try
            {
                // With no process of that name running, nothing is read or written and no message
                // is shown.
                if (Process.GetProcessesByName("LFS").Length != 0)
                {
                    // Reads 4 bytes at Options.ModuleBase plus PointerOffsets.Slot01; those bytes
                    // hold a 32-bit address inside the target process.
                    byte[] pointer = ProcessMemory.ReadProcessMemory((IntPtr)(long)Options.ModuleBase + ConfigHost.PointerOffsets.Slot01, 4u, out _);
                    // The bytes are read as a little-endian Int32; for example, bytes 00 10 40 00
                    // give 0x00401000.
                    int address = BitConverter.ToInt32(pointer, 0);
                    // The RimSettings slot offset is added to that address. With the example
                    // above and an offset of 0x20, the file would be written starting at
                    // 0x00401020.
                    address += ConfigHost.RimSettings.Slot01;

                    // FileMode.Open requires the file to exist. If it was removed after the dialog
                    // closed, the resulting FileNotFoundException is an IOException and is
                    // reported by the handler below.
                    using BinaryReader reader = new BinaryReader(new FileStream(fileName, FileMode.Open, FileAccess.Read));

                    // The whole file is read into one array and written as a single block, so the
                    // number of bytes written equals the file length. The Int32 cast limits the
                    // size to about 2 GB.
                    ProcessMemory.WriteProcessMemory((IntPtr)address, (UInt32)reader.BaseStream.Length, reader.ReadBytes((Int32)reader.BaseStream.Length));

                    reader.Close();
                }
            }
            catch (IOException)
            {
                statusLabel.Visible = true;
                statusLabel.Text = "| Unable to load file";
            }
        }
    }

    /// <summary>
    /// Same as the first rim loader but for the second slot, using LoadRim2Dialog and the Slot02
    /// offsets.
    /// </summary>
    private void LoadRim2_Click(object sender, System.EventArgs e)
    {
        LoadRim2Dialog.InitialDirectory = StartDirectory + "\\settings\\Rims";

        // The break at the end of the body runs after every attempt, so the dialog is shown once
        // per click whatever the outcome.
        while(LoadRim2Dialog.ShowDialog() == DialogResult.OK)
        {

            System.String fileName = LoadRim2Dialog.FileName;

            try
            {
                if (Process.GetProcessesByName("LFS").Length != 0)
                {
                    // Only the PointerOffsets and RimSettings members differ from the first
                    // loader; the target address is built the same way.
                    byte[] pointer = ProcessMemory.ReadProcessMemory((IntPtr)(long)Options.ModuleBase + ConfigHost.PointerOffsets.Slot02, 4u, out _);
                    int address = BitConverter.ToInt32(pointer, 0);
                    address += ConfigHost.RimSettings.Slot02;

                    using BinaryReader reader = new BinaryReader(new FileStream(fileName, FileMode.Open, FileAccess.Read));

                    ProcessMemory.WriteProcessMemory((IntPtr)address, (UInt32)reader.BaseStream.Length, reader.ReadBytes((Int32)reader.BaseStream.Length));

                    reader.Close();
                }
            }
            catch (IOException)
            {
                statusLabel.Visible = true;
                statusLabel.Text = "| Unable to load file";
            }

            // Reached whether the write succeeded, the process was absent or an IOException was
            // reported, so the loop never shows a second dialog.
            break;
        }
    }

    /// <summary>
    /// Third rim slot; identical steps with LoadRim3Dialog and the Slot03 offsets, shown once
    /// through an if rather than a loop.
    /// </summary>
    private void LoadRim3_Click(object sender, System.EventArgs e)
    {
        LoadRim3Dialog.InitialDirectory = StartDirectory + "\\settings\\Rims";
        if (LoadRim3Dialog.ShowDialog() == DialogResult.OK)
        {
            System.String fileName = LoadRim3Dialog.FileName;

            try
            {
                if (Process.GetProcessesByName("LFS").Length != 0)
                {
                    byte[] pointer = ProcessMemory.ReadProcessMemory((IntPtr)(long)Options.ModuleBase + ConfigHost.PointerOffsets.Slot03, 4u, out _);
                    int address = BitConverter.ToInt32(pointer, 0);
                    address += ConfigHost.RimSettings.Slot03;

                    using BinaryReader reader = new BinaryReader(new FileStream(fileName, FileMode.Open, FileAccess.Read));

                    // For an empty file, a length of zero and an empty array are passed to the
                    // write.
                    ProcessMemory.WriteProcessMemory((IntPtr)address, (UInt32)reader.BaseStream.Length, reader.ReadBytes((Int32)reader.BaseStream.Length));
                    reader.Close();
                }
            }
            catch (IOException)
            {
                statusLabel.Visible = true;
                statusLabel.Text = "| Unable to load file";
            }
        }
    }

    private void Option6_Changed(object sender, System.EventArgs e)
    {
    }

    private void Option7_Changed(object sender, System.EventArgs e)
    {
    }
}
