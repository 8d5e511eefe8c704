using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Obsalin.Tests
{
    /// <summary>Runs test bodies on one thread with a Windows Forms message loop, as the program runs.</summary>
    public static class UiRunner
    {
        private static readonly Lazy<SynchronizationContext> Ui = new Lazy<SynchronizationContext>(() =>
        {
            var ready = new TaskCompletionSource<SynchronizationContext>();
            var thread = new Thread(() =>
            {
                var context = new WindowsFormsSynchronizationContext();
                SynchronizationContext.SetSynchronizationContext(context);
                ready.SetResult(context);
                Application.Run();
            }) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            return ready.Task.Result;
        });

        public static void Run(Func<Task> body)
        {
            var done = new TaskCompletionSource<bool>();
            Ui.Value.Post(async _ =>
            {
                try { await body(); done.SetResult(true); }
                catch (Exception e) { done.SetException(e); }
                finally { foreach (Form form in Application.OpenForms.Cast<Form>().ToList()) form.Close(); }
            }, null);
            Assert.True(done.Task.Wait(TimeSpan.FromMinutes(2)), "the window did not finish");
        }

        /// <summary>Lets the message loop run, then waits for <paramref name="find"/> to find something.</summary>
        public static async Task<T> WaitFor<T>(Func<T> find) where T : class
        {
            for (int i = 0; i < 600; i++)
            {
                await Task.Delay(50);
                T found = find();
                if (found != null) return found;
            }
            throw new TimeoutException("waited in vain for " + typeof(T).Name);
        }

        public static T Find<T>(Control root, string name) where T : Control => (T)root.Controls.Find(name, true).Single();

        /// <summary>Clicks once the message loop runs again, so that a modal dialog it opens doesn't block the test.</summary>
        public static void ClickLater(Control root, string name)
        {
            Button button = Find<Button>(root, name);
            button.BeginInvoke(new Action(button.PerformClick));
        }

        /// <summary>Opens the tool window from the main window on the session file, as a user does.</summary>
        public static async Task<FrmBizbuysellCom> OpenTool(string sessionFile)
        {
            var menu = new FrmMenu(sessionFile);
            menu.Show();
            ClickLater(menu, "BtnBizbuysellCom");
            return await WaitFor(() => Application.OpenForms.OfType<FrmBizbuysellCom>().FirstOrDefault());
        }
    }
}
