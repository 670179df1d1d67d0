/*
 * Tests that VB source becomes XML whose data elements carry each declaration's kind, name and
 * modifiers as attributes and its preceding ''' comment text as content. One test runs the
 * command-line entry point on temporary files, and the other calls the converter directly.
 */
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace VBtoXML.Tests
{
	public class ConvartClassTests
	{
		/// <summary>
		/// Attribute values of each data entry, joined by spaces.
		/// </summary>
		static string[] Entries(XDocument xml)
		{
			// Attribute values are joined in document order, so a Public function Add yields
			// "Function Add Public".
			return xml.Descendants("data").Select(d => string.Join(" ", d.Attributes().Select(a => a.Value))).ToArray();
		}

		[Fact]
		public void MainWritesTheXmlOfAVbFile()
		{
			string source = Path.GetTempFileName();
			string target = Path.GetTempFileName();
			File.WriteAllText(source, "''' Adds.\nPublic Function Add(a As Integer, b As Integer) As Integer\n''' Counts.\nPrivate ReadOnly Property Count As Integer\n");

			int exitCode = Program.Main(new[] { source, target });
			XDocument xml = XDocument.Load(target);
			// Both temporary files are deleted before the asserts, so a failing assertion leaves
			// neither behind.
			File.Delete(source);
			File.Delete(target);

			Assert.Equal(0, exitCode);
			Assert.Equal(new[] { "Function Add Public", "Property Count Private ReadOnly" }, Entries(xml));
		}

		[Fact]
		public void CommentRunsGoToTheNextDeclarationWithOneScope()
		{
			// The expected output has no "stray" entry. Names such as SetPublicReadOnlyProperty
			// and SubTotal must not add extra modifiers or change the declaration kind.
			string xml = ConvartClass.convert("''' first\n''' second\nSub Run()\n''' stray\n\n''' calc\nPartial Public Class Calc\n''' set\nPrivate Sub SetPublicReadOnlyProperty()\n''' sum\nPublic Function SubTotal() As Integer\n", "<?xml version=\"1.0\"?>");

			XDocument document = XDocument.Parse(xml);

			Assert.Equal(new[] { "Sub Run", "Class Calc Public", "Sub SetPublicReadOnlyProperty Private", "Function SubTotal Public" }, Entries(document));
			Assert.Equal(new[] { "first second", "calc", "set", "sum" }, document.Descendants("data").Select(d => d.Value.Trim()).ToArray());
		}
	}
}
