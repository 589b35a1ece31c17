using System;
using System.IO;
using System.Collections.Generic;
using Lorrono.API.Filter;

namespace FilterSample
{
	/// <summary>
	/// Runs one filter test per call. The parsers fill the m_ fields and nothing resets them, so
	/// options from one parse stay set for later calls on the same instance.
	/// </summary>
	class TestFilter
	{
		private String m_license;
		private String m_outFile = null;
		private String m_inFile = null;
		private String m_filterDirectory = null;
		/// <summary>
		/// Replaced by -sc, which only ProcessFT2Command parses, so this applies to -ft1 only.
		/// </summary>
		private String m_sourceCharSet = "KVCS_UNKNOWN";
		/// <summary>
		/// Passed to the Filter constructor. -tc changes it for -ft1 only.
		/// </summary>
		private String m_targetCharSet = "KVCS_UTF8";
		private String m_xmlConfigFile = null;
		private String m_tempDir = null;
		private String m_OOPSrcFile = null;
		
		private bool m_getSummaryInfo = false;
		private bool m_getSummaryInfoAll = false;
		private bool m_getTaggedContent = false;
		private String m_summaryFile = null;
		private bool m_getDocInfo = false;
		private bool m_includeRevisionMarks = false;
		private bool m_setFilterDirectory = false;
		private bool m_NoEmbeddedObject = false;
		private bool m_SkipEmbeddedFont = false;
		/// <summary>
		/// 0 leaves TimeOut unset. -fto sets a value in seconds.
		/// </summary>
		private UInt32 m_filterTimeout = 0;
		private bool m_showHiddenText = false;
		private bool m_filterLogicalOrder = false;
		/// <summary>
		/// 0 leaves PDFLogicalOrder unset. -pdfltr gives 1, -pdfrtl gives 2 and -pdfauto gives 3.
		/// </summary>
		private int m_PDFLogicalOrder = 0;
	
		//
		//default is out-of-process, header and file will not filter.
		//
		private UInt32 m_filterFlags = 0x10000000;
		
		public TestFilter(String license)
		{
			m_license = license;
		}

		/// <summary>
		/// The only mode that uses ProcessFT2Command and applies the charset, config and content
		/// options. The other three modes use only the flag options of ProcessCommand.
		/// </summary>
		public void TestFilterFiletoFile(String[] args)
		{
			Filter objFilter = null;
			
			try
			{	
				//
				// process command line
				if (ProcessFT2Command(args) == false)
					return; 
				
				Console.WriteLine("*** filtering file to file ***");
				Console.WriteLine("Input File - " + m_inFile);
				Console.WriteLine("Output File - " + m_outFile);

				//
				// initialize
				objFilter = InitializeFilterClass();
				// The -co, -ct and -cx values are set only here, and so only for file-to-file
				// filtering.
				SetupConfigOption(objFilter);
				
					//
					// src charset
				objFilter.SourceCharSet = m_sourceCharSet;
				
				//
				// source/destination setting
				objFilter.SetInputSource(m_inFile);
				
				 //
                // include revision mark
                if (m_includeRevisionMarks)
                    objFilter.IncludeRevisionMark();

				// no embedded object
				if( m_NoEmbeddedObject )
                    objFilter.NoEmbeddedObject = true;

				// PDFLogicalOrder
				if( m_PDFLogicalOrder != 0 )
				    objFilter.PDFLogicalOrder = m_PDFLogicalOrder;
				
				// SkipEmbeddedFont
				if( m_SkipEmbeddedFont )
                    objFilter.SkipEmbeddedFont = true;

				// filter timeout
				if( m_filterTimeout != 0 )
				    objFilter.TimeOut = m_filterTimeout;

				// set that hidden text will be included
				if( m_showHiddenText )
                    objFilter.ShowHiddenText = true;
				
				//
                // get all meta data
                if ( m_getSummaryInfoAll )
				    objFilter.GetAllMetadata= true;

				//
                // get tagged content
                if ( m_getTaggedContent )
				    objFilter.GetTaggedContent= true;

                // 
                // filter in logical order
                if ( m_filterLogicalOrder )
                    objFilter.FilterLogicalOrder = true;
					
				//
				// perform the filter operation
				if (objFilter.CanFilter())
					objFilter.FilterTo(m_outFile);
				else
					Console.WriteLine(
						"FilterFileToFile can NOT filter the input "
						+ "file " 
						+ m_inFile);

				//
				// display info
				Console.WriteLine("Target Char Set: " + objFilter.TargetCharSet);

				// These run after filtering and before the ShutdownFilter call in the finally
				// block.
				if (m_getDocInfo)
					OutputDocFormatInfo(objFilter);

				if (m_getSummaryInfo)
					OutputSummaryInfo(objFilter);
			}
			catch (FilterException objFE)
			{
				// Messages are written without a trailing newline.
				Console.Write(objFE.Message);
			}
			catch (Exception objErr)
			{
				Console.Write(objErr.Message);
			}	
			finally
			{
				// objFilter is still null when parsing fails or the constructor throws, so
				// ShutdownFilter is not called in those cases.
				if (objFilter != null)
					objFilter.ShutdownFilter();
			}
				
		}
	
