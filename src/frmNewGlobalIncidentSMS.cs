/*
 * Requires a trimmed name, then creates an SMS record through GlobalIncident.Create, with the
 * message text as details and no template file name or group code, and closes.
 */
using System;
using System.Windows.Forms;

namespace Voyager_Content_Manager
{
    /// <summary>
    /// Defines a new SMS type: its name (description) and message text (details). It is stored
    /// hidden, to be enabled through frmNewSMS.
    /// </summary>
    public class frmNewGlobalIncidentSMS : Form
    {
        private Label label1;
        private Label label2;
        private TextBox txtDescription;
        private TextBox txtDetails;
        private Button btnOK;
        private Button btnCancel;

        public frmNewGlobalIncidentSMS()
        {
            InitializeComponent();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (txtDescription.Text.Trim().Length == 0)
            {
                MessageBox.Show("Please enter a name for the SMS.");
                return;
            }
            // The message is passed as typed, untrimmed and possibly empty. The name can have at
            // most 100 characters, the text box's MaxLength.
            GlobalIncident.Create("SMS", txtDescription.Text.Trim(), txtDetails.Text, "", "");
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.txtDetails = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 12);
            this.label1.Name = "label1";
            this.label1.Text = "Name :";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(9, 38);
            this.label2.Name = "label2";
            this.label2.Text = "Message :";
            // 
            // txtDescription
            // 
            this.txtDescription.Location = new System.Drawing.Point(75, 9);
            this.txtDescription.MaxLength = 100;
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new System.Drawing.Size(230, 20);
            this.txtDescription.TabIndex = 0;
            // 
            // txtDetails
            // 
            this.txtDetails.Location = new System.Drawing.Point(75, 35);
            this.txtDetails.Multiline = true;
            this.txtDetails.Name = "txtDetails";
            this.txtDetails.Size = new System.Drawing.Size(230, 100);
            this.txtDetails.TabIndex = 1;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(149, 143);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(230, 143);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmNewGlobalIncidentSMS
            // 
            this.ClientSize = new System.Drawing.Size(314, 175);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtDescription);
            this.Controls.Add(this.txtDetails);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmNewGlobalIncidentSMS";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "New SMS";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
