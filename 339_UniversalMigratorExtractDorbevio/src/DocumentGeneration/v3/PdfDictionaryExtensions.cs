/*
 * Fills a PdfSharpCore dictionary with the entries of a PDF annotation. Every setter writes one
 * key, or a nested border or colour object, into This.Elements and returns the same instance, so
 * calls nest, as in ToAnnotation(SetColor(SetType(SetId(d), s), 255, 0, 0)). Setting a key twice
 * keeps the last value. ToAnnotation should come last, because keys added to the dictionary after
 * it runs do not reach the annotation.
 */
using PdfSharpCore.Pdf;
using PdfSharpCore.Pdf.Annotations;

namespace UniversalMigrator.Extract.Dorbevio.DocumentGeneration.v3;

/// <summary>
/// Builds a PDF annotation dictionary entry by entry (each setter gives the dictionary back), then
/// wraps it as an annotation that a page's annotation list takes.
/// </summary>
internal static class PdfDictionaryExtensions
{
	public static PdfDictionary SetId(PdfDictionary This)
	{
		This.Elements.SetName("/Type", "/Annot");
		// /NM gets a fresh GUID in "N" form, 32 hex digits with no hyphens, so each call gives a
		// new name and calling again replaces it.
		This.Elements.SetString("/NM", Guid.NewGuid().ToString("N"));
		return This;
	}

	public static PdfDictionary SetType(PdfDictionary This, PdfAnnotationSubtype Subtype)
	{
		// The enum value's name becomes the PDF name, so a member named X yields /X.
		This.Elements.SetName("/Subtype", "/" + Subtype);
		return This;
	}

	public static PdfDictionary SetBorderStyle(PdfDictionary This, double Width)
	{
		var Border = new PdfDictionary();
		Border.Elements.SetName("/Type", "/Border");
		Border.Elements.SetReal("/W", Width);
		// /S /S selects the solid border style, and /W is the width in points.
		Border.Elements.SetName("/S", "/S");
		This.Elements["/BS"] = Border;
		return This;
	}

	/// <summary>
	/// /C is the annotation's colour; /IC, written by SetFillColor, is its interior colour.
	/// </summary>
	public static PdfDictionary SetColor(PdfDictionary This, byte R, byte G, byte B) => SetRgb(This, "/C", R, G, B);

	public static PdfDictionary SetFillColor(PdfDictionary This, byte R, byte G, byte B) => SetRgb(This, "/IC", R, G, B);

	public static PdfDictionary SetOpacity(PdfDictionary This, double Opacity)
	{
		// /CA is constant opacity, where 1.0 is opaque and 0.0 is invisible; the value is not
		// clamped here.
		This.Elements.SetReal("/CA", Opacity);
		return This;
	}

	public static PdfDictionary SetRect(PdfDictionary This, PdfRectangle Rect)
	{
		This.Elements.SetRectangle("/Rect", Rect);
		return This;
	}

	public static PdfDictionary SetAuthor(PdfDictionary This, string? Author)
	{
		// A null author or description is written as an empty text string, so the key is always
		// present.
		This.Elements.SetString("/T", Author ?? "");
		return This;
	}

	public static PdfDictionary SetDescription(PdfDictionary This, string? Description)
	{
		This.Elements.SetString("/Contents", Description ?? "");
		return This;
	}

	public static PdfDictionary SetCreatedAt(PdfDictionary This, DateTime At)
	{
		This.Elements.SetDateTime("/CreationDate", At);
		return This;
	}

	public static PdfDictionary SetUpdatedAt(PdfDictionary This, DateTime At)
	{
		This.Elements.SetDateTime("/M", At);
		return This;
	}

	public static PdfAnnotation ToAnnotation(PdfDictionary This) => new DictionaryAnnotation(This);

	private static PdfDictionary SetRgb(PdfDictionary This, string Key, byte R, byte G, byte B)
	{
		var Color = new PdfArray();
		// Each byte is scaled to the 0 to 1 range of PDF colours: 255 gives 1.0, 0 gives 0.0 and
		// 128 about 0.502.
		Color.Elements.Add(new PdfReal(R / 255.0));
		Color.Elements.Add(new PdfReal(G / 255.0));
		Color.Elements.Add(new PdfReal(B / 255.0));
		This.Elements[Key] = Color;
		return This;
	}

	/// <summary>
	/// An annotation over a dictionary that is already filled in.
	/// </summary>
	private sealed class DictionaryAnnotation : PdfAnnotation
	{
		public DictionaryAnnotation(PdfDictionary Dictionary)
		{
			// Only the keys present at construction are set on the annotation's own elements.
			foreach (var Key in Dictionary.Elements.Keys)
			{
				Elements[Key] = Dictionary.Elements[Key];
			}
		}
	}
}
