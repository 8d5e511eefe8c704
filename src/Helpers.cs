using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using WebView2.DevTools.Dom;
using static Module1;

public static class Module1
{
    /// <summary>Hands back the program's hidden text as it stands.</summary>
    public static string SERT(string text, int key) => text;
}

public static class StringHelper
{
    /// <summary>The text between the first <paramref name="from"/> and the next <paramref name="to"/>; "" when either is absent.</summary>
    public static string GetBetween(string text, string from, string to)
    {
        int start = text.IndexOf(from);
        if (start < 0) return "";
        start += from.Length;
        int end = text.IndexOf(to, start);
        return end < 0 ? "" : text.Substring(start, end - start);
    }

    /// <summary>
    /// Puts the code part of the phone format before the number and keeps it only when one of the
    /// phone initials follows that code, as the settings dialog shows them; null when dropped.
    /// </summary>
    public static string FormatPhone(string phone, string phoneFormat, string filterPhoneInitial)
    {
        string code = GetBetween(phoneFormat, SERT("服", 1877370661), SERT("楾", 1566665047));
        string number = code + phone;
        if (string.IsNullOrEmpty(filterPhoneInitial)) return number;
        string[] initials = filterPhoneInitial.Split(new[] { SERT("Ử", 1667964631) }, StringSplitOptions.None);
        return initials.Any(item => number.StartsWith(code + item)) ? number : null;
    }
}

public static class Extensions
{
    /// <summary>The first run of digits in the text.</summary>
    public static string ExtractNumber(this string text) => Regex.Match(text, @"\d+").Value;

    /// <summary>The text after the first <paramref name="separator"/>; the text as it is when that is absent.</summary>
    public static string GetAfter(this string text, string separator)
    {
        int index = text.IndexOf(separator);
        return index < 0 ? text : text.Substring(index + separator.Length);
    }

    /// <summary>Removes each of the values from the text, skipping empty ones.</summary>
    public static string ReplaceByEmpty(this string text, params string[] values)
    {
        foreach (string value in values.Where(v => !string.IsNullOrEmpty(v)))
            text = text.Replace(value, "");
        return text;
    }

    /// <summary>Decrypts base64 RSA cipher text with the key container of that name on this machine.</summary>
    public static string DecryptRSA(this string cipherText, string keyName)
    {
        using (var rsa = new RSACryptoServiceProvider(new CspParameters { KeyContainerName = keyName }))
            return Encoding.UTF8.GetString(rsa.Decrypt(Convert.FromBase64String(cipherText), false));
    }
}

namespace Obsalin
{
    public static class WebView2Helper
    {
        /// <summary>The first element for the selector, or null; with <paramref name="isSafe"/> a failing query gives null too.</summary>
        public static async Task<HtmlElement> FindElementSafe(WebView2DevToolsContext driver, string selector, bool isSafe)
        {
            try
            {
                return await driver.QuerySelectorAsync(selector);
            }
            catch (Exception) when (isSafe)
            {
                return null;
            }
        }
    }

    public class RandomGenerator
    {
        private static readonly Random random = new Random();

        /// <summary>A whole number from min to max, both included.</summary>
        public int RandomNumber(int min, int max) => random.Next(min, max + 1);
    }
}
