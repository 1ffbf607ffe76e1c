/*
 * Fetches the example document list when the form loads and reports the outcome in lblStatus.
 * Close is the only action.
 */
using System;
using System.Net;
using System.Windows.Forms;

namespace Voyager_Content_Manager
{
    /// <summary>
    /// Downloads ExampleDocuments.xml from the address in mwdp.ini (section LiveUpdate, key URL)
    /// to the user's application data folder, where frmAddDocument reads it, and says what
    /// happened.
    /// </summary>
    public class frmLiveUpdate : Form
    {
        private Label lblStatus;
        private Button btnClose;

        public frmLiveUpdate()
        {
            InitializeComponent();
        }

        private void frmLiveUpdate_Load(object sender, EventArgs e)
        {
            IniFile iniFile = new IniFile(@"C:\Program Files\Galvano\VCM4\mwdp.ini");
            string url = iniFile.IniReadValue("LiveUpdate", "URL");
            // With no URL value, nothing is downloaded and the label says where the value is set.
            if (url.Length == 0)
            {
                lblStatus.Text = "No Live Update address is set (mwdp.ini, section LiveUpdate, key URL).";
                return;
            }
            // UserAppDataPath is built from the company, product and version names, so another
            // version reads another folder.
            string target = Application.UserAppDataPath + "\\ExampleDocuments.xml";
            try
            {
                // Any exception from the download, such as a bad address or a failed write, is
                // caught and shown instead of ending the load.
                using (WebClient client = new WebClient())
                {
                    client.DownloadFile(url, target);
                }
                lblStatus.Text = "The example documents were updated from " + url + ".";
            }
            catch (Exception ex)
            {
                lblStatus.Text = "Live Update failed: " + ex.Message;
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void InitializeComponent()
        {
            this.lblStatus = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblStatus
            // 
            this.lblStatus.Location = new System.Drawing.Point(9, 9);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(380, 60);
            this.lblStatus.Text = "Updating the example documents...";
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(314, 75);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 0;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // frmLiveUpdate
            // 
            this.ClientSize = new System.Drawing.Size(398, 107);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmLiveUpdate";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Live Update";
            this.Load += new System.EventHandler(this.frmLiveUpdate_Load);
            this.ResumeLayout(false);
        }
    }
}
