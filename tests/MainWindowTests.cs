/*
 * Tests the main window against the test database. Enabling a document from a blank template
 * stores the choices and builds one tab per page and language. Saving without a document name
 * changes nothing, and Save in the editor writes the edited page back. Each test seeds its own
 * incident under a new guid through Db.Incident, so the rows of different tests do not clash.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Voyager_Content_Manager.Tests
{
    public class MainWindowTests
    {
        [Fact]
        public void EnablingFromBlankDocumentStoresChoicesAndShowsPageTabs()
        {
            string guid = Db.Incident("DOC", "Blank final demand", "VDT002.RPT", "DOC02", "N", 0);
            // The default letterhead gets an English image only.
            Letterhead office = new Letterhead("{00000000-0000-0000-0000-00000000AA01}");
            MemoryStream png = new MemoryStream();
            // A 20 by 10 bitmap gives a width to check against the page background below.
            new Bitmap(20, 10).Save(png, ImageFormat.Png);
            office.letterheadImage_E = png.ToArray();
            office.Update();
            frmContentManager main = UI.MainWindow();
            // Save is expected to stay off until a document has been enabled.
            Assert.False(UI.Get<ToolStripMenuItem>(main, "menuSave").Enabled);

            // The bounds are copied out inside the callback so that they can be checked after it
            // returns.
            Rectangle tree = Rectangle.Empty, preview = Rectangle.Empty, buttons = Rectangle.Empty;
            UI.EnableDocument(main, guid, 2, 1, 1, add =>
            {
                tree = UI.Get<TreeView>(add, "treeViewNewDoc").Bounds;
                preview = UI.Get<RichTextBox>(add, "richTextPreviewDoc").Bounds;
                buttons = UI.Get<Panel>(add, "panel1").Bounds;
            });
            // Save and Cancel lie below the tree and the preview, not under them.
            Assert.True(tree.Bottom <= buttons.Top && preview.Bottom <= buttons.Top);

            Assert.Equal("Y", Db.Value("SELECT VISIBLE FROM GLOBALINCIDENT WHERE INCIDENTGUID=@p0", guid));
            var text = Db.Query("SELECT * FROM DOCUMENTTEXT WHERE INCIDENTGUID=@p0", guid).Rows[0];
            Assert.Equal("DEFAULT", text["LETTERHEAD_SOURCE"].ToString());
            Assert.Equal("N", text["SINGLELANGUAGE"].ToString());
            // VDT002.RPT requires pages 1 and 2, not 3.
            Assert.Equal("YYN", text["PAGE1_VISIBLE"].ToString() + text["PAGE2_VISIBLE"] + text["PAGE3_VISIBLE"]);
            var tabs = UI.Get<TabControl>(main, "tabPages").TabPages.Cast<TabPage>().Select(t => t.Text);
            // Two pages in two languages give four tabs, ordered page by page with English before
            // Afrikaans.
            Assert.Equal(new[] { "Demand", "Aanmaning", "Statement of Account", "Rekeningstaat" }, tabs);
            Assert.True(UI.Get<ToolStripMenuItem>(main, "menuSave").Enabled);
            Panel page = UI.Get<Panel>(main, "panelPage");
            // Tab 0 is page 1 in English, the only language that has a letterhead image, so its
            // background is the 20-pixel bitmap; tab 1 is in Afrikaans and has none.
            Assert.Equal(20, page.BackgroundImage.Width);
            UI.Get<TabControl>(main, "tabPages").SelectedIndex = 1;
            Assert.Null(page.BackgroundImage);
            main.Dispose();
        }

        [Fact]
        public void SaveWithoutDocumentNameChangesNothing()
        {
            frmContentManager main = UI.MainWindow();
            // Db.Value returns COUNT(*) as a string, so the counts before and after are compared
            // as text.
            string visible = Db.Value("SELECT COUNT(*) FROM GLOBALINCIDENT WHERE VISIBLE='Y'");
            bool stayedOpen = false;
            var dialogs = UI.Answer(() => UI.Get<ToolStripMenuItem>(main, "menuEnableNewDocument").PerformClick(), add =>
            {
                // Accepting with nothing chosen must give one result and keep the add form open;
                // the form is then closed by hand.
                Assert.Single(UI.Answer(() => UI.Click(add, "btnAccept")));
                stayedOpen = add.Visible;
                add.Close();
            });
            Assert.True(stayedOpen);
            // Neither a document nor a newly visible incident may result: the count of visible
            // incidents must equal the one taken before.
            Assert.Null(main.currentDocument);
            Assert.Equal(visible, Db.Value("SELECT COUNT(*) FROM GLOBALINCIDENT WHERE VISIBLE='Y'"));
            main.Dispose();
        }

        [Fact]
        public void EditorSaveStoresTheEditedPage()
        {
            string guid = Db.Incident("DOC", "Letter to edit", "VDT001.RPT", "DOC01", "N", 0);
            frmContentManager main = UI.MainWindow();
            UI.EnableDocument(main, guid, 1, 0, 1);
            TabControl tabs = UI.Get<TabControl>(main, "tabPages");
            tabs.SelectedIndex = 1;   // page 1 in Afrikaans
            main.richTextMain.Text = "Geagte klient";
            UI.Get<ToolStripMenuItem>(main, "menuSave").PerformClick();

            GlobalIncident_Document stored = new GlobalIncident_Document(guid);
            // The Afrikaans page gets the text and the English page with the same number does not,
            // so Save is expected to write only the page of the selected tab.
            Assert.Contains("Geagte klient", stored.page1_A);
            Assert.DoesNotContain("Geagte klient", stored.page1_E);
            main.Dispose();
        }
    }
}
