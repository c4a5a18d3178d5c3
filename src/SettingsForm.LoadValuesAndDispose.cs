/*
 * Lets the user pick a saved settings file, reads its stored numbers in a fixed order into text
 * boxes, and reports success or an I/O failure in the status label.
 */
using System;
using System.IO;
using System.Windows.Forms;

public partial class SettingsForm : Form
{

	void LoadValues3_Click(object sender, EventArgs e)
	{

		// The dialog opens in the settings subfolder of the path held in StartDirectory.
		LoadValues3Dialog.InitialDirectory = StartDirectory + @"\settings";
		statusLabel.Visible = false;

		if (LoadValues3Dialog.ShowDialog() == DialogResult.OK)
		{

			var fileName = LoadValues3Dialog.FileName;
			try
			{
				using var stream = new FileStream(fileName, FileMode.Open, FileAccess.Read);
				var reader = new BinaryReader(stream);
				TextBoxRow152.Text = ReadSingleValue(reader).ToString();
				// Values are read back to back, so this order must match the file's layout; a
				// short file throws EndOfStreamException, which the IOException handler catches.
				TextBoxRow153.Text = reader.ReadSingle().ToString();
				TextBoxRow154.Text = reader.ReadSingle().ToString();
				TextBoxRow151.Text = reader.ReadSingle().ToString();
				TextBoxRow142.Text = reader.ReadSingle().ToString();
				reader.Close();
				stream.Close();
				statusLabel.Visible = true;
				statusLabel.Text = "| File is loaded";
				IsProfileChanged = true;
			}
			catch (IOException)
			{
				statusLabel.Visible = true;
				statusLabel.Text = "| Unable to load file";
			}

		}

	}

	protected override void Dispose(bool disposing)
	{
		// The field is released only on an explicit dispose, not from a finalizer.
		if (disposing && components != null)
		{
			components.Dispose();
		}

		base.Dispose(disposing);
	}

}
