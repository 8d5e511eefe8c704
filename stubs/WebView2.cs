// Stand-in for the WebView2 browser control and the WebView2.DevTools.Dom library: both need Edge on
// Windows. It loads the page at a file: or http: URL, parses it with AngleSharp and answers the DOM
// calls that the program makes on it; of scripts it evaluates only "e => e.prop" on an element, and it
// draws no page.
using AngleSharp;
using AngleSharp.Dom;
using AngleSharp.Html.Dom;
using System;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Microsoft.Web.WebView2.Core
{
    public class CoreWebView2NavigationCompletedEventArgs : EventArgs { }

    public class CoreWebView2
    {
        public IDocument Document { get; private set; }
        public event EventHandler<CoreWebView2NavigationCompletedEventArgs> NavigationCompleted;

        /// <summary>Starts loading the page; a URI that isn't absolute is refused at once, as the browser does.</summary>
        public void Navigate(string uri) =>
            _ = Uri.TryCreate(uri, UriKind.Absolute, out _) ? LoadAsync(uri) : throw new ArgumentException("Value does not fall within the expected range.", nameof(uri));

        private async Task LoadAsync(string uri)
        {
            try
            {
                var url = new Uri(uri);
                string html = url.IsFile ? File.ReadAllText(url.LocalPath) : await new WebClient().DownloadStringTaskAsync(url);
                Document = await BrowsingContext.New().OpenAsync(r => r.Content(html).Address(uri));
            }
            catch (Exception)
            {
                Document = await BrowsingContext.New().OpenNewAsync(uri);
            }
            NavigationCompleted?.Invoke(this, new CoreWebView2NavigationCompletedEventArgs());
        }
    }
}

namespace Microsoft.Web.WebView2.WinForms
{
    using Microsoft.Web.WebView2.Core;

    public class WebView2 : Control
    {
        public CoreWebView2 CoreWebView2 { get; private set; }

        public Task EnsureCoreWebView2Async()
        {
            if (CoreWebView2 == null) CoreWebView2 = new CoreWebView2();
            return Task.CompletedTask;
        }
    }
}

namespace WebView2.DevTools.Dom
{
    using Microsoft.Web.WebView2.Core;

    public static class DevToolsContextExtensions
    {
        public static Task<WebView2DevToolsContext> CreateDevToolsContextAsync(this CoreWebView2 core) =>
            Task.FromResult(new WebView2DevToolsContext(core));
    }

    /// <summary>The DOM of whatever page the browser shows now.</summary>
    public class WebView2DevToolsContext
    {
        private readonly CoreWebView2 core;

        public WebView2DevToolsContext(CoreWebView2 core) => this.core = core;

        public Task<HtmlElement> QuerySelectorAsync(string selector)
        {
            IElement element = core.Document?.QuerySelector(selector);
            return Task.FromResult(element == null ? null : new HtmlElement(element));
        }
    }

    public class HtmlElement
    {
        private static readonly Regex FunctionForm = new Regex(@"^\(?(\w*)\)?\s*=>\s*(arguments\[0\]|\w+)\.(\w+)(\('([^']*)'\))?$");
        private readonly IElement element;

        public HtmlElement(IElement element) => this.element = element;

        public Task<string> GetInnerTextAsync() => Task.FromResult(element.TextContent.Trim());

        /// <summary>
        /// Evaluates "e => e.prop" or "e => e.getAttribute('name')", called with the element as its first
        /// argument as the browser does. An arrow function's "this" is the page's global object, whose
        /// element properties are undefined and which has no element methods; it has no "arguments".
        /// </summary>
        public Task<T> EvaluateFunctionAsync<T>(string script, params object[] args)
        {
            Match m = FunctionForm.Match(script ?? "");
            bool onElement = m.Success && m.Groups[1].Value != "" && m.Groups[2].Value == m.Groups[1].Value;
            if (!onElement && m.Success && m.Groups[2].Value == "this" && !m.Groups[4].Success)
                return Task.FromResult(default(T));
            if (!onElement)
                throw new InvalidOperationException("Evaluation failed: " + script);
            object value;
            switch (m.Groups[3].Value)
            {
                case "getAttribute" when m.Groups[4].Success: value = element.GetAttribute(m.Groups[5].Value); break;
                case "innerHTML": value = element.InnerHtml; break;
                case "innerText": value = element.TextContent.Trim(); break;
                case "href": value = (element as IHtmlAnchorElement)?.Href; break;
                default: throw new InvalidOperationException("Evaluation failed: " + script);
            }
            return Task.FromResult((T)value);
        }
    }
}