		/// <summary>
		/// Opens the input file as a FileStream and filters it to the output file. Only the options
		/// of ProcessCommand apply here.
		/// </summary>
		public void TestFilterStreamtoFile(String[] args)
		{
			Filter objFilter = null;
			FileStream inSR = null;
			
			try
			{	
				//
				// process command line
				if (ProcessCommand(args) == false)
					return; 
				
				Console.WriteLine("*** filtering stream to file ***");
				Console.WriteLine("Input File - " + m_inFile);
				Console.WriteLine("Output File - " + m_outFile);

				//
				// initialize
				objFilter = InitializeFilterClass();
				
				//
				// source/destination setting
				inSR
					= new FileStream(m_inFile,
							 FileMode.Open,FileAccess.Read);   
				// The stream stays open through filtering and the info calls. It is closed in the
				// finally block, after ShutdownFilter.
				objFilter.SetInputSource(inSR);

				//				
				// perform the filter operation
				if (objFilter.CanFilter())
					objFilter.FilterTo(m_outFile);
				else
					Console.WriteLine(
						"TestFilterStreamtoFile can NOT filter the input "
						+ "stream. ");

				//
				// dislay info				
				if (m_getDocInfo)
					OutputDocFormatInfo(objFilter);

				if (m_getSummaryInfo)
					OutputSummaryInfo(objFilter);
			}
			catch (FilterException objFE)
			{
				Console.Write(objFE.Message);
			}
			catch (Exception objErr)
			{
				Console.Write(objErr.Message);
			}	
			finally
			{
				if (objFilter != null)
					objFilter.ShutdownFilter();
				// Also closes the stream when an exception left it open.
				if (inSR != null)
					inSR.Close();
			}
				
		}
	
		/// <summary>
		/// Filters the input file into a MemoryStream, then writes those bytes to the output file.
		/// </summary>
		public void TestFilterFileToStream(String[] args)
		{
			Byte[] outputInfo;
			Filter objFilter = null;
			FileStream outFS = null;
			
			try
			{	
				//
				// process command line
				if (ProcessCommand(args) == false)
					return; 
				
				Console.WriteLine("*** filtering file to stream ***");
				Console.WriteLine("Input File - " + m_inFile);
				Console.WriteLine("Output File - " + m_outFile);

				//
				// initialize
				objFilter = InitializeFilterClass();
				
				//
				// source/destination setting
				objFilter.SetInputSource(m_inFile);

				//
				// perform the filter operation
				if (objFilter.CanFilter())
				{
					// The whole filtered text is held in memory before it is written out.
					MemoryStream outSS = new MemoryStream();
					
					//
					// perform the filter operation
					
					objFilter.FilterTo(outSS);

					//
					// If you want to know the text length the output stream.
					// you need to call objFilter.ShutdownFilter while do not 
					// any "Filter" operation, or you can call 
					// objFilter.SetInputSource first for the next Filter 
					// operation
					
					outSS.Seek(0, SeekOrigin.Begin);
					// The Seek above is required. FilterTo leaves the position at the end, and a
					// Read from there would copy nothing.
					outputInfo = new Byte[outSS.Length];
					outSS.Read(outputInfo, 0, (int) outSS.Length );
					
					//
					//Save the output
					outFS = new FileStream(m_outFile,FileMode.Create,FileAccess.Write);
					// This Write overload writes the raw bytes with no length prefix, so the file
					// holds exactly the filtered output.
					BinaryWriter outBW = new BinaryWriter(outFS);
					outBW.Write(outputInfo, 0, (int) outSS.Length );
					outBW.Flush();
					// Closing the writer also closes outFS. The further Close calls on outFS have
					// no effect.
					outBW.Close();
					outFS.Close();
					
					outSS.Close();
				}
				else
					Console.WriteLine(
						"TestFilterFileToStream can NOT filter the input "
						+ "file " 
						+ m_inFile);

				//
				// display info		
				if (m_getDocInfo)
					OutputDocFormatInfo(objFilter);

				if (m_getSummaryInfo)
					OutputSummaryInfo(objFilter);
			}
			catch (FilterException objFE)
			{
				Console.Write(objFE.Message);
			}
			catch (Exception objErr)
			{
				Console.Write(objErr.Message);
			}	
			finally
			{
				if (objFilter != null)
					objFilter.ShutdownFilter();
				// outFS is non-null only when filtering got as far as saving. A second Close on it
				// does nothing.
				if (outFS != null)
					outFS.Close();
			}		
		}
		
