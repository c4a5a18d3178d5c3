/*
 * The designer code of SettingsForm: creates every control that the handlers read or write, lays
 * each group out left to right in the order of the file layouts, and wires the buttons to their
 * handlers. Text boxes start at "0" so a fresh form saves; combo boxes hold "0" to "9".
 */
using System;
using System.Drawing;
using System.Windows.Forms;

public partial class SettingsForm : Form
{
    private void InitializeComponent()
    {
        components = CreateContainer();
        RefreshTimer = CreateTimer(components);
        OpenSetupDialog = CreateOpenFileDialog();
        LoadRim1Dialog = CreateOpenFileDialog();
        LoadRim2Dialog = CreateOpenFileDialog();
        LoadRim3Dialog = CreateOpenFileDialog();
        LoadProfileDialog = CreateOpenFileDialog();
        OpenAllDialog = CreateOpenFileDialog();
        LoadValues1Dialog = CreateOpenFileDialog();
        LoadValues2Dialog = CreateOpenFileDialog();
        LoadValues3Dialog = CreateOpenFileDialog();
        SaveProfileDialog = CreateSaveFileDialog();
        SaveSetupDialog = CreateSaveFileDialog();
        SaveAllDialog = CreateSaveFileDialog();
        MainTabs = CreateTabControl();
        TabGeneral = CreateTabPage();
        TabAdvanced = CreateTabPage();
        TabExtra = CreateTabPage();
        TabExtraTwo = CreateTabPage();
        StatusBar = CreateStatusStrip();
        statusLabel = CreateStatusLabel();
        SuspendControlLayout(this);
        TabGeneral.Text = "General";
        TabAdvanced.Text = "Advanced";
        TabExtra.Text = "Extra";
        TabExtraTwo.Text = "Extra 2";
        AddGroup(TabGeneral, GroupRow01 = CreateGroupBox(), "Setup 1", 6,
            TextBoxRow06 = CreateTextBox(),
            ComboRow01 = CreateComboBox(),
            TextBoxRow08 = CreateTextBox(),
            TextBoxRow07 = CreateTextBox(),
            TextBoxRow09 = CreateTextBox(),
            TextBoxRow10 = CreateTextBox(),
            TextBoxRow02 = CreateTextBox(),
            TextBoxRow01 = CreateTextBox(),
            TextBoxRow03 = CreateTextBox(),
            TextBoxRow05 = CreateTextBox(),
            TextBoxRow04 = CreateTextBox(),
            TextBoxRow61 = CreateTextBox());
        AddGroup(TabGeneral, GroupRow02 = CreateGroupBox(), "Setup 2", 70,
            TextBoxRow20 = CreateTextBox(),
            ComboRow02 = CreateComboBox(),
            TextBoxRow12 = CreateTextBox(),
            TextBoxRow11 = CreateTextBox(),
            TextBoxRow13 = CreateTextBox(),
            TextBoxRow14 = CreateTextBox(),
            TextBoxRow16 = CreateTextBox(),
            TextBoxRow15 = CreateTextBox(),
            TextBoxRow17 = CreateTextBox(),
            TextBoxRow19 = CreateTextBox(),
            TextBoxRow18 = CreateTextBox(),
            TextBoxRow66 = CreateTextBox());
        AddGroup(TabGeneral, GroupRow03 = CreateGroupBox(), "Setup 3", 134,
            TextBoxRow30 = CreateTextBox(),
            ComboRow03 = CreateComboBox(),
            TextBoxRow22 = CreateTextBox(),
            TextBoxRow21 = CreateTextBox(),
            TextBoxRow23 = CreateTextBox(),
            TextBoxRow24 = CreateTextBox(),
            TextBoxRow26 = CreateTextBox(),
            TextBoxRow25 = CreateTextBox(),
            TextBoxRow27 = CreateTextBox(),
            TextBoxRow29 = CreateTextBox(),
            TextBoxRow28 = CreateTextBox(),
            TextBoxRow65 = CreateTextBox());
        AddGroup(TabGeneral, GroupRow04 = CreateGroupBox(), "Setup 4", 198,
            TextBoxRow60 = CreateTextBox(),
            ComboRow06 = CreateComboBox(),
            TextBoxRow52 = CreateTextBox(),
            TextBoxRow51 = CreateTextBox(),
            TextBoxRow53 = CreateTextBox(),
            TextBoxRow54 = CreateTextBox(),
            TextBoxRow56 = CreateTextBox(),
            TextBoxRow55 = CreateTextBox(),
            TextBoxRow57 = CreateTextBox(),
            TextBoxRow59 = CreateTextBox(),
            TextBoxRow58 = CreateTextBox(),
            TextBoxRow64 = CreateTextBox());
        AddGroup(TabGeneral, GroupRow05 = CreateGroupBox(), "Setup 5", 262,
            TextBoxRow50 = CreateTextBox(),
            ComboRow05 = CreateComboBox(),
            TextBoxRow42 = CreateTextBox(),
            TextBoxRow41 = CreateTextBox(),
            TextBoxRow43 = CreateTextBox(),
            TextBoxRow44 = CreateTextBox(),
            TextBoxRow46 = CreateTextBox(),
            TextBoxRow45 = CreateTextBox(),
            TextBoxRow47 = CreateTextBox(),
            TextBoxRow49 = CreateTextBox(),
            TextBoxRow48 = CreateTextBox(),
            TextBoxRow63 = CreateTextBox());
        AddGroup(TabGeneral, GroupRow06 = CreateGroupBox(), "Setup 6", 326,
            TextBoxRow40 = CreateTextBox(),
            ComboRow04 = CreateComboBox(),
            TextBoxRow32 = CreateTextBox(),
            TextBoxRow31 = CreateTextBox(),
            TextBoxRow33 = CreateTextBox(),
            TextBoxRow34 = CreateTextBox(),
            TextBoxRow36 = CreateTextBox(),
            TextBoxRow35 = CreateTextBox(),
            TextBoxRow37 = CreateTextBox(),
            TextBoxRow39 = CreateTextBox(),
            TextBoxRow38 = CreateTextBox(),
            TextBoxRow62 = CreateTextBox());
        AddGroup(TabAdvanced, GroupRow07 = CreateGroupBox(), "Profile 1", 6,
            ComboRow15 = CreateComboBox(),
            ComboRow16 = CreateComboBox(),
            ComboRow18 = CreateComboBox(),
            TextBoxRow108 = CreateTextBox(),
            TextBoxRow111 = CreateTextBox(),
            ComboRow17 = CreateComboBox(),
            ComboRow14 = CreateComboBox(),
            TextBoxRow110 = CreateTextBox(),
            TextBoxRow109 = CreateTextBox(),
            TextBoxRow107 = CreateTextBox(),
            TextBoxRow106 = CreateTextBox(),
            TextBoxRow104 = CreateTextBox(),
            TextBoxRow105 = CreateTextBox(),
            TextBoxRow99 = CreateTextBox(),
            TextBoxRow103 = CreateTextBox(),
            TextBoxRow102 = CreateTextBox(),
            TextBoxRow101 = CreateTextBox(),
            TextBoxRow100 = CreateTextBox(),
            TrackBarRow06 = CreateTrackBar(),
            TextBoxRow136 = CreateTextBox(),
            TextBoxRow134 = CreateTextBox(),
            TextBoxRow133 = CreateTextBox(),
            ComboRow22 = CreateComboBox(),
            TextBoxRow139 = CreateTextBox(),
            TextBoxRow138 = CreateTextBox(),
            TextBoxRow137 = CreateTextBox(),
            TextBoxRow135 = CreateTextBox(),
            TrackBarRow04 = CreateTrackBar(),
            TextBoxRow121 = CreateTextBox(),
            TextBoxRow122 = CreateTextBox(),
            TextBoxRow125 = CreateTextBox(),
            ComboRow20 = CreateComboBox(),
            TextBoxRow124 = CreateTextBox(),
            TextBoxRow123 = CreateTextBox(),
            TextBoxRow120 = CreateTextBox(),
            TextBoxRow119 = CreateTextBox());
        AddGroup(TabAdvanced, GroupRow08 = CreateGroupBox(), "Profile 3", 136,
            ComboRow10 = CreateComboBox(),
            ComboRow11 = CreateComboBox(),
            ComboRow13 = CreateComboBox(),
            TextBoxRow95 = CreateTextBox(),
            TextBoxRow98 = CreateTextBox(),
            ComboRow12 = CreateComboBox(),
            ComboRow09 = CreateComboBox(),
            TextBoxRow97 = CreateTextBox(),
            TextBoxRow96 = CreateTextBox(),
            TextBoxRow94 = CreateTextBox(),
            TextBoxRow93 = CreateTextBox(),
            TextBoxRow91 = CreateTextBox(),
            TextBoxRow92 = CreateTextBox(),
            TextBoxRow86 = CreateTextBox(),
            TextBoxRow90 = CreateTextBox(),
            TextBoxRow89 = CreateTextBox(),
            TextBoxRow88 = CreateTextBox(),
            TextBoxRow87 = CreateTextBox(),
            TrackBarRow05 = CreateTrackBar(),
            TextBoxRow129 = CreateTextBox(),
            TextBoxRow127 = CreateTextBox(),
            TextBoxRow126 = CreateTextBox(),
            ComboRow21 = CreateComboBox(),
            TextBoxRow132 = CreateTextBox(),
            TextBoxRow131 = CreateTextBox(),
            TextBoxRow130 = CreateTextBox(),
            TextBoxRow128 = CreateTextBox(),
            TrackBarRow03 = CreateTrackBar(),
            TextBoxRow114 = CreateTextBox(),
            TextBoxRow115 = CreateTextBox(),
            TextBoxRow118 = CreateTextBox(),
            ComboRow19 = CreateComboBox(),
            TextBoxRow117 = CreateTextBox(),
            TextBoxRow116 = CreateTextBox(),
            TextBoxRow113 = CreateTextBox(),
            TextBoxRow112 = CreateTextBox());
        AddGroup(TabExtra, GroupOptions = CreateGroupBox(), "Profile 2", 6,
            ComboSource = CreateComboBox(),
            ComboTarget = CreateComboBox(),
            ComboMapping = CreateComboBox(),
            TextBoxHost = CreateTextBox(),
            TextBoxAlias = CreateTextBox(),
            ComboScale = CreateComboBox(),
            ComboTheme = CreateComboBox(),
            TextBoxPort = CreateTextBox(),
            TextBoxUser = CreateTextBox(),
            TextBoxToken = CreateTextBox(),
            TextBoxKey = CreateTextBox(),
            TextBoxLabel = CreateTextBox(),
            TextBoxSecret = CreateTextBox(),
            TextBoxRow71 = CreateTextBox(),
            TextBoxRow67 = CreateTextBox(),
            TextBoxRow70 = CreateTextBox(),
            TextBoxRow69 = CreateTextBox(),
            TextBoxRow68 = CreateTextBox(),
            TrackBarRow02 = CreateTrackBar(),
            TextBoxRow82 = CreateTextBox(),
            TextBoxRow80 = CreateTextBox(),
            TextBoxRow79 = CreateTextBox(),
            ComboRow08 = CreateComboBox(),
            TextBoxRow85 = CreateTextBox(),
            TextBoxRow84 = CreateTextBox(),
            TextBoxRow83 = CreateTextBox(),
            TextBoxRow81 = CreateTextBox(),
            TrackBarRow01 = CreateTrackBar(),
            TextBoxRow74 = CreateTextBox(),
            TextBoxRow75 = CreateTextBox(),
            TextBoxRow78 = CreateTextBox(),
            ComboRow07 = CreateComboBox(),
            TextBoxRow77 = CreateTextBox(),
            TextBoxRow76 = CreateTextBox(),
            TextBoxRow73 = CreateTextBox(),
            TextBoxRow72 = CreateTextBox());
        AddRow(TabExtra, 136,
            Command(LoadRim1Button = CreateButton(), "Load rim 1", LoadRim1_Click),
            Command(LoadRim2Button = CreateButton(), "Load rim 2", LoadRim2_Click),
            Command(LoadRim3Button = CreateButton(), "Load rim 3", LoadRim3_Click));
        PictureBoxRow01 = CreatePictureBox();
        PictureBoxRow01.Image = Resources.CzaseImage;
        PictureBoxRow01.SizeMode = PictureBoxSizeMode.StretchImage;
        PictureBoxRow01.SetBounds(8, 172, 128, 128);
        TabExtra.Controls.Add(PictureBoxRow01);
        AddRow(TabExtraTwo, 6,
            Command(LoadValues1Button = CreateButton(), "Load values 1", LoadValues1_Click),
            TextBoxRow147 = CreateTextBox(), TextBoxRow148 = CreateTextBox(), TextBoxRow149 = CreateTextBox(), TextBoxRow150 = CreateTextBox(), TextBoxRow141 = CreateTextBox());
        AddRow(TabExtraTwo, 36,
            Command(LoadValues2Button = CreateButton(), "Load values 2", LoadValues2_Click),
            TextBoxRow143 = CreateTextBox(), TextBoxRow144 = CreateTextBox(), TextBoxRow145 = CreateTextBox(), TextBoxRow146 = CreateTextBox(), TextBoxRow140 = CreateTextBox());
        AddRow(TabExtraTwo, 66,
            Command(LoadValues3Button = CreateButton(), "Load values 3", LoadValues3_Click),
            TextBoxRow152 = CreateTextBox(), TextBoxRow153 = CreateTextBox(), TextBoxRow154 = CreateTextBox(), TextBoxRow151 = CreateTextBox(), TextBoxRow142 = CreateTextBox());
        AddRow(TabExtraTwo, 96,
            TextBoxRow159 = CreateTextBox(), TextBoxRow156 = CreateTextBox(), TextBoxRow160 = CreateTextBox(), TextBoxRow157 = CreateTextBox(), TextBoxRow158 = CreateTextBox(), TextBoxRow155 = CreateTextBox(),
            CheckRow01 = CreateCheckBox(), CheckRow02 = CreateCheckBox());
        CheckRow01.Text = "Check 1";
        CheckRow02.Text = "Check 2";
        AddGroup(TabExtraTwo, GroupRow09 = CreateGroupBox(), "Mode", 126,
            RadioRow01 = CreateRadioButton(), RadioRow02 = CreateRadioButton(), RadioRow03 = CreateRadioButton());
        RadioRow01.Text = "1";
        RadioRow02.Text = "2";
        RadioRow03.Text = "3";
        AddGroup(TabExtraTwo, CreateGroupBox(), "Devices", 190,
            ComboDevice = CreateComboBox(), ComboInput = CreateComboBox(), ComboOutput = CreateComboBox(), ComboBank = CreateComboBox(), ComboPreset = CreateComboBox());
        MainTabs.Controls.AddRange(new Control[] { TabGeneral, TabAdvanced, TabExtra, TabExtraTwo });
        MainTabs.SetBounds(0, 0, 870, 420);
        AddRow(this, 426,
            Command(OpenSetupButton = CreateButton(), "Open setup", OpenSetup_Click),
            Command(SaveSetupButton = CreateButton(), "Save setup", SaveSetup_Click),
            Command(LoadProfileButton = CreateButton(), "Load profile", LoadProfile_Click),
            Command(SaveProfileButton = CreateButton(), "Save profile", SaveProfile_Click),
            Command(OpenAllButton = CreateButton(), "Open all", OpenAll_Click),
            Command(SaveAllButton = CreateButton(), "Save all", SaveAll_Click),
            Command(ApplyButton = CreateButton(), "Apply", MarkChanged),
            Command(AboutButton = CreateButton(), "About", About_Click));
        AddToolStripItems(GetToolStripItems(StatusBar), new ToolStripItem[] { statusLabel });
        Controls.Add(MainTabs);
        Controls.Add(StatusBar);
        ClientSize = new Size(870, 480);
        Text = "Settings";
        Load += new EventHandler(StartRefreshTimer);
        ResumeLayout(false);
        PerformLayout();
    }

