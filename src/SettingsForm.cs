/*
 * Holds the state of a Windows Forms window: plain int and bool values, instances of the nested
 * TimingBlock, SetupRecord and ProfileRecord types, and references to the window's controls,
 * dialogs, timer and tooltip. None of these declarations assigns a value, so every reference starts
 * null, every int 0 and every bool false until code of the class sets it. Every member except
 * RefreshTimer is private, so only the class itself reads or writes them, and any value its
 * handlers share passes through these fields. The System.ComponentModel import brings IContainer
 * into scope for the components field.
 */
using System.ComponentModel;
using System.Windows.Forms;

public partial class SettingsForm : Form
{
	/// <summary>
	/// Items starts null, so any member access on it before an assignment throws a
	/// NullReferenceException.
	/// </summary>
	private ItemCollection Items;

	/// <summary>
	/// StartDirectory is the working directory the form was created in; the settings folder that
	/// every file dialog opens lies under it.
	/// </summary>
	private string StartDirectory;

	/// <summary>
	/// These six ints carry no bounds of their own and accept any value from -2,147,483,648 to
	/// 2,147,483,647, so a value copied into a control with a narrower range, such as a TrackBar,
	/// has to fit that control's range first.
	/// </summary>
	private int Volume;

	private int Gain;

	private int Delay;

	private int Velocity;

	private int Tempo;

	private int Pitch;

	private SettingsForm.TimingBlock Options;

	/// <summary>
	/// The six setup records are separate fields rather than an array, so a step meant for all of
	/// them has to name Setup1 through Setup6 one by one, and adding a seventh means a new field and
	/// a change at every such step.
	/// </summary>
	private SettingsForm.SetupRecord Setup1;

	private SettingsForm.SetupRecord Setup2;

	private SettingsForm.SetupRecord Setup3;

	private SettingsForm.SetupRecord Setup4;

	private SettingsForm.SetupRecord Setup5;

	private SettingsForm.SetupRecord Setup6;

	/// <summary>
	/// Profile1 to Profile3 use the same one-field-each layout as the setup records.
	/// </summary>
	private SettingsForm.ProfileRecord Profile1;

	private SettingsForm.ProfileRecord Profile2;

	private SettingsForm.ProfileRecord Profile3;

	/// <summary>
	/// All four flags start false, and nothing in their declarations links them to each other or to
	/// RefreshTimer, so any rule between them is kept only by the code that assigns them.
	/// </summary>
	private bool IsRunning;

	private bool IsSetupChanged;

	private bool IsLooping;

	private bool IsProfileChanged;

	private IContainer components;

	/// <summary>
	/// The Windows Forms timer raises Tick on the UI thread through the message loop, so a Tick
	/// handler can touch controls directly but also blocks the window while it runs. Because the
	/// field is public, code outside this class can start it, stop it or attach handlers.
	/// </summary>
	public System.Windows.Forms.Timer RefreshTimer;

	private StatusStrip StatusBar;

	private ToolStripStatusLabel StatusLabelLeft;

	private ToolStripStatusLabel StatusLabelCenter;

	private ToolStripStatusLabel StatusLabelRight;

	private ToolStripStatusLabel StatusLabelExtra;

	private Label TitleLabel;

	private Label SubtitleLabel;

	private Button ApplyButton;

	private Label HintLabel;

	/// <summary>
	/// A ComboBox reports SelectedIndex as -1 and SelectedItem as null while nothing is chosen, so
	/// code that reads a choice from any of these combo boxes has to handle that case.
	/// </summary>
	private ComboBox ComboDevice;

	private ComboBox ComboInput;

	private ComboBox ComboOutput;

	private ComboBox ComboChannel;

	private ComboBox ComboBank;

	private ComboBox ComboPreset;

	private GroupBox GroupOptions;

	/// <summary>
	/// SaveProfileDialog and SaveSetupDialog are two separate dialog objects, so each keeps its own
	/// last FileName and settings.
	/// </summary>
	private SaveFileDialog SaveProfileDialog;

	private OpenFileDialog OpenSetupDialog;

	/// <summary>
	/// These are Labels, so they only display text and accept no input, and they do not enforce any
	/// limit they show.
	/// </summary>
	private Label LabelMinLimit;

	private Label LabelMaxLimit;

	private TextBox TextBoxHost;

	private ComboBox ComboSource;

	private ComboBox ComboTarget;

	private ComboBox ComboMapping;

	private TextBox TextBoxAlias;

	private ComboBox ComboScale;

	/// <summary>
	/// TextBoxPort holds only text, like every TextBox here. Turning it into a number takes a parse
	/// such as int.TryParse, which returns false for blank or non-digit input instead of throwing.
	/// </summary>
	private TextBox TextBoxPort;

