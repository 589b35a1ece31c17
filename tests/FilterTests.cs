/*
 * Tests a document filter in two ways. Run calls the command-line program's entry point and
 * captures what it prints. The other tests build Filter objects directly to turn HTML, plain text
 * and binary input into text, format names and summary metadata. Each test instance gets its own
 * temp directory, created in the constructor and deleted with its contents in Dispose. Filters
 * built from a KVSession pass the licence check that refuses every key string, whereas each
 * command-line mode stops at that check with error 50.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using FilterSample;
using KeyViewFilter;
using Lorrono.API.Filter;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    public class FilterTests : IDisposable
    {
        /// <summary>
        /// A fresh GUID directory for each test instance keeps the written files of different tests
        /// apart.
        /// </summary>
        private readonly string m_dir = Path.Combine(Path.GetTempPath(), "filtertests-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// The head holds an entity in the title, two meta tags, a style and a script; the body
        /// holds escaped angle brackets and a run of three spaces.
        /// </summary>
        private const string Html = "<!DOCTYPE html><html><head><title>Quarterly &amp; report</title>"
            + "<meta name=\"author\" content=\"Ann Lee\"><meta name=\"generator\" content=\"pad\">"
            + "<style>p { color: red }</style><script>var x = 1;</script></head>"
            + "<body><h1>Results</h1><p>Sales rose &lt;10%&gt;</p><div>Costs   fell</div></body></html>";

        public FilterTests()
        {
            Directory.CreateDirectory(m_dir);
        }

        public void Dispose()
        {
            Directory.Delete(m_dir, true);
        }

        private string Write(string name, string content)
        {
            string path = Path.Combine(m_dir, name);
            File.WriteAllText(path, content);
            return path;
        }

        // runs FilterTestDotNet's Main as the command line does and returns what it printed
        internal static string Run(params string[] args)
        {
            // Console.Out is process-wide, so this redirect relies on test parallelisation being
            // off for the assembly. The finally block restores the original writer even if Main
            // throws.
            TextWriter saved = Console.Out;
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            try
            {
                // The entry point is found on the assembly that defines TestFilter and is invoked
                // with the argument array as its single parameter.
                typeof(TestFilter).Assembly.EntryPoint.Invoke(null, new object[] { args });
            }
            finally
            {
                Console.SetOut(saved);
            }
            return output.ToString();
        }

        private static Filter Licensed()
        {
            // Building the filter from a KVSession, rather than from a key string, is what every
            // test below expects to succeed.
            return new Filter(new KVSession(), "KVCS_UTF8");
        }

        [Theory]
        [InlineData("-ft1", "*** filtering file to file ***")]
        [InlineData("-ft2", "*** filtering stream to file ***")]
        [InlineData("-ft3", "*** filtering file to stream ***")]
        [InlineData("-ft4", "*** filtering stream to stream ***")]
        public void EachModeStopsAtTheLicenceCheck(string mode, string header)
        {
            string input = Write("in.html", Html);
            string outFile = Path.Combine(m_dir, "out.txt");
            // Every mode prints its header and both paths, then fails with error 50 and leaves no
            // output file behind.
            string printed = Run(mode, "-d", input, outFile);
            Assert.Contains(header, printed);
            Assert.Contains("Input File - " + input, printed);
            Assert.Contains("Output File - " + outFile, printed);
            Assert.Contains("Filter error 50: KVError_InvalidLicense", printed);
            Assert.False(File.Exists(outFile));
        }

        [Fact]
        public void UsageIsPrintedForTooFewArgumentsOrAnUnknownMode()
        {
            // No arguments, an unknown mode, or -ft1 with only one path all print the -ft1 usage;
            // -ft3 with one path prints the usage for modes 2 to 4.
            Assert.Contains("FilterTestDotNet.exe -ft1 [options]", Run());
            Assert.Contains("FilterTestDotNet.exe -ft1 [options]", Run("-ft9", "a", "b"));
            Assert.Contains("FilterTestDotNet.exe -ft1 [options]", Run("-ft1", "a"));
            Assert.Contains("FilterTestDotNet.exe -ft[2,3,4] [options]", Run("-ft3", "a"));
        }

        [Fact]
        public void AnUnknownOptionIsRefusedBeforeFiltering()
        {
            // An unknown option is rejected before any filtering header is printed. For -ft4, -sc
            // is rejected and the usage for modes 2 to 4 is shown.
            string printed = Run("-ft1", "-zz", "in.txt", "out.txt");
            Assert.Contains("Invalid command line option!", printed);
            Assert.DoesNotContain("*** filtering", printed);
            printed = Run("-ft4", "-sc", "in.txt", "out.txt");
            Assert.Contains("Invalid command line option!", printed);
            Assert.Contains("-ft[2,3,4]", printed);
        }

        [Fact]
        public void EveryLicenceKeyIsRefused()
        {
            // Any key string is refused at construction with KVError_InvalidLicense.
            FilterException refused = Assert.Throws<FilterException>(() => new Filter("any-key", "KVCS_UTF8", 0));
            Assert.Equal(ErrorCode.KVError_InvalidLicense, refused.ErrorCode);
        }

        [Fact]
        public void HtmlIsFilteredToTextWithoutMarkupScriptsOrStyles()
        {
            Filter filter = Licensed();
            filter.SetInputSource(Write("in.html", Html));
            Assert.True(filter.CanFilter());
            string outFile = Path.Combine(m_dir, "out.txt");
            filter.FilterTo(outFile);
            // Only body text remains: head, title, style and script are dropped. Entities are
            // decoded, the three spaces collapse to one, and each block ends with a newline.
            Assert.Equal("Results\nSales rose <10%>\nCosts fell\n", File.ReadAllText(outFile));
        }

        [Fact]
        public void PlainTextStreamIsFilteredToAStream()
        {
            Filter filter = Licensed();
            MemoryStream input = new MemoryStream(Encoding.UTF8.GetBytes("first line\nzweite Zeile ü\n"));
            // The same stream goes to both SetInputSource and CanFilter, and UTF-8 text including
            // ü passes through unchanged.
            filter.SetInputSource(input);
            Assert.True(filter.CanFilter(input));
            MemoryStream output = new MemoryStream();
            filter.FilterTo(output);
            Assert.Equal("first line\nzweite Zeile ü\n", Encoding.UTF8.GetString(output.ToArray()));
        }

        [Fact]
        public void DocumentFormatIsReported()
        {
            Filter filter = Licensed();
            filter.SetInputSource(Write("in.html", Html));
            DocFormatInfo html = filter.GetDocFormatInfo();
            Assert.Equal("HTML", html.DocumentFormat);
            // Setting a new input replaces the old one, so the reported format follows the current
            // file.
            filter.SetInputSource(Write("in.txt", "just words"));
            Assert.Equal("Plain text", filter.GetDocFormatInfo().DocumentFormat);
        }

        [Fact]
        public void SummaryHoldsTitleAndAuthorAndAllMetaOnlyWhenAsked()
        {
            Filter filter = Licensed();
            filter.SetInputSource(Write("in.html", Html));
            // By default only Title and author come back, with &amp; decoded; setting
            // GetAllMetadata adds other meta entries such as generator.
            var summary = filter.GetSummaryInfo().Select(e => e.ElementName + "=" + e.Data).ToList();
            Assert.Equal(new[] { "Title=Quarterly & report", "author=Ann Lee" }, summary);
            filter.GetAllMetadata = true;
            Assert.Contains("generator=pad", filter.GetSummaryInfo().Select(e => e.ElementName + "=" + e.Data));
        }

        [Fact]
        public void BinaryInputCannotBeFilteredAndAMissingFileIsReported()
        {
            Filter filter = Licensed();
            string binary = Path.Combine(m_dir, "in.bin");
            // These non-text bytes make CanFilter return false and FilterTo throw
            // KVERR_FormatNotSupported. A missing file is only reported when CanFilter is called,
            // not when it is set as the input.
            File.WriteAllBytes(binary, new byte[] { 0x50, 0x4b, 0x03, 0x04, 0, 0, 1 });
            filter.SetInputSource(binary);
            Assert.False(filter.CanFilter());
            Assert.Equal(ErrorCode.KVERR_FormatNotSupported,
                Assert.Throws<FilterException>(() => filter.FilterTo(Path.Combine(m_dir, "o.txt"))).ErrorCode);
            filter.SetInputSource(Path.Combine(m_dir, "missing.txt"));
            Assert.Equal(ErrorCode.KVError_InputFileNotFound,
                Assert.Throws<FilterException>(() => filter.CanFilter()).ErrorCode);
        }
    }
}
