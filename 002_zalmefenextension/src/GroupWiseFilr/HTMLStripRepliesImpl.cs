/*
 * Removes quoted reply and forward history from an HTML mail body. _extract_from_html parses the
 * body and runs a fixed chain of detectors, each recognizing one client's quote markup by class,
 * id, inline style or marker. In marking mode, which HTMLStripReplies uses, detectors only add the
 * xgwreplynode class; remove_reply_nodes later deletes every marked element with its blank
 * neighbours. cut_from_block instead deletes directly. bIsForward, set when a quote looks
 * forwarded, stops cut_from_block from cutting forwarded content. If no readable text remains, the
 * unstripped body is returned.
 */
using System;
using System.Linq;

using HtmlAgilityPack;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using JalvoNo;

namespace GroupWiseFilr
{
    [ComVisible(true)]
    public class HTMLStripRepliesImpl : IHTMLStripReplies
    {
        private static string CHECKPOINT_PREFIX = "#!%!";
        private static string CHECKPOINT_SUFFIX = "!%!#";

        private static Regex CHECKPOINT_PATTERN = new Regex(CHECKPOINT_PREFIX + "\\d+" + CHECKPOINT_SUFFIX);

        /// <summary>
        /// Class used to tag quoted nodes in marking mode; remove_reply_nodes searches for this
        /// same value, so the two must stay in step.
        /// </summary>
        private static string XGWMARKREPLY = "xgwreplynode";

        /// <summary>
        /// Substrings of element ids that identify quoted sections; cut_by_id handles the first
        /// element matching each entry.
        /// </summary>
        private static string[] QUOTE_IDS = { "OLK_SRC_BODY_SECTION" };

        /// <summary>
        /// Matches a divider such as ---------- Forwarded message ---------, in any letter case and
        /// with optional spaces around the dash runs; the gmail and yahoo detectors use it to tell
        /// forwards from replies.
        /// </summary>
        private static Regex RE_FWD = new Regex("[ ]*[-]+[ ]*Forwarded message[ ]*[-]+", RegexOptions.IgnoreCase | RegexOptions.Multiline);

        // Gmail adds the signature after the quoted. Cut the quoted and then
        // delete the signature.
        private bool cut_gmail_quote(HtmlDocument Doc, ref bool bIsForward, bool bMarkNodes = true) {
            try
            {
                HtmlNodeCollection nodes = Doc.DocumentNode.SelectNodes("//div[contains(@class, 'gmail_quote')]");
                if (nodes != null && nodes.Count > 0 && nodes[0].InnerText.Length > 0) {
                    if (!RE_FWD.IsMatch(nodes[0].InnerText)) {
                        if (bMarkNodes) {
                            AddGWClass(nodes[0]);
                        }
                        else {
                            nodes[0].ParentNode.RemoveChild(nodes[0]);
                        }
                    }
                    else {
                        bIsForward = true;
                    }
                    return true;
                }
            }
            catch (Exception e1) {
                // Just Nod for now
            }
            return false;
        } // private bool cut_gmail_quote

        /// <summary>
        /// Works like cut_gmail_quote for divs classed yahoo_quoted, except that a forwarded quote
        /// makes the method return false after setting bIsForward.
        /// </summary>
        private bool cut_yahoo_mail_quote(HtmlDocument Doc, ref bool bIsForward, bool bMarkNodes = true) {
            try {
                HtmlNodeCollection nodes = Doc.DocumentNode.SelectNodes("//div[contains(@class, 'yahoo_quoted')]");
                if (nodes != null && nodes.Count > 0 && nodes[0].InnerText.Length > 0) {
                    if (!RE_FWD.IsMatch(nodes[0].InnerText)) {
                        if (bMarkNodes) {
                            AddGWClass(nodes[0]);
                        }
                        else {
                            nodes[0].ParentNode.RemoveChild(nodes[0]);
                        }
                        return true;
                    }
                    else {
                        bIsForward = true;
                    }
                }
            }
            catch (Exception e1) {
                // Just Nod for now
            }
            return false;
        } // private bool cut_yahoo_mail_quote

