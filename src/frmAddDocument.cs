/*
 * Lets the user pick a document group and name, choose how the new document starts (blank, from an
 * example, or from an existing document), preview that source page by page, and then write the
 * result into the owning content manager's current document. Load fills the tree from the client's
 * visible documents and from an example XML file, and groups both by the section codes DOC01 to
 * DOC07. Selecting a tree leaf loads the source into currentDocument. Its _E pages feed the
 * preview and the Previous/Next handlers through currentPage and numberOfPages. Save builds a
 * fresh document from the selected name, copies the pages from currentDocument when a leaf is
 * selected, applies letterhead and language, and refreshes the owner.
 */
using System;
using System.Windows.Forms;
using System.Xml;


namespace Voyager_Content_Manager
{
    public partial class frmAddDocument : Form
    {
        // The local list of documents
        GlobalIncident_Document[] docNames;

        // Current example document being shown
        GlobalIncident_Document currentDocument;

        // Current Preview Document Page
        int currentPage;
        /// <summary>
        /// Highest visible page number of currentDocument (1 to 6), set whenever a tree node is
        /// selected. currentPage moves between 1 and this value, and Next stays enabled only while
        /// numberOfPages is greater than the page being shown.
        /// </summary>
        int numberOfPages;

        
        // Use this for Create From Template.
        public frmAddDocument()
        {
            InitializeComponent();

            // Starts with an empty document so SetLetterhead and the paging handlers have an
            // object to read before the user selects anything.
            currentDocument = new GlobalIncident_Document();

            // Default to no letterhead.
            comboBoxLetterhead.SelectedIndex = 0;
        }



        private void btnSelectTemplate_Click(object sender, EventArgs e)
        {
        }



        #region Event Handlers