		/// <summary>
		/// Reads from a FileStream, filters into a MemoryStream, then copies the result to the
		/// output file.
		/// </summary>
		public void TestFilterStreamToStream(String[] args)
		{
			Byte[] outputInfo ;
			Filter objFilter = null;
			FileStream inSR = null;
			FileStream outFS = null;
			
			try
			{	
				//
				// process command line
				if (ProcessCommand(args) == false)
					return; 
				
				Console.WriteLine("*** filtering stream to stream ***");
				Console.WriteLine("Input File - " + m_inFile);
				Console.WriteLine("Output File - " + m_outFile);
								
				//
				// initialize
				objFilter = InitializeFilterClass();

				//
				// source streams
				
				inSR
					= new FileStream(m_inFile,
							 FileMode.Open,FileAccess.Read);

				MemoryStream outSS
					= new MemoryStream();

				//
				// source/destination setting
				objFilter.SetInputSource(inSR);
								
				//
				// perform the filter operation
				if (objFilter.CanFilter(inSR))
				{
					//
					// perform the filter operation
					
					
					objFilter.FilterTo(outSS);
					//
					// If you want to know the text length the output stream.
					// you need to call objFilter.ShutdownFilter while do not 
					// any "Filter" operation, or you can call 
					// objFilter.SetInputSource first for the next Filter 
					// operation
					
					outSS.Seek(0, SeekOrigin.Begin);
					// As in file-to-stream, the Seek to 0 must come before this Read.
					outputInfo = new Byte[outSS.Length];
					outSS.Read(outputInfo, 0, (int) outSS.Length );	
					
					//
					//Save the output
					outFS = new FileStream(m_outFile,FileMode.Create,FileAccess.Write);
					BinaryWriter outBW = new BinaryWriter(outFS);
					outBW.Write(outputInfo, 0, (int) outSS.Length );
					outBW.Flush();
					outBW.Close();
					outFS.Close();
					
					outSS.Close();
				  
				}
				else
					Console.WriteLine(
						"TestFilterStreamToStream can NOT filter the input "
						+ "stream. ");
				// The input stream is closed before the info calls. The Close in the finally block
				// then has no effect.
				inSR.Close();
				//
				// display info		
				if (m_getDocInfo)
					OutputDocFormatInfo(objFilter);

				if (m_getSummaryInfo)
					OutputSummaryInfo(objFilter);
			}
			catch (FilterException objFE)
			{
				Console.Write(objFE.Message);
			}
			catch (Exception objErr)
			{
				Console.Write(objErr.Message);
			}	
			finally
			{
				if (objFilter != null)
					objFilter.ShutdownFilter();
				if (inSR != null)
					inSR.Close();
				if (outFS != null)
					outFS.Close();
			}
		}

