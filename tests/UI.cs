using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Voyager_Content_Manager.Tests
{
    /// <summary>
    /// Drives the forms as a user would: their controls by name, clicks, and answers to the modal
    /// dialogs (message boxes included) that a click opens.
    /// </summary>
    static class UI
    {
        // Dialogs already answered, by this call or by one that it runs inside.
        static HashSet<Form> handled = new HashSet<Form>();

        public static T Get<T>(object owner, string name)
        {
            for (Type t = owner.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo field = t.GetField(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
                if (field != null)
                    return (T)field.GetValue(owner);
            }
            throw new ArgumentException(name);
        }

        /// <summary>
        /// The main window, shown and logged in.
        /// </summary>
        public static frmContentManager MainWindow()
        {
            frmContentManager main = new frmContentManager();
            main.loggedin = true;
            main.Show();
            return main;
        }

        /// <summary>
        /// Enables the hidden document through "Enable New Document...": Blank Document unless
        /// prepare picks another source, then its group and name, letterhead and language, Save.
        /// </summary>
        public static List<string> EnableDocument(frmContentManager main, string incidentGuid, int group,
                                                  int letterhead, int language, Action<frmAddDocument> prepare = null)
        {
            return Answer(() => Get<ToolStripMenuItem>(main, "menuEnableNewDocument").PerformClick(), f =>
            {
                frmAddDocument add = (frmAddDocument)f;
                if (prepare != null)
                    prepare(add);
                Get<ComboBox>(add, "lstEdSect").SelectedIndex = group;
                ComboBox names = Get<ComboBox>(add, "lstDocumentName");
                names.SelectedItem = names.Items.Cast<GlobalIncident_Document>().First(d => d.incidentGuid == incidentGuid);
                Get<ComboBox>(add, "comboBoxLetterhead").SelectedIndex = letterhead;
                Get<ComboBox>(add, "comboBoxLanguage").SelectedIndex = language;
                Click(add, "btnAccept");
            });
        }

        public static void Click(Form form, string button)
        {
            Get<Button>(form, button).PerformClick();
        }

        /// <summary>
        /// Runs the action; each modal dialog that opens meanwhile gets the next answer, or is
        /// closed when none is left. Returns the dialogs' titles and texts.
        /// </summary>
        public static List<string> Answer(Action action, params Action<Form>[] answers)
        {
            List<string> seen = new List<string>();
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (!f.Modal || !f.Visible || handled.Contains(f))
                        continue;
                    handled.Add(f);
                    seen.Add(f.Text + ": " + string.Join(" ", f.Controls.Cast<Control>().Select(c => c.Text)));
                    if (seen.Count <= answers.Length)
                        answers[seen.Count - 1](f);
                    else
                        f.Close();
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Stop();
                handled.RemoveWhere(f => !f.Visible);
            }
            return seen;
        }
    }
}
