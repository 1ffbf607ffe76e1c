namespace Voyager_Content_Manager
{
    partial class frmAddDocument
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAddDocument));
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("Blank Document");
            System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("From Example", -2, -2);
            System.Windows.Forms.TreeNode treeNode3 = new System.Windows.Forms.TreeNode("From Existing Document", -2, -2);
            this.imageListCreateFrom = new System.Windows.Forms.ImageList(this.components);
            this.lstDocumentName = new System.Windows.Forms.ComboBox();
            this.lstEdSect = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnAccept = new System.Windows.Forms.Button();
            this.comboBoxLetterhead = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.btnUpdate = new System.Windows.Forms.Button();
            this.treeViewNewDoc = new System.Windows.Forms.TreeView();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.richTextPreviewDoc = new System.Windows.Forms.RichTextBox();
            this.lblPageNumber = new System.Windows.Forms.Label();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnPrevious = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.comboBoxLanguage = new System.Windows.Forms.ComboBox();
            this.btnNew = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageListCreateFrom
            // 
            this.imageListCreateFrom.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListCreateFrom.ImageStream")));
            this.imageListCreateFrom.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListCreateFrom.Images.SetKeyName(0, "folderImg.bmp");
            this.imageListCreateFrom.Images.SetKeyName(1, "fileImg.bmp");
            // 
            // lstDocumentName
            // 
            this.lstDocumentName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lstDocumentName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lstDocumentName.FormattingEnabled = true;
            this.lstDocumentName.Location = new System.Drawing.Point(136, 52);
            this.lstDocumentName.Name = "lstDocumentName";
            this.lstDocumentName.Size = new System.Drawing.Size(518, 21);
            this.lstDocumentName.TabIndex = 5;
            // 
            // lstEdSect
            // 
            this.lstEdSect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lstEdSect.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lstEdSect.FormattingEnabled = true;
            this.lstEdSect.Items.AddRange(new object[] {
            "Select Group...",
            "Letters",
            "Final Demands",
            "Summonses",
            "Judgments",
            "Warrants",
            "Notices",
            "Other"});
            this.lstEdSect.Location = new System.Drawing.Point(136, 27);
            this.lstEdSect.Name = "lstEdSect";
            this.lstEdSect.Size = new System.Drawing.Size(518, 21);
            this.lstEdSect.TabIndex = 6;
            this.lstEdSect.SelectedIndexChanged += new System.EventHandler(this.lstEdSect_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(9, 32);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(130, 13);
            this.label1.TabIndex = 7;
            this.label1.Text = "Select a Document Type :";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(9, 57);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(133, 13);
            this.label2.TabIndex = 8;
            this.label2.Text = "Select a Document Name :";
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.btnAccept);
            this.panel1.Location = new System.Drawing.Point(7, 518);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(794, 36);
            this.panel1.TabIndex = 14;
            this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
            // 
            // btnCancel
            // 
            this.btnCancel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.Location = new System.Drawing.Point(662, 6);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(123, 23);
            this.btnCancel.TabIndex = 15;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnAccept
            // 
            this.btnAccept.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAccept.Location = new System.Drawing.Point(533, 6);
            this.btnAccept.Name = "btnAccept";
            this.btnAccept.Size = new System.Drawing.Size(123, 23);
            this.btnAccept.TabIndex = 14;
            this.btnAccept.Text = "Save";
            this.btnAccept.UseVisualStyleBackColor = true;
            this.btnAccept.Click += new System.EventHandler(this.btnAccept_Click);
            // 
            // comboBoxLetterhead
            // 
            this.comboBoxLetterhead.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLetterhead.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxLetterhead.FormattingEnabled = true;
            this.comboBoxLetterhead.Items.AddRange(new object[] {
            "No Letterhead",
            "Default Letterhead",
            "Plaintiff Letterhead"});
            this.comboBoxLetterhead.Location = new System.Drawing.Point(136, 77);
            this.comboBoxLetterhead.Name = "comboBoxLetterhead";
            this.comboBoxLetterhead.Size = new System.Drawing.Size(224, 21);
            this.comboBoxLetterhead.TabIndex = 10;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(9, 82);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(103, 13);
            this.label3.TabIndex = 9;
            this.label3.Text = "Letterhead Source :";
            // 
            // btnUpdate
            // 
            this.btnUpdate.Location = new System.Drawing.Point(660, 27);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(142, 23);
            this.btnUpdate.TabIndex = 18;
            this.btnUpdate.Text = "Live Update";
            this.btnUpdate.UseVisualStyleBackColor = true;
            this.btnUpdate.Click += new System.EventHandler(this.button1_Click);
            // 
            // treeViewNewDoc
            // 
            this.treeViewNewDoc.FullRowSelect = true;
            this.treeViewNewDoc.HideSelection = false;
            this.treeViewNewDoc.ImageIndex = 0;
            this.treeViewNewDoc.ImageList = this.imageListCreateFrom;
            this.treeViewNewDoc.Location = new System.Drawing.Point(7, 295);
            this.treeViewNewDoc.Name = "treeViewNewDoc";
            treeNode1.Checked = true;
            treeNode1.ImageIndex = 1;
            treeNode1.Name = "NodeBlank";
            treeNode1.SelectedImageKey = "fileImg.bmp";
            treeNode1.Text = "Blank Document";
            treeNode1.ToolTipText = "Creates the new document as a blank document.";
            treeNode2.ImageIndex = -2;
            treeNode2.Name = "NodeFromExample";
            treeNode2.SelectedImageIndex = -2;
            treeNode2.Text = "From Example";
            treeNode2.ToolTipText = "Creates the new document based on a selected example document.";
            treeNode3.ImageIndex = -2;
            treeNode3.Name = "NodeFromExistingDoc";
            treeNode3.SelectedImageIndex = -2;
            treeNode3.Text = "From Existing Document";
            treeNode3.ToolTipText = "Creates the new document based on an existing document.";
            this.treeViewNewDoc.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode1,
            treeNode2,
            treeNode3});
            this.treeViewNewDoc.SelectedImageIndex = 0;
            this.treeViewNewDoc.ShowNodeToolTips = true;
            this.treeViewNewDoc.Size = new System.Drawing.Size(196, 217);
            this.treeViewNewDoc.TabIndex = 19;
            this.treeViewNewDoc.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewNewDoc_AfterSelect);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(7, 279);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(81, 13);
            this.label4.TabIndex = 20;
            this.label4.Text = "New Document";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(210, 279);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(45, 13);
            this.label5.TabIndex = 22;
            this.label5.Text = "Preview";
            // 
            // richTextPreviewDoc
            // 
            this.richTextPreviewDoc.BackColor = System.Drawing.Color.White;
            this.richTextPreviewDoc.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextPreviewDoc.Location = new System.Drawing.Point(209, 295);
            this.richTextPreviewDoc.Name = "richTextPreviewDoc";
            this.richTextPreviewDoc.ReadOnly = true;
            this.richTextPreviewDoc.Size = new System.Drawing.Size(592, 217);
            this.richTextPreviewDoc.TabIndex = 23;
            this.richTextPreviewDoc.Text = "";
            // 
            // lblPageNumber
            // 
            this.lblPageNumber.AutoSize = true;
            this.lblPageNumber.Location = new System.Drawing.Point(630, 273);
            this.lblPageNumber.Name = "lblPageNumber";
            this.lblPageNumber.Size = new System.Drawing.Size(62, 13);
            this.lblPageNumber.TabIndex = 24;
            this.lblPageNumber.Text = "Page 1 of 6";
            // 
            // btnNext
            // 
            this.btnNext.Enabled = false;
            this.btnNext.FlatAppearance.BorderColor = System.Drawing.Color.DimGray;
            this.btnNext.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnNext.Location = new System.Drawing.Point(698, 269);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(103, 22);
            this.btnNext.TabIndex = 25;
            this.btnNext.Text = "Next Page";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnPrevious
            // 
            this.btnPrevious.Enabled = false;
            this.btnPrevious.FlatAppearance.BorderColor = System.Drawing.Color.DimGray;
            this.btnPrevious.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnPrevious.Location = new System.Drawing.Point(521, 268);
            this.btnPrevious.Name = "btnPrevious";
            this.btnPrevious.Size = new System.Drawing.Size(103, 22);
            this.btnPrevious.TabIndex = 26;
            this.btnPrevious.Text = "Previous Page";
            this.btnPrevious.UseVisualStyleBackColor = true;
            this.btnPrevious.Click += new System.EventHandler(this.btnPrevious_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(383, 82);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(61, 13);
            this.label6.TabIndex = 27;
            this.label6.Text = "Language :";
            // 
            // comboBoxLanguage
            // 
            this.comboBoxLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLanguage.FormattingEnabled = true;
            this.comboBoxLanguage.Items.AddRange(new object[] {
            "English Only",
            "English & Afrikaans"});
            this.comboBoxLanguage.Location = new System.Drawing.Point(450, 77);
            this.comboBoxLanguage.Name = "comboBoxLanguage";
            this.comboBoxLanguage.Size = new System.Drawing.Size(204, 21);
            this.comboBoxLanguage.TabIndex = 28;
            // 
            // btnNew
            // 
            this.btnNew.Location = new System.Drawing.Point(661, 52);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(80, 23);
            this.btnNew.TabIndex = 29;
            this.btnNew.Text = "New...";
            this.btnNew.UseVisualStyleBackColor = true;
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // frmAddDocument
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(808, 561);
            this.Controls.Add(this.btnNew);
            this.Controls.Add(this.comboBoxLanguage);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.comboBoxLetterhead);
            this.Controls.Add(this.btnUpdate);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.btnPrevious);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.lstDocumentName);
            this.Controls.Add(this.lblPageNumber);
            this.Controls.Add(this.lstEdSect);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.richTextPreviewDoc);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.treeViewNewDoc);
            this.Controls.Add(this.panel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmAddDocument";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Enable New Document";
            this.Load += new System.EventHandler(this.frmAddDocument_Load);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ImageList imageListCreateFrom;
        private System.Windows.Forms.ComboBox lstDocumentName;
        private System.Windows.Forms.ComboBox lstEdSect;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnAccept;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox comboBoxLetterhead;
        private System.Windows.Forms.Button btnUpdate;
        private System.Windows.Forms.TreeView treeViewNewDoc;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.RichTextBox richTextPreviewDoc;
        private System.Windows.Forms.Label lblPageNumber;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.Button btnPrevious;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox comboBoxLanguage;
        private System.Windows.Forms.Button btnNew;
    }
}
