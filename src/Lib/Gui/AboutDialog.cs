/*
 * Builds a fixed-size About box in code. It lays out one auto-sized label per line of product and
 * contact text, stacked 20 pixels apart, and sizes the client area from the number of lines. An OK
 * button sits in the bottom-right corner and closes the dialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Branevik.Lib.Gui
{
    public class AboutDialog : Form
    {
        public AboutDialog(string productName, string productVersion, string productCopyright,
            string companyTechPhone, string companyFaxNumber, string companySalesPhone,
            string companyTechEmail, string companySalesEmail, string companyUrl)
        {
            // A null argument adds no text: concatenation treats null as empty, so a null
            // productVersion shows as "Version ".
            string[] lines =
            {
                productName,
                "Version " + productVersion,
                productCopyright,
                "Technical Support:  " + companyTechPhone,
                "Fax:  " + companyFaxNumber,
                "Sales:  " + companySalesPhone,
                "Technical Support E-mail:  " + companyTechEmail,
                "Sales E-mail:  " + companySalesEmail,
                companyUrl
            };

            Text = "About " + productName;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            // With the nine lines this is 9 * 20 + 56 = 236 pixels high: the labels end near 172,
            // leaving room for the button.
            ClientSize = new Size(320, lines.Length * 20 + 56);

            for (int i = 0; i < lines.Length; i++)
            {
                var label = new Label();
                label.AutoSize = true;
                label.Location = new Point(12, 12 + i * 20);
                label.Text = lines[i];
                Controls.Add(label);
            }

            var okButton = new Button();
            // At 236 high the button's top is 201 and its bottom 224, and its right edge is 233 +
            // 75 = 308, so 12 pixels are left below and to the right.
            okButton.Location = new Point(233, ClientSize.Height - 35);
            okButton.Size = new Size(75, 23);
            okButton.Text = "OK";
            okButton.DialogResult = DialogResult.OK;
            Controls.Add(okButton);

            // With the same button as both AcceptButton and CancelButton, Enter and Esc both press
            // OK.
            AcceptButton = okButton;
            CancelButton = okButton;
        }
    }
}