		//
		// Function Name: InitializeFilterClass
		//
		// Description: initializes the Filter class with the license and
		//		target output character set.  It also sets the working 
		//		directory if needed.
		//		
		// Inputs: none
		//
		// Outputs: newly created Filter object
		private Filter InitializeFilterClass()
		{
			// The licence, target charset and flags are fixed when the Filter is constructed.
			// Options that change them (-tc, -ip, -h and the byte-order options) must therefore be
			// parsed before this call.
			Filter tmpFilter;
			
			//
			// initialize
			
			tmpFilter = new Filter(m_license,	//license
						m_targetCharSet,	//char set
						m_filterFlags);	
					
			//
			// set working directory if needed
			
			if (m_setFilterDirectory)
				tmpFilter.FilterDirectory = m_filterDirectory;
	
			return tmpFilter;	
		}	
	
		//
		// Function Name: SetupConfigOption
		//
		// Description: sets all the needed filter config options for this
		//		Filter Class instance.
		//		
		// Inputs: objFilter - the Filter class Object
		//
		// Outputs: none
		private void SetupConfigOption(Filter objFilter)
		{
			//
			// source filename shown in the out-of-process error log
			if (m_OOPSrcFile != null)
				objFilter.OOPSrcFile = m_OOPSrcFile;
			
			//
			// check the temp directory needed for the filter operation
			if (m_tempDir != null)
				objFilter.TempDirectory = m_tempDir;
				
			//
			// set speical config options needed
			if ((m_xmlConfigFile != null) && File.Exists(m_xmlConfigFile))
				objFilter.XMLConfigInfo = m_xmlConfigFile;
		}
		
		//
		// Function Name: OutputDocFormatInfo
		//
		// Description: Gets the document format information for the given
		//		Filter.
		//		
		// Inputs: objFilter - the Filter class Object for the disired 
		//			information
		//
		// Outputs: none	
		private void OutputDocFormatInfo(Filter objFilter)
		{
			//
			// declare
			DocFormatInfo objDocFormatInfo;
			
			//
			// get the document format information
			objDocFormatInfo = objFilter.GetDocFormatInfo();
			
			//
			// display the format information to the screen
			if (objDocFormatInfo != null)
			{ 
				Console.WriteLine("\nDocument format information: \n");
				Console.WriteLine("Document class:  " 
					+ objDocFormatInfo.DocumentClass);
				
				Console.WriteLine("Document format: " 
						+ objDocFormatInfo.DocumentFormat);
				
				Console.WriteLine("Format version:  " 
					+ objDocFormatInfo.FormatVersion);
				
				// This heading is printed even when none of the flags below is set.
				Console.WriteLine("Other attributes:");

				if (objDocFormatInfo.AppleDoubleEncoded)
					Console.WriteLine("Apple double encoded.");
				
				if (objDocFormatInfo.AppleSingleEncoded)
					Console.WriteLine("Apple single encoded.");

				if (objDocFormatInfo.Encrypted)
					Console.WriteLine("Encrypted.");
			
				if (objDocFormatInfo.MacBinaryEncoded)
					Console.WriteLine("Mac binary encoded.");
				
				if (objDocFormatInfo.WangGDLencoded)
					Console.WriteLine("Wang GDL encoded.");			
			}
		}

