namespace System.Data;

public static class DataReaderParserContextExtensions_TemporaryFile
{
	/// <summary>
	/// The bytes of a binary column written to a new temporary file, which the caller disposes (and so
	/// deletes); a null value gives null, as TryParseBytes gives.
	/// </summary>
	public static TemporaryFile? TryParseTemporaryFile(this DataReaderParserContext This, string FieldName)
	{
		if (This.TryParseBytes(FieldName) is not { } Bytes)
		{
			return null;
		}

		var Output = TemporaryFile.Create();
		File.WriteAllBytes(Output.FullPath, Bytes);
		return Output;
	}
}
