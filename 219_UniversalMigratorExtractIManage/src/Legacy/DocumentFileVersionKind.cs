namespace UniversalMigrator.Extract.IManage.Legacy;

/// <summary>
/// The type code of a document row (see DocumentFileVersionKinds): only Document is a stored file;
/// the other codes are kept apart under their letter.
/// </summary>
internal enum DocumentFileVersionKind
{
	Unknown,
	Document,
	UnknownP,
	UnknownN,
	UnknownZ,
	Unknown1,
	Unknown5,
}