		//
		// Function Name: OutputSummaryInfo
		//
		// Description: extracts the summary information for the assoicated
		//		filter, displays it and writes it to the summary file.
		//		
		// Inputs: objFilter - the Filter class Object
		//
		// Outputs: none		
		private void OutputSummaryInfo(Filter objFilter)
		{
			//
			// declare
			List<SummaryInfoElement> objElementList;
			
			// A null list means nothing was written to the console or to a summary file.
			objElementList = objFilter.GetSummaryInfo();
			
			if (objElementList != null)
			{
				Console.WriteLine("\nSummary info (metadata in the source "
						+ "document) has been extracted.");
				//
				// open a file and write the ouput for saving 
				FileStream outFS = new FileStream(m_summaryFile,FileMode.Create,FileAccess.Write);
				// m_summaryFile comes from -i or -ia. Both set it together with m_getSummaryInfo.
				StreamWriter outSW = new StreamWriter(outFS);
					
				// display the data passed
				foreach (SummaryInfoElement objElement in objElementList)
				{
					Console.WriteLine(objElement.ElementName + ". data: "  
						+ objElement.Data);
					// A null name or null data is left out of the file. The console line above
					// shows it as empty.
					if(objElement.ElementName!= null)
					{
						outSW.WriteLine(" name: "  + objElement.ElementName);
					}
					if(objElement.Data!= null)
					{
					  outSW.WriteLine(" data: "  + objElement.Data);
					}
					// Flushed after each element, so the file holds every element written before
					// any failure.
					outSW.Flush();
				}
				outSW.Close();
				outFS.Close();			
			}	
		}
		
		
		//
		// Function Name: ProcessCommand
		//
		// Description: processes the command line and sets the necessary
		//		flags for processing.
		//
		// Inputs: argv - the command line arguments
		//
		// Outputs: true if the command line is valid
		private bool ProcessCommand(String[] args)
		{
			// Layout: args[0] is the mode, args[1..len-3] are options, args[len-2] is the input
			// and args[len-1] is the output. For "-ft2 -d in.doc out.txt", the length is 4 and
			// only args[1] is read as an option. Fewer than three arguments prints usage and
			// returns false.
			int i;
			bool nRetVal = true;
			
			//
			// check the argument list
			if(args.Length < 3)
			{
				PrintFT2Usage();
				nRetVal = false;
			}
			//
			// input file - last element of the array
			if(nRetVal)
			{
				// The file names are taken from the end before the options are parsed.
				m_outFile = args[args.Length -1];
				m_inFile = args[args.Length -2];

				//
				// go through the rest of the command line arguments
				// for special filter configuration options
				for (i = 1; (i <= (args.Length - 3)) && nRetVal; i++)
				{
					if (args[i].ToLower() == "-i")
					{
						m_getSummaryInfo = true;
						// An option that takes a value steps i onto that value, and the loop's own
						// i++ then moves past it.
						i++;
						m_summaryFile = args[i];
					}
					else if (args[i].ToLower() == "-d")
					{
						m_getDocInfo = true;
					}
					else if (args[i].ToLower() == "-ip")
					{
						// Moves from out-of-process to in-process by clearing 0x10000000 and
						// setting 0x80000000. The u suffix keeps the mask a UInt32, so 0x10000000
						// becomes 0x80000000.
						m_filterFlags &= ~0x10000000u;
						m_filterFlags |= 0x80000000;
					}
					else if (args[i].ToLower() == "-h")
					{
						m_filterFlags |= 0x04000000;
					}
					else if (args[i].ToLower() == "-ht")
					{
						// -ht sets the -h bit 0x04000000 plus 0x08000000.
						m_filterFlags |= 0x04000000;
						m_filterFlags |= 0x08000000;
					}
					else if (args[i].ToLower() == "-um")
					{
						m_filterFlags |= 0x02000000;
					}
					else if (args[i].ToLower() == "-ul")
					{
						m_filterFlags |= 0x01000000;
					}
					else if (args[i].ToLower() == "-umb")
					{
						// The byte-order-marker variants add 0x00800000 to the bit of -um or -ul.
						m_filterFlags |= 0x00800000;
						m_filterFlags |= 0x02000000;
					}
					else if (args[i].ToLower() == "-ulb")
					{
						m_filterFlags |= 0x00800000;
						m_filterFlags |= 0x01000000;
					}
					else
					{
						// Setting nRetVal to false also ends the loop, so the remaining options
						// are not read.
						Console.WriteLine("Invalid command line option!");					 
						PrintFT2Usage();
						nRetVal = false;
					}
				}
			}
					
			return nRetVal;			
		}

