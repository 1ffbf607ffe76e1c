/*
 * Loads ExampleDocuments.xml and builds a two-level tree: seven section nodes keyed DOC01 to
 * DOC07, each holding one child per matching ExampleDocument, keyed and labelled by its trimmed
 * Title. Selecting a child builds a GlobalIncident_DocumentExample from the node text, shows its
 * first page's RTF and works out the page count from the visibility flags. Previous and Next then
 * move currentPage through pages 1 to 6, swapping the RTF and the page label. An optional section
 * key and title passed to the constructor select a node after the tree is built, which loads its
 * preview through the same select handler.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Xml;
using System.Data.SqlClient;
using System.Data.OleDb;

namespace Voyager_Content_Manager
{
     public class frmPreviewExamples : Form
     {
          private Button btnPrevious;
          private Button btnNext;
          private Label lblPageNumber;
          private RichTextBox richTextPreviewDoc;
          private Label label5;
          private Label label4;
          private TreeView treeViewNewDoc;
          /// <summary>
          /// Replaced on each document selection; Load gives it an empty GlobalIncident_Document so
          /// it is never null before the first selection.
          /// </summary>
          private GlobalIncident_Document currentDocument;
          /// <summary>
          /// Ranges from 1 to 6 while a document is shown; the paging handlers read and step it.
          /// </summary>
          private int currentPage;
          private int numberOfPages;
          /// <summary>
          /// Required designer variable.
          /// </summary>
          private System.ComponentModel.IContainer components = null;
          /// <summary>
          /// Empty strings, as set by the parameterless constructor, mean no node is preselected on
          /// Load.
          /// </summary>
          private string initial_Example;
          private string initial_ExampleType;

          public frmPreviewExamples(string initialExampleType, string initialExampleName)
          {
               InitializeComponent();
               initial_Example = initialExampleName;
               initial_ExampleType = initialExampleType;
          }

          public frmPreviewExamples()
          {
               InitializeComponent();
               initial_Example = "";
               initial_ExampleType = "";
          }

          private void frmPreviewExamples_Load(object sender, EventArgs e)
          {
               currentDocument = new GlobalIncident_Document();
               try
               {
                    XmlDocument exampleXmlDoc = new XmlDocument();
                    // With no resolver the XmlDocument does not fetch external resources, such as
                    // a DTD, that the file references.
                    exampleXmlDoc.XmlResolver = null;
                    // A network-deployed (ClickOnce) install reads the file from the user's
                    // application data folder; otherwise the relative path resolves against the
                    // process's current directory.
                    if (System.Deployment.Application.ApplicationDeployment.IsNetworkDeployed)
                    {
                         exampleXmlDoc.Load(Application.UserAppDataPath + "\\ExampleDocuments.xml");
                    }
                    else
                    {
                         exampleXmlDoc.Load(".\\ExampleDocuments.xml");
                    }

                    XmlNodeList nodesXml;
                    // The XPath picks root children whose Section attribute is DOC01. The section
                    // node uses image index 0, and each child uses image index 1 with the trimmed
                    // Title as both key and text. Because of this, later lookups by key find a
                    // document by its title, and with duplicate titles they find the first one.
                    nodesXml = exampleXmlDoc.DocumentElement.SelectNodes("./ExampleDocument[@Section='DOC01']");
                    treeViewNewDoc.Nodes.Add("DOC01", "Letters", 0, 0);
                    foreach (XmlNode nodeXml in nodesXml)
                    {
                         treeViewNewDoc.Nodes["DOC01"].Nodes.Add(nodeXml.SelectSingleNode("./Title").InnerText.Trim(), nodeXml.SelectSingleNode("./Title").InnerText.Trim(), 1, 1);
                    }

                    // The same pattern repeats for each section, and the order of the Add calls
                    // sets the order shown. A missing file, bad XML or an entry without a Title
                    // throws into the empty catch, keeping whatever sections were already added.
                    nodesXml = exampleXmlDoc.DocumentElement.SelectNodes("./ExampleDocument[@Section='DOC02']");
                    treeViewNewDoc.Nodes.Add("DOC02", "Final Demands", 0, 0);
                    foreach (XmlNode nodeXml in nodesXml)
                    {
                         treeViewNewDoc.Nodes["DOC02"].Nodes.Add(nodeXml.SelectSingleNode("./Title").InnerText.Trim(), nodeXml.SelectSingleNode("./Title").InnerText.Trim(), 1, 1);
                    }

                    nodesXml = exampleXmlDoc.DocumentElement.SelectNodes("./ExampleDocument[@Section='DOC03']");
                    treeViewNewDoc.Nodes.Add("DOC03", "Summonses", 0, 0);
                    foreach (XmlNode nodeXml in nodesXml)
                    {
                         treeViewNewDoc.Nodes["DOC03"].Nodes.Add(nodeXml.SelectSingleNode("./Title").InnerText.Trim(), nodeXml.SelectSingleNode("./Title").InnerText.Trim(), 1, 1);
                    }
                    nodesXml = exampleXmlDoc.DocumentElement.SelectNodes("./ExampleDocument[@Section='DOC04']");
                    treeViewNewDoc.Nodes.Add("DOC04", "Judgments", 0, 0);
                    foreach (XmlNode nodeXml in nodesXml)
                    {
                         treeViewNewDoc.Nodes["DOC04"].Nodes.Add(nodeXml.SelectSingleNode("./Title").InnerText.Trim(), nodeXml.SelectSingleNode("./Title").InnerText.Trim(), 1, 1);
                    }
                    nodesXml = exampleXmlDoc.DocumentElement.SelectNodes("./ExampleDocument[@Section='DOC05']");
                    treeViewNewDoc.Nodes.Add("DOC05", "Warrants", 0, 0);
                    foreach (XmlNode nodeXml in nodesXml)
                    {
                         treeViewNewDoc.Nodes["DOC05"].Nodes.Add(nodeXml.SelectSingleNode("./Title").InnerText.Trim(), nodeXml.SelectSingleNode("./Title").InnerText.Trim(), 1, 1);
                    }
                    nodesXml = exampleXmlDoc.DocumentElement.SelectNodes("./ExampleDocument[@Section='DOC06']");
                    treeViewNewDoc.Nodes.Add("DOC06", "Notices", 0, 0);
                    foreach (XmlNode nodeXml in nodesXml)
                    {
                         treeViewNewDoc.Nodes["DOC06"].Nodes.Add(nodeXml.SelectSingleNode("./Title").InnerText.Trim(), nodeXml.SelectSingleNode("./Title").InnerText.Trim(), 1, 1);
                    }
                    nodesXml = exampleXmlDoc.DocumentElement.SelectNodes("./ExampleDocument[@Section='DOC07']");
                    treeViewNewDoc.Nodes.Add("DOC07", "Other", 0, 0);
                    foreach (XmlNode nodeXml in nodesXml)
                    {
                         treeViewNewDoc.Nodes["DOC07"].Nodes.Add(nodeXml.SelectSingleNode("./Title").InnerText.Trim(), nodeXml.SelectSingleNode("./Title").InnerText.Trim(), 1, 1);
                    }

               }
               catch
               {/*DEACTIVATES ERROR ON CATCH*/}
               // Runs after the try whether or not loading failed, so a partly built tree is still
               // shown expanded.
               treeViewNewDoc.ExpandAll();

               if (initial_ExampleType.Length > 0)
               {
                    // The ?. yields null when the section key is absent, and an unknown title also
                    // gives null, which leaves nothing selected. A match raises AfterSelect, which
                    // loads the preview.
                    treeViewNewDoc.SelectedNode = treeViewNewDoc.Nodes[initial_ExampleType]?.Nodes[initial_Example];
               }
          }

          private void treeViewNewDoc_AfterSelect(object sender, TreeViewEventArgs e)
          {
               // Level 0 nodes are section headers; selecting one leaves the previous preview and
               // page state unchanged.
               if (treeViewNewDoc.SelectedNode.Level == 1)
               {
                    currentDocument = new GlobalIncident_DocumentExample(treeViewNewDoc.SelectedNode.Text);
                    richTextPreviewDoc.Rtf = currentDocument.page1_E;
                    // Setting a different zoom first means the 0.75 assignment counts as a change
                    // and is applied again to the newly loaded content. The same pair follows each
                    // page change.
                    richTextPreviewDoc.ZoomFactor = 0.70F;
                    richTextPreviewDoc.ZoomFactor = 0.75F;
                    currentPage = 1;

                    // Later checks override earlier ones, so numberOfPages is the highest visible
                    // page. For example, with pages 1 and 3 visible and 2 hidden, it becomes 3. If
                    // no flag is set, it keeps its previous value.
                    if (currentDocument.page1_Visible == true) numberOfPages = 1;
                    if (currentDocument.page2_Visible == true) numberOfPages = 2;
                    if (currentDocument.page3_Visible == true) numberOfPages = 3;
                    if (currentDocument.page4_Visible == true) numberOfPages = 4;
                    if (currentDocument.page5_Visible == true) numberOfPages = 5;
                    if (currentDocument.page6_Visible == true) numberOfPages = 6;

                    btnPrevious.Enabled = false;
                    if (numberOfPages > 1)
                    {
                         btnNext.Enabled = true;
                    }
                    else
                    {
                         btnNext.Enabled = false;
                    }
                    lblPageNumber.Text = "Page " + currentPage.ToString() + " of " + numberOfPages.ToString();
               }
          }

          private void btnPrevious_Click(object sender, EventArgs e)
          {
               // Stepping back always leaves a page ahead, so Next is enabled without consulting
               // numberOfPages.
               btnNext.Enabled = true;
               // On page 1 nothing moves; only Previous is disabled.
               if (currentPage == 1)
               {
                    btnPrevious.Enabled = false;
               }
               // The checks run in ascending order so a decrement cannot trigger a later block.
               // For example, page 4 becomes 3 in its own block, and the checks for 5 and 6 then
               // fail.
               if (currentPage == 2)
               {
                    btnPrevious.Enabled = false;
                    currentPage = 1;
                    richTextPreviewDoc.Rtf = currentDocument.page1_E;
               }
               if (currentPage == 3)
               {
                    currentPage = 2;
                    richTextPreviewDoc.Rtf = currentDocument.page2_E;
               }
               if (currentPage == 4)
               {
                    currentPage = 3;
                    richTextPreviewDoc.Rtf = currentDocument.page3_E;
               }
               if (currentPage == 5)
               {
                    currentPage = 4;
                    richTextPreviewDoc.Rtf = currentDocument.page4_E;
               }
               if (currentPage == 6)
               {
                    currentPage = 5;
                    richTextPreviewDoc.Rtf = currentDocument.page5_E;
               }
               lblPageNumber.Text = "Page " + currentPage.ToString() + " of " + numberOfPages.ToString();
               richTextPreviewDoc.ZoomFactor = 0.70F;
               richTextPreviewDoc.ZoomFactor = 0.75F;
          }

          private void btnNext_Click(object sender, EventArgs e)
          {
               // The checks run in descending order so an increment cannot trigger a later block.
               // For example, page 2 becomes 3, and the check for 1 then fails; in ascending order
               // page 1 would cascade straight to 6.
               btnPrevious.Enabled = true;
               if (currentPage == 6)
               {
                    btnNext.Enabled = false;
               }
               // Page 6 is the last one, so moving there always disables Next. This step is
               // reached only if Next stayed enabled on page 4, which needs numberOfPages above 5.
               if (currentPage == 5)
               {
                    btnNext.Enabled = false;
                    currentPage = 6;
                    richTextPreviewDoc.Rtf = currentDocument.page6_E;
               }
               if (currentPage == 4)
               {
                    // After moving to page n+1, Next stays enabled only if numberOfPages exceeds
                    // n+1. For example, with 3 pages, moving from 2 to 3 tests 3 > 3, which is
                    // false, so Next is disabled.
                    if (numberOfPages > 5)
                    {
                         btnNext.Enabled = true;
                    }
                    else
                    {
                         btnNext.Enabled = false;
                    }
                    currentPage = 5;
                    richTextPreviewDoc.Rtf = currentDocument.page5_E;
               }
               if (currentPage == 3)
               {
                    if (numberOfPages > 4)
                    {
                         btnNext.Enabled = true;
                    }
                    else
                    {
                         btnNext.Enabled = false;
                    }
                    currentPage = 4;
                    richTextPreviewDoc.Rtf = currentDocument.page4_E;
               }
               if (currentPage == 2)
               {
                    if (numberOfPages > 3)
                    {
                         btnNext.Enabled = true;
                    }
                    else
                    {
                         btnNext.Enabled = false;
                    }
                    currentPage = 3;
                    richTextPreviewDoc.Rtf = currentDocument.page3_E;
               }
               if (currentPage == 1)
               {
                    if (numberOfPages > 2)
                    {
                         btnNext.Enabled = true;
                    }
                    else
                    {
                         btnNext.Enabled = false;
                    }
                    currentPage = 2;
                    richTextPreviewDoc.Rtf = currentDocument.page2_E;
               }
               lblPageNumber.Text = "Page " + currentPage.ToString() + " of " + numberOfPages.ToString();
               richTextPreviewDoc.ZoomFactor = 0.70F;
               richTextPreviewDoc.ZoomFactor = 0.75F;
          }

		    /// <summary>
		    /// Clean up any resources being used.
		    /// </summary>
		    protected override void Dispose( bool disposing )
		    {
			       // Owned components are released only on an explicit Dispose, not during
			       // finalization.
			       if( disposing )
			       {
				          if(components != null)
					         components.Dispose();
			       }
			       base.Dispose( disposing );
		    }

		    #region Windows Form Designer generated code
		    /// <summary>
		    /// Required method for Designer support - do not modify
		    /// the contents of this method with the code editor.
		    /// </summary>
		    private void InitializeComponent()
		    {
               this.btnPrevious = new System.Windows.Forms.Button();
               this.btnNext = new System.Windows.Forms.Button();
               this.lblPageNumber = new System.Windows.Forms.Label();
               this.richTextPreviewDoc = new System.Windows.Forms.RichTextBox();
               this.label5 = new System.Windows.Forms.Label();
               this.label4 = new System.Windows.Forms.Label();
               this.treeViewNewDoc = new System.Windows.Forms.TreeView();
               this.SuspendLayout();
               // 
               // btnPrevious
               // 
               this.btnPrevious.Enabled = false;
               this.btnPrevious.FlatAppearance.BorderColor = System.Drawing.Color.DimGray;
               this.btnPrevious.Location = new System.Drawing.Point(351, 5);
               this.btnPrevious.Name = "btnPrevious";
               this.btnPrevious.Size = new System.Drawing.Size(103, 22);
               this.btnPrevious.TabIndex = 33;
               this.btnPrevious.Text = "Previous Page";
               this.btnPrevious.UseVisualStyleBackColor = true;
               this.btnPrevious.Click += new System.EventHandler(this.btnPrevious_Click);
               // 
               // btnNext
               // 
               this.btnNext.Enabled = false;
               this.btnNext.FlatAppearance.BorderColor = System.Drawing.Color.DimGray;
               this.btnNext.Location = new System.Drawing.Point(528, 6);
               this.btnNext.Name = "btnNext";
               this.btnNext.Size = new System.Drawing.Size(103, 22);
               this.btnNext.TabIndex = 32;
               this.btnNext.Text = "Next Page";
               this.btnNext.UseVisualStyleBackColor = true;
               this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
               // 
               // lblPageNumber
               // 
               this.lblPageNumber.AutoSize = true;
               this.lblPageNumber.Location = new System.Drawing.Point(460, 10);
               this.lblPageNumber.Name = "lblPageNumber";
               this.lblPageNumber.Size = new System.Drawing.Size(62, 13);
               this.lblPageNumber.TabIndex = 31;
               this.lblPageNumber.Text = "Page 1 of 6";
               // 
               // richTextPreviewDoc
               // 
               this.richTextPreviewDoc.BackColor = System.Drawing.Color.White;
               this.richTextPreviewDoc.BorderStyle = System.Windows.Forms.BorderStyle.None;
               this.richTextPreviewDoc.Location = new System.Drawing.Point(202, 34);
               this.richTextPreviewDoc.Name = "richTextPreviewDoc";
               this.richTextPreviewDoc.ReadOnly = true;
               this.richTextPreviewDoc.Size = new System.Drawing.Size(594, 401);
               this.richTextPreviewDoc.TabIndex = 30;
               this.richTextPreviewDoc.Text = "";
               // 
               // label5
               // 
               this.label5.AutoSize = true;
               this.label5.Location = new System.Drawing.Point(203, 18);
               this.label5.Name = "label5";
               this.label5.Size = new System.Drawing.Size(45, 13);
               this.label5.TabIndex = 29;
               this.label5.Text = "Preview";
               // 
               // label4
               // 
               this.label4.AutoSize = true;
               this.label4.Location = new System.Drawing.Point(0, 18);
               this.label4.Name = "label4";
               this.label4.Size = new System.Drawing.Size(132, 13);
               this.label4.TabIndex = 28;
               this.label4.Text = "Select Example Document";
               // 
               // treeViewNewDoc
               // 
               this.treeViewNewDoc.FullRowSelect = true;
               this.treeViewNewDoc.HideSelection = false;
               this.treeViewNewDoc.Location = new System.Drawing.Point(0, 34);
               this.treeViewNewDoc.Name = "treeViewNewDoc";
               this.treeViewNewDoc.ShowNodeToolTips = true;
               this.treeViewNewDoc.Size = new System.Drawing.Size(196, 402);
               this.treeViewNewDoc.TabIndex = 27;
               this.treeViewNewDoc.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewNewDoc_AfterSelect);
               // 
               // frmPreviewExamples
               // 
               this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
               this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
               this.ClientSize = new System.Drawing.Size(797, 436);
               this.Controls.Add(this.btnPrevious);
               this.Controls.Add(this.btnNext);
               this.Controls.Add(this.lblPageNumber);
               this.Controls.Add(this.richTextPreviewDoc);
               this.Controls.Add(this.label5);
               this.Controls.Add(this.label4);
               this.Controls.Add(this.treeViewNewDoc);
               this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
               this.Name = "frmPreviewExamples";
               this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
               this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
               this.Text = "Example Document Preview";
               this.Load += new System.EventHandler(this.frmPreviewExamples_Load);
               this.ResumeLayout(false);
               this.PerformLayout();

		    }
		    #endregion
     }
}
