/*
 * Tests frmNewGlobalIncidentDocument, which defines a new document incident. A valid definition is
 * stored hidden and can then be enabled with its template's pages, while missing, too long or
 * failing input stores nothing. Define fills the description, group and template fields and leaves
 * the form open, so each test chooses how to submit it.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Voyager_Content_Manager.Tests
{
    public class NewDocumentTests
    {
        /// <summary>
        /// group is an index into lstEdSect, and fileName picks a template by its FileName. A null
        /// or unknown name selects nothing, because FirstOrDefault then returns null.
        /// </summary>
        static frmNewGlobalIncidentDocument Define(string description, int group, string fileName)
        {
            frmNewGlobalIncidentDocument define = new frmNewGlobalIncidentDocument();
            define.Show();
            UI.Get<TextBox>(define, "txtDescription").Text = description;
            UI.Get<ComboBox>(define, "lstEdSect").SelectedIndex = group;
            ComboBox templates = UI.Get<ComboBox>(define, "lstTemplate");
            templates.SelectedItem = templates.Items.Cast<DocumentTemplate>().FirstOrDefault(t => t.FileName == fileName);
            return define;
        }

        [Fact]
        public void NewDefinitionIsListedHiddenAndEnablesItsTemplatesPages()
        {
            frmContentManager main = UI.MainWindow();
            UI.Answer(() => UI.Get<ToolStripMenuItem>(main, "menuEnableNewDocument").PerformClick(), add =>
            {
                UI.Click(add, "btnNew");
                // The form is found through Application.OpenForms because btnNew opens it from the
                // add form; Single fails if none, or more than one, is open.
                frmNewGlobalIncidentDocument define = Application.OpenForms.OfType<frmNewGlobalIncidentDocument>().Single();
                UI.Get<TextBox>(define, "txtDescription").Text = "Summons in the magistrate court";
                // Index 3 and template index 2 are expected to give DOC03 and VDT003.RPT, as
                // asserted below.
                UI.Get<ComboBox>(define, "lstEdSect").SelectedIndex = 3;
                UI.Get<ComboBox>(define, "lstTemplate").SelectedIndex = 2;
                UI.Click(define, "btnOK");
                add.Close();
            });
            GlobalIncident_Document created = GlobalIncident_Document.getNonvisibleDocumentsForClient()
                .Single(d => d.description == "Summons in the magistrate court");
            Assert.Equal("DOC03", created.EdSect);
            Assert.Equal("VDT003.RPT", created.file_DocE);

            // English only: one tab a page, with the single-language titles of VDT003.RPT.
            UI.EnableDocument(main, created.incidentGuid, 3, 0, 0);
            var text = Db.Query("SELECT * FROM DOCUMENTTEXT WHERE INCIDENTGUID=@p0", created.incidentGuid).Rows[0];
            // VDT003.RPT needs pages 1 and 2, so page 3 is stored hidden, and with English alone
            // there are two tabs rather than four.
            Assert.Equal("YYN", text["PAGE1_VISIBLE"].ToString() + text["PAGE2_VISIBLE"] + text["PAGE3_VISIBLE"]);
            Assert.Equal("Y", text["SINGLELANGUAGE"].ToString());
            var tabs = UI.Get<TabControl>(main, "tabPages").TabPages.Cast<TabPage>().Select(t => t.Text);
            Assert.Equal(new[] { "Summons", "Particulars of Claim" }, tabs);
            main.Dispose();
        }

        [Fact]
        public void MissingOrFailingInputStoresNothing()
        {
            string count = Db.Value("SELECT COUNT(*) FROM GLOBALINCIDENT");
            string texts = Db.Value("SELECT COUNT(*) FROM DOCUMENTTEXT");
            // Four bad inputs: an empty description, group index 0, no template, and a description
            // of 101 characters. Each must give one result and keep the form open.
            foreach (frmNewGlobalIncidentDocument define in new[] {
                Define("", 1, "VDT001.RPT"), Define("No group", 0, "VDT001.RPT"), Define("No template", 1, null),
                Define(new string('x', 101), 1, "VDT001.RPT") })
            {
                Assert.Single(UI.Answer(() => UI.Click(define, "btnOK")));
                Assert.True(define.Visible);
                define.Dispose();
            }
            // The counts taken before the loop must still match, so no bad input wrote a row to
            // either table.
            Assert.Equal(count, Db.Value("SELECT COUNT(*) FROM GLOBALINCIDENT"));
            Assert.Equal(texts, Db.Value("SELECT COUNT(*) FROM DOCUMENTTEXT"));

            // The DOCUMENTTEXT insert fails after the GLOBALINCIDENT one has run.
            Db.AsSysdba("ALTER TABLE DOCUMENTTEXT ADD CONSTRAINT TEST_REFUSE_TEXT CHECK (LETTERHEAD_SOURCE <> 'NONE')");
            try
            {
                frmNewGlobalIncidentDocument define = Define("Half written", 1, "VDT001.RPT");
                // The failed second insert must give one result, as the bad inputs above did.
                Assert.Single(UI.Answer(() => UI.Click(define, "btnOK")));
                define.Dispose();
            }
            finally
            {
                // Dropped in finally so that the constraint cannot break the DOCUMENTTEXT inserts
                // of other tests.
                Db.AsSysdba("ALTER TABLE DOCUMENTTEXT DROP CONSTRAINT TEST_REFUSE_TEXT");
            }
            // The GLOBALINCIDENT count is unchanged, so the incident row written before the
            // failure did not remain.
            Assert.Equal(count, Db.Value("SELECT COUNT(*) FROM GLOBALINCIDENT"));
        }
    }
}
