/*
 * Checks the description, group and template, then creates the document in one transaction.
 * GlobalIncident.Create makes a DOC record that carries the template's FileName and a group code,
 * and a DOCUMENTTEXT row is linked to it by the returned GUID. Any exception rolls back, shows the
 * message and keeps the dialog open.
 */
using System;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;

namespace Voyager_Content_Manager
{
    /// <summary>
    /// Defines a new document: its description, document group and template. It is stored hidden,
    /// with empty pages, to be enabled through frmAddDocument.
    /// </summary>
    public class frmNewGlobalIncidentDocument : Form
    {
        private Label label1;
        private Label label2;
        private Label label3;
        private TextBox txtDescription;
        private ComboBox lstEdSect;
        private ComboBox lstTemplate;
        private Button btnOK;
        private Button btnCancel;

        public frmNewGlobalIncidentDocument()
        {
            InitializeComponent();
            // The items are DocumentTemplate objects, so the SelectedItem cast in btnOK_Click
            // holds.
            lstTemplate.Items.AddRange(DocumentTemplate.getDocumentTemplates());
            lstEdSect.SelectedIndex = 0;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (txtDescription.Text.Trim().Length == 0)
            {
                MessageBox.Show("Please enter a description.");
                return;
            }
            // Index 0 is "Select Group...", so the index is the group's number, as in frmAddDocument.
            if (lstEdSect.SelectedIndex < 1)
            {
                MessageBox.Show("Please select a document group.");
                return;
            }
            // SelectedIndex is -1 while no template has been chosen.
            if (lstTemplate.SelectedIndex < 0)
            {
                MessageBox.Show("Please select a template.");
                return;
            }
            string fileName = ((DocumentTemplate)lstTemplate.SelectedItem).FileName;

            MWDatabaseConnection.beginTransaction();
            try
            {
                // The group code is DOC0 plus the list index: Judgments, at index 4, gives DOC04,
                // and Other, at index 7, gives DOC07.
                string incidentGuid = GlobalIncident.Create("DOC", txtDescription.Text.Trim(), "", fileName,
                                                            "DOC0" + Convert.ToString(lstEdSect.SelectedIndex));
                FbParameter[] parameters = new FbParameter[2];
                // Format B gives the GUID in braces with hyphens, and ToUpper makes its hex digits
                // uppercase.
                parameters[0] = new FbParameter("@documentTextGuid", Guid.NewGuid().ToString("B").ToUpper());
                parameters[1] = new FbParameter("@incidentGuid", incidentGuid);
                // The new row has LETTERHEAD_SOURCE NONE and SINGLELANGUAGE N, so the document
                // starts with no letterhead and with both languages.
                MWDatabaseConnection.executeSQL(@"
                    INSERT INTO DOCUMENTTEXT (DOCUMENTTEXTGUID, INCIDENTGUID, LETTERHEAD_SOURCE, SINGLELANGUAGE)
                        VALUES (@documentTextGuid, @incidentGuid, 'NONE', 'N')", parameters);
                MWDatabaseConnection.Commit();
            }
            catch (Exception ex)
            {
                MWDatabaseConnection.Rollback();
                MessageBox.Show("The document could not be stored: " + ex.Message);
                return;
            }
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
            this.label3 = new System.Windows.Forms.Label();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.lstEdSect = new System.Windows.Forms.ComboBox();
            this.lstTemplate = new System.Windows.Forms.ComboBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 12);
            this.label1.Name = "label1";
            this.label1.Text = "Description :";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(9, 39);
            this.label2.Name = "label2";
            this.label2.Text = "Document Group :";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(9, 66);
            this.label3.Name = "label3";
            this.label3.Text = "Template :";
            // 
            // txtDescription
            // 
            this.txtDescription.Location = new System.Drawing.Point(120, 9);
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new System.Drawing.Size(290, 20);
            this.txtDescription.TabIndex = 0;
            // 
            // lstEdSect
            // 
            this.lstEdSect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lstEdSect.Items.AddRange(new object[] {
            "Select Group...",
            "Letters",
            "Final Demands",
            "Summonses",
            "Judgments",
            "Warrants",
            "Notices",
            "Other"});
            this.lstEdSect.Location = new System.Drawing.Point(120, 36);
            this.lstEdSect.Name = "lstEdSect";
            this.lstEdSect.Size = new System.Drawing.Size(290, 21);
            this.lstEdSect.TabIndex = 1;
            // 
            // lstTemplate
            // 
            this.lstTemplate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lstTemplate.Location = new System.Drawing.Point(120, 63);
            this.lstTemplate.Name = "lstTemplate";
            this.lstTemplate.Size = new System.Drawing.Size(290, 21);
            this.lstTemplate.TabIndex = 2;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(254, 95);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(335, 95);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmNewGlobalIncidentDocument
            // 
            this.ClientSize = new System.Drawing.Size(419, 127);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtDescription);
            this.Controls.Add(this.lstEdSect);
            this.Controls.Add(this.lstTemplate);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmNewGlobalIncidentDocument";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "New Document";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
