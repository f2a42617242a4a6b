namespace UniversalMigrator.Common.HelloSign;

/// <summary>
/// The file titles of a signature request's downloads. The text of this table is not in this
/// repository: each member gives its own name.
/// </summary>
public static class SignatureAgent
{
	public const string OriginalPdfFilename = nameof(OriginalPdfFilename);
}
