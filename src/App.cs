/*
 * Holds the list of forms that translate themselves, a debug helper that writes to the trace
 * listeners, and the interface texts. Each text starts as an English default and can be changed on
 * the one shared instance, TranslationText.Current, that the base config class provides.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;

namespace Obsalin
{
    public static class App
    {
        /// <summary>The open forms that translate themselves.</summary>
        public static readonly List<Form> TranslateForms = new List<Form>();

        /// <summary>
        /// The title is passed as the trace category, so a listener writes it ahead of the message.
        /// </summary>
        public static void Debug(string message, string title) => Trace.WriteLine(message, title);
    }

    /// <summary>The texts of the user interface.</summary>
    public class TranslationText : Sunny.UI.BaseConfig<TranslationText>
    {
        public string RunningScrape { get; set; } = "Collecting details...";
        public string GetList { get; set; } = "Get list";
        public string GetDetail { get; set; } = "Get detail";
        public string DuplicateData { get; set; } = "Already collected";
        /// <summary>
        /// The tool window's status label shows this text when a run ends, as the job test checks.
        /// </summary>
        public string Completed { get; set; } = "Collection completed";
        public string Options { get; set; } = "Options";
        public string Filters { get; set; } = "Filters";
        public string Login { get; set; } = "Login";
        public string Username { get; set; } = "Username";
        public string Password { get; set; } = "Password";
        public string IsSaveOnlyHasPhone { get; set; } = "Save only has phone";
        public string Interval { get; set; } = "Interval";
        public string NextPage { get; set; } = "Next page";
        public string Seconds { get; set; } = "seconds";
        public string FilterBlockedUrls { get; set; } = "Blocked URLs";
        public string PhoneInitial { get; set; } = "Phone initial";
        public string ResetDefault { get; set; } = "Reset to default";
    }
}
