// The text of these tables is not in this repository: the value put where a source value is
// missing, the payment sources the payment agent recognises and the kinds it gives them, and the
// names, folder and file texts of the invoice documents. Each constant or accessor gives its own
// name.

namespace C
{
	internal static class NulL
	{
		public const string StringValue = nameof(StringValue);
	}
}

namespace UniversalMigrator.Extract.Pelvato
{
	internal static class Resources
	{
		public static string Attachments() => nameof(Attachments);
		public static string Invoice() => nameof(Invoice);
		public static string InvoiceNumber() => nameof(InvoiceNumber);
		public static string InvoiceStatus() => nameof(InvoiceStatus);
		public static string LowercasePdf() => nameof(LowercasePdf);
		public static string Pdf() => nameof(Pdf);
		public static string UnknownId() => nameof(UnknownId);
	}
}

namespace UniversalMigrator.Extract.Pelvato.Agents
{
	internal static class LEGTEXT
	{
		public const string Null = nameof(Null);
	}

	internal static class MATTERDEPART
	{
		public const string RefundingStarboardId = nameof(RefundingStarboardId);
	}

	internal static class MATTEROPEN
	{
		public const string DisbursingStarboardId = nameof(DisbursingStarboardId);
	}

	internal static class JAVELIN
	{
		public const string DisbursingCode = nameof(DisbursingCode);
		public const string RefundingCode = nameof(RefundingCode);
	}

	internal static class NameOf
	{
		public const string Null = nameof(Null);
		public static string DocumentFileVersion() => nameof(DocumentFileVersion);
		public static string For() => nameof(For);
		public static string FormerObject<T>() => nameof(FormerObject);
		public static string Invoice() => nameof(Invoice);
		public static string Pdf() => nameof(Pdf);
		public static string PelvatoActivity() => nameof(PelvatoActivity);
	}
}