        /// <summary>
        /// Text nodes cannot hold a class attribute, so they are skipped, and a node that already
        /// has the class is not tagged again.
        /// </summary>
        private void AddGWClass(HtmlNode node) {
            if (node.Name != "#text") {
                if (!node.GetClasses().Contains(XGWMARKREPLY)) {
                    node.AddClass(XGWMARKREPLY);
                }
            }
        }

        /// <summary>
        /// Recognizes the separator div that opens a quoted header block by its style attribute,
        /// which must equal one of these strings character for character.
        /// </summary>
        private bool cut_microsoft_quote(HtmlDocument Doc, bool bMarkNodes = true) {
            HtmlNode divnode = null;
            HtmlNodeCollection nodes = null;
            try {
                nodes = Doc.DocumentNode.SelectNodes("//div[@style='border:none;border-top:solid #B5C4DF 1.0pt;padding:3.0pt 0cm 0cm 0cm']|" +
                "//div[@style='border:none;border-top:solid #B5C4DF 1.0pt;padding:3.0pt 0in 0in 0in']|" +
                "//div[@style='border:none;border-top:solid #E1E1E1 1.0pt;padding:3.0pt 0cm 0cm 0cm']|" +
                "//div[@style='border:none;border-top:solid #E1E1E1 1.0pt;padding:3.0pt 0in 0in 0in']|" + 
                "//div[@style='padding-top: 5px; border-top-color: rgb(229, 229, 229);border-top-width: 1px; border-top-style: solid;']|" + 
                "//div[@style='border:none;border-left:solid blue 1.5pt;padding:0in 0in 0in 4.0pt']");
                if (nodes != null && nodes.Count > 0) {
                    divnode = nodes[0];
                    if (divnode != null) {
                        // Every sibling that follows the separator's parent container is marked as
                        // quoted, and then the separator itself is marked.
                        var parent = divnode.ParentNode;
                        var sibling = parent.NextSibling;
                        while (sibling != null) {
                            var next = sibling.NextSibling;
                            if (bMarkNodes) {
                                AddGWClass(sibling);
                            }
                            else {
                                parent.ParentNode.RemoveChild(sibling);
                            }
                            sibling = next;
                        }

                        if (bMarkNodes) {
                            AddGWClass(divnode);
                        }
                        else {
                            parent.RemoveChild(divnode);
                        }
                        // Separately, every div whose id starts with GroupWiseSection_ directly
                        // under the WordSection1 div is treated as quoted. Blank or &nbsp;
                        // siblings just before the first such div and just after the last are
                        // treated as quoted too.
                        HtmlNodeCollection altNodes = Doc.DocumentNode.SelectNodes("//div[@class='WordSection1']/div[starts-with(@id,'GroupWiseSection_')]");
                        if (altNodes != null && altNodes.Count > 0) {
                            for (int i = 0; i < altNodes.Count; i++) {
                                HtmlNode node = altNodes[i];
                                if (node != null) {
                                    parent = node.ParentNode;
                                    if (i == 0) {
                                        //Remove all the horrible white space that outlook leaves behind
                                        var prev = node.PreviousSibling;
                                        while (prev != null && (prev.InnerText.Trim() == string.Empty || prev.InnerText.Trim() == "&nbsp;")) {
                                            var next = prev.PreviousSibling;
                                            if (bMarkNodes) {
                                                AddGWClass(prev);
                                            }
                                            else {
                                                parent.RemoveChild(prev);
                                            }
                                            prev = next;
                                        }
                                    }
                                    if (i == altNodes.Count - 1) {
                                        //Remove all the horrible white space that outlook leaves behind
                                        var next = node.NextSibling;
                                        while (next != null && (next.InnerText.Trim() == string.Empty || next.InnerText.Trim() == "&nbsp;")) {
                                            var next2 = next.NextSibling;
                                            if (bMarkNodes) {
                                                AddGWClass(next);
                                            }
                                            else {
                                                parent.RemoveChild(next);
                                            }
                                            next = next2;
                                        }
                                    }
                                    if (bMarkNodes) {
                                        AddGWClass(node);
                                    }
                                    else {
                                        parent.RemoveChild(node);
                                    }
                                }
                            }
                        }

                        // True once a separator was found, whether or not any section divs exist.
                        return true;
                    }
                }
            }
            catch (Exception e1) {
                // Just Nod for now
            }

            return false;
        } // private bool cut_microsoft_quote(HtmlDocument Doc)