	private TextBox TextBoxUser;

	private TextBox TextBoxToken;

	private TextBox TextBoxKey;

	private TextBox TextBoxSecret;

	private TextBox TextBoxLabel;

	private ComboBox ComboTheme;

	/// <summary>
	/// MainTabs is the only TabControl. TabGeneral, TabAdvanced, TabExtra and TabExtraTwo are
	/// TabPage fields, and a TabControl shows only its selected page at a time.
	/// </summary>
	private TabControl MainTabs;

	private TabPage TabGeneral;

	private TabPage TabAdvanced;

	/// <summary>
	/// Each control type numbers its own rows: TextBoxRow, ComboRow, GroupRow, LabelRow, ButtonRow
	/// and TrackBarRow each run a separate sequence. TextBoxRow01 and ComboRow01
	/// are therefore not linked by their number alone.
	/// </summary>
	private TextBox TextBoxRow01;

	private TextBox TextBoxRow02;

	private TextBox TextBoxRow03;

	private TextBox TextBoxRow04;

	private TextBox TextBoxRow05;

	private ComboBox ComboRow01;

	private TextBox TextBoxRow06;

	private TextBox TextBoxRow07;

	private TextBox TextBoxRow08;

	private TextBox TextBoxRow09;

	private TextBox TextBoxRow10;

	private TextBox TextBoxRow11;

	private TextBox TextBoxRow12;

	private TextBox TextBoxRow13;

	private TextBox TextBoxRow14;

	private TextBox TextBoxRow15;

	private TextBox TextBoxRow16;

	private TextBox TextBoxRow17;

	private TextBox TextBoxRow18;

	private TextBox TextBoxRow19;

	private ComboBox ComboRow02;

	private TextBox TextBoxRow20;

	private TextBox TextBoxRow21;

	private TextBox TextBoxRow22;

	private TextBox TextBoxRow23;

	private TextBox TextBoxRow24;

	private TextBox TextBoxRow25;

	private TextBox TextBoxRow26;

	private TextBox TextBoxRow27;

	private TextBox TextBoxRow28;

	private TextBox TextBoxRow29;

	private ComboBox ComboRow03;

	private TextBox TextBoxRow30;

	private GroupBox GroupRow01;

	private TextBox TextBoxRow31;

	private TextBox TextBoxRow32;

	private TextBox TextBoxRow33;

	private TextBox TextBoxRow34;

	private TextBox TextBoxRow35;

	private TextBox TextBoxRow36;

	private TextBox TextBoxRow37;

	private TextBox TextBoxRow38;

	private TextBox TextBoxRow39;

	private ComboBox ComboRow04;

	private TextBox TextBoxRow40;

	private GroupBox GroupRow02;

	private TextBox TextBoxRow41;

	private TextBox TextBoxRow42;

	private TextBox TextBoxRow43;

	private TextBox TextBoxRow44;

	private TextBox TextBoxRow45;

	private TextBox TextBoxRow46;

	private TextBox TextBoxRow47;

	private TextBox TextBoxRow48;

	private TextBox TextBoxRow49;

	private ComboBox ComboRow05;

	private TextBox TextBoxRow50;

	private GroupBox GroupRow03;

	private TextBox TextBoxRow51;

	private TextBox TextBoxRow52;

	private TextBox TextBoxRow53;

	private TextBox TextBoxRow54;

	private TextBox TextBoxRow55;

	private TextBox TextBoxRow56;

	private TextBox TextBoxRow57;

	private TextBox TextBoxRow58;

	private TextBox TextBoxRow59;

	private ComboBox ComboRow06;

	private TextBox TextBoxRow60;

	private GroupBox GroupRow04;

	private GroupBox GroupRow05;

	private GroupBox GroupRow06;

	private TextBox TextBoxRow61;

	private TextBox TextBoxRow62;

	private TextBox TextBoxRow63;

	private TextBox TextBoxRow64;

	private TextBox TextBoxRow65;

	private TextBox TextBoxRow66;

	private Label LabelRow01;

	private Label LabelRow02;

	private Label LabelRow03;

	private Label LabelRow04;

	private Label LabelRow05;

	private Label LabelRow06;

	private Label LabelRow07;

	private Label LabelRow08;

	private Label LabelRow09;

	private Label LabelRow10;

	private Label LabelRow11;

	private Label LabelRow12;

	/// <summary>
	/// A single ToolTip component serves many controls and stores a separate text for each one
	/// through SetToolTip, so one field can supply every hint on the window.
	/// </summary>
	private ToolTip ToolTipMain;

	private Button OpenSetupButton;

	private Button SaveSetupButton;