        // Add possible creation sources to tree.
        private void frmAddDocument_Load(object sender, EventArgs e)
        {
            // Setting SelectedNode raises AfterSelect, so the Blank branch runs here. It resets
            // the preview and calls SetLetterhead, which may replace the constructor's "No
            // Letterhead" choice with the default document's letterhead source.
            treeViewNewDoc.SelectedNode = treeViewNewDoc.Nodes["NodeBlank"];
            comboBoxLanguage.SelectedIndex = 0;             // English Only

            // Retrieve a local array of all available documents for this client.
            GlobalIncident_Document[] availableDocs = GlobalIncident_Document.getVisibleDocumentsForClient();


            #region From Existing Document
            // Now populate document sections and documents in tree.
            // --- Letters ---
            // 0
            treeViewNewDoc.Nodes[2].Nodes.Add("0", "Letters", 0, 0);
            // Nodes[2] is "From Existing Document" in the designer's node order. Group keys "0" to
            // "6" follow section order, so DOC01 lands under "0" and DOC07 under "6". Each section
            // code takes its own pass over the array. Leaves are keyed by incidentGuid and use
            // image 1; groups use image 0.
            foreach (GlobalIncident_Document d in availableDocs)
            {
                // Case-insensitive match, so "doc01" also lands under Letters.
                if (d.EdSect.Equals("DOC01", StringComparison.InvariantCultureIgnoreCase))
                    treeViewNewDoc.Nodes[2].Nodes["0"].Nodes.Add(d.incidentGuid, d.description, 1, 1);
            }

            // --- Final Demands ---
            // 1
            treeViewNewDoc.Nodes[2].Nodes.Add("1", "Final Demands", 0, 0);
            foreach (GlobalIncident_Document d in availableDocs)
            {
                if (d.EdSect.Equals("DOC02", StringComparison.InvariantCultureIgnoreCase))
                    treeViewNewDoc.Nodes[2].Nodes["1"].Nodes.Add(d.incidentGuid, d.description, 1, 1);
            }

            // --- Summonses ---
            // 2
            treeViewNewDoc.Nodes[2].Nodes.Add("2", "Summonses", 0, 0);
            foreach (GlobalIncident_Document d in availableDocs)
            {
                if (d.EdSect.Equals("DOC03", StringComparison.InvariantCultureIgnoreCase))
                    treeViewNewDoc.Nodes[2].Nodes["2"].Nodes.Add(d.incidentGuid, d.description, 1, 1);
            }

            // --- Judgments ---
            // 3
            treeViewNewDoc.Nodes[2].Nodes.Add("3", "Judgments", 0, 0);
            foreach (GlobalIncident_Document d in availableDocs)
            {
                if (d.EdSect.Equals("DOC04", StringComparison.InvariantCultureIgnoreCase))
                    treeViewNewDoc.Nodes[2].Nodes["3"].Nodes.Add(d.incidentGuid, d.description, 1, 1);
            }

            // --- Warrants ---
            // 4
            treeViewNewDoc.Nodes[2].Nodes.Add("4", "Warrants", 0, 0);
            foreach (GlobalIncident_Document d in availableDocs)
            {
                if (d.EdSect.Equals("DOC05", StringComparison.InvariantCultureIgnoreCase))
                    treeViewNewDoc.Nodes[2].Nodes["4"].Nodes.Add(d.incidentGuid, d.description, 1, 1);
            }

            // --- Notices ---
            // 5
            treeViewNewDoc.Nodes[2].Nodes.Add("5", "Notices", 0, 0);
            foreach (GlobalIncident_Document d in availableDocs)
            {
                if (d.EdSect.Equals("DOC06", StringComparison.InvariantCultureIgnoreCase))
                    treeViewNewDoc.Nodes[2].Nodes["5"].Nodes.Add(d.incidentGuid, d.description, 1, 1);
            }

            // --- Other ---
            // 6
            treeViewNewDoc.Nodes[2].Nodes.Add("6", "Other", 0, 0);
            foreach (GlobalIncident_Document d in availableDocs)
            {
                // Any document whose section code is outside DOC01 to DOC07 is never added to the
                // tree.
                if (d.EdSect.Equals("DOC07", StringComparison.InvariantCultureIgnoreCase))
                    treeViewNewDoc.Nodes[2].Nodes["6"].Nodes.Add(d.incidentGuid, d.description, 1, 1);
            }
            #endregion

            #region From Example
            // The whole From Example region sits in one try with an empty catch. If the file is
            // missing or malformed, or an example has no Title element, loading stops where it
            // fails and the tree keeps only the groups added up to that point.
            try
            {
                XmlDocument docExampleDocuments = new XmlDocument();
                // With no resolver, any external entities or DTDs the file refers to are not
                // fetched during Load.
                docExampleDocuments.XmlResolver = null;
                // The file is read from the per-user application data folder that WinForms derives
                // for this application.
                docExampleDocuments.Load(Application.UserAppDataPath + "\\ExampleDocuments.xml");

                XmlNodeList nlExamples;

                // Now populate document sections and examples in tree.
                // --- Letters ---
                // 0
                nlExamples = docExampleDocuments.DocumentElement.SelectNodes("./ExampleDocument[@Section='DOC01']");
                // Nodes[1] is "From Example". Its group keys "0" to "6" mirror those under "From
                // Existing Document", so both roots share the same section layout.
                treeViewNewDoc.Nodes[1].Nodes.Add("0", "Letters", 0, 0);

                // Picks only ExampleDocument children of the root whose Section attribute is
                // "DOC01". This XPath comparison is case-sensitive, unlike the existing-document
                // filter above.
                foreach (XmlNode nExample in nlExamples)
                {
                    // The visible text is this element's own trimmed Title. AfterSelect later
                    // identifies an example by this text, not by the node key.
                    treeViewNewDoc.Nodes[1].Nodes["0"].Nodes.Add(nExample.SelectSingleNode("//ExampleDocument/Title").InnerText.Trim(),
                                                                                   nExample.SelectSingleNode("./Title").InnerText.Trim(), 1, 1);
                }

                // --- Final Demands ---
                // 1
                nlExamples = docExampleDocuments.DocumentElement.SelectNodes("./ExampleDocument[@Section='DOC02']");
                treeViewNewDoc.Nodes[1].Nodes.Add("1", "Final Demands", 0, 0);

                foreach (XmlNode nExample in nlExamples)
                {
                    treeViewNewDoc.Nodes[1].Nodes["1"].Nodes.Add(nExample.SelectSingleNode("//ExampleDocument/Title").InnerText.Trim(),
                                                                                   nExample.SelectSingleNode("./Title").InnerText.Trim(), 1, 1);
                }

                // --- Summonses ---
                // 2
                nlExamples = docExampleDocuments.DocumentElement.SelectNodes("./ExampleDocument[@Section='DOC03']");
                treeViewNewDoc.Nodes[1].Nodes.Add("2", "Summonses", 0, 0);

                foreach (XmlNode nExample in nlExamples)
                {
                    treeViewNewDoc.Nodes[1].Nodes["2"].Nodes.Add(nExample.SelectSingleNode("//ExampleDocument/Title").InnerText.Trim(),
                                                                                   nExample.SelectSingleNode("./Title").InnerText.Trim(), 1, 1);
                }

                // --- Judgments ---
                // 3
                nlExamples = docExampleDocuments.DocumentElement.SelectNodes("./ExampleDocument[@Section='DOC04']");
                treeViewNewDoc.Nodes[1].Nodes.Add("3", "Judgments", 0, 0);

                foreach (XmlNode nExample in nlExamples)
                {
                    treeViewNewDoc.Nodes[1].Nodes["3"].Nodes.Add(nExample.SelectSingleNode("//ExampleDocument/Title").InnerText.Trim(),
                                                                                   nExample.SelectSingleNode("./Title").InnerText.Trim(), 1, 1);
                }

                // --- Warrants ---
                // 4
                nlExamples = docExampleDocuments.DocumentElement.SelectNodes("./ExampleDocument[@Section='DOC05']");
                treeViewNewDoc.Nodes[1].Nodes.Add("4", "Warrants", 0, 0);

                foreach (XmlNode nExample in nlExamples)
                {
                    treeViewNewDoc.Nodes[1].Nodes["4"].Nodes.Add(nExample.SelectSingleNode("//ExampleDocument/Title").InnerText.Trim(),
                                                                                   nExample.SelectSingleNode("./Title").InnerText.Trim(), 1, 1);
                }

                // --- Notices ---
                // 5
                nlExamples = docExampleDocuments.DocumentElement.SelectNodes("./ExampleDocument[@Section='DOC06']");
                treeViewNewDoc.Nodes[1].Nodes.Add("5", "Notices", 0, 0);

                foreach (XmlNode nExample in nlExamples)
                {
                    treeViewNewDoc.Nodes[1].Nodes["5"].Nodes.Add(nExample.SelectSingleNode("//ExampleDocument/Title").InnerText.Trim(),
                                                                                   nExample.SelectSingleNode("./Title").InnerText.Trim(), 1, 1);
                }

                // --- Other ---
                // 6
                nlExamples = docExampleDocuments.DocumentElement.SelectNodes("./ExampleDocument[@Section='DOC07']");
                treeViewNewDoc.Nodes[1].Nodes.Add("6", "Other", 0, 0);

                foreach (XmlNode nExample in nlExamples)
                {
                    treeViewNewDoc.Nodes[1].Nodes["6"].Nodes.Add(nExample.SelectSingleNode("//ExampleDocument/Title").InnerText.Trim(),
                                                                                   nExample.SelectSingleNode("./Title").InnerText.Trim(), 1, 1);
                }
            }
            catch
            {
            }

            #endregion

        }

        
        
        
        /// <summary>
        /// ShowDialog blocks until the template dialog closes, with this form as its owner.
        /// </summary>
        private void btnSelectTemplate_Click_1(object sender, EventArgs e)
        {
            frmSelectTemplate f = new frmSelectTemplate();
            f.Owner = this;
            f.ShowDialog();
            // A form shown with ShowDialog is not disposed when it closes, so it is disposed here
            // once the user is done with it.
            f.Dispose();
        }