        /// <summary>
        /// Handles the reply header div with id divRplyFwdMsg the same way as cut_microsoft_quote:
        /// the siblings after its parent are marked, then the div itself.
        /// </summary>
        private bool cut_outlook_web_access_quote(HtmlDocument Doc, bool bMarkNodes = true) {
            HtmlNode divnode = null;
            HtmlNodeCollection nodes = null;
            try {
                nodes = Doc.DocumentNode.SelectNodes("//div[@id='divRplyFwdMsg']");
                if (nodes != null && nodes.Count > 0) {
                    divnode = nodes[0];
                    if (divnode != null) {
                        var parent = divnode.ParentNode;
                        var sibling = parent.NextSibling;
                        while (sibling != null) {
                            var next = sibling.NextSibling;
                            if (bMarkNodes) {
                                AddGWClass(sibling);
                            }
                            else {
                                parent.ParentNode.RemoveChild(sibling);
                            }
                            sibling = next;
                        }

                        if (bMarkNodes) {
                            AddGWClass(divnode);
                        }
                        else {
                            parent.RemoveChild(divnode);
                        }
                        // Steps back over text nodes to the element just before the header; if
                        // that element is an hr divider, it is marked as well.
                        HtmlNode hr = divnode.PreviousSibling;
                        while (hr != null && hr.Name == "#text") {
                            hr = hr.PreviousSibling;
                        }
                        if (hr != null && hr.Name == "hr") {
                            if (bMarkNodes) {
                                AddGWClass(hr);
                            }
                            else {
                                parent.RemoveChild(hr);
                            }
                        }


                        return true;
                    }
                }
            }
            catch (Exception e1) {
                // Just Nod for now
            }

            return false;
        } // private bool cut_outlook_web_access_quote(HtmlDocument Doc)

        /// <summary>
        /// Checks every QUOTE_IDS entry and returns true if any of them matched; only the first
        /// element per entry is marked or removed.
        /// </summary>
        private bool cut_by_id(HtmlDocument Doc, bool bMarkNodes = true) {
            bool bFound = false;
            try {
                foreach (string classname in QUOTE_IDS) {
                    HtmlNodeCollection nodes = Doc.DocumentNode.SelectNodes("//*[contains(@id,'" + classname + "')]"); // Boolean contains(string,string)	Returns true if the first argument string contains the second argument string, otherwise returns false.
                    if (nodes != null && nodes.Count > 0) {
                        bFound = true;
                        if (bMarkNodes) {
                            AddGWClass(nodes[0]);
                        }
                        else {
                            nodes[0].ParentNode.RemoveChild(nodes[0]);
                        }
                    }
                }
            }
            catch (Exception e1) {
                // Just Nod for now
            }
            return bFound;
        } // private bool cut_by_id(HtmlDocument Doc)

        // Cut off everything that starts with a link to the forwarded or replied.
        private bool cut_blockquote(HtmlDocument Doc, bool bMarkNodes = true) {
            try {
                HtmlNodeCollection nodes = Doc.DocumentNode.SelectNodes("(.//blockquote)[not(@class='gmail_quote') and not(ancestor::blockquote)][last()]");
                if (nodes != null && nodes.Count > 0) {
                    HtmlNode node = nodes[0];
                    if (bMarkNodes) {
                        AddGWClass(node);
                    }
                    else {
                        node.ParentNode.RemoveChild(node);
                    }
                    return true;
                }
            }
            catch (Exception e1) {
                // Just Nod for now
            }
            return false;
        } // private bool cut_blockquote(HtmlDocument Doc)

