/*
 * Lists client SMS incidents from GlobalIncident.getClientSMSIncidents(false, true) and lets the
 * user pick one to enable. OK or a double-click enables and updates the chosen incident. It then
 * rebinds the owning frmSMSManager's list to a fresh getClientSMSIncidents(true, false) result and
 * selects the same incident there by incidentGuid. The form must be shown with an frmSMSManager as
 * Owner, because OK casts Owner to that type.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data.OleDb;

namespace Voyager_Content_Manager
{
	public class frmNewSMS : Form
	{
		private GroupBox groupBox1;
		private ListBox listSMS;
		private Button btnOK;
		private Button btnCancel;
		private Button btnRefresh;
		private Button btnNew;
		/// <summary>
		/// The initializer queries once when the form is built, and RefreshAll queries again on
		/// Load and replaces this array.
		/// </summary>
		private GlobalIncident[] smslist = GlobalIncident.getClientSMSIncidents(false, true);

		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Constructor
		/// </summary>
		public frmNewSMS()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Event method for form load event.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void frmNewSMS_Load(object sender, EventArgs e)
		{
			RefreshAll();
		}

		/// <summary>
		/// Method to populate the ListBox with the current data.
		/// </summary>
		private void RefreshAll()
		{
			smslist = GlobalIncident.getClientSMSIncidents(false, true);
			// Binding a new array resets the list; rows show each item's description and use
			// incidentGuid as the value.
			listSMS.DataSource = smslist;
			listSMS.DisplayMember = "description";
			listSMS.ValueMember = "incidentGuid";
			listSMS.Refresh();
		}

		/// <summary>
		/// Event method for OK button.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnOK_Click(object sender, EventArgs e)
		{
			// SelectedIndex is -1 when nothing is chosen, including when the list is empty, so the
			// user gets a prompt instead.
			if (listSMS.SelectedIndex > -1)
			{
				((GlobalIncident)listSMS.SelectedItem).Enable();
				((GlobalIncident)listSMS.SelectedItem).Update();
				((frmSMSManager)Owner).smsIncidents = GlobalIncident.getClientSMSIncidents(true, false);
				((frmSMSManager)Owner).listSMS.DataSource = ((frmSMSManager)Owner).smsIncidents;
				((frmSMSManager)Owner).listSMS.DisplayMember = "description";
				((frmSMSManager)Owner).listSMS.ValueMember = "incidentGuid";

				// pos follows the row index in the owner's rebound list. The loop does not break,
				// so if several rows share the guid the last one ends up selected; with no match
				// the owner keeps the selection that binding gave it.
				int pos = 0;
				foreach (GlobalIncident smsIncident in ((frmSMSManager)Owner).listSMS.Items)
				{
					if (smsIncident.incidentGuid == ((GlobalIncident)listSMS.SelectedItem).incidentGuid)
					{
						((frmSMSManager)Owner).listSMS.SelectedIndex = pos;
					}
					pos++;
				}
				this.Close();
			}
			else
			{
				MessageBox.Show("Please select a SMS to add.");
			}
		}

		/// <summary>
		/// Event method for Cancel button.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnCancel_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Event method for list box double click event.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void listSMS_DoubleClick(object sender, EventArgs e)
		{
			// Shares the OK path, so double-clicking with nothing selected shows the same prompt.
			btnOK_Click(sender, e);
		}

		/// <summary>
		/// Event method for refresh button to call the populate method.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnRefresh_Click(object sender, EventArgs e)
		{
			RefreshAll();
		}

		/// <summary>
		/// Event method for new button.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnNew_Click(object sender, EventArgs e)
		{
			// Opened modally with this form as owner and disposed once closed; this list is not
			// re-queried afterwards, so a new entry shows only after Refresh.
			frmNewGlobalIncidentSMS f = new frmNewGlobalIncidentSMS();
			f.ShowDialog(this);
			f.Dispose();
		}

		/// <summary>
		/// Method to clean up any resources being used.
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}

    private void InitializeComponent() {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmNewSMS));
      this.groupBox1 = new System.Windows.Forms.GroupBox();
      this.listSMS = new System.Windows.Forms.ListBox();
      this.btnOK = new System.Windows.Forms.Button();
      this.btnCancel = new System.Windows.Forms.Button();
      this.btnNew = new System.Windows.Forms.Button();
      this.btnRefresh = new System.Windows.Forms.Button();
      this.groupBox1.SuspendLayout();
      this.SuspendLayout();
      // 
      // groupBox1
      // 
      this.groupBox1.Controls.Add(this.btnRefresh);
      this.groupBox1.Controls.Add(this.btnNew);
      this.groupBox1.Controls.Add(this.listSMS);
      this.groupBox1.Location = new System.Drawing.Point(7, 2);
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.Size = new System.Drawing.Size(306, 272);
      this.groupBox1.TabIndex = 0;
      this.groupBox1.TabStop = false;
      this.groupBox1.Text = "Select Pre-Defined SMS Name";
      // 
      // listSMS
      // 
      this.listSMS.FormattingEnabled = true;
      this.listSMS.Location = new System.Drawing.Point(9, 16);
      this.listSMS.Name = "listSMS";
      this.listSMS.Size = new System.Drawing.Size(289, 225);
      this.listSMS.TabIndex = 0;
      this.listSMS.DoubleClick += new System.EventHandler(this.listSMS_DoubleClick);
      // 
      // btnOK
      // 
      this.btnOK.Location = new System.Drawing.Point(163, 282);
      this.btnOK.Name = "btnOK";
      this.btnOK.Size = new System.Drawing.Size(75, 23);
      this.btnOK.TabIndex = 1;
      this.btnOK.Text = "OK";
      this.btnOK.UseVisualStyleBackColor = true;
      this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
      // 
      // btnCancel
      // 
      this.btnCancel.Location = new System.Drawing.Point(239, 282);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(75, 23);
      this.btnCancel.TabIndex = 2;
      this.btnCancel.Text = "Cancel";
      this.btnCancel.UseVisualStyleBackColor = true;
      this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
      // 
      // btnNew
      // 
      this.btnNew.Location = new System.Drawing.Point(242, 244);
      this.btnNew.Name = "btnNew";
      this.btnNew.Size = new System.Drawing.Size(58, 23);
      this.btnNew.TabIndex = 1;
      this.btnNew.Text = "New...";
      this.btnNew.UseVisualStyleBackColor = true;
      this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
      // 
      // btnRefresh
      // 
      this.btnRefresh.Location = new System.Drawing.Point(183, 244);
      this.btnRefresh.Name = "btnRefresh";
      this.btnRefresh.Size = new System.Drawing.Size(59, 23);
      this.btnRefresh.TabIndex = 2;
      this.btnRefresh.Text = "Refresh";
      this.btnRefresh.UseVisualStyleBackColor = true;
      this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
      // 
      // frmNewSMS
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(319, 309);
      this.Controls.Add(this.btnCancel);
      this.Controls.Add(this.btnOK);
      this.Controls.Add(this.groupBox1);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.Name = "frmNewSMS";
      this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "Enable/Add SMS";
      this.Load += new System.EventHandler(this.frmNewSMS_Load);
      this.groupBox1.ResumeLayout(false);
      this.ResumeLayout(false);

    }
	}
}
