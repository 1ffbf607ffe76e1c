/*
 * Checks the login that appears when the main window is first shown. A wrong password gives one
 * result while the login stays visible; the right one ends the login, sets the main form's private
 * loggedin flag and leaves the main window visible.
 */
using System.Windows.Forms;
using Xunit;

namespace Voyager_Content_Manager.Tests
{
    public class LoginTests
    {
        [Fact]
        public void StartingAsksForLoginRefusesWrongPasswordAndAcceptsRightOne()
        {
            frmContentManager main = new frmContentManager();
            bool stayedOpen = false;
            var dialogs = UI.Answer(() => main.Show(), login =>
            {
                UI.Get<TextBox>(login, "txtUserName").Text = "admin";
                UI.Get<TextBox>(login, "txtPassword").Text = "wrong";
                var refused = UI.Answer(() => UI.Click(login, "btnOK"));
                // The refused attempt must give exactly one result, and stayedOpen records that
                // the login was still visible after it.
                Assert.Single(refused);
                stayedOpen = login.Visible;
                UI.Get<TextBox>(login, "txtPassword").Text = "admin";
                UI.Click(login, "btnOK");
            });
            Assert.Single(dialogs);
            Assert.True(stayedOpen);
            Assert.True(UI.Get<bool>(main, "loggedin"));
            Assert.True(main.Visible);
            main.Close();
        }
    }
}
