namespace Voyager_Content_Manager
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;


    using Microsoft.Win32;
    using FirebirdSql.Data.FirebirdClient;

    public class FormParent : System.Windows.Forms.Form
    {
        // Remember Login Status
        internal bool loggedin = false;

        public FormParent()
        {
            InitializeComponent();
        }

        // Load event callback for the main form.
        internal void FormParent_Load(object sender, System.EventArgs e)
        {
            // The login dialog is expected to set loggedin on success; this check runs again after
            // it closes.
            if (!loggedin)
            {
                frmLogin f = new frmLogin();
                f.ShowDialog(this);
                f.Dispose();
                // Closing the login dialog without logging in ends the application instead of
                // showing the main form.
                if (!loggedin)
                    // Exit the program if still not logged in once you exit the login dialog.
                    Application.Exit();
            }
        }


        // Initialize the Form.
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.ClientSize = new System.Drawing.Size(292, 266);
            this.Name = "FormParent";
            this.Load += new System.EventHandler(this.FormParent_Load);
            this.ResumeLayout(false);
        }
    }
}