	/// <summary>
	/// statusLabel is the only control field with a lower-case name. It is a ToolStripStatusLabel
	/// like the four StatusLabel fields above but is a separate field.
	/// </summary>
	private ToolStripStatusLabel statusLabel;

	private Button LoadProfileButton;

	private Button SaveProfileButton;

	private TextBox TextBoxRow67;

	private Button OpenAllButton;

	private Button SaveAllButton;

	private Button AboutButton;

	private Button ButtonRow08;

	private TextBox TextBoxRow68;

	private TextBox TextBoxRow69;

	private TextBox TextBoxRow70;

	private TextBox TextBoxRow71;

	private TabPage TabExtra;

	private GroupBox GroupRow07;

	/// <summary>
	/// A TrackBar keeps Value between its Minimum and Maximum and throws
	/// ArgumentOutOfRangeException when set outside them. This applies to TrackBarRow01 through
	/// TrackBarRow06.
	/// </summary>
	private TrackBar TrackBarRow01;

	private TextBox TextBoxRow72;

	private TextBox TextBoxRow73;

	private Label LabelRow13;

	private ComboBox ComboRow07;

	private TextBox TextBoxRow74;

	private TextBox TextBoxRow75;

	private TextBox TextBoxRow76;

	private Label LabelRow14;

	private TextBox TextBoxRow77;

	private TextBox TextBoxRow78;

	private GroupBox GroupRow08;

	private TrackBar TrackBarRow02;

	private Label LabelRow15;

	private Label LabelRow16;

	private TextBox TextBoxRow79;

	private TextBox TextBoxRow80;

	private TextBox TextBoxRow81;

	private TextBox TextBoxRow82;

	private TextBox TextBoxRow83;

	private ComboBox ComboRow08;

	private TextBox TextBoxRow84;

	private TextBox TextBoxRow85;

	private Button LoadRim1Button;

	private Button LoadRim2Button;

	private Button LoadRim3Button;

	/// <summary>
	/// Each OpenFileDialog field is its own object. ShowDialog returns DialogResult.OK only when
	/// the user confirms, and FileName is meaningful only after that result.
	/// </summary>
	private OpenFileDialog LoadRim1Dialog;

	private OpenFileDialog LoadRim2Dialog;

	private OpenFileDialog LoadRim3Dialog;

	private TextBox TextBoxRow86;

	private TextBox TextBoxRow87;

	private TextBox TextBoxRow88;

	private TextBox TextBoxRow89;

	private TextBox TextBoxRow90;

	private ComboBox ComboRow09;

	private TextBox TextBoxRow91;

	private TextBox TextBoxRow92;

	private TextBox TextBoxRow93;

	private TextBox TextBoxRow94;

	private TextBox TextBoxRow95;

	private TextBox TextBoxRow96;

	private ComboBox ComboRow10;

	private TextBox TextBoxRow97;

	private ComboBox ComboRow11;

	private ComboBox ComboRow12;

	private ComboBox ComboRow13;

	private TextBox TextBoxRow98;

	private TextBox TextBoxRow99;

	private TextBox TextBoxRow100;

	private TextBox TextBoxRow101;

	private TextBox TextBoxRow102;

	private TextBox TextBoxRow103;

	private ComboBox ComboRow14;

	private TextBox TextBoxRow104;

	private TextBox TextBoxRow105;

	private TextBox TextBoxRow106;

	private TextBox TextBoxRow107;

	private TextBox TextBoxRow108;

	private TextBox TextBoxRow109;

	private ComboBox ComboRow15;

	private TextBox TextBoxRow110;

	private ComboBox ComboRow16;

	private ComboBox ComboRow17;

	private ComboBox ComboRow18;

	private TextBox TextBoxRow111;

	private TrackBar TrackBarRow03;

	private TextBox TextBoxRow112;

	private TextBox TextBoxRow113;

	private Label LabelRow17;

	private ComboBox ComboRow19;

	private TextBox TextBoxRow114;

	private TextBox TextBoxRow115;

	private TextBox TextBoxRow116;

	private Label LabelRow18;

	private TextBox TextBoxRow117;

	private TextBox TextBoxRow118;

	private TrackBar TrackBarRow04;

	private TextBox TextBoxRow119;

	private TextBox TextBoxRow120;

	private Label LabelRow19;

	private ComboBox ComboRow20;

	private TextBox TextBoxRow121;

	private TextBox TextBoxRow122;

	private TextBox TextBoxRow123;

	private Label LabelRow20;

	private TextBox TextBoxRow124;

	private TextBox TextBoxRow125;

	private TrackBar TrackBarRow05;

	private Label LabelRow21;

	private Label LabelRow22;

	private TextBox TextBoxRow126;

	private TextBox TextBoxRow127;

	private TextBox TextBoxRow128;

