using System;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Obsalin.Tests
{
    /// <summary>Runs a test body on a thread with a Windows Forms message loop, as the program runs.</summary>
    public static class UiRunner
    {
        public static void Run(Func<Task> body)
        {
            Exception error = null;
            var thread = new Thread(() =>
            {
                SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
                SynchronizationContext.Current.Post(async _ =>
                {
                    try { await body(); }
                    catch (Exception e) { error = e; }
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToList()) form.Close();
                    await Task.Delay(50);
                    Application.ExitThread();
                }, null);
                Application.Run();
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            Assert.True(thread.Join(TimeSpan.FromMinutes(2)), "the window did not finish");
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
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
