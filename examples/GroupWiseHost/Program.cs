// Example host: does what the GroupWise client does with the GroupWiseFilr COM classes
// (creates them and calls them), one action each, on the files named on the command line.
//   GroupWiseHost mail <mail.html>          sanitize, remove invisible text, strip replies
//   GroupWiseHost zip <folder> <out.zip>    zip a folder
using System;
using System.IO;
using GroupWiseFilr;

namespace GroupWiseHost
{
    class Program
    {
        static int Main(string[] args)
        {
            if (args.Length == 2 && args[0] == "mail")
            {
                string html = File.ReadAllText(args[1]);
                IHTMLSecurityClass security = new HTMLSecurityClass();
                Console.WriteLine("--- sanitized ---");
                Console.WriteLine(security.SanitizeHTML(html));
                Console.WriteLine("--- invisible text removed ---");
                Console.WriteLine(security.RemoveInvisibleText(html));
                IHTMLStripReplies strip = new HTMLStripRepliesImpl();
                Console.WriteLine("--- replies stripped ---");
                Console.WriteLine(strip.HTMLStripReplies(html));
                return 0;
            }
            if (args.Length == 3 && args[0] == "zip")
            {
                IZipFileClass zip = new ZipFileClass();
                bool ok = zip.ZipDirectory(args[1], args[2]);
                Console.WriteLine(ok ? "zipped " + args[1] + " to " + args[2] : "could not zip " + args[1]);
                return ok ? 0 : 1;
            }
            Console.WriteLine("usage: GroupWiseHost mail <mail.html> | zip <folder> <out.zip>");
            return 2;
        }
    }
}
