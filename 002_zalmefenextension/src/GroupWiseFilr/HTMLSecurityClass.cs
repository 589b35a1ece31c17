/*
 * Offers two COM-callable HTML cleanups. SanitizeHTML runs the HtmlSanitizer allow-list.
 * RemoveInvisibleText deletes text that the markup hides: FindInvisibleObjectsCSS first collects
 * class and id names from head style sheets whose rules hide content, then every text node is
 * removed that sits under an element hidden by an inline style or carrying one of those names. The
 * static constructor installs an assembly resolver so the CSS parser and its dependencies load
 * from the application's base directory. Both public methods catch exceptions and return a
 * fallback string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

using AngleSharp.Css;
using HtmlAgilityPack;
using System.Runtime.InteropServices;
using Ganss.Xss;
using JalvoNo;
using AngleSharp.Css.Parser;
using AngleSharp.Css.Dom;
using AngleSharp.Text;
using WebSocketSharp;
using System.Reflection;

namespace GroupWiseFilr
{
    [ComVisible(true)]
    public class HTMLSecurityClass : IHTMLSecurityClass
    {
        /// <summary>
        /// Runs once before the class is first used. Each handled dependency is recognised by the
        /// start of its full assembly name and loaded from a fixed file in the base directory;
        /// returning null for other names leaves normal resolution failure in place.
        /// </summary>
        static HTMLSecurityClass() {
            AppDomain.CurrentDomain.AssemblyResolve += (sender, args) => {
                if (args.Name.StartsWith("AngleSharp,")) {
                    return Assembly.LoadFile(AppDomain.CurrentDomain.BaseDirectory + "anglesharp.dll");
                }
                if (args.Name.StartsWith("System.Text.Encoding.CodePages,")) {
                    return Assembly.LoadFile(AppDomain.CurrentDomain.BaseDirectory + "system.text.encoding.codepages.dll");
                }
                if (args.Name.StartsWith("System.Runtime.CompilerServices.Unsafe,")) {
                    return Assembly.LoadFile(AppDomain.CurrentDomain.BaseDirectory + "system.runtime.compilerservices.unsafe.dll");
                }
                if (args.Name.StartsWith("System.Collections.Immutable,")) {
                    return Assembly.LoadFile(AppDomain.CurrentDomain.BaseDirectory + "system.collections.immutable.dll");
                }
                if (args.Name.StartsWith("System.Memory,")) {
                    return Assembly.LoadFile(AppDomain.CurrentDomain.BaseDirectory + "system.memory.dll");
                }
                return null;
            };
        }
        public string SanitizeHTML(string HTML)
        {
            // Any exception leaves this empty, so callers get an empty string, not the unsanitized
            // input.
            string RetVal = string.Empty;
            try
            {                
                var sanitizer = new HtmlSanitizer();
                // The sanitizer's default allow-list is kept, and links with the file, mailto and
                // tel schemes are additionally allowed through.
                sanitizer.AllowedSchemes.Add("file");
                sanitizer.AllowedSchemes.Add("mailto");
                sanitizer.AllowedSchemes.Add("tel");
                RetVal = sanitizer.Sanitize(HTML);
            }
            catch (Exception ex) { }
            return RetVal;
        }
        /// <summary>
        /// True when any ancestor of the text node carries one of the collected class names or ids;
        /// a node without a parent is never treated as hidden by this test.
        /// </summary>
        private bool CheckInvisibleStylesIds(HtmlNode textNode, List<string> InvisibleClasses, List<string> InvisibleIds) {
            if (textNode.ParentNode != null) {
                foreach (var className in InvisibleClasses) {
                    if (textNode.Ancestors().Any(e => e.HasClass(className))) {
                        return true;
                    }
                }            
                foreach (var idName in InvisibleIds) {
                    if (textNode.Ancestors().Any(e => e.Id.Equals(idName))) {
                        return true;
                    }
                }            
            }
            return false;
        }
        /// <summary>
        /// Returns the last simple part of a selector by scanning backwards. A space ends the scan
        /// and is dropped, while a dot or hash is kept: div .hidden gives .hidden, p.note gives
        /// .note, ul li#x gives #x, and span, which has none of these, is returned whole.
        /// </summary>
        private string FindLastQualifier(string Rule) {
            for (int i = Rule.Length - 1; i >= 0; i--) {
                char c = Rule[i];
                if (c == ' ') {
                    return Rule.Substring(i + 1);
                }
                if (c == '.') {
                    return Rule.Substring(i);
                }
                if (c == '#') {
                    return Rule.Substring(i);
                }
            }
            return Rule;
        }
        public void FindInvisibleObjectsCSS(HtmlDocument htmlDocument, List<string> InvisibleClasses, List<string> InvisibleIds) {
            var parser = new CssParser();
            // Only style elements directly under html/head are read; a document without that head
            // contributes no names.
            var head = htmlDocument.DocumentNode.SelectSingleNode("html/head");
            if (head != null) {
                var styles = head.SelectNodes("style");
                if (styles != null) {
                    foreach (var styleNode in styles) {
                        var styles1 = parser.ParseStyleSheet(styleNode.InnerHtml);
                        foreach (var rule in styles1.Rules) {
                            if (rule is ICssStyleRule) {
                                ICssStyleRule rr = rule as ICssStyleRule;
                                foreach (var prop in rr.Style) {
                                    // A rule counts as hiding when one declaration is display
                                    // none, visibility hidden or collapse, a color containing
                                    // transparent or white, or a font-size or opacity made only of
                                    // zeros and dots up to the first other character. So 0 and 0px
                                    // match, while 0.5 and 10px do not.
                                    if ((prop.Name.Equals("display") && prop.Value.Equals("none")) ||
                                        (prop.Name.Equals("visibility") && prop.Value.Contains("hidden")) ||
                                        (prop.Name.Equals("visibility") && prop.Value.Contains("collapse")) ||
                                        (prop.Name.Equals("font-size") && Regex.IsMatch(prop.Value, @"^[0.]+(?![0-9.])")) ||
                                        (prop.Name.Equals("color") && prop.Value.Contains("transparent")) ||
                                        (prop.Name.Equals("color") && prop.Value.Contains("white")) ||
                                        (prop.Name.Equals("opacity") && Regex.IsMatch(prop.Value, @"^[0.]+(?![0-9.])"))) {
                                        var selectors = rr.SelectorText;
                                        // Each comma-separated selector contributes its last
                                        // qualifier. Only qualifiers starting with . or # are
                                        // stored, minus that first character, so a selector such
                                        // as div p adds nothing.
                                        foreach (var selItem in selectors.SplitCommas()) {
                                            if (!selItem.IsNullOrEmpty()) {
                                                var qualifiers = FindLastQualifier(selItem);
                                                if (!qualifiers.IsNullOrEmpty()) {
                                                    if (qualifiers.StartsWith(".")) {
                                                        InvisibleClasses.Add(qualifiers.Substring(1));
                                                    }
                                                    else if (qualifiers.StartsWith("#")) {
                                                        InvisibleIds.Add(qualifiers.Substring(1));
                                                    }
                                                }
                                            }
                                        }
                                        // One hiding declaration is enough, so the rest of this
                                        // rule's declarations are skipped.
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            } 
        }
        /// <summary>
        /// Reads the element's inline style attribute as plain text. The substrings must appear
        /// exactly as written, with no spaces around the colon, and font-size and opacity use the
        /// same zero pattern as the style sheet check.
        /// </summary>
        private bool NodeIsInvisible(HtmlNode textNode) {
            return textNode.GetAttributeValue("style", "").Contains("display:none") ||
                textNode.GetAttributeValue("style", "").Contains("visibility:hidden") ||
                textNode.GetAttributeValue("style", "").Contains("visibility:collapse") ||
                Regex.IsMatch(textNode.GetAttributeValue("style", ""), @"font-size:[0.]+(?![0-9.])") ||
                textNode.GetAttributeValue("style", "").Contains("color:transparent") ||
                textNode.GetAttributeValue("style", "").Contains("color:white") ||
                Regex.IsMatch(textNode.GetAttributeValue("style", ""), @"opacity:[0.]+(?![0-9.])");
        }
        public string RemoveInvisibleText(string HTML)
        {
            try {
                var htmlDoc = new HtmlDocument();
                htmlDoc.LoadHtml(HTML);
                var found = false;
                // Serves only as a holding list. Nodes are collected during the scan and removed
                // afterwards, so the tree is not changed while the lazy query over its descendants
                // is still being enumerated.
                var NodesToDelete = new HtmlNodeCollection(null);
                var InvisibleClasses = new List<string>();
                var InvisibleIds = new List<string>();
                FindInvisibleObjectsCSS(htmlDoc, InvisibleClasses, InvisibleIds);

                var textNodeList = htmlDoc.DocumentNode.DescendantsAndSelf().Where(n => n.NodeType == HtmlNodeType.Text);
                foreach (var textNode in textNodeList) {
                    // Inline hiding on the node or any ancestor is tested first; class and id
                    // names from the style sheets are the second test.
                    if (textNode.Ancestors().Any(e => NodeIsInvisible(e))|| NodeIsInvisible(textNode)) {
                        NodesToDelete.Append(textNode);
                        found = true;
                    }
                    else if (CheckInvisibleStylesIds(textNode, InvisibleClasses, InvisibleIds)) {
                        NodesToDelete.Append(textNode);
                        found = true;
                    }
                }
                // When nothing was hidden, the input string is returned exactly as given, not the
                // parser's re-serialized form.
                if (found) {
                    foreach (var n in NodesToDelete) {
                        n.Remove();
                    }
                    HTML = htmlDoc.DocumentNode.OuterHtml;
                }
            }
            catch (Exception ex) { }
            // On any exception the HTML is returned as passed in.
            return HTML;
        }
    }
}