        private void lstEdSect_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clearing the selection and the items on every group change means btnAccept sees no
            // selected name until the user picks one in the new group.
            lstDocumentName.SelectedIndex = -1;
            lstDocumentName.Items.Clear();
            
            // The SELECTED INDEX and EdSect don't line up!
            // SELECTED           EdSect
            // 0                  --
            // DOC01 = 1          Letters
            // DOC02 = 2          Final Demands
            // DOC03 = 3          Summonses
            // DOC04 = 4          Judgments
            // DOC05 = 5          Warrants
            // DOC06 = 6          Notices
            // DOC07 = 7          Other
            string selectedEdSect = "DOC0" + Convert.ToString(lstEdSect.SelectedIndex);
            // The code is built from the combo index: index 3 (Summonses) gives "DOC03", and index
            // 0 ("Select Group...") gives "DOC00". Names come from the non-visible documents,
            // whereas the tree uses the visible ones.
            GlobalIncident_Document[] availableDocs = GlobalIncident_Document.getNonvisibleDocumentsForClient();

            foreach (GlobalIncident_Document d in availableDocs)
            {
                if (d.EdSect.Equals(selectedEdSect, StringComparison.InvariantCultureIgnoreCase))
                {
                    // The document object itself is the list item, so btnAccept can cast
                    // SelectedItem back and read its incidentGuid.
                    lstDocumentName.Items.Add(d);
                }
            }
        }




