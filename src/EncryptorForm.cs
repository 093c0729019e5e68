/*
 * Runs the import on the UI thread as a fixed sequence of ConverterHelper calls, with one button
 * that either starts the sequence or cancels it depending on ConversionIsRunning. Each step first
 * sets a status message, and some steps call Application.DoEvents so the window can repaint and
 * handle a Cancel click while the work continues. The converter and appSettings are created once
 * in the constructor and shared by Convert, Cancel and the closing handler. Convert calls
 * converter.Reset(false) before it starts and always calls Reset(true) afterwards. After a
 * successful run it shows the elapsed time, closes the form and deletes the source file.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

using Branevik.Lib.Gui;
using Branevik.Lib.Util;

namespace Branevik.WelmeLix
{
    public partial class EncryptorForm : Form
    {
        /// <summary>
        /// Supplies the template, database and old-data paths, plus the product and company details
        /// shown in the About dialog.
        /// </summary>
        private readonly AppVariables appSettings;
        private readonly ConverterHelper converter;

        /// <summary>
        /// Backing field for ConversionIsRunning, which is the only code that changes it.
        /// </summary>
        private bool conversionIsRunning;

        /// <summary>
        /// The setter switches the UI between idle and running: it disables Browse, relabels the
        /// main button as Cancel and shows the progress bar and percent label.
        /// </summary>
        private bool ConversionIsRunning
        {
            get { return conversionIsRunning; }
            set
            {
                // Once the form is disposing or disposed, touching controls would throw, so
                // nothing changes and the flag also keeps its previous value.
                if (!Disposing && !IsDisposed)
                {
                    inputBrowseButton.Enabled = !value;

                    if (value)
                    {
                        convertDataButton.Text = @"&Cancel";
                    }
                    else
                    {
                        convertDataButton.Text = @"&Convert Data";
                    }

                    progress.Visible = value;
                    progressLabel.Visible = value;

                    conversionIsRunning = value;
                }
            }
        }

        /// <summary>
        /// Shows the percent on the bar and as text, e.g. 42 becomes "42 %". The
        /// ToolStripProgressBar throws if the value is outside its Minimum..Maximum range, which is
        /// 0..100 by default.
        /// </summary>
        private void SetProgress(int percent)
        {
            if (!Disposing && !IsDisposed)
            {
                progress.Value = percent;
                progressLabel.Text = string.Format("{0} %", percent);
            }
        }

        #region Events

        #region File

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!Disposing && !IsDisposed)
            {
                Close();
            }
        }

        #endregion


        #region Help

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                using (var aboutDialog = new AboutDialog(appSettings.ProductName, Application.ProductVersion,
                    appSettings.ProductCopyright, appSettings.CompanyTechPhone, appSettings.CompanyFaxNumber,
                    appSettings.CompanySalesPhone, appSettings.CompanyTechEmail, appSettings.CompanySalesEmail,
                    appSettings.CompanyUrl))
                {
                    aboutDialog.ShowDialog(this);
                }
            }
            catch (Exception ex)
            {
                IOUtility.ShowErrorDialog(this, ex.Message);
                statusLabel.Text = @"Error.";
            }
        }

        #endregion

        #region Input File

        private void inputBrowseButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (openDialog.ShowDialog(this) == DialogResult.OK)
                {
                    // Windows paths ignore case, so upper-casing only changes how the path is
                    // displayed. This is the path later passed to the converter and deleted on
                    // success.
                    inputFileTextBox.Text = openDialog.FileName.Trim().ToUpperInvariant();
                    statusLabel.Text = @"Ready.";
                }
            }
            catch (Exception ex)
            {
                IOUtility.ShowErrorDialog(this, ex.Message);
                statusLabel.Text = @"Error.";
            }
        }

        #endregion

        #region Convert Database

        /// <summary>
        /// During DoEvents a second click reaches this handler, and because Convert has already set
        /// ConversionIsRunning, that click cancels instead of starting a second run.
        /// </summary>
        private void convertDatabaseButton_Click(object sender, EventArgs e)
        {
            if (ConversionIsRunning)
            {
                Cancel();
            }
            else
            {
                Convert();
            }
        }

        private void Convert()
        {
            // Set before the first DoEvents so that re-entrant clicks are routed to Cancel.
            ConversionIsRunning = true;
            SetProgress(0);

            try
            {
                var startTime = DateTime.UtcNow;

                var tkeInputPath = inputFileTextBox.Text;

                // The inner finally calls Reset(true) whether the steps succeed, throw or are
                // canceled.
                converter.Reset(false);

                try
                {
                    /// Decrypt Tke File

                    statusLabel.Text = @"Reading source file.  Please wait.";
                    // DoEvents is skipped once the converter is canceled, but the remaining steps
                    // below are still called in order.
                    DoEventsIfNotCanceled();

                    converter.TkeDecrypt(tkeInputPath);


                    /// Create / Decrypt Database

                    if (!File.Exists(appSettings.EncryptedMdbPath))
                    {
                        statusLabel.Text = @"Creating data file.  Please wait.";
                        DoEventsIfNotCanceled();

                        // Builds a fresh database from the template. File.Copy throws if the
                        // destination already exists, and that exception is reported by the outer
                        // catch.
                        File.Copy(appSettings.TemplateMdbPath, appSettings.TempDecryptedMdbPath);

                        /// Decrypt / Convert Old Data File

                        if (File.Exists(appSettings.EncryptedDatPath) ||
                            File.Exists(appSettings.DecryptedDatPath))
                        {
                            statusLabel.Text = @"Reading old data.  Please wait.";
                            // Old data is migrated only when the database is newly created, and
                            // only if either the encrypted or the decrypted old file exists.
                            converter.DatDecrypt();

                            statusLabel.Text = @"Parsing old data.  Please wait.";
                            DoEventsIfNotCanceled();

                            converter.DatExtract();

                            statusLabel.Text = @"Converting old data.  Please wait.";
                            converter.ConvertDatToMdb();
                        }
                    }
                    else
                    {
                        statusLabel.Text = @"Reading destination file.  Please wait.";
                        // An existing database is decrypted so the new data is merged into it.
                        converter.MdbDecrypt();
                    }


                    /// Parse / Convert To Database

                    statusLabel.Text = @"Importing data.  Please wait.";
                    // Both branches end here, so the source file is always imported into whichever
                    // database was prepared.
                    converter.ImportCydemexToMdb(tkeInputPath);


                    /// Encrypt Database

                    statusLabel.Text = @"Writing destination file.  Please wait.";
                    // The encrypt step runs even after a cancel.
                    converter.MdbEncrypt();


                    /// Show Results

                    if (converter.IsCanceled)
                    {
                        statusLabel.Text = @"Canceled.";
                    }
                    else
                    {
                        statusLabel.Text = @"Finished.";

                        /// Calculate Time

                        var endTime = DateTime.UtcNow;
                        // Example: a run of 3725 seconds gives TotalMinutes 62.08, so minutes is
                        // 62. The Seconds component is 5, so the message reads "62 minutes, 5
                        // seconds". Hours are folded into minutes.
                        var timeSpan = endTime.Subtract(startTime);

                        var minutes = (int) Math.Floor(timeSpan.TotalMinutes);
                        var seconds = timeSpan.Seconds;

                        string results;
                        if (minutes > 0)
                        {
                            results = string.Format("The data import completed successfully in {0} minutes, {1} seconds.",
                                minutes, seconds);
                        }
                        else
                        {
                            results = string.Format("The data import completed successfully in {0} seconds.",
                                seconds);
                        }

                        // If the form was closed during the run, no dialog is shown and the source
                        // file is kept.
                        if (!Disposing && !IsDisposed)
                        {
                            IOUtility.ShowInfoDialog(this, results);
                            // Close raises FormClosed, which calls converter.Cancel before
                            // Reset(true) runs in the finally block.
                            Close();

                            if (File.Exists(tkeInputPath))
                            {
                                // The source file is deleted only after a successful, uncanceled
                                // import.
                                File.Delete(tkeInputPath);
                            }
                        }
                    }
                }
                finally
                {
                    converter.Reset(true);
                }
            }
            catch (Exception ex)
            {
                // When the form is gone, the error dialog is shown with no owner window.
                if (!Disposing && !IsDisposed)
                {
                    IOUtility.ShowErrorDialog(this, ex.Message);
                    statusLabel.Text = @"Error.";
                }
                else
                {
                    IOUtility.ShowErrorDialog(null, ex.Message);
                }
            }
            finally
            {
                // Restores the idle UI. If the form is already disposed, the setter leaves
                // everything unchanged.
                ConversionIsRunning = false;
            }
        }

        /// <summary>
        /// Pumps pending window messages so status text repaints and Cancel clicks are handled; it
        /// does nothing once canceled.
        /// </summary>
        private void DoEventsIfNotCanceled()
        {
            if (!converter.IsCanceled)
            {
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Only signals the converter and clears the bar. The running Convert sees IsCanceled
        /// afterwards and reports "Canceled." instead of the timing.
        /// </summary>
        private void Cancel()
        {
            try
            {
                converter.Cancel();
                SetProgress(0);
            }
            catch (Exception ex)
            {
                IOUtility.ShowErrorDialog(this, ex.Message);
                statusLabel.Text = @"Error.";
            }
        }

        /// <summary>
        /// Closing the window during a conversion signals the converter in the same way the Cancel
        /// button does.
        /// </summary>
        private void EncryptorForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Cancel Database Conversion
            converter.Cancel();
        }

        /// <summary>
        /// Reads the percent from the converter each time it reports progress, rather than taking
        /// it from the event arguments.
        /// </summary>
        private void converter_ProgressChanged(object sender, EventArgs e)
        {
            SetProgress(converter.ProgressPercent);
        }

        #endregion

        #endregion


        #region Initialization

        /// <summary>
        /// The default source is COMP.TKE in the application directory, and the dialog starts there
        /// too. The output box only displays the fixed database path.
        /// </summary>
        public EncryptorForm()
        {
            InitializeComponent();

            appSettings = new AppVariables();

            Text = appSettings.ProductName;

            inputFileTextBox.Text = string.Format(@"{0}\{1}", appSettings.ApplicationDir,
                "COMP.TKE");

            openDialog.InitialDirectory = appSettings.ApplicationDir;
            openDialog.FileName = "COMP.TKE";

            outputFileTextBox.Text = appSettings.EncryptedMdbPath;

            converter = new ConverterHelper(appSettings);
            // Subscribed once here, so every later conversion reports through the same handler.
            converter.ProgressChanged += converter_ProgressChanged;
        }

        /// <summary>
        /// Disposes designer components. The converter is not disposed here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion


        private IContainer components;

        private TextBox outputFileTextBox;
        private TextBox inputFileTextBox;

        private Button convertDataButton;

        private Label label1;

        private MenuStrip mainMenuStrip;

        private Button inputBrowseButton;

        private OpenFileDialog openDialog;
        private ToolStripStatusLabel statusLabel;

        private ToolStripProgressBar progress;
        private ToolStripStatusLabel progressLabel;
    }
}
