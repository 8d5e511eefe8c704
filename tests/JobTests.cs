/*
 * Runs the Bizbuysell tool end to end on local HTML files. The test writes a contact page and
 * three listing pages and saves a session naming the three listings as targets, one of them
 * already among the results. It opens the tool through the UI runner, clicks Start and waits for
 * the run to end. It then checks the fields read into the bakery lead, the insert and ignore
 * counts, the emptied target list, the rewritten session file, the menu's account row and the
 * status label.
 */
using Newtonsoft.Json;
using Obsalin.Entities;
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;
using static Obsalin.Tests.UiRunner;

namespace Obsalin.Tests
{
    public class JobTests
    {
        /// <summary>
        /// Returns a file: URI, an absolute URI the browser can navigate to.
        /// </summary>
        private static string Page(string dir, string name, string body)
        {
            string path = Path.Combine(dir, name);
            File.WriteAllText(path, "<html><body>" + body + "</body></html>");
            return new Uri(path).AbsoluteUri;
        }

        [Fact]
        public void StartCollectsTheListingsIntoTheSessionAndItsFile()
        {
            string dir = Path.Combine(Path.GetTempPath(), "obsalin-job");
            // Starts from an empty folder so files from an earlier run can't be read.
            if (Directory.Exists(dir)) Directory.Delete(dir, true);
            Directory.CreateDirectory(dir);
            // The 4711 in this file name is the ExtId the test expects for the bakery lead.
            string contact = Page(dir, "contact4711.html", "<h1 class='contact-title'>Bakery Contact</h1><abbr class='contact-phone'>5559876543</abbr>");
            string bakery = Page(dir, "bakery.html", "<label class='project-name' title='5551234567'>Main Street Bakery</label><table><tr>"
                + "<td class='project-description'><a href='" + contact + "'>" + contact + "</a></td><td class='location'>Austin, TX</td></tr></table>"
                + "<a class='business-username' href='seller.html'>seller</a><span class='business-name'>Bakery LLC</span>");
            // Its phone doesn't start with the initials, so the filter drops it and the lead has none.
            string shop = Page(dir, "shop.html", "<label class='project-name' title='6661234567'>Corner Shop</label><table><tr><td class='location'>Dallas</td></tr></table>");
            // Already stored in the results below, so it counts neither as inserted nor as
            // ignored.
            string known = Page(dir, "known.html", "<label class='project-name' title='5550000000'>Known</label>");
            var cfg = new AppSettings
            {
                IntervalDetailMin = 0,
                IntervalDetailMax = 0,
                IsSaveOnlyHasPhone = true,
                FilterPhoneInitial = "55",
                PhoneFormat = Module1.SERT("服", 1877370661) + "1" + Module1.SERT("楾", 1566665047),
            };
            var saved = new AppSession("t", "Test", cfg);
            saved.Targets.AddRange(new[] { bakery, shop, known }.Select(url => new LeadTarget { Url = url, Name = url }));
            saved.Results.Add(new Lead { Url = known, Name = "Known", Progres = 2 });
            string file = Path.Combine(dir, "session.json");
            File.WriteAllText(file, JsonConvert.SerializeObject(saved));

            UiRunner.Run(async () =>
            {
                FrmBizbuysellCom tool = await OpenTool(file);
                ClickLater(tool, "BtnStart");
                // Waits for a modal form to appear and closes it so that the run can finish.
                Form box = await WaitFor(() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal));
                box.Close();
                AppSession session = tool.Session;
                await WaitFor(() => session.IsProcessing ? null : session);

                Lead lead = session.Results.Single(r => r.Url == bakery);
                Assert.Equal(("Main Street Bakery", "15551234567", "4711", "Bakery Contact", "15559876543", "Austin, TX", "USA", 2),
                    (lead.Name, lead.Phone, lead.ExtId, lead.Website, lead.Phone2, lead.LocatedIn, lead.Country, lead.Progres));
                // The known lead comes first because it was saved first and new leads are appended
                // after it.
                Assert.Equal(new[] { known, bakery }, session.Results.Select(r => r.Url));
                // One insert for the bakery, and one ignore for the shop, whose phone the filter
                // dropped while only leads with a phone are saved.
                Assert.Equal((1, 1), (session.JmlInsert, session.JmlIgnored));
                Assert.Empty(session.Targets);
                AppSession reread = JsonConvert.DeserializeObject<AppSession>(File.ReadAllText(file));
                // Rereads the file to check that the saved copy matches the session as well.
                Assert.Equal((2, 0), (reread.Results.Count, reread.Targets.Count));
                Assert.Equal("Test: 2", Find<ListView>(tool.FrmMenu, "LvAccounts").Items[0].Text);
                Assert.Equal(TranslationText.Current.Completed, tool.FrmMenu.lblStatus.Text);
            });
        }
    }
}
