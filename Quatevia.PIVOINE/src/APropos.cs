/*
 * Builds a fixed-size About dialog in code, showing the product name, version and company from the
 * application's assembly attributes, with a single OK button that closes it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Quatevia.PIVOINE
{
    /// <summary>
    /// Nom    : APropos
    /// Objet  : Fenêtre "A propos" : produit, version, société
    /// </summary>
    public class APropos : Form
    {
        public APropos()
        {
            Button btnOK = new Button();
            Text = "A propos de " + Application.ProductName;
            ClientSize = new Size(320, 120);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            Controls.Add(new Label { Text = Application.ProductName + " " + Application.ProductVersion + Environment.NewLine + Application.CompanyName, Location = new Point(12, 15), Size = new Size(296, 50) });
            btnOK.Text = "OK";
            // Giving the button a DialogResult makes a click close the dialog when it is shown
            // modally, returning OK to the caller.
            btnOK.DialogResult = DialogResult.OK;
            btnOK.SetBounds(228, 80, 80, 26);
            Controls.Add(btnOK);
            // Pressing Enter also clicks OK.
            AcceptButton = btnOK;
        }
    }
}
