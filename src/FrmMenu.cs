/*
 * Main opens the main window on the session file named by the first argument, or on session.json
 * in the working directory when there is none. The tool button reads that file as JSON into an
 * AppSession, or builds a new session when the file doesn't exist yet, and opens the tool window
 * on it. Tool windows report back through the public lblStatus label and through Accounts.
 */
using Newtonsoft.Json;
using System;
using System.IO;
using System.Windows.Forms;

namespace Obsalin
{
    /// <summary>The main window: opens the tools on the session file and shows their status.</summary>
    public class FrmMenu : Sunny.UI.UIForm
    {
        public readonly Label lblStatus = new Label { Name = "lblStatus", Dock = DockStyle.Bottom };
        /// <summary>
        /// Holds one row per account, keyed by the account name.
        /// </summary>
        private readonly ListView LvAccounts = new ListView { Name = "LvAccounts", Dock = DockStyle.Fill, View = View.List };
        private readonly string sessionFile;

        public FrmMenu(string sessionFile)
        {
            this.sessionFile = sessionFile;
            Text = "Obsalin";
            var btnBizbuysellCom = new Button { Name = "BtnBizbuysellCom", Text = "Bizbuysell.com", Dock = DockStyle.Top, Height = 34 };
            btnBizbuysellCom.Click += BtnBizbuysellCom_Click;
            Controls.AddRange(new Control[] { LvAccounts, btnBizbuysellCom, lblStatus });
        }

        /// <summary>Opens the tool window with the session in the session file, or a new one.</summary>
        private void BtnBizbuysellCom_Click(object sender, EventArgs e)
        {
            string name = Path.GetFileNameWithoutExtension(sessionFile);
            // For a new session, the file name without its extension is passed as both of the
            // first two arguments.
            AppSession session = File.Exists(sessionFile)
                ? JsonConvert.DeserializeObject<AppSession>(File.ReadAllText(sessionFile))
                : new AppSession(name, name, new AppSettings());
            new FrmBizbuysellCom(this, session, sessionFile).Show(this);
        }

        /// <summary>Shows how many results an account has.</summary>
        public void Accounts(string account, string count)
        {
            // Items[key] is null when no row has that key, so the first call adds a row and later
            // calls rename the same one; Accounts("Test", "2") shows "Test: 2".
            ListViewItem item = LvAccounts.Items[account] ?? LvAccounts.Items.Add(account, account, -1);
            item.Text = account + ": " + count;
        }
    }

    public static class Program
    {
        /// <summary>
        /// Windows Forms needs a single-threaded apartment on the UI thread.
        /// </summary>
        [STAThread]
        public static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.Run(new FrmMenu(args.Length > 0 ? args[0] : "session.json"));
        }
    }
}
