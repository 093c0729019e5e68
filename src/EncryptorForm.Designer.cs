using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Branevik.Lib.Util;
using System.ComponentModel;

namespace Branevik.WelmeLix
{
    public partial class EncryptorForm : Form
    {
        private void InitializeComponent()
        {
            var componentResourceManager = new ComponentResourceManager(typeof (EncryptorForm));
            statusLabel = new ToolStripStatusLabel();
            progress = new ToolStripProgressBar();
            progressLabel = new ToolStripStatusLabel();
            inputBrowseButton = new Button();
            inputFileTextBox = new TextBox();
            outputFileTextBox = new TextBox();
            mainMenuStrip = new MenuStrip();
            var fileToolStripMenuItem = new ToolStripMenuItem();
            var exitToolStripMenuItem = new ToolStripMenuItem();
            convertDataButton = new Button();
            var helpToolStripMenuItem = new ToolStripMenuItem();
            var aboutToolStripMenuItem = new ToolStripMenuItem();
            var progressStrip = new StatusStrip();
            var sourceLabel = new Label();
            var destinationLabel = new Label();
            label1 = new Label();
            openDialog = new OpenFileDialog();
            progressStrip.SuspendLayout();
            mainMenuStrip.SuspendLayout();
            SuspendLayout();
            fileToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            exitToolStripMenuItem});
            fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            fileToolStripMenuItem.Size = new Size(35, 20);
            fileToolStripMenuItem.Text = "&File";
            exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            exitToolStripMenuItem.Size = new Size(103, 22);
            exitToolStripMenuItem.Text = "E&xit";
            exitToolStripMenuItem.Click += exitToolStripMenuItem_Click;
            helpToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            aboutToolStripMenuItem});
            helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            helpToolStripMenuItem.Size = new Size(40, 20);
            helpToolStripMenuItem.Text = "&Help";
            aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            aboutToolStripMenuItem.Size = new Size(114, 22);
            aboutToolStripMenuItem.Text = "&About";
            aboutToolStripMenuItem.Click += aboutToolStripMenuItem_Click;
            progressStrip.Items.AddRange(new ToolStripItem[] {
            statusLabel,
            progress,
            progressLabel});
            progressStrip.Location = new Point(0, 161);
            progressStrip.Name = "progressStrip";
            progressStrip.RenderMode = ToolStripRenderMode.ManagerRenderMode;
            progressStrip.Size = new Size(434, 22);
            progressStrip.SizingGrip = false;
            progressStrip.TabIndex = 15;
            statusLabel.DisplayStyle = ToolStripItemDisplayStyle.Text;
            statusLabel.Name = "statusLabel";
            statusLabel.Size = new Size(419, 17);
            statusLabel.Spring = true;
            statusLabel.Text = "Ready.";
            statusLabel.TextAlign = ContentAlignment.MiddleLeft;
            progress.Name = "progress";
            progress.Size = new Size(100, 16);
            progress.Visible = false;
            progressLabel.Name = "progressLabel";
            progressLabel.Size = new Size(27, 17);
            progressLabel.Text = "0 %";
            progressLabel.Visible = false;
            sourceLabel.AutoSize = true;
            sourceLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            sourceLabel.Location = new Point(12, 44);
            sourceLabel.Name = "sourceLabel";
            sourceLabel.Size = new Size(96, 13);
            sourceLabel.TabIndex = 7;
            sourceLabel.Text = "CYDEMEX Data File";
            destinationLabel.AutoSize = true;
            destinationLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            destinationLabel.Location = new Point(12, 70);
            destinationLabel.Name = "destinationLabel";
            destinationLabel.Size = new Size(114, 13);
            destinationLabel.TabIndex = 8;
            destinationLabel.Text = "Wincomp Data File";
            inputBrowseButton.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            inputBrowseButton.Location = new Point(347, 40);
            inputBrowseButton.Name = "inputBrowseButton";
            inputBrowseButton.Size = new Size(75, 23);
            inputBrowseButton.TabIndex = 1;
            inputBrowseButton.Text = "&Browse";
            inputBrowseButton.UseVisualStyleBackColor = true;
            inputBrowseButton.Click += inputBrowseButton_Click;
            inputFileTextBox.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            inputFileTextBox.Location = new Point(132, 41);
            inputFileTextBox.Name = "inputFileTextBox";
            inputFileTextBox.ReadOnly = true;
            inputFileTextBox.Size = new Size(209, 20);
            inputFileTextBox.TabIndex = 4;
            outputFileTextBox.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            outputFileTextBox.Location = new Point(132, 67);
            outputFileTextBox.Name = "outputFileTextBox";
            outputFileTextBox.ReadOnly = true;
            outputFileTextBox.Size = new Size(209, 20);
            outputFileTextBox.TabIndex = 2;
            mainMenuStrip.Items.AddRange(new ToolStripItem[] {
            fileToolStripMenuItem,
            helpToolStripMenuItem});
            mainMenuStrip.Location = new Point(0, 0);
            mainMenuStrip.Name = "mainMenuStrip";
            mainMenuStrip.Size = new Size(434, 24);
            mainMenuStrip.TabIndex = 0;
            mainMenuStrip.Text = "mainMenuStrip";
            convertDataButton.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            convertDataButton.Location = new Point(347, 103);
            convertDataButton.Name = "convertDataButton";
            convertDataButton.Size = new Size(75, 44);
            convertDataButton.TabIndex = 3;
            convertDataButton.Text = "&Convert Data";
            convertDataButton.UseVisualStyleBackColor = true;
            convertDataButton.Click += convertDatabaseButton_Click;
            label1.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right)));
            label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label1.Location = new Point(12, 109);
            label1.Name = "label1";
            label1.Size = new Size(323, 33);
            label1.TabIndex = 11;
            label1.Text = "NOTE:  The Wincomp Data File is a secured file that can not be used if the file is transferred to another computer.";
            openDialog.DefaultExt = "tke";
            openDialog.Filter = "CYDEMEX Data File (*.tke)|*.tke";
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(434, 183);
            Controls.Add(sourceLabel);
            Controls.Add(destinationLabel);
            Controls.Add(inputBrowseButton);
            Controls.Add(inputFileTextBox);
            Controls.Add(outputFileTextBox);
            Controls.Add(progressStrip);
            Controls.Add(label1);
            Controls.Add(convertDataButton);
            Controls.Add(mainMenuStrip);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Icon = ((Icon)(componentResourceManager.GetObject("$this.Icon")));
            MainMenuStrip = mainMenuStrip;
            MaximizeBox = false;
            Name = "EncryptorForm";
            SizeGripStyle = SizeGripStyle.Hide;
            StartPosition = FormStartPosition.CenterScreen;
            FormClosed += EncryptorForm_FormClosed;
            progressStrip.ResumeLayout(false);
            progressStrip.PerformLayout();
            mainMenuStrip.ResumeLayout(false);
            mainMenuStrip.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