        /// <summary>
        /// Precondition: Owner must be a frmContentManager, because every branch casts it and the
        /// cast throws otherwise. Nothing is built unless a document name is selected. Blank builds
        /// the document from the template alone. A level-2 leaf also copies all six page pairs and
        /// visibility flags from currentDocument. A root or group selection only shows a prompt and
        /// leaves the form open.
        /// </summary>
        private void btnAccept_Click(object sender, EventArgs e)
        {
            // The currently selected document is in 'listbox'
            if (lstDocumentName.SelectedIndex > -1)
            {
                // Only one version of the create box will be in existance for each user type.   
                // Client
                #region No Selected Node

                if (this.treeViewNewDoc.SelectedNode.Name.Equals("NodeBlank"))
                {
                    ((frmContentManager)Owner).currentDocument = new GlobalIncident_Document(((GlobalIncident_Document)lstDocumentName.SelectedItem).incidentGuid);
                    ((frmContentManager)Owner).currentDocument.Enable();    // required for save.
                    // The letterhead index maps 0 to NONE, 1 to DEFAULT and 2 to PLAINTIFF, the
                    // same mapping SetLetterhead applies in reverse. Language index 0 means single
                    // language; any other index clears SingleLanguage.
                    if (this.comboBoxLetterhead.SelectedIndex == 0)
                    {
                        ((frmContentManager)Owner).currentDocument.letterHead_Source = "NONE";
                    }
                    if (this.comboBoxLetterhead.SelectedIndex == 1)
                    {
                        ((frmContentManager)Owner).currentDocument.letterHead_Source = "DEFAULT";
                    }
                    if (this.comboBoxLetterhead.SelectedIndex == 2)
                    {
                        ((frmContentManager)Owner).currentDocument.letterHead_Source = "PLAINTIFF";
                    }

                    // Set the language
                    if (this.comboBoxLanguage.SelectedIndex == 0)
                    {
                        ((frmContentManager)Owner).currentDocument.SingleLanguage = true;
                    }
                    else
                    {
                        ((frmContentManager)Owner).currentDocument.SingleLanguage = false;
                    }

                    ((frmContentManager)Owner).currentDocument.ApplyTemplate();              // Go to database for blank record.
                    ((frmContentManager)Owner).currentDocument.Update();                     // Prepare it for Edit in place - the client machine.
                    ((frmContentManager)Owner).richTextMain.ZoomFactor = 1F;
                    ((frmContentManager)Owner).setTabPages();                   // Control show/hide of page displays.
                    ((frmContentManager)Owner).setMenuItems();                  // Menu is context sensitive.
                    ((frmContentManager)Owner).UpdateRichTextEditor();
                    ((frmContentManager)Owner).refreshRichTextDimensions();
                    // The form closes only after the owner has been refreshed. The new document
                    // lives on in the owner's currentDocument.
                    this.Close();
                }
                #endregion

                // Not "NodeBlank"
                else
                {
                    #region  Error Messages


                    // Level 0 is a root node and level 1 a section group. Neither names a source
                    // document, so only a message is shown and the form stays open.
                    if (this.treeViewNewDoc.SelectedNode.Level == 0)
                    {
                        if (this.treeViewNewDoc.SelectedNode.Name.Equals("NodeFromExample"))
                        {
                            MessageBox.Show("Please select an example document");

                        }

                        if (this.treeViewNewDoc.SelectedNode.Name.Equals("NodeFromExistingDoc"))
                        {
                            MessageBox.Show("Please select an existing document");
                        }
                    }

                    if (this.treeViewNewDoc.SelectedNode.Level == 1)
                    {
                        // A group node's Parent is its root, and the root's name decides which
                        // kind of source the message asks for.
                        if (this.treeViewNewDoc.SelectedNode.Parent.Name.Equals("NodeFromExample"))
                        {
                            MessageBox.Show("Please select an example document");
                        }
                        
                        if (this.treeViewNewDoc.SelectedNode.Parent.Name.Equals("NodeFromExistingDoc"))
                        {
                            MessageBox.Show("Please select an existing document");
                        }
                    }
                    #endregion

                    #region Selected Node
                    // Level 2 is a leaf under either root. Both kinds are handled the same way
                    // because AfterSelect has already loaded the chosen source into
                    // currentDocument.
                    if (this.treeViewNewDoc.SelectedNode.Level == 2)
                    {
                        ((frmContentManager)Owner).currentDocument = new GlobalIncident_Document(((GlobalIncident_Document)lstDocumentName.SelectedItem).incidentGuid);
                        ((frmContentManager)Owner).currentDocument.Enable();    // required for save.

                        ((frmContentManager)Owner).currentDocument.page1_A = currentDocument.page1_A;
                        ((frmContentManager)Owner).currentDocument.page1_E = currentDocument.page1_E;

                        ((frmContentManager)Owner).currentDocument.page2_A = currentDocument.page2_A;
                        ((frmContentManager)Owner).currentDocument.page2_E = currentDocument.page2_E;

                        ((frmContentManager)Owner).currentDocument.page3_A = currentDocument.page3_A;
                        ((frmContentManager)Owner).currentDocument.page3_E = currentDocument.page3_E;

                        ((frmContentManager)Owner).currentDocument.page4_A = currentDocument.page4_A;
                        ((frmContentManager)Owner).currentDocument.page4_E = currentDocument.page4_E;

                        ((frmContentManager)Owner).currentDocument.page5_A = currentDocument.page5_A;
                        ((frmContentManager)Owner).currentDocument.page5_E = currentDocument.page5_E;

                        ((frmContentManager)Owner).currentDocument.page6_A = currentDocument.page6_A;
                        ((frmContentManager)Owner).currentDocument.page6_E = currentDocument.page6_E;

                        ((frmContentManager)Owner).currentDocument.page1_Visible = currentDocument.page1_Visible;
                        ((frmContentManager)Owner).currentDocument.page2_Visible = currentDocument.page2_Visible;
                        ((frmContentManager)Owner).currentDocument.page3_Visible = currentDocument.page3_Visible;
                        ((frmContentManager)Owner).currentDocument.page4_Visible = currentDocument.page4_Visible;
                        ((frmContentManager)Owner).currentDocument.page5_Visible = currentDocument.page5_Visible;
                        ((frmContentManager)Owner).currentDocument.page6_Visible = currentDocument.page6_Visible;

                        // Letterhead and language are applied after the page copy, so they come
                        // from the combos rather than from the source document. SetLetterhead only
                        // preselected the combo from the source.
                        if (this.comboBoxLetterhead.SelectedIndex == 0)
                        {
                            ((frmContentManager)Owner).currentDocument.letterHead_Source = "NONE";
                        }
                        if (this.comboBoxLetterhead.SelectedIndex == 1)
                        {
                            ((frmContentManager)Owner).currentDocument.letterHead_Source = "DEFAULT";
                        }
                        if (this.comboBoxLetterhead.SelectedIndex == 2)
                        {
                            ((frmContentManager)Owner).currentDocument.letterHead_Source = "PLAINTIFF";
                        }

                        // Set the language
                        if (this.comboBoxLanguage.SelectedIndex == 0)
                        {
                            ((frmContentManager)Owner).currentDocument.SingleLanguage = true;
                        }
                        else
                        {
                            ((frmContentManager)Owner).currentDocument.SingleLanguage = false;
                        }

                            
                        ((frmContentManager)Owner).currentDocument.ApplyTemplate();
                        ((frmContentManager)Owner).currentDocument.Update();                     // Prepare it for Edit in place - the client machine.
                        ((frmContentManager)Owner).richTextMain.ZoomFactor = 1F;
                        ((frmContentManager)Owner).setTabPages();                   // Control show/hide of page displays.
                        ((frmContentManager)Owner).setMenuItems();                  // Menu is context sensitive.
                        ((frmContentManager)Owner).UpdateRichTextEditor();
                        ((frmContentManager)Owner).refreshRichTextDimensions();
                        this.Close();
                    }
                    #endregion

                }
            }
            else
            {
                // A selection has not been made
                MessageBox.Show("Please select a document name.");
            }

        }


