/*
 * Packs a directory into a zip archive for COM callers, returning true on success. Any exception
 * from deleting or writing the output is swallowed and gives false.
 */
using System;
using System.ServiceModel;
using System.Net.Security;
using System.Web.Services.Protocols;
using System.Security.Cryptography.X509Certificates;
using System.IO;
using System.Runtime.InteropServices;
using JalvoNo;
using System.Security.Cryptography;
using System.IO.Compression;
using System.Runtime.Remoting.Metadata.W3cXsd2001;

namespace GroupWiseFilr
{
    [ComVisible(true)]
    public class ZipFileClass : IZipFileClass
    {
        public  bool ZipDirectory( string directory, string outputfile)
        {
            bool retval = false;
            try
            {
                // Any existing output file is removed first, because CreateFromDirectory throws
                // when the destination already exists.
                File.Delete(outputfile);
                ZipFile.CreateFromDirectory(directory, outputfile);
                retval = true;
            }
            catch (Exception) { }
            return retval;
        }
    }
}