	private TextBox TextBoxRow129;

	private TextBox TextBoxRow130;

	private ComboBox ComboRow21;

	private TextBox TextBoxRow131;

	private TextBox TextBoxRow132;

	private TrackBar TrackBarRow06;

	private Label LabelRow23;

	private Label LabelRow24;

	private TextBox TextBoxRow133;

	private TextBox TextBoxRow134;

	private TextBox TextBoxRow135;

	private TextBox TextBoxRow136;

	private TextBox TextBoxRow137;

	private ComboBox ComboRow22;

	private TextBox TextBoxRow138;

	private TextBox TextBoxRow139;

	private Label LabelRow25;

	private Label LabelRow26;

	private Label LabelRow27;

	private Label LabelRow28;

	private Label LabelRow29;

	private Label LabelRow30;

	private Label LabelRow31;

	private Label LabelRow32;

	private Label LabelRow33;

	private Label LabelRow34;

	private Label LabelRow35;

	private Label LabelRow36;

	private Label LabelRow37;

	private Label LabelRow38;

	private Label LabelRow39;

	private Label LabelRow40;

	private Label LabelRow41;

	private Label LabelRow42;

	private Label LabelRow43;

	private Label LabelRow44;

	private Label LabelRow45;

	private Label LabelRow46;

	private Label LabelRow47;

	private Label LabelRow48;

	private Label LabelRow49;

	private Label LabelRow50;

	private Label LabelRow51;

	private Label LabelRow52;

	private Label LabelRow53;

	private Label LabelRow54;

	private Label LabelRow55;

	private Label LabelRow56;

	private Label LabelRow57;

	private Label LabelRow58;

	private Label LabelRow59;

	private SaveFileDialog SaveSetupDialog;

	private OpenFileDialog LoadProfileDialog;

	private Label LabelRow60;

	/// <summary>
	/// PictureBoxRow01 shows whatever Image is assigned to it and shows nothing while that property
	/// is null.
	/// </summary>
	private PictureBox PictureBoxRow01;

	private Button ButtonRow12;

	private Button ButtonRow13;

	private Button ButtonRow14;

	private Button ButtonRow15;

	private OpenFileDialog OpenAllDialog;

	private SaveFileDialog SaveAllDialog;

	private TabPage TabExtraTwo;

	private Button LoadValues1Button;

	private Button LoadValues2Button;

	private Button LoadValues3Button;

	private Label LabelRow61;

	private TextBox TextBoxRow140;

	private TextBox TextBoxRow141;

	private TextBox TextBoxRow142;

	private Label LabelRow62;

	private Label LabelRow63;

	private Label LabelRow64;

	private Label LabelRow65;

	private Label LabelRow66;

	private Label LabelRow67;

	private Label LabelRow68;

	private TextBox TextBoxRow143;

	private TextBox TextBoxRow144;

	private TextBox TextBoxRow145;

	private TextBox TextBoxRow146;

	private TextBox TextBoxRow147;

	private TextBox TextBoxRow148;

	private TextBox TextBoxRow149;

	private TextBox TextBoxRow150;

	private TextBox TextBoxRow151;

	private TextBox TextBoxRow152;

	private TextBox TextBoxRow153;

	private TextBox TextBoxRow154;

	private OpenFileDialog LoadValues1Dialog;

	private OpenFileDialog LoadValues2Dialog;

	private OpenFileDialog LoadValues3Dialog;

	private Label LabelRow69;

	private Label LabelRow70;

	private Label LabelRow71;

	private Label LabelRow72;

	private Label LabelRow73;

	private Label LabelRow74;

	/// <summary>
	/// A GroupBox is a container, so the controls inside it are positioned relative to it. Hiding
	/// or disabling the box hides or disables them as well.
	/// </summary>
	private GroupBox GroupRow09;

	/// <summary>
	/// With AutoCheck on, checking a RadioButton clears the other radio buttons in the same parent
	/// container. RadioRow01 to RadioRow03 therefore behave as a single choice only when they share
	/// a parent.
	/// </summary>
	private RadioButton RadioRow01;

	private RadioButton RadioRow02;

	private RadioButton RadioRow03;

	/// <summary>
	/// CheckBox.Checked is true for both Checked and Indeterminate when ThreeState is set, so code
	/// that needs to tell the third state apart reads CheckState instead.
	/// </summary>
	private CheckBox CheckRow01;

	private Label LabelRow75;

	private TextBox TextBoxRow155;

	private TextBox TextBoxRow156;

	private TextBox TextBoxRow157;

	private Label LabelRow76;

	private TextBox TextBoxRow158;

	private TextBox TextBoxRow159;

	private TextBox TextBoxRow160;

	private CheckBox CheckRow02;
}