        #endregion

        private void lstTemplate_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void treeViewCreateFrom_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {

        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes without touching the owner's currentDocument.
            this.Close();
        }

        private void panel1_Paint(object sender, PaintEventArgs e)
        {

        }
        
        // Live Update
        private void button1_Click(object sender, EventArgs e)
        {
           // Shown modeless and without an owner, so it is not tied to this form's lifetime.
           frmLiveUpdate f = new frmLiveUpdate();
           f.Show();
        }



        private void button2_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Loads the selected source into currentDocument and restarts paging. A root or group
        /// selection other than Blank matches neither branch, so currentDocument and the preview
        /// keep whatever the last leaf or Blank set.
        /// </summary>
        private void treeViewNewDoc_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Blank Document
            if (this.treeViewNewDoc.SelectedNode.Name.Equals("NodeBlank"))
            {
                this.richTextPreviewDoc.Text = "";
                // A fresh empty document replaces any previously previewed source, so
                // SetLetterhead below reads its defaults rather than the last leaf's letterhead.
                currentDocument = new GlobalIncident_Document();
                currentPage = 1;
                numberOfPages = 1;
                btnPrevious.Enabled = false;
                btnNext.Enabled = false;
                lblPageNumber.Text = "Page " + currentPage.ToString() + " of " + numberOfPages.ToString();
                SetLetterhead();
            }

