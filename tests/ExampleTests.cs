/*
 * Tests the example documents: paging through a chosen example in the preview form, Live Update
 * from a file URL, and enabling a document from an example so that its pages are stored.
 * LiveUpdate writes the URL into the shared settings file before it opens frmLiveUpdate, so each
 * call leaves that setting changed for what runs after it. The tests use ExampleDocuments.xml from
 * the working directory and the test database.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Voyager_Content_Manager.Tests
{
    public class ExampleTests
    {
        // Live Update from the shipped examples file; returns what the form said.
        static string LiveUpdate(string url)
        {
            // Written before the form is created because frmLiveUpdate reads the URL from the
            // settings file; the value stays there after this call.
            Db.Settings.IniWriteValue("LiveUpdate", "URL", url);
            frmLiveUpdate update = new frmLiveUpdate();
            update.Show();
            // The label is read right after Show, so the test expects the update to have run while
            // the form was loading.
            string status = UI.Get<Label>(update, "lblStatus").Text;
            update.Dispose();
            return status;
        }

        [Fact]
        public void PreviewPagesThroughTheChosenExample()
        {
            frmPreviewExamples preview = new frmPreviewExamples("DOC02", "Final demand for payment");
            preview.Show();
            Label page = UI.Get<Label>(preview, "lblPageNumber");
            RichTextBox text = UI.Get<RichTextBox>(preview, "richTextPreviewDoc");
            Assert.Equal("Page 1 of 3", page.Text);
            Assert.Contains("This is our final demand", text.Text);

            UI.Click(preview, "btnNext");
            Assert.Equal("Page 2 of 3", page.Text);
            Assert.Contains("Capital, interest", text.Text);
            UI.Click(preview, "btnPrevious");
            Assert.Equal("Page 1 of 3", page.Text);
            Assert.False(UI.Get<Button>(preview, "btnPrevious").Enabled);
            // Two clicks of Next from page 1 give page 2 and then page 3, the last of the three
            // pages.
            UI.Click(preview, "btnNext");
            UI.Click(preview, "btnNext");
            Assert.Equal("Page 3 of 3", page.Text);
            Assert.False(UI.Get<Button>(preview, "btnNext").Enabled);
            preview.Dispose();

            // With no examples file the tree stays empty and nothing is chosen, without an error.
            Exception error = null;
            // Errors raised in UI event handlers go to Application.ThreadException instead of
            // reaching the test, so this handler captures one for Assert.Null below.
            ThreadExceptionEventHandler onError = (sender, e) => error = e.Exception;
            Application.ThreadException += onError;
            string folder = Directory.GetCurrentDirectory();
            // Moving to the temp folder hides ExampleDocuments.xml from the form, which looks for
            // it relative to the working directory.
            Directory.SetCurrentDirectory(Path.GetTempPath());
            preview = new frmPreviewExamples("DOC02", "Final demand for payment");
            try
            {
                preview.Show();
            }
            finally
            {
                // Restored in finally so that a failing Show does not leave later tests in the
                // temp folder or with the handler still attached.
                Directory.SetCurrentDirectory(folder);
                Application.ThreadException -= onError;
            }
            Assert.Null(error);
            Assert.Empty(UI.Get<TreeView>(preview, "treeViewNewDoc").Nodes);
            preview.Dispose();
        }

        [Fact]
        public void LiveUpdateReportsMissingAddressThenFillsFromExample()
        {
            // An empty URL, a missing file and the shipped file each give their own status
            // message; the last one fills the examples that frmAddDocument shows below.
            Assert.StartsWith("No Live Update address", LiveUpdate(""));
            Assert.StartsWith("Live Update failed", LiveUpdate("file:///nonexistent/ExampleDocuments.xml"));
            Assert.StartsWith("The example documents were updated", LiveUpdate("file://" + Path.GetFullPath("ExampleDocuments.xml")));

            frmAddDocument add = new frmAddDocument();
            add.Show();
            // Nodes["NodeFromExample"] looks up a child by its Name key. Its children are groups,
            // and their children are the example titles, which are flattened here in tree order.
            TreeNode fromExample = UI.Get<TreeView>(add, "treeViewNewDoc").Nodes["NodeFromExample"];
            var titles = fromExample.Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>()).Select(n => n.Text);
            Assert.Equal(new[] { "Letter of demand", "Acknowledgement of debt", "Final demand for payment" }, titles);
            add.Dispose();
        }

        [Fact]
        public void EnablingFromExampleStoresItsPages()
        {
            // Loads the shipped examples first, so that the From Example branch has the nodes
            // picked below.
            LiveUpdate("file://" + Path.GetFullPath("ExampleDocuments.xml"));
            string guid = Db.Incident("DOC", "Demand from example", "VDT002.RPT", "DOC02", "N", 0);
            frmContentManager main = UI.MainWindow();
            UI.EnableDocument(main, guid, 2, 0, 1, add =>
            {
                TreeView tree = UI.Get<TreeView>(add, "treeViewNewDoc");
                // Picks the first example under the node keyed "1", inside the callback and before
                // EnableDocument goes on.
                tree.SelectedNode = tree.Nodes["NodeFromExample"].Nodes["1"].Nodes[0];
            });

            var text = Db.Query("SELECT * FROM DOCUMENTTEXT WHERE INCIDENTGUID=@p0", guid).Rows[0];
            // The _E and _A columns hold page 2 in English and in Afrikaans, each filled from the
            // chosen example.
            Assert.Contains("Statement of account", text["PAGE2_E"].ToString());
            Assert.Contains("Rekeningstaat", text["PAGE2_A"].ToString());
            Assert.Equal("Y", text["PAGE3_VISIBLE"].ToString());
            Assert.Contains("This is our final demand", main.richTextMain.Text);
            main.Dispose();
        }
    }
}
