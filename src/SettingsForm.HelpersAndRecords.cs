/*
 * Thin static wrappers over Windows Forms, process, file and binary conversion calls, plus plain
 * field-only record classes used by SettingsForm. Each wrapper makes exactly one framework call
 * and returns its result, so its behaviour on bad input is the framework's own. The wrappers fall
 * into a few groups: control creation and layout, timer setup, process lookup and attachment, byte
 * and number conversion, and BinaryReader/BinaryWriter file input and output. No state is shared
 * here; ordering rules come from the wrapped calls, such as pairing SuspendLayout and BeginInit
 * with their resume and end calls.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

public partial class SettingsForm : System.Windows.Forms.Form
{
    internal static string GetCurrentDirectory()
    {
        // This is the process working directory, which can differ from the folder that holds the
        // executable.
        return Environment.CurrentDirectory;
    }

    internal static void SetListSelectedIndex(ListControl control, int index)
    {
        // Setting the index raises SelectedIndexChanged; -1 clears the selection, and an index
        // past the item count throws ArgumentOutOfRangeException.
        control.SelectedIndex = index;
    }

    internal static void SetTimerEnabled(System.Windows.Forms.Timer timer, bool enabled)
    {
        // A Windows Forms timer raises Tick on the UI thread, so its handlers may touch controls
        // directly.
        timer.Enabled = enabled;
    }

    internal static void SetTimerInterval(System.Windows.Forms.Timer timer, int interval)
    {
        // The interval is in milliseconds and must be at least 1, otherwise
        // ArgumentOutOfRangeException is thrown.
        timer.Interval = interval;
    }

    internal static void AddTimerTickHandler(System.Windows.Forms.Timer timer, EventHandler handler)
    {
        // Each call adds another subscription, so registering the same handler twice makes it run
        // twice per tick.
        timer.Tick += handler;
    }

    internal static Process[] GetProcessesByName(string name)
    {
        // The name is given without the ".exe" extension; when nothing matches, the result is an
        // empty array rather than null.
        return Process.GetProcessesByName(name);
    }

    internal static void SetToolStripItemText(ToolStripItem item, string text)
    {
        item.Text = text;
    }

    internal static IntPtr GetProcessHandle(Process process)
    {
        // Throws if the process has exited or the caller lacks the access rights to open it.
        return process.Handle;
    }

    internal static ProcessModule GetProcessMainModule(Process process)
    {
        // Throws Win32Exception when a 32-bit process asks for the modules of a 64-bit one.
        return process.MainModule;
    }

    internal static void SetToolStripItemVisible(ToolStripItem item, bool visible)
    {
        item.Visible = visible;
    }

    internal static int ReadInt32FromBytes(byte[] bytes, int offset)
    {
        // Reads four bytes in machine byte order, which is little-endian on x86: {1,0,0,0} at
        // offset 0 gives 1. It throws if offset + 4 exceeds the array length.
        return BitConverter.ToInt32(bytes, offset);
    }

    internal static ASCIIEncoding CreateAsciiEncoding()
    {
        // Characters outside 0–127 are encoded as '?'.
        return new ASCIIEncoding();
    }

    internal static object GetComboBoxSelectedItem(ComboBox comboBox)
    {
        return comboBox.SelectedItem;
    }

    internal static string ObjectToText(object value)
    {
        // Throws NullReferenceException on null, for example when a ComboBox has no selected item.
        return value.ToString();
    }

    internal static bool AreStringsEqual(string left, string right)
    {
        // Ordinal and case-sensitive comparison; two nulls are equal, and null is not equal to "".
        return left == right;
    }

    internal static byte[] GetEncodedBytes(Encoding encoding, string text)
    {
        return encoding.GetBytes(text);
    }

    internal static byte[] GetIntBytes(int value)
    {
        // Always four bytes in machine order, so 1 becomes {1,0,0,0} on little-endian hardware.
        return BitConverter.GetBytes(value);
    }

    internal static bool IsRadioChecked(RadioButton radioButton)
    {
        return radioButton.Checked;
    }

    internal static void SetControlVisible(Control control, bool visible)
    {
        control.Visible = visible;
    }

    internal static float ReadSingleFromBytes(byte[] bytes, int offset)
    {
        // Same four-byte rule as ReadInt32FromBytes, but the bytes are read as an IEEE
        // single-precision float.
        return BitConverter.ToSingle(bytes, offset);
    }

    internal static bool IsCheckBoxChecked(CheckBox checkBox)
    {
        return checkBox.Checked;
    }

    internal static void SetCheckBoxChecked(CheckBox checkBox, bool isChecked)
    {
        // CheckedChanged fires only when the new value differs from the current one.
        checkBox.Checked = isChecked;
    }

    internal static void RunApplication(Form form)
    {
        System.Windows.Forms.Application.Run(form);
    }

    internal static System.Threading.Thread CreateThread(System.Threading.ThreadStart start)
    {
        // The new thread is a foreground thread unless IsBackground is set, so it keeps the
        // process alive after the window closes.
        return new System.Threading.Thread(start);
    }

    internal static void StartThread(System.Threading.Thread thread)
    {
        thread.Start();
    }

    internal static string ConcatStrings(string first, string second)
    {
        // A null operand is treated as an empty string.
        return first + second;
    }

    internal static void SetDialogInitialDirectory(FileDialog dialog, string directory)
    {
        dialog.InitialDirectory = directory;
    }

    internal static DialogResult ShowDialogBox(CommonDialog dialog)
    {
        // Modal call that blocks until the user closes the dialog; callers compare the result
        // against DialogResult.OK.
        return dialog.ShowDialog();
    }

    internal static string GetDialogFileName(FileDialog dialog)
    {
        return dialog.FileName;
    }

    internal static FileStream OpenFileStream(string path, FileMode mode, FileAccess access)
    {
        return new FileStream(path, mode, access);
    }

    internal static BinaryReader CreateBinaryReader(Stream stream)
    {
        return new BinaryReader(stream);
    }

    internal static float ReadSingleValue(BinaryReader reader)
    {
        return reader.ReadSingle();
    }

    internal static BinaryWriter CreateBinaryWriter(Stream stream)
    {
        return new BinaryWriter(stream);
    }

    internal static string GetControlText(Control control)
    {
        return control.Text;
    }

    /// <summary>
    /// Uses the current culture's decimal separator, so "1.5" can fail or misparse under a
    /// comma-decimal culture; null gives 0, and malformed text throws FormatException.
    /// </summary>
    internal static float ParseSingle(string text)
    {
        return Convert.ToSingle(text);
    }

    internal static void WriteSingleValue(BinaryWriter writer, float value)
    {
        // BinaryWriter always writes little-endian, here four bytes per float.
        writer.Write(value);
    }

    internal static int GetSelectedIndex(ListControl control)
    {
        return control.SelectedIndex;
    }

    internal static short ToInt16Value(int value)
    {
        // Throws OverflowException outside -32768..32767; for example, 40000 fails rather than
        // wrapping.
        return Convert.ToInt16(value);
    }

    internal static void WriteInt16Value(BinaryWriter writer, short value)
    {
        writer.Write(value);
    }

    /// <summary>
    /// Null text gives 0; non-numeric text throws FormatException, and out-of-range text throws
    /// OverflowException.
    /// </summary>
    internal static short ParseInt16(string text)
    {
        return Convert.ToInt16(text);
    }

    internal static void CloseWriter(BinaryWriter writer)
    {
        // Closing the writer also closes the stream beneath it, because .NET 4.0 BinaryWriter has
        // no leave-open option.
        writer.Close();
    }

    internal static void CloseStream(Stream stream)
    {
        stream.Close();
    }

    internal static short ReadInt16Value(BinaryReader reader)
    {
        // Throws EndOfStreamException if fewer than two bytes remain, so the read order must match
        // the order in which the file was written.
        return reader.ReadInt16();
    }

    internal static int GetTrackBarValue(TrackBar trackBar)
    {
        return trackBar.Value;
    }

    /// <summary>
    /// Returns its argument unchanged.
    /// </summary>
    internal static int ToInt32Value(int value)
    {
        return Convert.ToInt32(value);
    }

    internal static void WriteInt32Value(BinaryWriter writer, int value)
    {
        writer.Write(value);
    }

    /// <summary>
    /// Returns its argument unchanged.
    /// </summary>
    internal static bool ToBooleanValue(bool value)
    {
        return Convert.ToBoolean(value);
    }

    internal static void WriteBooleanValue(BinaryWriter writer, bool value)
    {
        // A bool is stored as one byte, 1 for true and 0 for false.
        writer.Write(value);
    }

    /// <summary>
    /// Unlike Checked, this can also report Indeterminate on a three-state box.
    /// </summary>
    internal static CheckState GetCheckBoxState(CheckBox checkBox)
    {
        return checkBox.CheckState;
    }

    /// <summary>
    /// Null gives false, the strings "True" and "False" parse in either case, and a number is true
    /// when nonzero; other text throws FormatException.
    /// </summary>
    internal static bool ObjectToBoolean(object value)
    {
        return Convert.ToBoolean(value);
    }

    /// <summary>
    /// With no access argument, File.Open opens for read and write with no sharing, so another open
    /// of the same file fails until this one closes.
    /// </summary>
    internal static FileStream OpenFile(string path, FileMode mode)
    {
        return File.Open(path, mode);
    }

    internal static Stream GetReaderBaseStream(BinaryReader reader)
    {
        return reader.BaseStream;
    }

    /// <summary>
    /// Throws NotSupportedException on streams that cannot seek.
    /// </summary>
    internal static long GetStreamLength(Stream stream)
    {
        return stream.Length;
    }

    /// <summary>
    /// Returns fewer than count bytes near the end of the stream, and an empty array at the end; it
    /// does not throw for a short read.
    /// </summary>
    internal static byte[] ReadByteArray(BinaryReader reader, int count)
    {
        return reader.ReadBytes(count);
    }

    internal static void CloseReader(BinaryReader reader)
    {
        reader.Close();
    }

    internal static void DisposeObject(IDisposable disposable)
    {
        disposable.Dispose();
    }

    internal static Container CreateContainer()
    {
        return new Container();
    }

    internal static Type GetTypeFromHandle(RuntimeTypeHandle handle)
    {
        return Type.GetTypeFromHandle(handle);
    }

    internal static ComponentResourceManager CreateResourceManager(Type type)
    {
        return new ComponentResourceManager(type);
    }

    /// <summary>
    /// Adding the timer to the container means disposing the container also disposes the timer.
    /// </summary>
    internal static System.Windows.Forms.Timer CreateTimer(IContainer container)
    {
        return new System.Windows.Forms.Timer(container);
    }

    internal static StatusStrip CreateStatusStrip()
    {
        return new StatusStrip();
    }

    internal static ToolStripStatusLabel CreateStatusLabel()
    {
        return new ToolStripStatusLabel();
    }

    internal static Label CreateLabel()
    {
        return new Label();
    }

    internal static Button CreateButton()
    {
        return new Button();
    }

    internal static ComboBox CreateComboBox()
    {
        return new ComboBox();
    }

    internal static GroupBox CreateGroupBox()
    {
        return new GroupBox();
    }

    internal static SaveFileDialog CreateSaveFileDialog()
    {
        return new SaveFileDialog();
    }

    internal static OpenFileDialog CreateOpenFileDialog()
    {
        return new OpenFileDialog();
    }

    internal static TextBox CreateTextBox()
    {
        return new TextBox();
    }

    internal static TabControl CreateTabControl()
    {
        return new TabControl();
    }

    internal static TabPage CreateTabPage()
    {
        return new TabPage();
    }

    internal static CheckBox CreateCheckBox()
    {
        return new CheckBox();
    }

    internal static RadioButton CreateRadioButton()
    {
        return new RadioButton();
    }

    internal static TrackBar CreateTrackBar()
    {
        return new TrackBar();
    }

    internal static ToolTip CreateToolTip(IContainer container)
    {
        return new ToolTip(container);
    }

    internal static PictureBox CreatePictureBox()
    {
        return new PictureBox();
    }

    /// <summary>
    /// Each SuspendLayout must be matched by a ResumeLayout, otherwise layout stays frozen for that
    /// control.
    /// </summary>
    internal static void SuspendControlLayout(Control control)
    {
        control.SuspendLayout();
    }

    /// <summary>
    /// Must be paired with EndInit, so that property changes made during setup are applied
    /// together.
    /// </summary>
    internal static void BeginInitialize(ISupportInitialize component)
    {
        component.BeginInit();
    }

    internal static void SuspendPanelLayout(Control control)
    {
        control.SuspendLayout();
    }

    /// <summary>
    /// Follows the user's Windows colour scheme rather than a fixed colour.
    /// </summary>
    internal static Color GetControlColor()
    {
        return SystemColors.Control;
    }

    internal static void SetToolStripBackColor(ToolStrip toolStrip, Color color)
    {
        toolStrip.BackColor = color;
    }

    internal static ToolStripItemCollection GetToolStripItems(ToolStrip toolStrip)
    {
        return toolStrip.Items;
    }

    /// <summary>
    /// Items are appended in array order, which is their left-to-right order on the strip.
    /// </summary>
    internal static void AddToolStripItems(ToolStripItemCollection collection, ToolStripItem[] items)
    {
        collection.AddRange(items);
    }

    /// <summary>
    /// A plain list of items; the form creates one and keeps it.
    /// </summary>
    public class ItemCollection : System.Collections.Generic.List<object>
    {
    }

    /// <summary>
    /// Six unsigned 64-bit values, 48 bytes of field data. As a class, its memory layout is not
    /// guaranteed to follow declaration order.
    /// </summary>
    public class TimingBlock
    {
        public ulong ModuleBase;
        public ulong Word2;
        public ulong Word3;
        public ulong Word4;
        public ulong Word5;
        public ulong Word6;
    }

    /// <summary>
    /// Record of one float, five shorts and six floats: 4 + 10 + 24 = 38 bytes of field data.
    /// </summary>
    public class SetupRecord
    {
        public float Float1;
        public short Short1;
        public short Short2;
        public short Short3;
        public short Short4;
        public short Short5;
        public float Float2;
        public float Float3;
        public float Float4;
        public float Float5;
        public float Float6;
        public float Float7;
    }

    /// <summary>
    /// Record mixing eight shorts and thirty-five floats, declared in a fixed interleaved order
    /// that any code copying it field by field must keep.
    /// </summary>
    public class ProfileRecord
    {
        public short Short1;
        public short Short2;
        public short Short3;
        public short Short4;
        public float Float1;
        public short Short5;
        public short Short6;
        public float Float2;
        public float Float3;
        public float Float4;
        public float Float5;
        public float Float6;
        public float Float7;
        public float Float8;
        public float Float9;
        public float Float10;
        public float Float11;
        public float Float12;
        public float Float13;
        public float Float14;
        public float Float15;
        public float Float16;
        public float Float17;
        public float Float18;
        public float Float19;
        public float Float20;
        public float Float21;
        public float Float22;
        public float Float23;
        public float Float24;
        public float Float25;
        public float Float26;
        public float Float27;
        public short Short7;
        public float Float28;
        public float Float29;
        public float Float30;
        public short Short8;
        public float Float31;
        public float Float32;
        public float Float33;
        public float Float34;
        public float Float35;
    }
}
