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
private void LoadProfile_Click ( object sender , EventArgs e ) {
    // The dialog opens in the settings subfolder under StartDirectory.
    LoadProfileDialog . InitialDirectory = StartDirectory + "\\settings" ;
    // The last result is hidden first. Only an OK result loads anything.
    statusLabel . Visible = false ;
    if ( LoadProfileDialog . ShowDialog () == DialogResult . OK ) {
        var fileName = LoadProfileDialog . FileName;
        try {
            // FileMode.Open requires the file to exist. A missing file throws
            // FileNotFoundException, which is an IOException, so the catch below handles it. `using`
            // closes the file on every path out of the try.
            using var stream = File . Open ( fileName , FileMode . Open , FileAccess . Read );
            // Each read advances the stream by a fixed width: Int16 reads 2 bytes, Single 4, Int32
            // 4 and Boolean 1. For example, the first three combo indexes use offsets 0, 2 and 4.
            // The Single for TextBoxRow108 is at offset 6, and the Int16 for TextBoxRow111 is at
            // offset 10.
            var reader = new BinaryReader ( stream );
    // The same group shape appears three times, here, at ComboSource and at ComboRow10: three
    // combo indexes, a Single, an Int16 shown as text, then two more combo indexes.
    ComboRow15 . SelectedIndex = reader . ReadInt16 ();
    ComboRow16 . SelectedIndex = reader . ReadInt16 ();
    ComboRow18 . SelectedIndex = reader . ReadInt16 ();
    // Single.ToString() formats with the current culture, so the decimal separator in the text box
    // follows the machine's regional settings.
    TextBoxRow108 . Text = reader . ReadSingle () . ToString ();
    // This text box gets a 2-byte integer, not a float. Reading it as a Single would shift every
    // later field by 2 bytes.
    TextBoxRow111 . Text = reader . ReadInt16 () . ToString ();
    ComboRow17 . SelectedIndex = reader . ReadInt16 ();
    ComboRow14 . SelectedIndex = reader . ReadInt16 ();
    TextBoxRow110 . Text = reader . ReadSingle () . ToString ();
    TextBoxRow109 . Text = reader . ReadSingle () . ToString ();
    TextBoxRow107 . Text = reader . ReadSingle () . ToString ();
    TextBoxRow106 . Text = reader . ReadSingle () . ToString ();
    TextBoxRow104 . Text = reader . ReadSingle () . ToString ();
    TextBoxRow105 . Text = reader . ReadSingle () . ToString ();
    TextBoxRow99 . Text = reader . ReadSingle () . ToString ();
    TextBoxRow103 . Text = reader . ReadSingle () . ToString ();
    TextBoxRow102 . Text = reader . ReadSingle () . ToString ();
    TextBoxRow101 . Text = reader . ReadSingle () . ToString ();
    TextBoxRow100 . Text = reader . ReadSingle () . ToString ();
    // Trackbar values are stored as 4-byte Int32 and assigned straight to Value.
    TrackBarRow06 . Value = reader . ReadInt32 ();
    TextBoxRow136 . Text = reader . ReadSingle () . ToString ();
    TextBoxRow134 . Text = reader . ReadSingle () . ToString ();
    TextBoxRow133 . Text = reader . ReadSingle () . ToString ();
    ComboRow22 . SelectedIndex = reader . ReadInt16 ();
    TextBoxRow139 . Text = reader . ReadSingle () . ToString ();
    TextBoxRow138 . Text = reader . ReadSingle () . ToString ();
    TextBoxRow137 . Text = reader . ReadSingle () . ToString ();
    TextBoxRow135 . Text = reader . ReadSingle () . ToString ();
    TrackBarRow04 . Value = reader . ReadInt32 ();
    TextBoxRow121 . Text = reader . ReadSingle () . ToString ();
    TextBoxRow122 . Text = reader . ReadSingle () . ToString ();
    TextBoxRow125 . Text = reader . ReadSingle () . ToString ();
    ComboRow20 . SelectedIndex = reader . ReadInt16 ();
    TextBoxRow124 . Text = reader . ReadSingle () . ToString ();
    TextBoxRow123 . Text = reader . ReadSingle () . ToString ();
    TextBoxRow120 . Text = reader . ReadSingle () . ToString ();
    TextBoxRow119 . Text = reader . ReadSingle () . ToString ();
    // The second repeat of the combo and text group, read in the same type order as the first.
    ComboSource . SelectedIndex = reader . ReadInt16 ();
    ComboTarget . SelectedIndex = reader . ReadInt16 ();
    ComboMapping . SelectedIndex = reader . ReadInt16 ();
    TextBoxHost . Text = reader . ReadSingle () . ToString ();
    // Like TextBoxRow111, this text box gets an Int16.
    TextBoxAlias . Text = reader . ReadInt16 () . ToString ();
    ComboScale . SelectedIndex = reader . ReadInt16 ();
    ComboTheme . SelectedIndex = reader . ReadInt16 ();
    TextBoxPort . Text = reader . ReadSingle () . ToString ();
    TextBoxUser . Text = reader . ReadSingle () . ToString ();
    TextBoxToken . Text = reader . ReadSingle () . ToString ();
    TextBoxKey . Text = reader . ReadSingle () . ToString ();
    TextBoxLabel . Text = reader . ReadSingle () . ToString ();
    TextBoxSecret . Text = reader . ReadSingle () . ToString ();
    TextBoxRow71 . Text = reader . ReadSingle () . ToString ();
    TextBoxRow67 . Text = reader . ReadSingle () . ToString ();
    TextBoxRow70 . Text = reader . ReadSingle () . ToString ();
    TextBoxRow69 . Text = reader . ReadSingle () . ToString ();
    TextBoxRow68 . Text = reader . ReadSingle () . ToString ();
    TrackBarRow02 . Value = reader . ReadInt32 ();
    TextBoxRow82 . Text = reader . ReadSingle () . ToString ();
    TextBoxRow80 . Text = reader . ReadSingle () . ToString ();
    TextBoxRow79 . Text = reader . ReadSingle () . ToString ();
    ComboRow08 . SelectedIndex = reader . ReadInt16 ();
    TextBoxRow85 . Text = reader . ReadSingle () . ToString ();
    TextBoxRow84 . Text = reader . ReadSingle () . ToString ();
    TextBoxRow83 . Text = reader . ReadSingle () . ToString ();
    TextBoxRow81 . Text = reader . ReadSingle () . ToString ();
    TrackBarRow01 . Value = reader . ReadInt32 ();
    TextBoxRow74 . Text = reader . ReadSingle () . ToString ();
    TextBoxRow75 . Text = reader . ReadSingle () . ToString ();
    TextBoxRow78 . Text = reader . ReadSingle () . ToString ();
    ComboRow07 . SelectedIndex = reader . ReadInt16 ();
    TextBoxRow77 . Text = reader . ReadSingle () . ToString ();
    TextBoxRow76 . Text = reader . ReadSingle () . ToString ();
    TextBoxRow73 . Text = reader . ReadSingle () . ToString ();
    TextBoxRow72 . Text = reader . ReadSingle () . ToString ();
    // The third repeat of the combo and text group.
    ComboRow10 . SelectedIndex = reader . ReadInt16 ();
    ComboRow11 . SelectedIndex = reader . ReadInt16 ();
    ComboRow13 . SelectedIndex = reader . ReadInt16 ();
    TextBoxRow95 . Text = reader . ReadSingle () . ToString ();
    // Like the earlier Int16 text fields, this one takes 2 bytes.
    TextBoxRow98 . Text = reader . ReadInt16 () . ToString ();
    ComboRow12 . SelectedIndex = reader . ReadInt16 ();
    ComboRow09 . SelectedIndex = reader . ReadInt16 ();
    TextBoxRow97 . Text = reader . ReadSingle () . ToString ();
    TextBoxRow96 . Text = reader . ReadSingle () . ToString ();
    TextBoxRow94 . Text = reader . ReadSingle () . ToString ();
    TextBoxRow93 . Text = reader . ReadSingle () . ToString ();
    TextBoxRow91 . Text = reader . ReadSingle () . ToString ();
    TextBoxRow92 . Text = reader . ReadSingle () . ToString ();
    TextBoxRow86 . Text = reader . ReadSingle () . ToString ();
    TextBoxRow90 . Text = reader . ReadSingle () . ToString ();
    TextBoxRow89 . Text = reader . ReadSingle () . ToString ();
    TextBoxRow88 . Text = reader . ReadSingle () . ToString ();
    TextBoxRow87 . Text = reader . ReadSingle () . ToString ();
    TrackBarRow05 . Value = reader . ReadInt32 ();
    TextBoxRow129 . Text = reader . ReadSingle () . ToString ();
    TextBoxRow127 . Text = reader . ReadSingle () . ToString ();
    TextBoxRow126 . Text = reader . ReadSingle () . ToString ();
    ComboRow21 . SelectedIndex = reader . ReadInt16 ();
    TextBoxRow132 . Text = reader . ReadSingle () . ToString ();
    TextBoxRow131 . Text = reader . ReadSingle () . ToString ();
    TextBoxRow130 . Text = reader . ReadSingle () . ToString ();
    TextBoxRow128 . Text = reader . ReadSingle () . ToString ();
    TrackBarRow03 . Value = reader . ReadInt32 ();
    TextBoxRow114 . Text = reader . ReadSingle () . ToString ();
    TextBoxRow115 . Text = reader . ReadSingle () . ToString ();
    TextBoxRow118 . Text = reader . ReadSingle () . ToString ();
    ComboRow19 . SelectedIndex = reader . ReadInt16 ();
    TextBoxRow117 . Text = reader . ReadSingle () . ToString ();
    TextBoxRow116 . Text = reader . ReadSingle () . ToString ();
    TextBoxRow113 . Text = reader . ReadSingle () . ToString ();
    TextBoxRow112 . Text = reader . ReadSingle () . ToString ();
    // From here to the radio buttons the reads are 15 consecutive Singles, 60 bytes in all.
    TextBoxRow147 . Text = reader . ReadSingle () . ToString ();
    TextBoxRow148 . Text = reader . ReadSingle () . ToString ();
    TextBoxRow149 . Text = reader . ReadSingle () . ToString ();
    TextBoxRow150 . Text = reader . ReadSingle () . ToString ();
    TextBoxRow141 . Text = reader . ReadSingle () . ToString ();
    TextBoxRow143 . Text = reader . ReadSingle () . ToString ();
    TextBoxRow144 . Text = reader . ReadSingle () . ToString ();
    TextBoxRow145 . Text = reader . ReadSingle () . ToString ();
    TextBoxRow146 . Text = reader . ReadSingle () . ToString ();
    TextBoxRow140 . Text = reader . ReadSingle () . ToString ();
    TextBoxRow152 . Text = reader . ReadSingle () . ToString ();
    TextBoxRow153 . Text = reader . ReadSingle () . ToString ();
    TextBoxRow154 . Text = reader . ReadSingle () . ToString ();
    TextBoxRow151 . Text = reader . ReadSingle () . ToString ();
    TextBoxRow142 . Text = reader . ReadSingle () . ToString ();
    // Each radio button state is one byte. If these buttons share a container with AutoCheck on,
    // setting one to true unchecks the others, so the last true value read decides the final
    // selection.
    RadioRow03 . Checked = reader . ReadBoolean ();
    RadioRow02 . Checked = reader . ReadBoolean ();
    RadioRow01 . Checked = reader . ReadBoolean ();
    // Six more Singles, 24 bytes, come between the radio buttons and the final check box.
    TextBoxRow159 . Text = reader . ReadSingle () . ToString ();
    TextBoxRow156 . Text = reader . ReadSingle () . ToString ();
    TextBoxRow160 . Text = reader . ReadSingle () . ToString ();
    TextBoxRow157 . Text = reader . ReadSingle () . ToString ();
    TextBoxRow158 . Text = reader . ReadSingle () . ToString ();
    TextBoxRow155 . Text = reader . ReadSingle () . ToString ();
    // The last byte of the profile. A file shorter than 472 bytes throws EndOfStreamException
    // before this point. That exception is an IOException, so the failure message is shown.
    CheckRow01 . Checked = reader . ReadBoolean ();
    // Closing the reader before the underlying FileStream releases the file handle once all values
    // are read.
    reader . Close ();
            stream . Close ();
        // Reached only when every read succeeds. IsProfileChanged is set to true only on this path.
        statusLabel . Visible = true; statusLabel . Text = "| File is loaded"; IsProfileChanged = true;
        } catch ( Exception ex ) when ( ex is IOException || ex is ArgumentOutOfRangeException ) { statusLabel . Visible = true; statusLabel . Text = "| Unable to load file"; }
    } }}
