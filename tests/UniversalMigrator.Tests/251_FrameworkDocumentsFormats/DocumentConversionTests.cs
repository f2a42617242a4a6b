/*
 * Tests two document extension methods. SaveToDocx writes a Telerik flow document as .docx,
 * checked by reading the paragraphs back with the Open XML SDK. RemoveEmptyBlocks trims empty
 * paragraphs from a Telerik RadDocument.
 */
using DocumentFormat.OpenXml.Packaging;
using Framework.Documents.Formats;
using Telerik.Documents.Flow.Model;
using Telerik.Documents.Flow.Model.Editing;
using Telerik.Windows.Documents.Model;
using W = DocumentFormat.OpenXml.Wordprocessing;
using Paragraph = Telerik.Windows.Documents.Model.Paragraph;
using Section = Telerik.Windows.Documents.Model.Section;

namespace UniversalMigrator.Tests.FrameworkDocumentsFormats;

public class DocumentConversionTests
{
	[Fact]
	public void SaveToDocx_WritesEachParagraph()
	{
		var Document = new RadFlowDocument();
		var Editor = new RadFlowDocumentEditor(Document);
		Editor.InsertText("Report");
		Editor.InsertParagraph();
		Editor.InsertText("Fees & costs");
		using var Output = new MemoryStream();

		Document.SaveToDocx(Output);

		// Rewound so that the package is read from its start.
		Output.Position = 0;
		using var Word = WordprocessingDocument.Open(Output, false);
		var Paragraphs = Word.MainDocumentPart!.Document!.Body!.Elements<W.Paragraph>().Select(x => x.InnerText);
		// The ampersand must come back as plain text inside the second paragraph.
		Assert.Equal(["Report", "Fees & costs"], Paragraphs);
	}

	[Fact]
	public void RemoveEmptyBlocks_ShrinksARunOfEmptyBlocksToTheLastOne()
	{
		Paragraph Text(string Value) => new Paragraph { Children = { new Span { Text = Value } } };
		// The empty paragraph, the space-only one and Kept, which holds only a line break, form
		// one run of empty blocks. Only Kept, the last of that run, remains. Last is a run of one
		// at the end, so it stays too.
		Paragraph A = Text("a"), Kept = new Paragraph { Children = { new Break { BreakType = BreakType.LineBreak } } }, B = Text("b"), Last = new Paragraph();
		var Section = new Section { Blocks = { A, new Paragraph(), Text(" "), Kept, B, Last } };

		new RadDocument { Sections = { Section } }.RemoveEmptyBlocks();

		Assert.Equal([A, Kept, B, Last], Section.Blocks);
	}
}
