/*
 * Shows a borderless, always-on-top box that downloads update files as soon as it appears and then
 * closes itself. The Shown event starts a background worker. Its DoWork reads an XML listing of
 * file names and downloads each one into an update folder under the application's start directory.
 * An exception there ends the work and reaches RunWorkerCompleted, which shows it in a message box
 * before the form closes; files written before the failure remain.
 */
namespace TELDAFEN.CarDiagnosticCenter.UI.Formulare
{
    using ComponentFactory.Krypton.Toolkit;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.IO;
    using System.Net;
    using System.Windows.Forms;
    using System.Xml;

    public class UpdateDialog : KryptonForm
    {
        private IContainer components;
        private Label reportLabel;
        private BackgroundWorker backgroundWorker1;

        public UpdateDialog()
        {
            this.InitializeComponent();
        }

        private void UpdateDialog_Shown(object sender, EventArgs e)
        {
            // Starting here rather than in the constructor means the work begins only once the
            // form is visible.
            this.backgroundWorker1.RunWorkerAsync(this);
        }

        private void UpdateDialog_Paint(object sender, PaintEventArgs e)
        {
            // The form has no border, so this gradient and dark blue frame are its only outline.
            // The rectangle is one pixel smaller than the form so that the right and bottom edges
            // of the frame are drawn inside it.
            Rectangle rect = new Rectangle(0, 0, base.Size.Width - 1, base.Size.Height - 1);
            e.Graphics.FillRectangle(new LinearGradientBrush(rect, Color.FromArgb(214, 0xe2, 0xf7), Color.FromArgb(0x7b, 0xa5, 0xde), 90f), rect);
            e.Graphics.DrawRectangle(new Pen(Color.DarkBlue), rect);
        }

        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            HttpWebRequest probe = (HttpWebRequest)WebRequest.Create("http://updates.example/version.php");
            HttpWebResponse probeResponse = (HttpWebResponse)probe.GetResponse();
            XmlReaderSettings settings = new XmlReaderSettings();
            // Fragment conformance lets the reader accept a response that is not a single-rooted
            // XML document.
            settings.ConformanceLevel = ConformanceLevel.Fragment;
            settings.IgnoreWhitespace = true;
            settings.IgnoreComments = true;
            XmlReader reader = XmlReader.Create(probeResponse.GetResponseStream(), settings);
            List<string> files = new List<string>();
            while (reader.Read())
            {
                if (reader.NodeType != XmlNodeType.Element)
                {
                    continue;
                }
                if (reader.Name == "FileList")
                {
                    string value = string.Empty;
                    // From the FileList element on, each element's text is read and stored. The
                    // loop stops at the first empty value or when the reader is no longer on an
                    // element.
                    while ((reader.NodeType == XmlNodeType.Element) && ((value = reader.ReadElementString()).Length > 0))
                    {
                        files.Add(value);
                    }
                }
            }
            probeResponse.Close();
            string updateDir = Path.GetFullPath(Path.Combine(Application.StartupPath, "update"));
            foreach (string file in files)
            {
                string sfile = Path.GetFullPath(Path.Combine(Application.StartupPath, "update\\" + file));
                // Names that resolve outside the update folder are skipped; for example "..\x.dll"
                // resolves into the start directory itself and fails this prefix test. The added
                // separator keeps a sibling folder such as "update2" from matching.
                if (!sfile.StartsWith(updateDir + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }
                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(string.Format("http://updates.example/pub/CDC2009/{0}", file));
                HttpWebResponse resp = (HttpWebResponse)req.GetResponse();
                // The old file is removed first because FileMode.CreateNew throws when the target
                // already exists.
                if (File.Exists(sfile))
                {
                    File.Delete(sfile);
                }
                if (!Directory.Exists(Path.GetDirectoryName(sfile)))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(sfile));
                }
                FileStream writeStream = new FileStream(sfile, FileMode.CreateNew, FileAccess.Write);
                Stream respStream = resp.GetResponseStream();
                // Copies the response one byte at a time until ReadByte returns -1 at the end of
                // the stream.
                while (true)
                {
                    int data = respStream.ReadByte();
                    if (data == -1)
                    {
                        break;
                    }
                    writeStream.WriteByte((byte)data);
                }
                writeStream.Close();
                resp.Close();
            }
        }

        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Exceptions thrown in DoWork arrive here through e.Error rather than being raised on
            // the worker thread.
            if (e.Error != null)
            {
                MessageBox.Show(this, e.Error.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            base.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.reportLabel = new Label();
            this.backgroundWorker1 = new BackgroundWorker();
            base.SuspendLayout();
            this.reportLabel.BackColor = Color.Transparent;
            this.reportLabel.Font = new Font("Tahoma", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.reportLabel.ForeColor = Color.Navy;
            this.reportLabel.Location = new Point(12, 9);
            this.reportLabel.Name = "reportLabel";
            this.reportLabel.Size = new Size(0x137, 0x33);
            this.reportLabel.TabIndex = 1;
            this.reportLabel.Text = "Download files...";
            this.reportLabel.TextAlign = ContentAlignment.MiddleCenter;
            this.backgroundWorker1.DoWork += new DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x14f, 0x45);
            base.Controls.Add(this.reportLabel);
            base.FormBorderStyle = FormBorderStyle.None;
            base.Name = "UpdateDialog";
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "UpdateDialog";
            base.TopMost = true;
            this.Paint += new PaintEventHandler(this.UpdateDialog_Paint);
            this.Shown += new EventHandler(this.UpdateDialog_Shown);
            base.ResumeLayout(false);
        }
    }
}
