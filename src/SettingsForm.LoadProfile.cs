/*
 * Loads a saved binary profile into the form's controls when the load button is clicked. The user
 * picks a file from the settings folder, a BinaryReader reads fixed-width values in one fixed
 * order, and each value goes into a combo box index, text box, trackbar, radio button or check
 * box. The file has no field names or length prefix, so the read order and each value's type are
 * the only layout. The 133 reads take 472 bytes in total: 24 Int16, 99 Single, 6 Int32 and 4
 * Boolean values. Any IOException during the load, or a stored list index or trackbar value out
 * of its control's range, sets a failure message on the status label.
 */
using System; using System.Drawing; using System.Windows.Forms; using System.Diagnostics; using System.IO; using System.Threading;
public partial class SettingsForm : Form {
private void LoadSettingsButton_Click ( object sender , EventArgs e ) {
    // The dialog opens in the settings subfolder under Title.
    OpenDialogRow04 . InitialDirectory = Title + "\\settings" ;
    // The last result is hidden first. Only an OK result loads anything.
    statusLabel . Visible = false ;
    if ( OpenDialogRow04 . ShowDialog () == DialogResult . OK ) {
        var Path = OpenDialogRow04 . FileName;
        try {
            // FileMode.Open requires the file to exist. A missing file throws
            // FileNotFoundException, which is an IOException, so the catch below handles it. `using`
            // closes the file on every path out of the try.
            using var F = File . Open ( Path , FileMode . Open , FileAccess . Read );
            // Each read advances the stream by a fixed width: Int16 reads 2 bytes, Single 4, Int32
            // 4 and Boolean 1. For example, the first three combo indexes use offsets 0, 2 and 4.
            // The Single for TextBoxRow108 is at offset 6, and the Int16 for TextBoxRow111 is at
            // offset 10.
            var Br = new BinaryReader ( F );
    // The same group shape appears three times, here, at ComboSource and at ComboRow10: three
    // combo indexes, a Single, an Int16 shown as text, then two more combo indexes.
    ComboRow15 . SelectedIndex = Br . ReadInt16 ();
    ComboRow16 . SelectedIndex = Br . ReadInt16 ();
    ComboRow18 . SelectedIndex = Br . ReadInt16 ();
    // Single.ToString() formats with the current culture, so the decimal separator in the text box
    // follows the machine's regional settings.
    TextBoxRow108 . Text = Br . ReadSingle () . ToString ();
    // This text box gets a 2-byte integer, not a float. Reading it as a Single would shift every
    // later field by 2 bytes.
    TextBoxRow111 . Text = Br . ReadInt16 () . ToString ();
    ComboRow17 . SelectedIndex = Br . ReadInt16 ();
    ComboRow14 . SelectedIndex = Br . ReadInt16 ();
    TextBoxRow110 . Text = Br . ReadSingle () . ToString ();
    TextBoxRow109 . Text = Br . ReadSingle () . ToString ();
    TextBoxRow107 . Text = Br . ReadSingle () . ToString ();
    TextBoxRow106 . Text = Br . ReadSingle () . ToString ();
    TextBoxRow104 . Text = Br . ReadSingle () . ToString ();
    TextBoxRow105 . Text = Br . ReadSingle () . ToString ();
    TextBoxRow99 . Text = Br . ReadSingle () . ToString ();
    TextBoxRow103 . Text = Br . ReadSingle () . ToString ();
    TextBoxRow102 . Text = Br . ReadSingle () . ToString ();
    TextBoxRow101 . Text = Br . ReadSingle () . ToString ();
    TextBoxRow100 . Text = Br . ReadSingle () . ToString ();
    // Trackbar values are stored as 4-byte Int32 and assigned straight to Value.
    TrackBarRow06 . Value = Br . ReadInt32 ();
    TextBoxRow136 . Text = Br . ReadSingle () . ToString ();
    TextBoxRow134 . Text = Br . ReadSingle () . ToString ();
    TextBoxRow133 . Text = Br . ReadSingle () . ToString ();
    ComboRow22 . SelectedIndex = Br . ReadInt16 ();
    TextBoxRow139 . Text = Br . ReadSingle () . ToString ();
    TextBoxRow138 . Text = Br . ReadSingle () . ToString ();
    TextBoxRow137 . Text = Br . ReadSingle () . ToString ();
    TextBoxRow135 . Text = Br . ReadSingle () . ToString ();
    TrackBarRow04 . Value = Br . ReadInt32 ();
    TextBoxRow121 . Text = Br . ReadSingle () . ToString ();
    TextBoxRow122 . Text = Br . ReadSingle () . ToString ();
    TextBoxRow125 . Text = Br . ReadSingle () . ToString ();
    ComboRow20 . SelectedIndex = Br . ReadInt16 ();
    TextBoxRow124 . Text = Br . ReadSingle () . ToString ();
    TextBoxRow123 . Text = Br . ReadSingle () . ToString ();
    TextBoxRow120 . Text = Br . ReadSingle () . ToString ();
    TextBoxRow119 . Text = Br . ReadSingle () . ToString ();
    // The second repeat of the combo and text group, read in the same type order as the first.
    ComboSource . SelectedIndex = Br . ReadInt16 ();
    ComboTarget . SelectedIndex = Br . ReadInt16 ();
    ComboMapping . SelectedIndex = Br . ReadInt16 ();
    TextBoxHost . Text = Br . ReadSingle () . ToString ();
    // Like TextBoxRow111, this text box gets an Int16.
    TextBoxAlias . Text = Br . ReadInt16 () . ToString ();
    ComboScale . SelectedIndex = Br . ReadInt16 ();
    ComboTheme . SelectedIndex = Br . ReadInt16 ();
    TextBoxPort . Text = Br . ReadSingle () . ToString ();
    TextBoxUser . Text = Br . ReadSingle () . ToString ();
    TextBoxToken . Text = Br . ReadSingle () . ToString ();
    TextBoxKey . Text = Br . ReadSingle () . ToString ();
    TextBoxLabel . Text = Br . ReadSingle () . ToString ();
    TextBoxSecret . Text = Br . ReadSingle () . ToString ();
    TextBoxRow71 . Text = Br . ReadSingle () . ToString ();
    TextBoxRow67 . Text = Br . ReadSingle () . ToString ();
    TextBoxRow70 . Text = Br . ReadSingle () . ToString ();
    TextBoxRow69 . Text = Br . ReadSingle () . ToString ();
    TextBoxRow68 . Text = Br . ReadSingle () . ToString ();
    TrackBarRow02 . Value = Br . ReadInt32 ();
    TextBoxRow82 . Text = Br . ReadSingle () . ToString ();
    TextBoxRow80 . Text = Br . ReadSingle () . ToString ();
    TextBoxRow79 . Text = Br . ReadSingle () . ToString ();
    ComboRow08 . SelectedIndex = Br . ReadInt16 ();
    TextBoxRow85 . Text = Br . ReadSingle () . ToString ();
    TextBoxRow84 . Text = Br . ReadSingle () . ToString ();
    TextBoxRow83 . Text = Br . ReadSingle () . ToString ();
    TextBoxRow81 . Text = Br . ReadSingle () . ToString ();
    TrackBarRow01 . Value = Br . ReadInt32 ();
    TextBoxRow74 . Text = Br . ReadSingle () . ToString ();
    TextBoxRow75 . Text = Br . ReadSingle () . ToString ();
    TextBoxRow78 . Text = Br . ReadSingle () . ToString ();
    ComboRow07 . SelectedIndex = Br . ReadInt16 ();
    TextBoxRow77 . Text = Br . ReadSingle () . ToString ();
    TextBoxRow76 . Text = Br . ReadSingle () . ToString ();
    TextBoxRow73 . Text = Br . ReadSingle () . ToString ();
    TextBoxRow72 . Text = Br . ReadSingle () . ToString ();
    // The third repeat of the combo and text group.
    ComboRow10 . SelectedIndex = Br . ReadInt16 ();
    ComboRow11 . SelectedIndex = Br . ReadInt16 ();
    ComboRow13 . SelectedIndex = Br . ReadInt16 ();
    TextBoxRow95 . Text = Br . ReadSingle () . ToString ();
    // Like the earlier Int16 text fields, this one takes 2 bytes.
    TextBoxRow98 . Text = Br . ReadInt16 () . ToString ();
    ComboRow12 . SelectedIndex = Br . ReadInt16 ();
    ComboRow09 . SelectedIndex = Br . ReadInt16 ();
    TextBoxRow97 . Text = Br . ReadSingle () . ToString ();
    TextBoxRow96 . Text = Br . ReadSingle () . ToString ();
    TextBoxRow94 . Text = Br . ReadSingle () . ToString ();
    TextBoxRow93 . Text = Br . ReadSingle () . ToString ();
    TextBoxRow91 . Text = Br . ReadSingle () . ToString ();
    TextBoxRow92 . Text = Br . ReadSingle () . ToString ();
    TextBoxRow86 . Text = Br . ReadSingle () . ToString ();
    TextBoxRow90 . Text = Br . ReadSingle () . ToString ();
    TextBoxRow89 . Text = Br . ReadSingle () . ToString ();
    TextBoxRow88 . Text = Br . ReadSingle () . ToString ();
    TextBoxRow87 . Text = Br . ReadSingle () . ToString ();
    TrackBarRow05 . Value = Br . ReadInt32 ();
    TextBoxRow129 . Text = Br . ReadSingle () . ToString ();
    TextBoxRow127 . Text = Br . ReadSingle () . ToString ();
    TextBoxRow126 . Text = Br . ReadSingle () . ToString ();
    ComboRow21 . SelectedIndex = Br . ReadInt16 ();
    TextBoxRow132 . Text = Br . ReadSingle () . ToString ();
    TextBoxRow131 . Text = Br . ReadSingle () . ToString ();
    TextBoxRow130 . Text = Br . ReadSingle () . ToString ();
    TextBoxRow128 . Text = Br . ReadSingle () . ToString ();
    TrackBarRow03 . Value = Br . ReadInt32 ();
    TextBoxRow114 . Text = Br . ReadSingle () . ToString ();
    TextBoxRow115 . Text = Br . ReadSingle () . ToString ();
    TextBoxRow118 . Text = Br . ReadSingle () . ToString ();
    ComboRow19 . SelectedIndex = Br . ReadInt16 ();
    TextBoxRow117 . Text = Br . ReadSingle () . ToString ();
    TextBoxRow116 . Text = Br . ReadSingle () . ToString ();
    TextBoxRow113 . Text = Br . ReadSingle () . ToString ();
    TextBoxRow112 . Text = Br . ReadSingle () . ToString ();
    // From here to the radio buttons the reads are 15 consecutive Singles, 60 bytes in all.
    TextBoxRow147 . Text = Br . ReadSingle () . ToString ();
    TextBoxRow148 . Text = Br . ReadSingle () . ToString ();
    TextBoxRow149 . Text = Br . ReadSingle () . ToString ();
    TextBoxRow150 . Text = Br . ReadSingle () . ToString ();
    TextBoxRow141 . Text = Br . ReadSingle () . ToString ();
    TextBoxRow143 . Text = Br . ReadSingle () . ToString ();
    TextBoxRow144 . Text = Br . ReadSingle () . ToString ();
    TextBoxRow145 . Text = Br . ReadSingle () . ToString ();
    TextBoxRow146 . Text = Br . ReadSingle () . ToString ();
    TextBoxRow140 . Text = Br . ReadSingle () . ToString ();
    TextBoxRow152 . Text = Br . ReadSingle () . ToString ();
    TextBoxRow153 . Text = Br . ReadSingle () . ToString ();
    TextBoxRow154 . Text = Br . ReadSingle () . ToString ();
    TextBoxRow151 . Text = Br . ReadSingle () . ToString ();
    TextBoxRow142 . Text = Br . ReadSingle () . ToString ();
    // Each radio button state is one byte. If these buttons share a container with AutoCheck on,
    // setting one to true unchecks the others, so the last true value read decides the final
    // selection.
    RadioRow03 . Checked = Br . ReadBoolean ();
    RadioRow02 . Checked = Br . ReadBoolean ();
    RadioRow01 . Checked = Br . ReadBoolean ();
    // Six more Singles, 24 bytes, come between the radio buttons and the final check box.
    TextBoxRow159 . Text = Br . ReadSingle () . ToString ();
    TextBoxRow156 . Text = Br . ReadSingle () . ToString ();
    TextBoxRow160 . Text = Br . ReadSingle () . ToString ();
    TextBoxRow157 . Text = Br . ReadSingle () . ToString ();
    TextBoxRow158 . Text = Br . ReadSingle () . ToString ();
    TextBoxRow155 . Text = Br . ReadSingle () . ToString ();
    // The last byte of the profile. A file shorter than 472 bytes throws EndOfStreamException
    // before this point. That exception is an IOException, so the failure message is shown.
    CheckRow01 . Checked = Br . ReadBoolean ();
    // Closing the reader before the underlying FileStream releases the file handle once all values
    // are read.
    Br . Close ();
            F . Close ();
        // Reached only when every read succeeds. IsMuted is set to true only on this path.
        statusLabel . Visible = true; statusLabel . Text = "| File is loaded"; IsMuted = true;
        } catch ( Exception ex ) when ( ex is IOException || ex is ArgumentOutOfRangeException ) { statusLabel . Visible = true; statusLabel . Text = "| Unable to load file"; }
    } }}
