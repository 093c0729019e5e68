/*
 * Drives the program's window through the Ui timer helper: starting the whole program and leaving
 * by File > Exit, opening Help > About, and picking a file with the Browse dialog. Each tick looks
 * for the window or a dialog, records what it shows and presses a button, and the assertions run
 * once the driven call returns. The Browse test switches the thread to Turkish culture and, in a
 * finally block, puts it back and deletes its file.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Branevik.Lib.Gui;
using Xunit;

namespace Branevik.WelmeLix.Tests
{
    public class WindowTests
    {
        /// <summary>
        /// Gives the application folder and the product and company texts the window should show.
        /// </summary>
        private readonly AppVariables settings = new AppVariables();

        /// <summary>
        /// Finds a top menu by its name, then an item of its drop-down by name.
        /// </summary>
        private static ToolStripItem MenuItem(Form form, string menu, string item)
        {
            return ((ToolStripMenuItem)form.MainMenuStrip.Items[menu]).DropDownItems[item];
        }

        [Fact]
        public void StartOpensTheWindowAndFileExitEndsTheProgram()
        {
            var seen = new List<string>();
            int ticksAfterExit = 0;

            // Init.Main runs the program's own message loop, so the timer ticks inside it and the
            // test goes on only once the program ends.
            Ui.WhileTicking(() =>
            {
                EncryptorForm form = Application.OpenForms.OfType<EncryptorForm>().FirstOrDefault();
                // The seen.Count check reads the window and presses Exit once; later ticks only
                // count while the window stays open.
                if (form != null && seen.Count == 0)
                {
                    seen.AddRange(new[] { form.Text, form.Controls["inputFileTextBox"].Text, form.Controls["outputFileTextBox"].Text, Ui.Status(form) });
                    MenuItem(form, "fileToolStripMenuItem", "exitToolStripMenuItem").PerformClick();
                }
                else if (form != null && ++ticksAfterExit == 50)
                {
                    // File > Exit left the window open: close it so that the test ends and fails.
                    form.Close();
                }
            }, Init.Main);

            string dir = settings.ApplicationDir;
            // Title, the default source COMP.TKE and output UARCOMPS.MDS in the application
            // folder, and the Ready status.
            Assert.Equal(new[] { "CYDEMEX to Wincomp Utility", dir + @"\COMP.TKE", dir + @"\UARCOMPS.MDS", "Ready." }, seen);
            // Fewer than 50 ticks of 100 ms means Exit closed the window itself, within about five
            // seconds.
            Assert.True(ticksAfterExit < 50);
        }

        [Fact]
        public void HelpAboutShowsTheProductAndCompanyDetailsAndClosesOnItsButton()
        {
            string[] lines = null;

            using (var form = new EncryptorForm())
            {
                form.Show();
                Ui.WhileTicking(() =>
                {
                    // The as cast gives null for any other open form, so only the About dialog is
                    // read.
                    var about = Ui.Dialog() as AboutDialog;
                    // Checking lines for null reads the labels and clicks OK only once.
                    if (about != null && lines == null)
                    {
                        lines = about.Controls.OfType<Label>().Select(l => l.Text).ToArray();
                        Ui.Click(about, "OK");
                    }
                }, () => MenuItem(form, "helpToolStripMenuItem", "aboutToolStripMenuItem").PerformClick());

                // After PerformClick returns no dialog may be left open: OK closed About.
                Assert.Null(Ui.Dialog());
            }

            string shown = string.Join("\n", lines);
            // Each value must appear somewhere in the joined label texts, not in any given label.
            foreach (string value in new[] { settings.ProductName, Application.ProductVersion, settings.ProductCopyright,
                settings.CompanyTechPhone, settings.CompanyFaxNumber, settings.CompanySalesPhone,
                settings.CompanyTechEmail, settings.CompanySalesEmail, settings.CompanyUrl })
            {
                Assert.Contains(value, shown);
            }
        }

        /// <summary>
        /// Run under a Turkish culture, whose upper case of i is İ, not I.
        /// </summary>
        [Fact]
        public void BrowsePutsThePickedFileUpperCasedInTheSourceBoxAndCancelChangesNothing()
        {
            string picked = settings.ApplicationDir + @"\picked.tke";
            File.WriteAllBytes(picked, new byte[0]);
            // Saved so the finally block can restore the culture for the tests that run after this
            // one.
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("tr-TR");

            try
            {
                using (var form = new EncryptorForm())
                {
                    form.Show();
                    Control source = form.Controls["inputFileTextBox"];
                    ToolStripItem status = Ui.StatusItem(form, "statusLabel");
                    Action browse = () => ((Button)form.Controls["inputBrowseButton"]).PerformClick();

                    Ui.WhileTicking(() =>
                    {
                        Form dialog = Ui.Dialog();
                        if (dialog != null)
                        {
                            // The exact type check and the DropDown style pick the editable combo
                            // box of the dialog, into which the file name is typed.
                            Ui.Find<ComboBox>(dialog, c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = "picked.tke";
                            Ui.Click(dialog, "Open");
                        }
                    }, browse);

                    // Only ToUpperInvariant matches here: under tr-TR a culture-aware upper case
                    // would turn the i of picked into İ.
                    Assert.Equal(Path.GetFullPath(picked).ToUpperInvariant(), source.Text);
                    Assert.Equal("Ready.", status.Text);

                    // A status the dialog would not set, to show whether Cancel touches it.
                    status.Text = "Finished.";
                    Ui.WhileTicking(() =>
                    {
                        Form dialog = Ui.Dialog();
                        if (dialog != null)
                            Ui.Click(dialog, "Cancel");
                    }, browse);

                    // Cancel leaves both the source text and the status as they were.
                    Assert.Equal(Path.GetFullPath(picked).ToUpperInvariant(), source.Text);
                    Assert.Equal("Finished.", status.Text);
                }
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
                File.Delete(picked);
            }
        }
    }
}
