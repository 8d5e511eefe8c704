/*
 * Checks that the settings dialog, opened from the tool window that the main window opens, shows a
 * saved session's settings, writes edits into the tool's live session settings at once, and can
 * reset them to defaults. The test writes a session file to the temp folder, drives the windows on
 * the UI thread through UiRunner, and closes the dialog with OK at the end.
 */
using Newtonsoft.Json;
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using Xunit;
using static Obsalin.Tests.UiRunner;

namespace Obsalin.Tests
{
    public class SettingsDialogTests
    {
        [Fact]
        public void SettingsShowAndChangeTheToolsSessionAndResetToDefaults()
        {
            var cfg = new AppSettings { Username = "alice", PhoneFormat = "+44 XXXX XXXXXX", FilterPhoneInitial = "7", IsSaveOnlyHasPhone = true, IntervalDetailMin = 2 };
            // The password is saved encrypted with the RSA key held in this named key container,
            // and the dialog is expected to show it as "secret".
            using (var rsa = new RSACryptoServiceProvider(new CspParameters { KeyContainerName = Module1.SERT("⨤Ი〩㰫뀨㷰㠫ꤒ", 2144230003) }))
                cfg.Password = Convert.ToBase64String(rsa.Encrypt(Encoding.UTF8.GetBytes("secret"), false));
            string file = Path.Combine(Path.GetTempPath(), "obsalin-settings.json");
            File.WriteAllText(file, JsonConvert.SerializeObject(new AppSession("t", "Test", cfg)));

            UiRunner.Run(async () =>
            {
                FrmBizbuysellCom tool = await OpenTool(file);
                // The click is queued rather than made here, so a modal settings dialog cannot
                // block this await.
                ClickLater(tool, "BtnSettings");
                var dialog = await WaitFor(() => Application.OpenForms.OfType<FrmBizbuysellComSetting>().FirstOrDefault());
                AppSettings session = tool.Session.Cfg;
                var phoneFormat = Find<ComboBox>(dialog, "PhoneFormat");
                var initials = Find<TextBox>(dialog, "FilterPhoneInitial");
                var info = Find<Label>(dialog, "FilterPhoneInitialInfo");
                Assert.Equal(("alice", "secret", "+44 XXXX XXXXXX", "7", true, "2"), (Find<TextBox>(dialog, "Username").Text, Find<TextBox>(dialog, "Password").Text,
                    phoneFormat.Text, initials.Text, Find<CheckBox>(dialog, "IsSaveOnlyHasPhone").Checked, Find<TextBox>(dialog, "IntervalDetailMin").Text));
                Assert.StartsWith("7", info.Text);

                phoneFormat.SelectedIndex = 0;
                initials.Text = "55";
                // OK has not been pressed yet, so these asserts show that the session already
                // holds each edit as it is made.
                Assert.Equal((phoneFormat.Items[0], "55"), ((object)session.PhoneFormat, session.FilterPhoneInitial));
                Assert.StartsWith("55", info.Text);

                Find<Button>(dialog, "BtnReset").PerformClick();
                var defaults = new AppSettings();
                // Reset also clears the phone-only option, which the saved session had set to
                // true.
                Assert.Equal((defaults.PhoneFormat, defaults.FilterPhoneInitial, false), (session.PhoneFormat, session.FilterPhoneInitial, session.IsSaveOnlyHasPhone));
                Assert.Equal(("", "1"), (Find<TextBox>(dialog, "Username").Text, Find<TextBox>(dialog, "IntervalDetailMin").Text));

                Find<Button>(dialog, "btnOK").PerformClick();
                // WaitFor gives up after 600 tries 50 ms apart, about 30 seconds, if OK does not
                // close and dispose the dialog.
                await WaitFor(() => dialog.IsDisposed ? dialog : null);
            });
        }
    }
}
