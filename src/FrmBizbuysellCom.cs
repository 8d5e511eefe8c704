/*
 * Walks the session's target list, loads each target's page in the embedded WebView2 browser,
 * reads a lead's fields through CSS selectors and, when the description text is non-empty, opens a
 * second page for a title and phone. Each lead is checked against stored results by Url, its
 * address and phones are normalised against the configured phone format, and it is then added to
 * Result. After each lead the session is saved, so the target list shrinks as work completes. Once
 * the loop ends, scraping is stopped, the session is saved one last time and the user is shown a
 * completion message.
 */
using Mapster;
using Newtonsoft.Json;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Text.RegularExpressions;
using Sunny.UI;
using WebView2.DevTools.Dom;
using Obsalin.Entities;
using CT = Obsalin.TranslationText;

namespace Obsalin
{
  public partial class FrmBizbuysellCom : FrmWithCallBack
  {
    /// <summary>
    /// Runs the whole scrape as one async pass over Session.Targets. Any exception ends the pass
    /// and is only logged with the last step number, so StopScrape and the final save run only when
    /// the loop finishes normally.
    /// </summary>
    public override async Task StartScrapeAsync()
    {
      // Step marker that is updated as the method advances; the catch block reports it to show
      // where a failure happened.
      int pos = 0;
      // Records the current phase in the session at start; the same field gets another value after
      // the loop.
      this.Session.LastProcess = Module1.SERT("", 1932558616);
      string lastUrl = "";
      try
      {
        pos = 1;
        int index = 0;
        // Total is fixed before the loop, so the progress bar maximum and the "index of total" log
        // text stay constant even though Targets shrinks during the run.
        int total = this.Session.Targets.Count;
        // UI controls are touched through Invoke so the update runs on the form's thread.
        this.Invoke(new Action(() =>
        {
          this.FrmMenu.lblStatus.Text = BaseConfig<CT>.Current.RunningScrape;
          this.pl.Total = total;
        }));
        pos = 2;
        // Iterates a ToList copy because RemoveAll on Targets inside the loop would otherwise make
        // the enumerator throw InvalidOperationException.
        foreach (LeadTarget detail in this.Session.Targets.ToList())
        {
          // Stopping returns at once without StopScrape or a final save; progress made so far was
          // already saved per lead.
          if (!this.Session.IsProcessing)
            return;
          pos = 3;
          // Mapster builds a new Lead from the target, so fields not read from the page, such as
          // City and Postal, start with the target's values.
          Lead tmpDetail = detail.Adapt<Lead>();
          ++index;
          lastUrl = tmpDetail.Url;
          this.AddLog(string.Format(Module1.SERT("", 500982800), BaseConfig<CT>.Current.GetDetail, index, total, tmpDetail.Name), Module1.SERT("뺔뺳뺻뺲", 105037533), true);
          // 30000 is passed as the navigation wait limit, then a further 500 ms pause gives the
          // page time to render.
          await this.Browser.NavigateAndWaitAsync(tmpDetail.Url, 30000);
          await Task.Delay(500);
          if (!this.Session.IsProcessing)
            return;
          // Name is cleared so the stored name comes only from the page; if the label is missing
          // it ends up as an empty string at the later check.
          tmpDetail.Name = null;
          string contactUrl = "";
          pos = 4;
          HtmlElement elementOutput = await WebView2Helper.FindElementSafe(this.Driver, "label.project-name", true);
          if (elementOutput != null)
          {
            tmpDetail.Name = await elementOutput.GetInnerTextAsync();
            // When the name contains the marker, only the text between the two other values is
            // kept.
            if (tmpDetail.Name.Contains(Module1.SERT("膣", 1705476521)))
              tmpDetail.Name = StringHelper.GetBetween(tmpDetail.Name, Module1.SERT("猛", 1590260497), Module1.SERT("ꃎ", 1633198276));
          }
          pos = 5;
          // Duplicates are detected by exact Url match against leads already in Result; a
          // duplicate is dropped from Targets without being added, but the random wait below still
          // applies.
          Lead searchOutput = this.Result.Datas.Where(x => x.Url == tmpDetail.Url).FirstOrDefault();
          if (searchOutput != null)
          {
            this.AddLog(string.Format("複製:{0} {1} {2}", pos, tmpDetail.Url, BaseConfig<CT>.Current.DuplicateData), Module1.SERT("习乇乏乆", 101469737), true);
            this.Session.Targets.RemoveAll(x => x.Url == tmpDetail.Url);
          }
          else
          {
            elementOutput = await WebView2Helper.FindElementSafe(this.Driver, "td.project-description", true);
            if (elementOutput != null)
            {
              // The description cell's text is kept in contactUrl, and ExtId is derived from it
              // with ExtractNumber; a non-empty value later drives the second navigation.
              contactUrl = await elementOutput.EvaluateFunctionAsync<string>("e => e.innerText", contactUrl);
              tmpDetail.ExtId = contactUrl.ExtractNumber();
            }
            pos = 7;
            elementOutput = await WebView2Helper.FindElementSafe(this.Driver, "label.project-name", true);
            if (elementOutput != null)
            {
              // Phone comes from the label's title attribute, keeping only the text after a marker
              // and deleting four values.
              tmpDetail.Phone = await elementOutput.EvaluateFunctionAsync<string>("e => e.getAttribute('title')", elementOutput);
              tmpDetail.Phone = tmpDetail.Phone.GetAfter(Module1.SERT("\uE814\uE805\uE80C\uE85A", 797632608)).ReplaceByEmpty(new string[4]
              {
                Module1.SERT("镮", 2074252611),
                Module1.SERT("\uF5EF", 480310735),
                Module1.SERT("ង", 530978732),
                Module1.SERT("烌", 544764133)
              });
            }
            pos = 10;
            elementOutput = await WebView2Helper.FindElementSafe(this.Driver, "a.business-username", true);
            if (elementOutput != null)
            {
              // Address is cut from the link's href and cleaned. The final trims alternate
              // whitespace and comma removal twice, e.g. "Main St, ," becomes "Main St, ", then
              // "Main St,", then "Main St".
              tmpDetail.Address = await elementOutput.EvaluateFunctionAsync<string>("e => e.href", elementOutput);
              tmpDetail.Address = StringHelper.GetBetween(tmpDetail.Address, Module1.SERT("说许", 983534469), Module1.SERT("亶", 373706384))
                .Replace(Module1.SERT("侖侁俰", 1891848115), Module1.SERT("\uE8D3", 644737279))
                .Replace(Module1.SERT("ꫢꫵꪤ", 1017096903), Module1.SERT("ㆯ", 1023422851))
                .Replace(Module1.SERT("ᕴ", 2094863711), Module1.SERT("\uDFBA", 784654234))
                .ReplaceByEmpty(new string[3]
                {
                  Module1.SERT("\uF229\uF22F", 1185411708),
                  Module1.SERT("", 1704611139),
                  Module1.SERT("", 873130245)
                }).TrimEnd().TrimEnd(new char[1]{ ',' }).TrimEnd().TrimEnd(new char[1]{ ',' });
            }
            // Website first takes the business-name span's HTML; the contact page title below
            // overwrites it when present.
            elementOutput = await WebView2Helper.FindElementSafe(this.Driver, "span.business-name", true);
            if (elementOutput != null)
              tmpDetail.Website = await elementOutput.EvaluateFunctionAsync<string>("e => e.innerHTML", elementOutput);
            elementOutput = await WebView2Helper.FindElementSafe(this.Driver, "td.location", true);
            if (elementOutput != null)
              tmpDetail.LocatedIn = await elementOutput.GetInnerTextAsync();
            // The second page is visited only when description text was found, with a fixed 5
            // second pause before reading it.
            if (!string.IsNullOrEmpty(contactUrl))
            {
              await this.Browser.NavigateAndWaitAsync(contactUrl, 30000);
              await Task.Delay(5000);
              elementOutput = await WebView2Helper.FindElementSafe(this.Driver, "h1.contact-title", true);
              if (elementOutput != null)
                tmpDetail.Website = await elementOutput.EvaluateFunctionAsync<string>("e => e.innerText", elementOutput);
              elementOutput = await WebView2Helper.FindElementSafe(this.Driver, "abbr.contact-phone", true);
              if (elementOutput != null)
                tmpDetail.Phone2 = await elementOutput.GetInnerTextAsync();
            }
            pos = 17;
            if (string.IsNullOrEmpty(tmpDetail.Name))
              tmpDetail.Name = "";
            // If the configured pattern matches, the match becomes Postal. The removal below uses
            // whatever Postal holds, which may be the target's own value when the regex fails.
            if (!string.IsNullOrEmpty(tmpDetail.Address))
            {
              string postalPattern = Module1.SERT("", 1796250309);
              Match match = Regex.Match(tmpDetail.Address, postalPattern);
              if (match.Success)
                tmpDetail.Postal = match.Value;
              if (!string.IsNullOrEmpty(tmpDetail.Postal))
                tmpDetail.Address = tmpDetail.Address.ReplaceByEmpty(tmpDetail.Postal).TrimEnd().TrimEnd(new char[1]{ ',' }).TrimEnd().TrimEnd(new char[1]{ ',' });
            }
            if (!string.IsNullOrEmpty(tmpDetail.Address))
            {
              // City is never read from the page here, so only a City carried over from the target
              // is stripped from the address.
              if (!string.IsNullOrEmpty(tmpDetail.City))
                tmpDetail.Address = tmpDetail.Address.ReplaceByEmpty(tmpDetail.City);
              tmpDetail.Address = tmpDetail.Address.TrimEnd().TrimStart().TrimEnd(new char[1]
              {
                ','
              }).TrimEnd().TrimEnd(new char[1]{ ',' }).TrimEnd();
              tmpDetail.Address = tmpDetail.Address.Replace(Module1.SERT("\uDF7A\uDF7A", 164487002), Module1.SERT("䀔", 544948276));
            }
            // The phone code is the text between two markers in PhoneFormat, and its length
            // decides how many leading characters are compared. For example, a three-character
            // code compares the phone's first three characters.
            string phoneCode = StringHelper.GetBetween(this.Session.Cfg.PhoneFormat, Module1.SERT("悹", 2082431121), Module1.SERT("巁", 1479499240));
            int phoneSize = phoneCode.Length;
            if (!string.IsNullOrEmpty(tmpDetail.Phone))
            {
              string firstPhoneChar = tmpDetail.Phone.Substring(0, 1);
              if (firstPhoneChar == Module1.SERT("찻", 1569573899))
                tmpDetail.Phone = tmpDetail.Phone.GetAfter(firstPhoneChar);
              // For phones containing the marker, a matching leading code is removed, and any
              // other prefix discards the phone entirely by setting it to null.
              if (tmpDetail.Phone.Contains(Module1.SERT("\uEB29", 1652353794)))
              {
                string searchObjectPhone = tmpDetail.Phone.Substring(0, phoneSize);
                if (searchObjectPhone == phoneCode)
                  tmpDetail.Phone = tmpDetail.Phone.GetAfter(searchObjectPhone);
                else
                  tmpDetail.Phone = null;
              }
            }
            if (!string.IsNullOrEmpty(tmpDetail.Phone2))
            {
              // Phone2 gets the same leading-character and code-prefix handling as Phone.
              string firstPhone2Char = tmpDetail.Phone2.Substring(0, 1);
              if (firstPhone2Char == Module1.SERT("ಳ", 1527057539))
                tmpDetail.Phone2 = tmpDetail.Phone2.GetAfter(firstPhone2Char);
              if (tmpDetail.Phone2.Contains(Module1.SERT("珩", 524841922)))
              {
                string searchObjectPhone2 = tmpDetail.Phone2.Substring(0, phoneSize);
                if (searchObjectPhone2 == phoneCode)
                  tmpDetail.Phone2 = tmpDetail.Phone2.GetAfter(searchObjectPhone2);
                else
                  tmpDetail.Phone2 = null;
              }
            }
            pos = 18;
            tmpDetail.Country = "USA";
            tmpDetail.Search = this.Session.SearchKeyword;
            tmpDetail.Category = this.Session.Category;
            if (!string.IsNullOrEmpty(tmpDetail.Phone))
            {
              // Six values are stripped, then a regex built from a fixed prefix and the code read
              // from PhoneFormat is replaced in the number.
              tmpDetail.Phone = tmpDetail.Phone.ReplaceByEmpty(new string[6]
              {
                Module1.SERT("㋫", 827011782),
                Module1.SERT("輴", 1393790751),
                Module1.SERT("\uF5C6", 1118762470),
                Module1.SERT("竆", 1756134126),
                Module1.SERT("焢", 589787403),
                Module1.SERT("䌏", 2113225505)
              });
              string countryCode = StringHelper.GetBetween(this.Session.Cfg.PhoneFormat, Module1.SERT("ୢ", 247925577), Module1.SERT("姟", 1784240630));
              string countryPattern = Module1.SERT("ആ", 1633422680) + countryCode;
              tmpDetail.Phone = Regex.Replace(tmpDetail.Phone, countryPattern, Module1.SERT("﯏", 2041117695));
            }
            if (!string.IsNullOrEmpty(tmpDetail.Phone2))
            {
              tmpDetail.Phone2 = tmpDetail.Phone2.ReplaceByEmpty(new string[6]
              {
                Module1.SERT("鱪", 868326471),
                Module1.SERT("妐", 1819105723),
                Module1.SERT("栧", 34891783),
                Module1.SERT("\uEBD0", 633138168),
                Module1.SERT("쟾", 38520791),
                Module1.SERT("旛", 1935697397)
              });
              string countryCode2 = StringHelper.GetBetween(this.Session.Cfg.PhoneFormat, Module1.SERT("Հ", 1611072875), Module1.SERT("瑯", 1775531078));
              string countryPattern2 = Module1.SERT("꜐", 1461692238) + countryCode2;
              tmpDetail.Phone2 = Regex.Replace(tmpDetail.Phone2, countryPattern2, Module1.SERT("\uE451", 298640481));
            }
            pos = 19;
            // Final formatting uses the configured format and the initial-digit filter setting.
            if (!string.IsNullOrEmpty(tmpDetail.Phone))
              tmpDetail.Phone = StringHelper.FormatPhone(tmpDetail.Phone, this.Session.Cfg.PhoneFormat, this.Session.Cfg.FilterPhoneInitial);
            if (!string.IsNullOrEmpty(tmpDetail.Phone2))
              tmpDetail.Phone2 = StringHelper.FormatPhone(tmpDetail.Phone2, this.Session.Cfg.PhoneFormat, this.Session.Cfg.FilterPhoneInitial);
            // Equal numbers keep only Phone. An empty Phone is filled from Phone2, e.g. Phone ""
            // and Phone2 "X" become Phone "X" and Phone2 null.
            if (tmpDetail.Phone == tmpDetail.Phone2)
              tmpDetail.Phone2 = null;
            if (string.IsNullOrEmpty(tmpDetail.Phone))
            {
              tmpDetail.Phone = tmpDetail.Phone2;
              tmpDetail.Phone2 = null;
            }
            pos = 20;
            // The target is removed before the session is saved, so a resumed session does not
            // revisit this Url.
            this.Session.Targets.RemoveAll(x => x.Url == tmpDetail.Url);
            this.Result.AddData(tmpDetail);
            this.Session.LastUpdate = DateTime.UtcNow;
            // Saving after every lead keeps the stored session in step with the results added so
            // far.
            this.SaveSession(false);
            this.FrmMenu.Accounts(this.Account, this.Result.Datas.Count.ToString());
            pos = 21;
            // The progress bar advances only for stored leads, not for skipped duplicates.
            this.Invoke(new Action(() => ++this.Progres.Value));
            pos = 22;
            // In debug mode the full lead is logged as JSON.
            if (this.Session.IsDebug)
              this.AddLog(JsonConvert.SerializeObject(tmpDetail), "時間:", true);
            if (!this.Session.IsProcessing)
              return;
          }
          pos = 23;
          // The wait between targets is a random whole number of seconds between the configured
          // minimum and maximum, converted to milliseconds for the delay.
          int seconds = new RandomGenerator().RandomNumber(this.Session.Cfg.IntervalDetailMin, this.Session.Cfg.IntervalDetailMax);
          this.ShowWaiting(seconds);
          await Task.Delay(seconds * 1000);
        }
        pos = 24;
        // Stopping, disabling the periodic save timer and saving last keeps the timer from writing
        // after the final session state.
        this.StopScrape();
        this.timerSaveSetting.Enabled = false;
        this.Session.LastProcess = Module1.SERT("", 996124856);
        this.Session.LastUpdate = DateTime.UtcNow;
        this.SaveSession(false);
        pos = 25;
        // Polls up to 10000 / 100 = 100 times at 100 ms, about 10 seconds, until no result has
        // Progres below 2. After that it continues whether or not they finished.
        int timeout = 10000;
        for (int i = 0; i < timeout / 100; ++i)
        {
          if (this.Result.Datas.Where(x => x.Progres < 2).Count() == 0)
            break;
          await Task.Delay(100);
        }
        pos = 26;
        // Returns the browser to the last visited target page without waiting for the load.
        if (!string.IsNullOrEmpty(lastUrl))
          this.Browser.WebView.CoreWebView2.Navigate(lastUrl);
        string toast = BaseConfig<CT>.Current.Completed;
        this.AddLog(toast, "時間:", true);
        this.ShowSuccessDialog(toast, true);
      }
      catch (Exception ex)
      {
        // The exception is swallowed after logging the step marker and message.
        this.AddLog(string.Format("啟動執行緒:{0} {1}", pos, ex.Message), Module1.SERT("箏箸箸箥箸", 1781038026), true);
      }
    }
  }
}
