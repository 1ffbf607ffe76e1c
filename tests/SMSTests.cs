/*
 * Tests the SMS manager forms through the UI helpers by clicking buttons and answering the modal
 * dialogs each click opens. The first test nests one answer inside another, following the dialog
 * chain from manager to pick list to definition form, and checks the database row after each step.
 * The second test checks that Remove, or OK on either dialog, shows exactly one dialog and leaves
 * the GLOBALINCIDENT row counts unchanged when nothing is selected or entered.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Voyager_Content_Manager.Tests
{
    public class SMSTests
    {
        /// <summary>
        /// Cast throws if the list holds anything other than GlobalIncident items.
        /// </summary>
        static bool Listed(ListBox list, string description)
        {
            return list.Items.Cast<GlobalIncident>().Any(i => i.description == description);
        }

        [Fact]
        public void NewSMSTypeIsEnabledShownAndRemoved()
        {
            frmContentManager main = UI.MainWindow();
            frmSMSManager manager = null;
            // The manager opens modally, so its work has to run inside this answer callback rather
            // than after PerformClick returns.
            UI.Answer(() => UI.Get<ToolStripMenuItem>(main, "menuSMSManager").PerformClick(), m =>
            {
                manager = (frmSMSManager)m;
                UI.Answer(() => UI.Click(manager, "btnAdd"), pick =>
                {
                    ListBox choices = UI.Get<ListBox>(pick, "listSMS");
                    UI.Answer(() => UI.Click(pick, "btnNew"), define =>
                    {
                        UI.Get<TextBox>(define, "txtDescription").Text = "Court date reminder";
                        UI.Get<TextBox>(define, "txtDetails").Text = "Your court date is near.";
                        UI.Click(define, "btnOK");
                    });
                    // The pick list does not show the new type until Refresh is clicked.
                    Assert.False(Listed(choices, "Court date reminder"));
                    UI.Click(pick, "btnRefresh");
                    choices.SelectedItem = choices.Items.Cast<GlobalIncident>().First(i => i.description == "Court date reminder");
                    UI.Click(pick, "btnOK");
                });
                Assert.Equal("Court date reminder", ((GlobalIncident)manager.listSMS.SelectedItem).description);
                // The new type is stored with TYPEFILTERGUID "1".
                Assert.Equal("1", Db.Value("SELECT TYPEFILTERGUID FROM GLOBALINCIDENT WHERE DESCRIPTION='Court date reminder'"));

                UI.Click(manager, "btnRemove");
                Assert.False(Listed(manager.listSMS, "Court date reminder"));
                manager.Close();
            });
            // Remove hides the row by setting VISIBLE to 'N' instead of deleting it, so the row
            // can still be queried here.
            Assert.Equal("N", Db.Value("SELECT VISIBLE FROM GLOBALINCIDENT WHERE DESCRIPTION='Court date reminder'"));
            main.Dispose();
        }

        [Fact]
        public void NothingSelectedOrNoNameChangesNothing()
        {
            // The count is kept as text and compared to the same query later.
            string count = Db.Value("SELECT COUNT(*) FROM GLOBALINCIDENT WHERE INCIDENT_TYPE='SMS' AND VISIBLE='Y'");
            frmSMSManager manager = new frmSMSManager();
            manager.Show();
            manager.listSMS.SelectedIndex = -1;
            // Single means exactly one dialog opened, and Answer closed it because no answer was
            // given.
            Assert.Single(UI.Answer(() => UI.Click(manager, "btnRemove")));

            frmNewSMS pick = new frmNewSMS();
            pick.Show(manager);
            UI.Get<ListBox>(pick, "listSMS").SelectedIndex = -1;
            Assert.Single(UI.Answer(() => UI.Click(pick, "btnOK")));
            // OK with nothing picked leaves the dialog open.
            Assert.True(pick.Visible);
            Assert.Equal(count, Db.Value("SELECT COUNT(*) FROM GLOBALINCIDENT WHERE INCIDENT_TYPE='SMS' AND VISIBLE='Y'"));

            string all = Db.Value("SELECT COUNT(*) FROM GLOBALINCIDENT");
            frmNewGlobalIncidentSMS define = new frmNewGlobalIncidentSMS();
            define.Show();
            Assert.Single(UI.Answer(() => UI.Click(define, "btnOK")));
            Assert.Equal(all, Db.Value("SELECT COUNT(*) FROM GLOBALINCIDENT"));
            define.Dispose();
            pick.Dispose();
            manager.Dispose();
        }
    }
}
