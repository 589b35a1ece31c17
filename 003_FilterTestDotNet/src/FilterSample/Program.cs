using System;

namespace FilterSample
{
	class Program
	{
		//
		// Function Name: Main
		//
		// Description: runs the filter test that args[0] selects:
		//		-ft1 file to file, -ft2 stream to file, -ft3 file to stream,
		//		-ft4 stream to stream. The whole command line is handed on.
		//		The licence key is read from the environment variable
		//		FILTERTEST_LICENSE.
		//
		// Inputs: args - the command line arguments
		static void Main(String[] args)
		{
			// A missing FILTERTEST_LICENSE variable becomes an empty string, so the constructor
			// never receives null.
			TestFilter objTest = new TestFilter(Environment.GetEnvironmentVariable("FILTERTEST_LICENSE") ?? "");
			// Options are matched case-insensitively. With no arguments the option is empty and
			// usage is printed.
			String option = (args.Length > 0) ? args[0].ToLower() : "";

			if (option == "-ft1")
				objTest.TestFilterFiletoFile(args);
			else if (option == "-ft2")
				objTest.TestFilterStreamtoFile(args);
			else if (option == "-ft3")
				objTest.TestFilterFileToStream(args);
			else if (option == "-ft4")
				objTest.TestFilterStreamToStream(args);
			else
				objTest.PrintUsage();
		}
	}
}
