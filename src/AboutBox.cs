/*
 * The about box: the product name and version of this assembly, and an OK button that closes it.
 */
using System.Drawing;
using System.Windows.Forms;

public class AboutBox : Form
{
	public AboutBox()
	{
		Label productLabel = new Label();
		Button okButton = new Button();
		productLabel.Text = Application.ProductName + " " + Application.ProductVersion;
		productLabel.SetBounds(12, 12, 260, 24);
		okButton.Text = "OK";
		okButton.SetBounds(197, 48, 75, 24);
		okButton.Click += (sender, e) => Close();
		Text = "About";
		ClientSize = new Size(284, 84);
		AcceptButton = okButton;
		Controls.Add(productLabel);
		Controls.Add(okButton);
	}
}