        // Cut off from: div till the end.
        private bool cut_from_block(HtmlDocument Doc) {
            // Finds the first text node that begins with From: or Date:, a typical quoted header
            // line; starts-with compares from the first character, so leading whitespace prevents
            // a match. Unlike the other detectors, this one has no marking mode and always deletes
            // nodes directly.
            try {
                HtmlNodeCollection nodes = Doc.DocumentNode.SelectNodes("//text()[starts-with(., 'From:')]|//text()[starts-with(., 'Date:')]");
                if (nodes != null && nodes.Count > 0) {
                    HtmlNode node = nodes[0];
                    HtmlNode confirmText = null;
                    // Ascend until we find a div or body
                    while (node.ParentNode != null) {
                        if (node.Name == "div" || node.Name == "p") {
                            confirmText = node;
                            break;
                        }
                        node = node.ParentNode;
                    }
                    if (confirmText != null) {
                        var parentNode = node.ParentNode;
                        // A body with this as its only child is bad html markup, or the parser
                        // wasn't able to read it correctly; then try the text nodes below.
                        if (!(parentNode != null && parentNode.Name == "body" && parentNode.HasChildNodes && parentNode.ChildNodes.Count == 1)) {
                            // Remove the node and everything after it.
                            var nextSibling = node.NextSibling;
                            // Removes the block and then each following sibling in turn, so the
                            // header and everything after it at that level are gone.
                            while (nextSibling != null) {
                                parentNode.RemoveChild(node);
                                node = nextSibling;
                                nextSibling = node.NextSibling;
                            }
                            if (node != null) {
                                parentNode.RemoveChild(node);
                            }

                            return true;
                        }
                    }
                    else {
                        return false;
                    }
                }
                // Reached when the block was the body's only child: the same header text is found
                // again and cut at text level instead.
                nodes = Doc.DocumentNode.SelectNodes("//text()[starts-with(., 'From:')]|//text()[starts-with(., 'Date:')]");
                if (nodes != null && nodes.Count > 0) {
                    HtmlNode node = nodes[0];
                    // Skipped when the surrounding text is a forwarded-message divider or is
                    // empty; otherwise the text node's following siblings and then the node itself
                    // are removed.
                    if (!RE_FWD.IsMatch(node.ParentNode.InnerText) && node.ParentNode.InnerText != "") {
                        while (node.NextSibling != null) {
                            node.ParentNode.RemoveChild(node.NextSibling);
                        }
                        node.ParentNode.RemoveChild(node);
                        return true;
                    }
                    else {
                        return false;
                    }
                }
            }
            catch (Exception e1) {
                // Just Nod for now
            }
            return false;
        } // private bool cut_from_block(HtmlDocument Doc)

        /// <summary>
        /// Marks the hr element whose data-marker is __DIVIDER__; only the divider itself is
        /// tagged, not the content after it.
        /// </summary>
        private bool cut_zimbra_quote(HtmlDocument Doc, bool bMarkNodes = true) {
            try {
                HtmlNodeCollection nodes = Doc.DocumentNode.SelectNodes("//hr[@data-marker='__DIVIDER__']");
                if (nodes != null && nodes.Count > 0) {
                    if (bMarkNodes) {
                        AddGWClass(nodes[0]);
                    }
                    else {
                        nodes[0].ParentNode.RemoveChild(nodes[0]);
                    }
                    return true;
                }
            }
            catch (Exception e1) {
                // Just Nod for now
            }
            return false;
        } // private bool cut_zimbra_quote(HtmlDocument Doc)

        private string RemoveWhiteSpace(String s) {
            // Drops spaces, line breaks and literal &nbsp; entity text, so a node holding only a
            // space, &nbsp; and a newline reduces to an empty string and counts as blank.
            String RetVal = s.Replace(" ", "").Replace("\n", "").Replace("\r", "").Replace("&nbsp;", "");
            return RetVal;
        }

        /// <summary>
        /// Removes runs of blank siblings directly before and after the node, stopping in each
        /// direction at the first sibling with visible text, so no empty gap is left where a quote
        /// was.
        /// </summary>
        private void RemoveEmptyTextNodesAroundMe(HtmlNode Node) {
            var prev = Node.PreviousSibling;
            while (prev != null) {
                var next = prev.PreviousSibling;
                if (RemoveWhiteSpace(prev.InnerText) != string.Empty) {
                    break;
                }
                prev.ParentNode.RemoveChild(prev);
                prev = next;
            }

            var sibling = Node.NextSibling;
            while (sibling != null) {
                var next = sibling.NextSibling;
                if (sibling.InnerText.Replace(" ", "").Replace("\n", "").Replace("\r", "").Replace("&nbsp;", "") != string.Empty) {
                    break;
                }
                sibling.ParentNode.RemoveChild(sibling);
                sibling = next;
            }
        } // End of method RemoveEmptyTextNodesAroundMe

