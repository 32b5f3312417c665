// Stand-in for WatiN.Core (Internet Explorer automation over COM), which is not served here. Only the members
// XDConnect calls. The "browser" loads pages over HTTP (HttpWebRequest, one cookie jar per IE), reads the
// elements of the HTML it got (tag, attributes, inner text, enclosing form and link) and the frames the page
// names, finds elements by id, name, text, title, value or alt, takes typed values as attribute changes and, on
// Click, follows the link or submits the form (its fields with their current values). Scripts do not run.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace WatiN.Core
{
    public static class Settings
    {
        /// <summary>
        /// Stored here and never read. In WatiN it starts each IE8 with -nomerge so instances do
        /// not share a session. Each IE here has its own cookie jar either way.
        /// </summary>
        public static bool MakeNewIe8InstanceNoMerge { get; set; }
    }

    public class Constraint
    {
        private readonly string attribute;
        private readonly string value;

        internal Constraint(string attribute, string value)
        {
            this.attribute = attribute;
            this.value = value;
        }

        internal bool Matches(Element element)
        {
            return attribute == "text" ? element.Text == value.Trim() : element.GetAttributeValue(attribute) == value;
        }
    }

    public static class Find
    {
        public static Constraint ById(string id) { return new Constraint("id", id); }
        public static Constraint ByName(string name) { return new Constraint("name", name); }
        public static Constraint ByText(string text) { return new Constraint("text", text); }
        public static Constraint ByTitle(string title) { return new Constraint("title", title); }
        public static Constraint ByValue(string value) { return new Constraint("value", value); }
        public static Constraint ByAlt(string alt) { return new Constraint("alt", alt); }
    }

    public class ElementCollection
    {
        private readonly IEnumerable<Element> elements;

        internal ElementCollection(IEnumerable<Element> elements)
        {
            this.elements = elements;
        }

        public bool Exists(string elementId) { return Exists(Find.ById(elementId)); }

        public bool Exists(Constraint findBy) { return First(findBy) != null; }

        internal Element First(Constraint findBy) { return elements.FirstOrDefault(findBy.Matches); }
    }

    public class Element
    {
        private readonly Dictionary<string, string> attributes = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        internal Document Owner;
        internal string Tag;
        internal Element Form;
        internal Element Anchor;
        internal int ContentStart, ContentEnd;

        internal Element(Document owner, string tag, string attributeText)
        {
            Owner = owner;
            Tag = tag;
            foreach (Match m in Regex.Matches(attributeText ?? "", @"([^\s=/]+)(?:\s*=\s*(?:""([^""]*)""|'([^']*)'|([^\s""'>]+)))?"))
                attributes[m.Groups[1].Value] = WebUtility.HtmlDecode(m.Groups[2].Value + m.Groups[3].Value + m.Groups[4].Value);
        }

        public bool Exists { get { return Owner != null; } }

        internal string Text { get { return Document.TextOf(Owner.Html.Substring(ContentStart, ContentEnd - ContentStart)).Trim(); } }

        internal string InputType { get { return (GetAttributeValue("type") ?? (Tag == "button" ? "submit" : "text")).ToLower(); } }

        /// <summary>
        /// Reading an attribute of an element that was not found gives null here, where WatiN
        /// throws ElementNotFoundException.
        /// </summary>
        public string GetAttributeValue(string name)
        {
            string value;
            return attributes.TryGetValue(name, out value) ? value : null;
        }

        public void SetAttributeValue(string name, string value)
        {
            Require();
            attributes[name] = value;
        }

        internal bool HasAttribute(string name) { return attributes.ContainsKey(name); }

        internal void RemoveAttribute(string name) { attributes.Remove(name); }

        /// <summary>
        /// Same as Click here, which returns only once the page is loaded. WatiN's ClickNoWait
        /// returns without waiting for the page.
        /// </summary>
        public void ClickNoWait() { Click(); }

        public void Click()
        {
            Require();
            Element link = Tag == "a" ? this : Anchor;
            string href = link == null ? null : link.GetAttributeValue("href");
            if (href != null && !href.StartsWith("#") && !href.StartsWith("javascript:", StringComparison.OrdinalIgnoreCase))
                Owner.Load(new Uri(Owner.Url, href), null, null);
            else if (Form != null && (Tag == "input" || Tag == "button") && (InputType == "submit" || InputType == "image"))
                Owner.Submit(Form, this);
        }

        /// <summary>
        /// A missing element throws InvalidOperationException here, where WatiN throws its
        /// ElementNotFoundException.
        /// </summary>
        internal void Require()
        {
            if (Owner == null)
                throw new InvalidOperationException("Could not find the element on the page.");
        }
    }

    public class SelectList : Element
    {
        internal SelectList(Document owner, string attributeText) : base(owner, "select", attributeText) { }

        public Option Option(string text)
        {
            Require();
            return (Option)Owner.All.FirstOrDefault(e => e is Option && e.ContentStart > ContentStart && e.ContentEnd <= ContentEnd && e.Text == text)
                ?? new Option(null, null);
        }
    }

    public class Option : Element
    {
        internal Option(Document owner, string attributeText) : base(owner, "option", attributeText) { }

        public void Select()
        {
            Require();
            foreach (Element option in Owner.All.Where(e => e is Option && Owner.SelectOf(e) == Owner.SelectOf(this)))
                option.RemoveAttribute("selected");
            SetAttributeValue("selected", "selected");
        }
    }

    public class Document
    {
        private static readonly string[] VoidTags = { "area", "base", "br", "col", "embed", "frame", "hr", "img", "input", "link", "meta", "param", "source", "wbr" };
        private readonly CookieContainer cookies;
        private readonly List<Frame> frames = new List<Frame>();
        internal readonly List<Element> All = new List<Element>();
        internal Uri Url;
        internal string Html = "";

        internal Document(CookieContainer cookies)
        {
            this.cookies = cookies;
        }

        public ElementCollection Elements { get { return new ElementCollection(All); } }
        public ElementCollection SelectLists { get { return new ElementCollection(All.Where(e => e.Tag == "select")); } }
        public ElementCollection TextFields { get { return new ElementCollection(All.Where(e => e.Tag == "textarea" || (e.Tag == "input" && (e.InputType == "text" || e.InputType == "password")))); } }
        public ElementCollection Buttons { get { return new ElementCollection(All.Where(e => e.Tag == "button" || (e.Tag == "input" && (e.InputType == "submit" || e.InputType == "button" || e.InputType == "reset" || e.InputType == "image")))); } }
        public ElementCollection Links { get { return new ElementCollection(All.Where(e => e.Tag == "a")); } }
        public ElementCollection Images { get { return new ElementCollection(All.Where(e => e.Tag == "img")); } }
        public IEnumerable<Frame> Frames { get { return frames; } }

        public SelectList SelectList(string elementId) { return SelectList(Find.ById(elementId)); }
        public SelectList SelectList(Constraint findBy) { return (SelectList)SelectLists.First(findBy) ?? new SelectList(null, null); }
        public Element TextField(Constraint findBy) { return Found(TextFields, findBy); }
        public Element Button(Constraint findBy) { return Found(Buttons, findBy); }
        public Element Link(Constraint findBy) { return Found(Links, findBy); }
        public Element Element(Constraint findBy) { return Found(Elements, findBy); }
        public Element Image(Constraint findBy) { return Found(Images, findBy); }

        private static Element Found(ElementCollection collection, Constraint findBy)
        {
            return collection.First(findBy) ?? new Element(null, null, null);
        }

        /// <summary>The page's text as shown: no tags, scripts or head, entities decoded, white space runs as one space.</summary>
        internal string Text { get { return TextOf(Regex.Replace(Html, @"<(head|script|style)\b.*?</\1\s*>", " ", RegexOptions.Singleline | RegexOptions.IgnoreCase)); } }

        internal static string TextOf(string html)
        {
            return Regex.Replace(WebUtility.HtmlDecode(Regex.Replace(html, "<[^>]*>", " ")), @"\s+", " ");
        }

        internal Element SelectOf(Element option)
        {
            return All.LastOrDefault(e => e.Tag == "select" && e.ContentStart <= option.ContentStart && e.ContentEnd >= option.ContentEnd);
        }

        internal void Load(Uri url, string method, string body)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.CookieContainer = cookies;
            if (method == "POST")
            {
                request.Method = method;
                request.ContentType = "application/x-www-form-urlencoded";
                byte[] data = Encoding.UTF8.GetBytes(body);
                using (Stream stream = request.GetRequestStream())
                    stream.Write(data, 0, data.Length);
            }
            HttpWebResponse response;
            try
            {
                response = (HttpWebResponse)request.GetResponse();
            }
            catch (WebException e) when (e.Response != null)
            {
                response = (HttpWebResponse)e.Response; // an error page is shown like any page
            }
            using (response)
            using (StreamReader reader = new StreamReader(response.GetResponseStream()))
            {
                string content = reader.ReadToEnd();
                // Anything but a page (an .ica file, say) is a download handed to its program; the page stays.
                if (!(response.ContentType ?? "").Contains("html"))
                    return;
                Url = response.ResponseUri;
                Html = content;
            }
            Parse();
        }

        private void Parse()
        {
            All.Clear();
            frames.Clear();
            List<Element> open = new List<Element>();
            string html = Regex.Replace(Html, @"<!--.*?-->|<(script|style)\b.*?</\1\s*>", m => new string(' ', m.Length), RegexOptions.Singleline | RegexOptions.IgnoreCase);
            foreach (Match m in Regex.Matches(html, @"<(/?)([a-zA-Z][a-zA-Z0-9]*)((?:[^>""']|""[^""]*""|'[^']*')*)>"))
            {
                string tag = m.Groups[2].Value.ToLower();
                if (m.Groups[1].Value == "/")
                {
                    int at = open.FindLastIndex(e => e.Tag == tag);
                    for (int i = open.Count - 1; at >= 0 && i >= at; i--)
                    {
                        open[i].ContentEnd = m.Index;
                        open.RemoveAt(i);
                    }
                    continue;
                }
                if (tag == "option" && open.Count > 0 && open[open.Count - 1].Tag == "option")
                {
                    open[open.Count - 1].ContentEnd = m.Index;
                    open.RemoveAt(open.Count - 1);
                }
                Element element = tag == "select" ? new SelectList(this, m.Groups[3].Value) : tag == "option" ? new Option(this, m.Groups[3].Value) : new Element(this, tag, m.Groups[3].Value);
                element.Form = open.LastOrDefault(e => e.Tag == "form");
                element.Anchor = open.LastOrDefault(e => e.Tag == "a");
                element.ContentStart = element.ContentEnd = m.Index + m.Length;
                All.Add(element);
                if (!VoidTags.Contains(tag) && !m.Groups[3].Value.EndsWith("/"))
                    open.Add(element);
                if ((tag == "frame" || tag == "iframe") && element.GetAttributeValue("src") != null)
                {
                    Frame frame = new Frame(cookies);
                    frame.Load(new Uri(Url, element.GetAttributeValue("src")), null, null);
                    frames.Add(frame);
                }
            }
            foreach (Element element in open)
                element.ContentEnd = Html.Length;
        }

        /// <summary>Sends the form's named fields with their current values, and the clicked button, as the browser does.</summary>
        internal void Submit(Element form, Element clicked)
        {
            List<string> fields = new List<string>();
            foreach (Element e in All.Where(e => e.Form == form && e.GetAttributeValue("name") != null && !e.HasAttribute("disabled")))
            {
                string value = e.GetAttributeValue("value");
                if (e.Tag == "select")
                {
                    List<Element> options = All.Where(o => o is Option && SelectOf(o) == e).ToList();
                    Element chosen = options.FirstOrDefault(o => o.HasAttribute("selected")) ?? options.FirstOrDefault();
                    if (chosen == null)
                        continue;
                    value = chosen.GetAttributeValue("value") ?? chosen.Text;
                }
                else if (e.Tag == "textarea")
                    value = value ?? WebUtility.HtmlDecode(Html.Substring(e.ContentStart, e.ContentEnd - e.ContentStart));
                else if (e.Tag == "button" || (e.Tag == "input" && (e.InputType == "submit" || e.InputType == "image" || e.InputType == "button" || e.InputType == "reset")))
                {
                    if (e != clicked)
                        continue;
                }
                else if (e.Tag == "input" && (e.InputType == "checkbox" || e.InputType == "radio"))
                {
                    if (!e.HasAttribute("checked"))
                        continue;
                    value = value ?? "on";
                }
                else if (e.Tag != "input")
                    continue;
                fields.Add(Uri.EscapeDataString(e.GetAttributeValue("name")) + "=" + Uri.EscapeDataString(value ?? ""));
            }
            string data = string.Join("&", fields);
            Uri action = new Uri(Url, form.GetAttributeValue("action") ?? "");
            if ((form.GetAttributeValue("method") ?? "get").ToLower() == "post")
                Load(action, "POST", data);
            else
                Load(new UriBuilder(action) { Query = data }.Uri, null, null);
        }
    }

    public class Frame : Document
    {
        internal Frame(CookieContainer cookies) : base(cookies) { }
    }

    public class IE : Document
    {
        public IE() : base(new CookieContainer()) { }

        public void GoTo(string url)
        {
            Load(new Uri(url), null, null);
        }

        /// <summary>The page is loaded whole before GoTo returns and no script changes it, so the wait only runs out.</summary>
        public void WaitUntilContainsText(string text, int timeOut)
        {
            DateTime until = DateTime.Now.AddSeconds(timeOut);
            while (!Text.Contains(text))
            {
                if (DateTime.Now >= until)
                    throw new TimeoutException("Timeout while waiting " + timeOut + " seconds for the page to contain text '" + text + "'.");
                Thread.Sleep(200);
            }
        }

        /// <summary>
        /// Empty here, since every load in this stub finishes before it returns. WatiN waits for
        /// the browser to finish loading.
        /// </summary>
        public void WaitForComplete() { }

        public void Close()
        {
            // This only clears the page, while WatiN's Close closes the browser window.
            Html = "";
            All.Clear();
        }
    }
}