            // Template (Existing or from a Example)
            if (this.treeViewNewDoc.SelectedNode.Level == 2)
            {
                // Parent.Parent of a level-2 node is its root, and the root decides how the leaf
                // identifies its source.
                if (this.treeViewNewDoc.SelectedNode.Parent.Parent.Name.Equals("NodeFromExample"))
                {
                    // Examples are loaded by the node's display text, which is the Title read in
                    // Load.
                    currentDocument = new GlobalIncident_DocumentExample(this.treeViewNewDoc.SelectedNode.Text);
                }

                if (this.treeViewNewDoc.SelectedNode.Parent.Parent.Name.Equals("NodeFromExistingDoc"))
                {
                    // Existing documents are loaded by the node Name, which is the incidentGuid
                    // key set in Load.
                    currentDocument = new GlobalIncident_Document(this.treeViewNewDoc.SelectedNode.Name);
                }

                // Only the _E field of each page is previewed. The _A fields are copied on Save
                // but never shown here.
                richTextPreviewDoc.Rtf = currentDocument.page1_E;
                // Two assignments in a row make the final 0.75 a change of value, so the zoom is
                // applied to the text just loaded.
                richTextPreviewDoc.ZoomFactor = 0.7F;
                richTextPreviewDoc.ZoomFactor = 0.75F;

                currentPage = 1;

                // Each visible flag overwrites the count, so the last visible page wins. With
                // pages 1 and 3 visible and page 2 hidden, numberOfPages is 3 and Next still
                // passes through page 2. If no flag is set, the count keeps its previous value.
                if (currentDocument.page1_Visible)
                    numberOfPages = 1;

                if (currentDocument.page2_Visible)
                    numberOfPages = 2;

                if (currentDocument.page3_Visible)
                    numberOfPages = 3;

                if (currentDocument.page4_Visible)
                    numberOfPages = 4;

                if (currentDocument.page5_Visible)
                    numberOfPages = 5;

                if (currentDocument.page6_Visible)
                    numberOfPages = 6;

                // Preview always restarts at page 1, so Previous starts disabled and Next is
                // enabled only when a second page exists.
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
                // Syncs the letterhead combo to the loaded source's setting.
                SetLetterhead();
            }
        }


        // For the selected document example.
        private void SetLetterhead()
        {
            // Reverse of the mapping in btnAccept_Click. A value other than these three leaves the
            // combo unchanged. This comparison is case-sensitive, unlike the section-code checks.
            if (currentDocument.letterHead_Source.Equals("NONE"))
            {
                this.comboBoxLetterhead.SelectedIndex = 0;
            }

            if (currentDocument.letterHead_Source.Equals("DEFAULT"))
            {
                this.comboBoxLetterhead.SelectedIndex = 1;
            }

            if (currentDocument.letterHead_Source.Equals("PLAINTIFF"))
            {
                this.comboBoxLetterhead.SelectedIndex = 2;
            }
        }

        private void btnPrevious_Click(object sender, EventArgs e)
        {
            // Stepping back always leaves a page ahead, so Next is re-enabled.
            this.btnNext.Enabled = true;

            // The checks run in ascending order so each click moves back exactly one page. At page
            // 4, the page-4 branch sets 3, and the later branches for 5 and 6 no longer match. At
            // page 1 nothing moves; only Previous is disabled.
            if (currentPage == 1)
            {
                this.btnPrevious.Enabled = false;
            }

            if (currentPage == 2)
            {
                // Arriving at page 1 leaves nothing behind, so Previous is disabled.
                this.btnPrevious.Enabled = false;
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

            // The label and zoom are refreshed even when no page changed.
            this.lblPageNumber.Text = "Page " + currentPage.ToString() + " of " + numberOfPages.ToString();
            richTextPreviewDoc.ZoomFactor = 0.7F;
            richTextPreviewDoc.ZoomFactor = 0.75F;
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            // Moving forward always leaves a page behind, so Previous is enabled.
            this.btnPrevious.Enabled = true;

            // The checks run from 6 down to 1 so each click advances exactly one page. At page 2,
            // the page-2 branch sets 3, and the page-1 branch below no longer matches. Each step
            // enables Next only if numberOfPages exceeds the new page: with 4 pages, moving from 3
            // to 4 tests 4 > 4 and disables Next.
            if (currentPage == 6)
            {
                this.btnNext.Enabled = false;

            }
            
            // Page 6 is the last page field, so Next is disabled on arrival.
            if (currentPage == 5)
            {
                this.btnNext.Enabled = false;
                currentPage = 6;
                richTextPreviewDoc.Rtf = currentDocument.page6_E;
            }
            
            if (currentPage == 4)
            {
                if (numberOfPages > 5)
                {
                    this.btnNext.Enabled = true;

                }
                else
                {
                    this.btnNext.Enabled = false;
                }

                currentPage = 5;
                richTextPreviewDoc.Rtf = currentDocument.page5_E;
            }
            
            if (currentPage == 3)
            {
                if (numberOfPages > 4)
                {
                    this.btnNext.Enabled = true;

                }
                else
                {
                    this.btnNext.Enabled = false;
                }

                currentPage = 4;
                richTextPreviewDoc.Rtf = currentDocument.page4_E;
            }
            
            if (currentPage == 2)
            {
                if (numberOfPages > 3)
                {
                    this.btnNext.Enabled = true;

                }
                else
                {
                    this.btnNext.Enabled = false;
                }

                currentPage = 3;
                richTextPreviewDoc.Rtf = currentDocument.page3_E;
            }
            
            if (currentPage == 1)
            {
                if (numberOfPages > 2)
                {
                    this.btnNext.Enabled = true;

                }
                else
                {
                    this.btnNext.Enabled = false;
                }

                currentPage = 2;
                richTextPreviewDoc.Rtf = currentDocument.page2_E;
            }

            // The label and zoom are refreshed even when no page changed, as at page 6.
            this.lblPageNumber.Text = "Page " + currentPage.ToString() + " of " + numberOfPages.ToString();
            richTextPreviewDoc.ZoomFactor = 0.7F;
            richTextPreviewDoc.ZoomFactor = 0.75F;
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            // Modeless and owned by this form, so it stays above this form and closes when this
            // form closes.
            frmNewGlobalIncidentDocument f = new frmNewGlobalIncidentDocument();
            f.Show(this);
        }
        


    }
}