		//
		// Function Name: ProcessFT2Command
		//
		// Description: processes the command line and sets the necessary
		//		flags for processing.
		//
		//		Called for file to file filtering
		//
		// Inputs: argv - the command line arguments
		//
		// Outputs: true if the command line is valid
		private bool ProcessFT2Command(String[] args)
		{
			// Parses the full -ft1 option set, using the same argument layout and value stepping
			// as ProcessCommand.
			int i;	
			bool nRetVal = true;
			
			//
			// check the argument list
			if(args.Length < 3)
			{
				// Prints the -ft1 usage, not the -ft[2,3,4] usage.
				PrintUsage();
				nRetVal = false;
			}
			//
			// input file - last element of the array
			if(nRetVal)
			{
				m_outFile = args[args.Length -1];
				m_inFile = args[args.Length -2];
				
				//
				// go through the rest of the command line arguments
				// for special filter configuration options
				for (i = 1; (i <= (args.Length - 3)) && nRetVal; i++)
				{
					if (args[i].ToLower() == "-sc")
					{
						i++;
						m_sourceCharSet = args[i];
					}
					else if (args[i].ToLower() == "-i")
					{
						m_getSummaryInfo = true;
						i++;
						m_summaryFile = args[i];
					}
					else if (args[i].ToLower() == "-ia")
					{
						m_getSummaryInfo = true;
						m_getSummaryInfoAll = true;
						i++;
						m_summaryFile = args[i];
					}
					else if (args[i].ToLower() == "-t")
					{
						m_getTaggedContent = true;
					}
					else if (args[i].ToLower() == "-d")
					{
						m_getDocInfo = true;
					}
					else if (args[i].ToLower() == "-dr")
					{
						// The directory is applied in InitializeFilterClass only when this flag is
						// set.
						m_setFilterDirectory = true;
						i++;
						m_filterDirectory = args[i];
					} 
					else if (args[i].ToLower() == "-tc")
					{
						i++;
						m_targetCharSet = args[i];
					}
					else if (args[i].ToLower() == "-ip")
					{
						m_filterFlags &= ~0x10000000u;
						m_filterFlags |= 0x80000000;
					}
					else if (args[i].ToLower() == "-cx")
					{
						i++;
						m_xmlConfigFile = args[i];
					}
					else if (args[i].ToLower() == "-co")
					{
						i++;
						m_OOPSrcFile = args[i];
					}
					else if (args[i].ToLower() == "-ct")
					{
						i++;
						m_tempDir = args[i];
					}
					else if (args[i].ToLower() == 
							 "-embeddedfont")
					{
						m_SkipEmbeddedFont = true;
					}
					else if (args[i].ToLower() == "-im")
					{
						m_includeRevisionMarks = true;
					}
					else if (args[i].ToLower() == "-ne")
					{
						m_NoEmbeddedObject = true;
					}
					else if (args[i].ToLower() ==
						"-pdfauto")
					{
						// These values are passed unchanged to PDFLogicalOrder: 1 for
						// left-to-right, 2 for right-to-left and 3 for auto.
						m_PDFLogicalOrder = 3;
					}
					else if (args[i].ToLower() ==
						"-pdfltr")
					{
						m_PDFLogicalOrder = 1;
					}
					else if (args[i].ToLower() ==
						"-pdfrtl")
					{
						m_PDFLogicalOrder = 2;
					}
					else if (args[i].ToLower() == "-h")
					{
						m_filterFlags |= 0x04000000;
					}
					else if (args[i].ToLower() == "-ht")
					{
						m_filterFlags |= 0x04000000;
						m_filterFlags |= 0x08000000;
					}
					else if (args[i].ToLower() == "-um")
					{
						m_filterFlags |= 0x02000000;
					}
					else if (args[i].ToLower() == "-ul")
					{
						m_filterFlags |= 0x01000000;
					}
					else if (args[i].ToLower() == "-umb")
					{
						m_filterFlags |= 0x00800000;
						m_filterFlags |= 0x02000000;
					}
					else if (args[i].ToLower() == "-ulb")
					{
						m_filterFlags |= 0x00800000;
						m_filterFlags |= 0x01000000;
					}
					else if (args[i].ToLower() == "-fto")
					{
						i++;
						// A non-numeric, negative or too-large value throws. The catch in
						// TestFilterFiletoFile prints the message and no filtering happens.
						m_filterTimeout = UInt32.Parse(args[i]);
					}
					else if(args[i].ToLower() == "-sh")
					{
						m_showHiddenText = true;
					} 
					else if(args[i].ToLower() == "-lo")
					{
						m_filterLogicalOrder = true;
					} 
					else
					{
						Console.WriteLine("Invalid command line option!");
						PrintUsage();
						nRetVal = false;					
					}
				}
			}

			return nRetVal;
		}
		
