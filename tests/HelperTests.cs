/*
 * Exercises four helper classes through their interfaces: HTML sanitizing, removal of text that
 * CSS makes invisible, cutting quoted reply sections out of HTML mail, and zipping a directory
 * tree. Each test builds a fresh instance and checks the returned string or the written archive,
 * so no test depends on another. The only shared state is the in-process server that the
 * constructor starts before any HTML helper runs.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using GroupWiseFilr;
using Xunit;

namespace Tests
{
    public class HelperTests
    {
        public HelperTests()
        {
            // HTMLSecurityClass brings in AngleSharp, which registers an encoding provider that
            // breaks a later start of the in-process stand-in listener under Mono: start it first.
            Assert.NotNull(StandIns.Server);
        }

        [Fact]
        public void SanitizeHTMLRemovesScriptsAndKeepsMailLinks()
        {
            IHTMLSecurityClass security = new HTMLSecurityClass();
            // The onclick attribute and the whole script element must vanish while the mailto link
            // survives. The full string is compared, so any added whitespace or wrapper element
            // would fail the check.
            string clean = security.SanitizeHTML("<p onclick=\"steal()\">Hi <a href=\"mailto:ann@example.com\">Ann</a></p><script>alert(1)</script>");
            Assert.Equal("<p>Hi <a href=\"mailto:ann@example.com\">Ann</a></p>", clean);
        }

        [Fact]
        public void RemoveInvisibleTextDropsStyleHiddenClassesIdsAndInlineStyles()
        {
            IHTMLSecurityClass security = new HTMLSecurityClass();
            // The style sheet mixes rules that hide text (display none, visibility hidden, opacity
            // 0, font size 0) with rules that only shrink or fade it (10px, opacity 0.8, inline
            // 0.5 and 0.8em). Only the first kind must remove text. The #secret rule uses a
            // descendant selector, yet the span it names is not inside a div and is still expected
            // to go.
            string html = "<html><head><style>.ghost { display: none } div #secret { visibility: hidden } .small { font-size: 10px }"
                + " .faded { opacity: 0.8 } .gone { opacity: 0 } #zero { font-size: 0pt }</style></head>"
                + "<body><p>Visible</p><p class=\"ghost\">hidden by class</p><span id=\"secret\">hidden by id</span>"
                + "<span style=\"font-size:0\">tiny</span><p class=\"small\">small print</p><p class=\"faded\">faded note</p>"
                + "<p class=\"gone\">clear text</p><p id=\"zero\">zero size</p><p style=\"opacity:0.5;font-size:0.8em\">inline note</p></body></html>";
            string result = security.RemoveInvisibleText(html);
            Assert.Contains("Visible", result);
            Assert.DoesNotContain("hidden by class", result);
            Assert.DoesNotContain("hidden by id", result);
            Assert.DoesNotContain("tiny", result);
            Assert.Contains("small print", result);
            Assert.Contains("faded note", result);
            Assert.Contains("inline note", result);
            Assert.DoesNotContain("clear text", result);
            Assert.DoesNotContain("zero size", result);
            // Input with no style sheet and no hiding style must come back exactly as given,
            // without html, head or body being added.
            Assert.Equal("<p>plain</p>", security.RemoveInvisibleText("<p>plain</p>"));
        }

        [Fact]
        public void HTMLStripRepliesCutsAGmailQuoteAndKeepsTheNewText()
        {
            IHTMLStripReplies strip = new HTMLStripRepliesImpl();
            string result = strip.HTMLStripReplies("<div dir=\"ltr\">Sounds good, see you then.</div>"
                + "<div class=\"gmail_quote\"><div>On Mon, Ann wrote:</div><blockquote>Shall we meet at ten?</blockquote></div>");
            Assert.Contains("Sounds good, see you then.", result);
            Assert.DoesNotContain("Shall we meet at ten?", result);
            string onlyQuote = "<div class=\"gmail_quote\"><div>On Mon, Ann wrote:</div><blockquote>Shall we meet at ten?</blockquote></div>";
            // A message that is nothing but a quote must come back unchanged rather than be cut
            // down to an empty body.
            Assert.Equal(onlyQuote, strip.HTMLStripReplies(onlyQuote));
        }

        [Fact]
        public void HTMLStripRepliesCutsAnOutlookQuoteById()
        {
            IHTMLStripReplies strip = new HTMLStripRepliesImpl();
            // Outlook's quoted block is recognised by the OLK_SRC_BODY_SECTION id rather than by a
            // class.
            string result = strip.HTMLStripReplies("<div>Approved.</div><div id=\"OLK_SRC_BODY_SECTION\"><p>From: Bob</p><p>Please approve the budget.</p></div>");
            Assert.Contains("Approved.", result);
            Assert.DoesNotContain("Please approve the budget.", result);
        }

        [Fact]
        public void HTMLStripRepliesKeepsAForwardedMessage()
        {
            IHTMLStripReplies strip = new HTMLStripRepliesImpl();
            // This gmail_quote block holds a forwarded-message marker and must be kept, so the
            // class alone is not enough to cut a block.
            string html = "<div>FYI</div><div class=\"gmail_quote\">---------- Forwarded message ---------<br>The report is attached.</div>";
            string result = strip.HTMLStripReplies(html);
            Assert.Contains("FYI", result);
            Assert.Contains("The report is attached.", result);
        }

        [Fact]
        public void ZipDirectoryWritesEveryFileAndFailsForAMissingDirectory()
        {
            string dir = Path.Combine(Path.GetTempPath(), "ziptest-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(dir, "sub"));
            File.WriteAllText(Path.Combine(dir, "a.txt"), "alpha");
            File.WriteAllText(Path.Combine(dir, "sub", "b.txt"), "beta");
            string zip = dir + ".zip";
            try
            {
                IZipFileClass zipper = new ZipFileClass();
                Assert.True(zipper.ZipDirectory(dir, zip));
                using (ZipArchive archive = ZipFile.OpenRead(zip))
                {
                    // Names are turned into forward-slash form and sorted, so the check holds
                    // whichever separator the archive writes. They are relative to dir, so the
                    // directory's own name is part of no entry.
                    Assert.Equal(new[] { "a.txt", "sub/b.txt" }, archive.Entries.Select(e => e.FullName.Replace('\\', '/')).OrderBy(n => n));
                    using (StreamReader reader = new StreamReader(archive.GetEntry(archive.Entries.First(e => e.Name == "b.txt").FullName).Open()))
                        Assert.Equal("beta", reader.ReadToEnd());
                }
                // A source directory that does not exist must give false instead of throwing.
                Assert.False(zipper.ZipDirectory(Path.Combine(dir, "missing"), dir + "-2.zip"));
            }
            finally
            {
                // Cleanup runs even when an assertion fails, removing the tree and its archive.
                Directory.Delete(dir, true);
                File.Delete(zip);
            }
        }
    }
}
