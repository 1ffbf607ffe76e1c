/*
 * Shows the SMS incidents that getClientSMSIncidents(true, false) returns, bound by description
 * and incidentGuid, and reloads them when the form loads and after each removal. Remove disables
 * the selected incident and stores it before the reload. Add opens frmNewSMS modally with this
 * form as its owner, and Close closes the form.
 */
using System;
using System.Windows.Forms;

namespace Voyager_Content_Manager
{
    /// <summary>
    /// Lists the enabled SMS types; Add... enables another through frmNewSMS, Remove disables the
    /// selected one.
    /// </summary>
    public class frmSMSManager : Form
    {
        // Read and set by frmNewSMS, which this form owns.
        public GlobalIncident[] smsIncidents;
        public ListBox listSMS;
        private Button btnAdd;
        private Button btnRemove;
        private Button btnClose;

        public frmSMSManager()
        {
            InitializeComponent();
        }

        private void frmSMSManager_Load(object sender, EventArgs e)
        {
            RefreshAll();
        }

        /// <summary>
        /// Assigns the array to smsIncidents as well as to the DataSource, so after each call the
        /// field and the list hold the same array.
        /// </summary>
        private void RefreshAll()
        {
            smsIncidents = GlobalIncident.getClientSMSIncidents(true, false);
            listSMS.DataSource = smsIncidents;
            listSMS.DisplayMember = "description";
            listSMS.ValueMember = "incidentGuid";
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            frmNewSMS f = new frmNewSMS();
            // ShowDialog blocks until frmNewSMS closes. A form shown modally is not disposed when
            // it closes, so Dispose is called here.
            f.ShowDialog(this);
            f.Dispose();
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when nothing is selected, including when the list is empty, and
            // then only the message is shown.
            if (listSMS.SelectedIndex > -1)
            {
                ((GlobalIncident)listSMS.SelectedItem).Disable();
                ((GlobalIncident)listSMS.SelectedItem).Update();
                // Reloads from the database so the list reflects the stored change.
                RefreshAll();
            }
            else
            {
                MessageBox.Show("Please select a SMS to remove.");
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void InitializeComponent()
        {
            this.listSMS = new System.Windows.Forms.ListBox();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnRemove = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // listSMS
            // 
            this.listSMS.FormattingEnabled = true;
            this.listSMS.Location = new System.Drawing.Point(9, 9);
            this.listSMS.Name = "listSMS";
            this.listSMS.Size = new System.Drawing.Size(289, 225);
            this.listSMS.TabIndex = 0;
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(9, 244);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(75, 23);
            this.btnAdd.TabIndex = 1;
            this.btnAdd.Text = "Add...";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnRemove
            // 
            this.btnRemove.Location = new System.Drawing.Point(90, 244);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(75, 23);
            this.btnRemove.TabIndex = 2;
            this.btnRemove.Text = "Remove";
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(223, 244);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 3;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // frmSMSManager
            // 
            this.ClientSize = new System.Drawing.Size(307, 276);
            this.Controls.Add(this.listSMS);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnRemove);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmSMSManager";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SMS Manager";
            this.Load += new System.EventHandler(this.frmSMSManager_Load);
            this.ResumeLayout(false);
        }
    }
}
