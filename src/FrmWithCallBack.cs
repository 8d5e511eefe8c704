/*
 * Base window of each tool. The constructor binds the session's result list to the grid, lays out
 * the tool bar and wires Start, Stop and a ten-second save timer. The Load handler then creates
 * the browser core and the DevTools context in Driver, which the subclass's StartScrapeAsync reads
 * pages through. Start sets Session.IsProcessing and enables the timer before awaiting the scrape,
 * and Stop clears both. SaveSession writes the session as indented JSON to the session file.
 * ResultGrid.AddData counts each lead on the session as inserted or ignored.
 */
using Microsoft.Web.WebView2.Core;
using Newtonsoft.Json;
using Obsalin.Entities;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using WebView2.DevTools.Dom;

namespace Obsalin
{
    /// <summary>
    /// Base of a tool window: a browser, the results of its session in a grid, a log, and Start and
    /// Stop buttons that run the tool's <see cref="StartScrapeAsync"/>.
    /// </summary>
    public abstract class FrmWithCallBack : Sunny.UI.UIForm
    {
        public readonly AppSession Session;
        public readonly FrmMenu FrmMenu;
        public readonly string SessionFile;
        public readonly BrowserControl Browser = new BrowserControl { Dock = DockStyle.Fill };
        public readonly ResultGrid Result = new ResultGrid { Name = "Result", Dock = DockStyle.Bottom, Height = 180 };
        public readonly ProgressBar Progres = new ProgressBar { Width = 200 };
        public readonly ProgressTotal pl;
        /// <summary>
        /// Fires every 10000 ms while enabled; each tick saves the session without a log entry.
        /// </summary>
        public readonly Timer timerSaveSetting = new Timer { Interval = 10000 };
        /// <summary>
        /// Null until the Load handler has awaited both browser steps.
        /// </summary>
        public WebView2DevToolsContext Driver;
        protected readonly FlowLayoutPanel PnlTools = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 34 };
        protected readonly ListBox LstLog = new ListBox { Name = "LstLog", Dock = DockStyle.Right, Width = 320 };
        protected readonly Label LblWaiting = new Label { AutoSize = true, Padding = new Padding(0, 6, 0, 0) };

        public string Account => Session.Name;

        protected FrmWithCallBack(FrmMenu frmMenu, AppSession session, string sessionFile)
        {
            FrmMenu = frmMenu;
            Session = session;
            SessionFile = sessionFile;
            pl = new ProgressTotal(Progres);
            Result.Session = session;
            // The grid gets the session's own list, so AddData adds to session.Results directly.
            Result.Datas = session.Results;
            var btnStart = new Button { Name = "BtnStart", Text = "Start" };
            var btnStop = new Button { Name = "BtnStop", Text = "Stop" };
            PnlTools.Controls.AddRange(new Control[] { btnStart, btnStop, Progres, LblWaiting });
            // Docking runs in reverse order of this collection: PnlTools takes the top, Result the
            // bottom and LstLog the right, and Browser, added first, fills what is left.
            Controls.AddRange(new Control[] { Browser, LstLog, Result, PnlTools });
            btnStart.Click += async (s, e) =>
            {
                // Set before the scrape is awaited; the job test takes IsProcessing turning false
                // as the end of a run.
                Session.IsProcessing = true;
                timerSaveSetting.Enabled = true;
                await StartScrapeAsync();
            };
            btnStop.Click += (s, e) => StopScrape();
            timerSaveSetting.Tick += (s, e) => SaveSession(false);
            Load += async (s, e) =>
            {
                // CoreWebView2 stays null until this finishes, so the DevTools context can only be
                // created after it.
                await Browser.WebView.EnsureCoreWebView2Async();
                Driver = await Browser.WebView.CoreWebView2.CreateDevToolsContextAsync();
            };
        }

        public abstract Task StartScrapeAsync();

        public void StopScrape()
        {
            Session.IsProcessing = false;
            timerSaveSetting.Enabled = false;
            FrmMenu.lblStatus.Text = "Stopped";
        }

        public void AddLog(string message, string level, bool isShow)
        {
            var log = new Log { Time = DateTime.Now, Level = level, Message = message };
            Session.Logs.Add(log);
            // Every entry goes into Session.Logs and is saved with the session. Shown entries are
            // inserted at the top, for example "14:05:09 Saved session.json".
            if (isShow) LstLog.Items.Insert(0, $"{log.Time:HH:mm:ss} {level} {message}");
        }

        /// <summary>Writes the session, with the lists the window shows, as JSON to its file.</summary>
        public void SaveSession(bool isShowLog)
        {
            // The grid's list and the logs are handed to the session before it is serialized.
            Session.SetData(Result.Datas, Session.Logs);
            File.WriteAllText(SessionFile, JsonConvert.SerializeObject(Session, Formatting.Indented));
            if (isShowLog) AddLog(SessionFile, "Saved", true);
        }

        public void ShowWaiting(int seconds) => LblWaiting.Text = $"Waiting {seconds} s";

        public void ShowSuccessDialog(string text, bool isShowStatus)
        {
            if (isShowStatus) FrmMenu.lblStatus.Text = text;
            MessageBox.Show(this, text, Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>Holds the browser control.</summary>
        public class BrowserControl : Panel
        {
            public readonly Microsoft.Web.WebView2.WinForms.WebView2 WebView = new Microsoft.Web.WebView2.WinForms.WebView2 { Dock = DockStyle.Fill };

            public BrowserControl() => Controls.Add(WebView);

            /// <summary>Navigates and waits for the page to load, at most <paramref name="timeoutMs"/>.</summary>
            public async Task NavigateAndWaitAsync(string url, int timeoutMs)
            {
                // TrySetResult ignores any later NavigationCompleted event once the first one has
                // completed the task.
                var loaded = new TaskCompletionSource<bool>();
                EventHandler<CoreWebView2NavigationCompletedEventArgs> done = (s, e) => loaded.TrySetResult(true);
                WebView.CoreWebView2.NavigationCompleted += done;
                WebView.CoreWebView2.Navigate(url);
                // Returns at the timeout without an error even if the page hasn't loaded; the
                // handler is removed in both cases.
                await Task.WhenAny(loaded.Task, Task.Delay(timeoutMs));
                WebView.CoreWebView2.NavigationCompleted -= done;
            }
        }

        /// <summary>Shows the session's results.</summary>
        public class ResultGrid : DataGridView
        {
            public AppSession Session;
            private List<Lead> datas;

            public List<Lead> Datas
            {
                get => datas;
                // Clearing DataSource first makes the grid bind again even when the same list is
                // assigned.
                set { datas = value; DataSource = null; DataSource = value; }
            }

            /// <summary>Stores one lead, unless only leads with a phone are to be saved and it has none.</summary>
            public void AddData(Lead lead)
            {
                // With the option set, a null or empty phone only raises JmlIgnored and nothing is
                // stored.
                if (Session.Cfg.IsSaveOnlyHasPhone && string.IsNullOrEmpty(lead.Phone))
                {
                    Session.JmlIgnored++;
                    return;
                }
                lead.Progres = 2;
                Datas.Add(lead);
                Session.JmlInsert++;
                Datas = datas; // binds again, so the grid shows the new row
            }
        }

        /// <summary>Sets how many steps the progress bar has.</summary>
        public class ProgressTotal
        {
            private readonly ProgressBar bar;

            public ProgressTotal(ProgressBar bar) => this.bar = bar;

            public int Total
            {
                get => bar.Maximum;
                // Value goes back to 0 whenever a new total is set, so the bar starts empty.
                set { bar.Value = 0; bar.Maximum = value; }
            }
        }
    }
}
