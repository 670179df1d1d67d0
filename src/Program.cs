using System;
using System.IO;

namespace VBtoXML
{
	/// <summary>
	/// Reads the VB source file named first and writes its XML to the file named second,
	/// or to the console when no second file is named.
	/// </summary>
	static class Program
	{
		public static int Main(string[] args)
		{
			if (args.Length == 0)
			{
				Console.Error.WriteLine("usage: VBtoXML source.vb [target.xml]");
				return 1;
			}

			string xml = ConvartClass.convert(File.ReadAllText(args[0]), "<?xml version=\"1.0\" encoding=\"utf-8\"?>");

			if (args.Length > 1)
			{
				File.WriteAllText(args[1], xml);
			}
			else
			{
				Console.WriteLine(xml);
			}

			return 0;
		}
	}
}
