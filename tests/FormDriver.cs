/*
 * Drives SettingsForm as a user would: clicks its buttons, answers the file dialog that a click
 * opens, and reads or sets its controls and flags by their field names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

internal static class FormDriver
{
	private const BindingFlags Members = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

	internal static T Get<T>(object owner, string name)
	{
		return (T)owner.GetType().GetField(name, Members).GetValue(owner);
	}

	internal static void Set(object owner, string name, object value)
	{
		owner.GetType().GetField(name, Members).SetValue(owner, value);
	}

	/// <summary>
	/// Clicks the button; the file dialog it opens gets the path typed in and Open or Save pressed,
	/// or Cancel when path is null. Returns that dialog, or null when none opened.
	/// </summary>
	internal static FileDialog Click(SettingsForm form, string button, string path = null)
	{
		FileDialog answered = null;
		Timer timer = new Timer { Interval = 50 };
		timer.Tick += (sender, e) =>
		{
			Form dialogForm = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "DialogForm" && f.Visible);
			if (dialogForm == null || answered != null)
				return;
			answered = Get<FileDialog>(dialogForm, "owner");
			if (path != null)
				((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", Members).GetValue(answered)).Text = path;
			typeof(FileDialog).GetMethod(path != null ? "OnClickOpenSaveButton" : "OnClickCancelButton", Members).Invoke(answered, new object[] { null, EventArgs.Empty });
		};
		timer.Start();
		typeof(Control).GetMethod("OnClick", Members).Invoke(Get<Button>(form, button), new object[] { EventArgs.Empty });
		timer.Dispose();
		return answered;
	}

	/// <summary>
	/// Every value a user can set: text, list index, trackbar position, checked state.
	/// </summary>
	internal static Dictionary<string, string> Values(SettingsForm form)
	{
		Dictionary<string, string> values = new Dictionary<string, string>();
		foreach (FieldInfo field in typeof(SettingsForm).GetFields(Members))
		{
			object control = field.GetValue(form);
			if (control is TextBox)
				values[field.Name] = ((TextBox)control).Text;
			else if (control is ComboBox)
				values[field.Name] = ((ComboBox)control).SelectedIndex.ToString();
			else if (control is TrackBar)
				values[field.Name] = ((TrackBar)control).Value.ToString();
			else if (control is RadioButton)
				values[field.Name] = ((RadioButton)control).Checked.ToString();
			else if (control is CheckBox)
				values[field.Name] = ((CheckBox)control).Checked.ToString();
		}
		return values;
	}

	/// <summary>
	/// Gives every control a value unlike its starting one: text boxes distinct whole numbers,
	/// trackbars distinct positions, combo boxes another item, RadioRow02 and the check boxes set.
	/// </summary>
	internal static void Fill(SettingsForm form)
	{
		int text = 100, list = 0, track = 0;
		foreach (FieldInfo field in typeof(SettingsForm).GetFields(Members))
		{
			object control = field.GetValue(form);
			if (control is TextBox)
				((TextBox)control).Text = (text++).ToString();
			else if (control is TrackBar)
				((TrackBar)control).Value = ++track;
			else if (control is CheckBox)
				((CheckBox)control).Checked = true;
			else if (control is ComboBox)
			{
				ComboBox combo = (ComboBox)control;
				int index = list++ % 9 + 1;
				combo.SelectedIndex = index == combo.SelectedIndex ? index % 9 + 1 : index;
			}
		}
		Get<RadioButton>(form, "RadioRow02").Checked = true;
	}

	/// <summary>
	/// Runs the form's message loop until done holds, or fails after five seconds.
	/// </summary>
	internal static void Pump(Func<bool> done)
	{
		DateTime end = DateTime.Now.AddSeconds(5);
		while (!done() && DateTime.Now < end)
		{
			Application.DoEvents();
			System.Threading.Thread.Sleep(10);
		}
		Xunit.Assert.True(done());
	}
}
