/*
 * A dialog that fills a list with the document templates when it is built, and closes with
 * DialogResult OK or Cancel from its two buttons.
 */
using System;
using System.Windows.Forms;

namespace Voyager_Content_Manager
{
    /// <summary>
    /// Lists the document templates; OK and Cancel close it.
    /// </summary>
    public class frmSelectTemplate : Form
    {
        private ListBox lstTemplates;
        private Button btnOK;
        private Button btnCancel;

        public frmSelectTemplate()
        {
            InitializeComponent();
            // Runs after InitializeComponent because the list box does not exist before that; each
            // template is shown through its ToString.
            lstTemplates.Items.AddRange(DocumentTemplate.getDocumentTemplates());
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void InitializeComponent()
        {
            this.lstTemplates = new System.Windows.Forms.ListBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lstTemplates
            // 
            this.lstTemplates.Location = new System.Drawing.Point(9, 9);
            this.lstTemplates.Name = "lstTemplates";
            this.lstTemplates.Size = new System.Drawing.Size(340, 160);
            this.lstTemplates.TabIndex = 0;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(193, 176);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(274, 176);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmSelectTemplate
            // 
            this.ClientSize = new System.Drawing.Size(358, 208);
            this.Controls.Add(this.lstTemplates);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmSelectTemplate";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Select Template";
            this.ResumeLayout(false);
        }
    }
}
