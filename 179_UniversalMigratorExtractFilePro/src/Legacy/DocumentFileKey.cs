namespace UniversalMigrator.Extract.FilePro.Legacy;

/// <summary>
/// The key of a document file row: its MatterFileKey (the accession number that every version of
/// the file shares) and the revision that the row holds (its DocumentVersion). The file's own id is
/// its accession number alone, so the text of the key is that number: it is what the earlier
/// versions' DocumentId points at.
/// </summary>
internal readonly record struct DocumentFileKey(long AccessionNumber, long Revision) : IComparable<DocumentFileKey>, IComparable
{
	public int CompareTo(DocumentFileKey Other)
	{
		var Result = AccessionNumber.CompareTo(Other.AccessionNumber);
		return Result != 0 ? Result : Revision.CompareTo(Other.Revision);
	}

	int IComparable.CompareTo(object? Other) => Other is DocumentFileKey That ? CompareTo(That) : 1;

	public override string ToString() => $"{AccessionNumber}";
}