        private void remove_reply_nodes(HtmlNode DocumentNode) {
            try {
                // The query starts with //, so it searches the whole document. All tagged nodes
                // are collected before any is removed, and a node that no longer has a parent is
                // skipped.
                HtmlNodeCollection nodes = DocumentNode.SelectNodes("//*[contains(@class, '" + XGWMARKREPLY + "')]");
                if (nodes != null && nodes.Count > 0) {
                    foreach (HtmlNode node in nodes) {
                        RemoveEmptyTextNodesAroundMe(node);
                        if (node.ParentNode != null) {
                            node.ParentNode.RemoveChild(node);
                        }
                    }
                }
            }
            catch (Exception) {
            }
        }

        private bool readable_text_empty(HtmlNode html_tree) {
            string inner_text = html_tree.InnerText;
            // True when only whitespace remains in the tree's text.
            return inner_text.Trim() == string.Empty;
        } // End of method readable_text_empty

        private string _extract_from_html(string msg_body, bool bMarkReplies = true) {
            try {
                // Blank input is returned as it is, without parsing.
                if (msg_body.Trim() == string.Empty) {
                    return msg_body;
                }
                // Line endings become \n first; because msg_body is reassigned, every later return
                // of msg_body gives the normalized text.
                msg_body = msg_body.Replace("\r\n", "\n");

                HtmlDocument DocumentNode = new HtmlDocument();
                DocumentNode.LoadHtml(msg_body);

                if (DocumentNode == null) {
                    return msg_body;
                }
                bool bIsForward = false;

                // The idea is to remove the parts one by one, at end, the readable, uncommented 
                // text should be empty if removed correctly, then return the original text.
                bool bSomethingRemoved = false;
                // The gmail and yahoo checks run first because they set bIsForward, which decides
                // below whether cut_from_block runs at all.
                bSomethingRemoved = cut_gmail_quote(DocumentNode, ref bIsForward, bMarkReplies);
                bSomethingRemoved = cut_yahoo_mail_quote(DocumentNode, ref bIsForward, bMarkReplies) || bSomethingRemoved;
                bSomethingRemoved = cut_zimbra_quote(DocumentNode, bMarkReplies) || bSomethingRemoved;

                bool bUsingPlaceholders = false;
                //First cut out the outlook and webaccess markers

                bool bOutlookReplyFound = cut_microsoft_quote(DocumentNode, bMarkReplies);
                bool bOWAReplyFound = cut_outlook_web_access_quote(DocumentNode, bMarkReplies);
                bool bIdReplyFound = cut_by_id(DocumentNode, bMarkReplies);

                bool CutFromBlockNeeded = false;
                // A forwarded message keeps its From:/Date: header and everything after it.
                if (!bIsForward) {
                    CutFromBlockNeeded = cut_from_block(DocumentNode);
                }

                // Marked nodes are removed only after all detectors have run, so the marking
                // detectors all inspect a tree that they have not altered.
                if (bMarkReplies) {
                    // In the new version we just mark the nodes for replies so that the
                    // we can keep everything else 
                    remove_reply_nodes(DocumentNode.DocumentNode);
                }

                if (readable_text_empty(DocumentNode.DocumentNode)) {
                    // When stripping leaves no visible text, for example because the whole body
                    // was a quote, the normalized body is returned instead of an empty result.
                    return msg_body;    // Direct mail if none of the other code stripped it out
                }

                // WriteContentTo serializes the children of the document node, giving the cleaned
                // markup.
                string RetVal = DocumentNode.DocumentNode.WriteContentTo();
                return RetVal;
            }
            catch (Exception e1) {
                // Any failure returns the body as it stood, with normalized line endings if that
                // step was reached.
                return msg_body;
            }
        } // End of private string _extract_from_html

        /// <summary>
        /// COM entry point; it always runs in marking mode.
        /// </summary>
        public string HTMLStripReplies(string HTML)
        {
            return _extract_from_html(HTML);
        }
    }
}
