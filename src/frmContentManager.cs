/*
 * Shows each visible page of currentDocument as a tab and edits that page's RTF in richTextMain,
 * over the letterhead of the page's language. Tab Names are property names of the document, so
 * documentProperty reads and storeEditorPage writes page text by reflection, and templateTitle
 * finds tab titles the same way. Switching tabs stores the outgoing page on Deselecting before
 * SelectedIndexChanged loads the next one. Save stores the selected page, then calls Update.
 * setTabPages and setMenuItems only read currentDocument when they are called.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Voyager_Content_Manager
{
    /// <summary>
    /// The main window: a tab for each visible page of the open document, and the page's text in
    /// a transparent editor over the letterhead of that language.
    /// </summary>
    public class frmContentManager : FormParent
    {
        // The document being edited; set by frmAddDocument.
        public GlobalIncident_Document currentDocument;
        public RichEdit50_Transparent richTextMain;

        private MenuStrip menuMain;
        private ToolStripMenuItem menuDocument;
        private ToolStripMenuItem menuEnableNewDocument;
        private ToolStripMenuItem menuSave;
        private ToolStripMenuItem menuTools;
        private ToolStripMenuItem menuPreviewExamples;
        private ToolStripMenuItem menuSMSManager;
        private TabControl tabPages;
        private Panel panelScroll;
        private Panel panelPage;

        // An A4 page at 96 dots per inch.
        private const int PageWidth = 794;
        /// <summary>
        /// At a ZoomFactor of 1.5, refreshRichTextDimensions makes the page 1191 by 1684 pixels,
        /// the second value truncated from 1684.5.
        /// </summary>
        private const int PageHeight = 1123;

        /// <summary>
        /// Sizing runs after InitializeComponent has made the controls, and with no document yet
        /// setMenuItems disables Save.
        /// </summary>
        public frmContentManager()
        {
            InitializeComponent();
            refreshRichTextDimensions();
            setMenuItems();
        }

        /// <summary>
        /// A tab for each visible page: one single-language tab, or an English and an Afrikaans
        /// tab. Each tab's Name is the page's property, such as "page1_E".
        /// </summary>
        public void setTabPages()
        {
            // The old tabs belong to the previous document, so their text is not stored on the way.
            tabPages.Deselecting -= tabPages_Deselecting;
            tabPages.TabPages.Clear();
            // The handler goes back on before the new tabs are added, so later switches store the
            // page being left.
            tabPages.Deselecting += tabPages_Deselecting;
            DocumentTemplate template = currentDocument.Template;
            // Each of pages 1 to 6 is shown only when its pageN_Visible property is true. A
            // bilingual page 2 gives the tabs page2_E and page2_A, titled from Page2EDisplayTitle
            // and Page2ADisplayTitle.
            for (int page = 1; page <= 6; page++)
            {
                if (!(bool)documentProperty("page" + page + "_Visible"))
                    continue;
                if (currentDocument.SingleLanguage)
                {
                    tabPages.TabPages.Add("page" + page + "_E", templateTitle(template, page, "SingleLanguage"));
                }
                else
                {
                    tabPages.TabPages.Add("page" + page + "_E", templateTitle(template, page, "E"));
                    tabPages.TabPages.Add("page" + page + "_A", templateTitle(template, page, "A"));
                }
            }
        }

        /// <summary>
        /// Shows the selected tab's page text, over the letterhead image of that language when the
        /// document has one.
        /// </summary>
        public void UpdateRichTextEditor()
        {
            // The image is cleared first so that a page without an image never keeps the previous
            // page's letterhead.
            panelPage.BackgroundImage = null;
            if (currentDocument == null || tabPages.SelectedTab == null)
            {
                richTextMain.Rtf = "";
                return;
            }
            string pageName = tabPages.SelectedTab.Name;
            richTextMain.Rtf = (string)documentProperty(pageName);
            Letterhead letterhead = currentDocument.letterhead;
            if (letterhead != null)
            {
                // Only names ending in _A take the Afrikaans image. Single-language pages, named
                // _E, take the English one, and a null or empty array leaves the page white.
                byte[] image = pageName.EndsWith("_A") ? letterhead.letterheadImage_A : letterhead.letterheadImage_E;
                if (image != null && image.Length > 0)
                    panelPage.BackgroundImage = Image.FromStream(new MemoryStream(image));
            }
        }

        /// <summary>
        /// Sizes the editor, and the page behind it, to the page at the current zoom.
        /// </summary>
        public void refreshRichTextDimensions()
        {
            panelPage.Size = new Size((int)(PageWidth * richTextMain.ZoomFactor), (int)(PageHeight * richTextMain.ZoomFactor));
            // The editor fills the page panel, so its text lies over the stretched letterhead.
            richTextMain.Size = panelPage.ClientSize;
        }

        /// <summary>
        /// The items that need a document are enabled only while one is open.
        /// </summary>
        public void setMenuItems()
        {
            menuSave.Enabled = currentDocument != null;
        }

        // Puts the editor's text back into the page that its tab shows.
        private void storeEditorPage(TabPage tab)
        {
            // This does nothing without a document or a tab; otherwise the tab's Name selects the
            // property that receives the Rtf.
            if (currentDocument != null && tab != null)
                currentDocument.GetType().GetProperty(tab.Name).SetValue(currentDocument, richTextMain.Rtf, null);
        }

        private object documentProperty(string name)
        {
            return currentDocument.GetType().GetProperty(name).GetValue(currentDocument, null);
        }

        private static string templateTitle(DocumentTemplate template, int page, string language)
        {
            return (string)typeof(DocumentTemplate).GetField("Page" + page + language + "DisplayTitle").GetValue(template);
        }

        private void tabPages_Deselecting(object sender, TabControlCancelEventArgs e)
        {
            // Deselecting fires while e.TabPage is still the outgoing tab, whose text the editor
            // still holds.
            storeEditorPage(e.TabPage);
        }

        private void tabPages_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateRichTextEditor();
        }

        private void menuEnableNewDocument_Click(object sender, EventArgs e)
        {
            frmAddDocument f = new frmAddDocument();
            // ShowDialog leaves the form undisposed, which is why Dispose is called after the
            // dialog closes.
            f.ShowDialog(this);
            f.Dispose();
        }

        private void menuSave_Click(object sender, EventArgs e)
        {
            // Deselecting fires only on a switch, so the selected page is stored here first, or
            // its edits would miss the Update.
            storeEditorPage(tabPages.SelectedTab);
            currentDocument.Update();
        }

        private void menuPreviewExamples_Click(object sender, EventArgs e)
        {
            frmPreviewExamples f = new frmPreviewExamples();
            f.Show(this);
        }

        private void menuSMSManager_Click(object sender, EventArgs e)
        {
            frmSMSManager f = new frmSMSManager();
            f.ShowDialog(this);
            f.Dispose();
        }

        private void InitializeComponent()
        {
            this.menuMain = new System.Windows.Forms.MenuStrip();
            this.menuDocument = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEnableNewDocument = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSave = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTools = new System.Windows.Forms.ToolStripMenuItem();
            this.menuPreviewExamples = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSMSManager = new System.Windows.Forms.ToolStripMenuItem();
            this.tabPages = new System.Windows.Forms.TabControl();
            this.panelScroll = new System.Windows.Forms.Panel();
            this.panelPage = new System.Windows.Forms.Panel();
            this.richTextMain = new RichEdit50_Transparent();
            this.menuMain.SuspendLayout();
            this.panelScroll.SuspendLayout();
            this.panelPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuMain
            // 
            this.menuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuDocument,
            this.menuTools});
            this.menuMain.Name = "menuMain";
            // 
            // menuDocument
            // 
            this.menuDocument.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuEnableNewDocument,
            this.menuSave});
            this.menuDocument.Name = "menuDocument";
            this.menuDocument.Text = "&Document";
            // 
            // menuEnableNewDocument
            // 
            this.menuEnableNewDocument.Name = "menuEnableNewDocument";
            this.menuEnableNewDocument.Text = "Enable New Document...";
            this.menuEnableNewDocument.Click += new System.EventHandler(this.menuEnableNewDocument_Click);
            // 
            // menuSave
            // 
            this.menuSave.Name = "menuSave";
            this.menuSave.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S;
            this.menuSave.Text = "&Save";
            this.menuSave.Click += new System.EventHandler(this.menuSave_Click);
            // 
            // menuTools
            // 
            this.menuTools.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuPreviewExamples,
            this.menuSMSManager});
            this.menuTools.Name = "menuTools";
            this.menuTools.Text = "&Tools";
            // 
            // menuPreviewExamples
            // 
            this.menuPreviewExamples.Name = "menuPreviewExamples";
            this.menuPreviewExamples.Text = "Preview Examples...";
            this.menuPreviewExamples.Click += new System.EventHandler(this.menuPreviewExamples_Click);
            // 
            // menuSMSManager
            // 
            this.menuSMSManager.Name = "menuSMSManager";
            this.menuSMSManager.Text = "SMS Manager...";
            this.menuSMSManager.Click += new System.EventHandler(this.menuSMSManager_Click);
            // 
            // tabPages
            // 
            this.tabPages.Dock = System.Windows.Forms.DockStyle.Top;
            this.tabPages.Name = "tabPages";
            this.tabPages.Size = new System.Drawing.Size(900, 24);
            this.tabPages.Deselecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tabPages_Deselecting);
            this.tabPages.SelectedIndexChanged += new System.EventHandler(this.tabPages_SelectedIndexChanged);
            // 
            // panelScroll
            // 
            this.panelScroll.AutoScroll = true;
            this.panelScroll.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.panelScroll.Controls.Add(this.panelPage);
            this.panelScroll.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelScroll.Name = "panelScroll";
            // 
            // panelPage
            // 
            this.panelPage.BackColor = System.Drawing.Color.White;
            this.panelPage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panelPage.Controls.Add(this.richTextMain);
            this.panelPage.Location = new System.Drawing.Point(10, 10);
            this.panelPage.Name = "panelPage";
            // 
            // richTextMain
            // 
            this.richTextMain.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextMain.Location = new System.Drawing.Point(0, 0);
            this.richTextMain.Name = "richTextMain";
            this.richTextMain.Text = "";
            // 
            // frmContentManager
            // 
            this.ClientSize = new System.Drawing.Size(900, 700);
            this.Controls.Add(this.panelScroll);
            this.Controls.Add(this.tabPages);
            this.Controls.Add(this.menuMain);
            this.MainMenuStrip = this.menuMain;
            this.Name = "frmContentManager";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Content Manager";
            this.menuMain.ResumeLayout(false);
            this.menuMain.PerformLayout();
            this.panelPage.ResumeLayout(false);
            this.panelScroll.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
