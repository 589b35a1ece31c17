// STAND-IN: replaces the native KeyView document-filter engine that Lorrono.API.Filter drives.
// The real engine is not available here. This stand-in refuses every licence key (no key is
// made or shipped, so no session can be opened from outside the tests). Behind that check a
// session plainly filters plain-text and HTML input to UTF-8 text, reports the document format
// and the summary information of an HTML document (its title and meta tags); every other
// format is "format not supported".
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using HtmlAgilityPack;

namespace KeyViewFilter
{
    public static class KVEngine
    {
        // error codes as the native engine returns them (kv.h)
        public const int KVERR_Success = 0;
        public const int KVERR_badOutputType = 5;
        public const int KVERR_FormatNotSupported = 7;
        public const int KVError_InputFileNotFound = 24;
        public const int KVError_InvalidLicense = 50;

        // opens an engine session for the licence key; every key is refused here
        public static int Init(string license, out KVSession session)
        {
            session = null;
            return KVError_InvalidLicense;
        }
    }

    public sealed class KVSession
    {
        internal KVSession()
        {
        }

        // identifies the document: its class, format and format version
        public int GetDocInfo(byte[] data, out string docClass, out string docFormat, out int version)
        {
            docClass = docFormat = null;
            version = 0;
            if (IsHtml(data))
            {
                docClass = "Markup";
                docFormat = "HTML";
                return KVEngine.KVERR_Success;
            }
            if (IsText(data))
            {
                docClass = "Text";
                docFormat = "Plain text";
                return KVEngine.KVERR_Success;
            }
            return KVEngine.KVERR_FormatNotSupported;
        }

        // filters the document to text in the target character set (UTF-8 only here)
        public int FilterText(byte[] data, string targetCharSet, out byte[] text)
        {
            text = null;
            if (targetCharSet != "KVCS_UTF8")
                return KVEngine.KVERR_badOutputType;
            string result;
            if (IsHtml(data))
                result = HtmlToText(Load(data));
            else if (IsText(data))
                result = Decode(data);
            else
                return KVEngine.KVERR_FormatNotSupported;
            text = new UTF8Encoding(false).GetBytes(result);
            return KVEngine.KVERR_Success;
        }

        // the summary information: title and meta tags of an HTML document (author, description,
        // keywords and subject, or every named meta tag when allMetadata is set)
        public int GetSummaryInfo(byte[] data, bool allMetadata, out List<KeyValuePair<string, string>> items)
        {
            items = new List<KeyValuePair<string, string>>();
            if (!IsHtml(data))
                return IsText(data) ? KVEngine.KVERR_Success : KVEngine.KVERR_FormatNotSupported;
            HtmlDocument doc = Load(data);
            HtmlNode title = doc.DocumentNode.SelectSingleNode("//title");
            if (title != null)
                items.Add(new KeyValuePair<string, string>("Title", WebUtility.HtmlDecode(title.InnerText).Trim()));
            HtmlNodeCollection metas = doc.DocumentNode.SelectNodes("//meta[@name and @content]");
            if (metas != null)
            {
                foreach (HtmlNode meta in metas)
                {
                    string name = meta.GetAttributeValue("name", "");
                    string lower = name.ToLowerInvariant();
                    if (allMetadata || lower == "author" || lower == "description" || lower == "keywords" || lower == "subject")
                        items.Add(new KeyValuePair<string, string>(name, WebUtility.HtmlDecode(meta.GetAttributeValue("content", ""))));
                }
            }
            return KVEngine.KVERR_Success;
        }

        private static string Decode(byte[] data)
        {
            using (StreamReader reader = new StreamReader(new MemoryStream(data), Encoding.UTF8, true))
                return reader.ReadToEnd();
        }

        private static bool IsText(byte[] data)
        {
            return Array.IndexOf(data, (byte)0) < 0;
        }

        private static bool IsHtml(byte[] data)
        {
            if (!IsText(data))
                return false;
            string start = Decode(data).TrimStart().ToLowerInvariant();
            return start.StartsWith("<!doctype html") || start.StartsWith("<html") || start.Contains("<html");
        }

        private static HtmlDocument Load(byte[] data)
        {
            HtmlDocument doc = new HtmlDocument();
            doc.LoadHtml(Decode(data));
            return doc;
        }

        private static readonly HashSet<string> s_blocks = new HashSet<string>
        {
            "p", "div", "br", "li", "tr", "h1", "h2", "h3", "h4", "h5", "h6", "table", "ul", "ol", "blockquote", "pre", "hr"
        };

        private static string HtmlToText(HtmlDocument doc)
        {
            StringBuilder text = new StringBuilder();
            HtmlNode body = doc.DocumentNode.SelectSingleNode("//body") ?? doc.DocumentNode;
            AppendText(body, text);
            List<string> lines = new List<string>();
            foreach (string line in text.ToString().Split('\n'))
            {
                string trimmed = System.Text.RegularExpressions.Regex.Replace(line, @"\s+", " ").Trim();
                if (trimmed.Length > 0)
                    lines.Add(trimmed);
            }
            return string.Join("\n", lines) + "\n";
        }

        private static void AppendText(HtmlNode node, StringBuilder text)
        {
            foreach (HtmlNode child in node.ChildNodes)
            {
                if (child.NodeType == HtmlNodeType.Text)
                    text.Append(WebUtility.HtmlDecode(child.InnerText).Replace('\n', ' ').Replace('\r', ' '));
                else if (child.NodeType == HtmlNodeType.Element && child.Name != "script" && child.Name != "style" && child.Name != "head")
                {
                    bool block = s_blocks.Contains(child.Name);
                    if (block)
                        text.Append('\n');
                    AppendText(child, text);
                    if (block)
                        text.Append('\n');
                }
            }
        }
    }
}
