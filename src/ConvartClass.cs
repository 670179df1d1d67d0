/*
 * Converts VB source text into an XML string. Lines containing ''' are collected as a doc comment.
 * The first later line without ''' is searched for a declaration keyword, and a match adds one
 * data element that carries the comment. A two-state switch on step drives this, and temp holds
 * the comment text between lines.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;

namespace VBtoXML
{
	static class ConvartClass
	{
		public static string convert(string source, string xmlHeader)
		{
			StringReader sr;
			string line;
			// Step goes back to "Search" after every non-comment line, so a comment block not
			// followed by a keyword line produces no output.
			string step = "Search";
			string temp = string.Empty;
			string[] sourceTypeList = { "Property", "Sub", "Function", "Class" };
			string[] sourceScopeList = { "Public", "Private", "Partial", "Protected" };
			string[] sourceOptionList = { "WriteOnly", "ReadOnly" };

			string target = xmlHeader + Environment.NewLine;
			target += "<root><source>" + Environment.NewLine;

			sr = new StringReader(source);

			while ((line = sr.ReadLine()) != null)
			{
				switch (step)
				{
					//Search
					case "Search":
						if (line.IndexOf("'''") >= 0)
						{
							temp = line.Replace("'''", string.Empty);
							step = "SetHeader";
						}
						break;
					//SetHeader
					case "SetHeader":
						if (line.IndexOf("'''") >= 0)
						{
							temp += line.Replace("'''", string.Empty);
						}
						else
						{
							string fullName = string.Empty;
							int pos = 0;
							//Property Sub Function Class
							foreach (string sourceType in sourceTypeList)
							{
								Match word = Regex.Match(line, @"\b" + sourceType + @"\b");
								if (word.Success)
								{
									pos = word.Index;
									// For "Public Sub Foo(x)", Sub is found at index 7, the
									// substring starts at 11 and gives "Foo(x)", so the name is
									// "Foo". Math.Min keeps the start index in range when the
									// keyword ends the line.
									fullName = line.Substring(Math.Min(pos + sourceType.Length + 1, line.Length));
									int nameEnd = fullName.IndexOf("(");
									if (nameEnd < 0)
									{
										nameEnd = fullName.IndexOf(" ");
									}
									string name = nameEnd >= 0 ? fullName.Substring(0, nameEnd) : fullName;
									target += "<data  type='" + sourceType + "'" + " name='" + name + "'";
									// The first scope word of the list found as a whole word on the line
									// gives the scope; one attribute only, so the output stays well-formed.
									foreach (string sourceScope in sourceScopeList)
									{
										if (Regex.IsMatch(line, @"\b" + sourceScope + @"\b"))
										{
											target += " scope='" + sourceScope + "'";
											break;
										}
									}
									// Unlike scope, each option word found adds its own attribute.
									foreach (string sourceOption in sourceOptionList)
									{
										if (Regex.IsMatch(line, @"\b" + sourceOption + @"\b"))
										{
											target += " option='" + sourceOption + "'";
										}
									}
									target += ">" + Environment.NewLine;
									target += temp + Environment.NewLine;
									target += "</data>" + Environment.NewLine;
									// The first type in list order that matches wins, so a
									// Property line that also contains Sub is typed Property.
									break;
								}
							}

							// This reset also runs when no keyword matched, which discards that
							// comment.
							temp = string.Empty;
							step = "Search";
						}
						break;
				}
			}

			// The closing tags are added even when the source is empty.
			target += "</source></root>";

			return target;
		}
	}
}