    /// <summary>
    /// Adds the controls to the parent left to right, twelve to a row, each set up for its kind.
    /// </summary>
    private static void AddRow(Control parent, int top, params Control[] controls)
    {
        int left = 8;
        for (int i = 0; i < controls.Length; i++)
        {
            Control control = controls[i];
            if (i > 0 && i % 12 == 0)
            {
                left = 8;
                top += 30;
            }
            if (control is TextBox)
                control.Text = "0";
            if (control is ComboBox)
            {
                ((ComboBox)control).DropDownStyle = ComboBoxStyle.DropDownList;
                ((ComboBox)control).Items.AddRange(new object[] { "0", "1", "2", "3", "4", "5", "6", "7", "8", "9" });
            }
            if (control is TrackBar)
                control.AutoSize = false;
            control.SetBounds(left, top, control is ButtonBase ? 100 : 62, 24);
            parent.Controls.Add(control);
            left += control.Width + 6;
        }
    }

    private static void AddGroup(Control parent, GroupBox group, string text, int top, params Control[] controls)
    {
        group.Text = text;
        AddRow(group, 20, controls);
        group.SetBounds(6, top, 850, 30 + (controls.Length + 11) / 12 * 30);
        parent.Controls.Add(group);
    }

    private static Button Command(Button button, string text, EventHandler click)
    {
        button.Text = text;
        button.Click += click;
        return button;
    }
}