		//
		// Function Name: PrintUsage
		//
		// Description: prints the 'usage' info needed to operate this sample
		//		program.
		//
		// Inputs: none
		//
		// Outputs: none
		internal void PrintUsage()
		{
			Console.WriteLine("\nUsage of Filter:");
			Console.WriteLine("FilterTestDotNet.exe -ft1 [options]  inputFile outputFile");
			Console.WriteLine("An Example would be something like this:");
			Console.WriteLine("FilterTestDotNet -ft1   \"C:\\tmp\\test.doc\" c:\\tmp\\test.doc.txt");
			Console.WriteLine("Or with options:");
			Console.WriteLine("FilterTestDotNet -ft1 -tc KVCS_UTF8  \"C:\\tmp\\test.doc\" c:\\tmp\\test.doc.txt");
			Console.WriteLine("Possible options are:");
			Console.WriteLine("General options >>>");
			Console.WriteLine("-i  summaryfile      : get doc summary info and output to summaryfile.");
			Console.WriteLine("-ia summaryfile      : get doc summary info and output to summaryfile, include all meta for pdfsr reader");
			Console.WriteLine("-d                   : get format information for a file.");
			Console.WriteLine("-dr filterdirectory  : specify filter working directory.");
			Console.WriteLine("-sc  KVCS_UTF8       : specify the source charset.");
			Console.WriteLine("-tc  KVCS_UTF8       : specify the output charset.");
			Console.WriteLine("-pdfauto             : Specify Logical Order output for the input PDF file.");
			Console.WriteLine("-pdfltr              : Specify that the input PDF file is left-to-right dominate for logical order.");
			Console.WriteLine("-pdfrtl              : Specify that the input PDF file is right-to-left dominate for logical order.");
			Console.WriteLine("-pdfraw              : Use config api to force raw order mode for pdfsr reader.");
			Console.WriteLine("-embeddedfont        : skip text using embedded font in PDF file.");
			Console.WriteLine("-cx xmlcofigfile     : specify the configuration file for XML reader.");
			Console.WriteLine("-co ooperrorlog      : specify the source filename to display in the out-of-process error log. ");
			Console.WriteLine("-ct tempfile         : specify the path to temporary files created during the conversion.");
			Console.WriteLine("-ip                  : enable in-process. Default is out-of-process.");
			Console.WriteLine("-im                  : enable include Revision Marks.");
			Console.WriteLine("-ne                  : no embedded object in WORD file.");
			Console.WriteLine("-h                   : filter header and footer.");
			Console.WriteLine("-ht                  : filter header and footer in tags.");			
			Console.WriteLine("-um                  : MSBLSB output (for Unicode only).");
			Console.WriteLine("-ul                  : LSBMSB output (for Unicode only).");
			Console.WriteLine("-umb                 : MSBLSB output with byte order marker  (for Unicode only).");
			Console.WriteLine("-ulb                 : LSBMSB output with byte order marker  (for Unicode only).");
			Console.WriteLine("-fto                 : specify the filter timeout (in seconds).");
			Console.WriteLine("-sh                  : include hidden text.");
			Console.WriteLine("-t                   : Export tagged content for pdfsr reader\n");
			Console.WriteLine("-lo                  : Filter logical order\n");
			Console.WriteLine("\n");
		}

		/// <summary>
		/// Lists only the options that ProcessCommand accepts, for -ft2, -ft3 and -ft4.
		/// </summary>
		private void PrintFT2Usage()
		{
			Console.WriteLine("\nUsage of Filter:");
			Console.WriteLine("FilterTestDotNet.exe -ft[2,3,4] [options]  inputFile outputFile");
			Console.WriteLine("ft2 -FilterStreamToFile, ft3 -FilterFileToStream, ft4 -FilterStreamToStream");
			Console.WriteLine("An Example would be something like this:");
			Console.WriteLine("FilterTestDotNet -ft[2,3,4]   \"C:\\tmp\\test.doc\" c:\\tmp\\test.doc.txt");
			Console.WriteLine("Possible options are:");
			Console.WriteLine("General options >>>");
			Console.WriteLine("-i  summaryfile      : get doc summary info and output to summaryfile.");
			Console.WriteLine("-d                   : get format information for a file.");
			Console.WriteLine("-ip                  : enable in-process. Default is out-of-process.");
			Console.WriteLine("-h                   : filter header and footer.");
			Console.WriteLine("-ht                  : filter header and footer in tags.");
			Console.WriteLine("-um                  : MSBLSB output (for Unicode only).");
			Console.WriteLine("-ul                  : LSBMSB output (for Unicode only).");
			Console.WriteLine("-umb                 : MSBLSB output with byte order marker  (for Unicode only).");
			Console.WriteLine("-ulb                 : LSBMSB output with byte order marker  (for Unicode only).");
			Console.WriteLine("\n");
	 	}
	}
}
