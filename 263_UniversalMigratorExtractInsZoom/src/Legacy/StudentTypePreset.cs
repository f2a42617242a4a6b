/*
 * Lists the distinct student type codes found in legacy data, using each trimmed code as both Id
 * and Subject.
 */
namespace UniversalMigrator.Extract.InsZoom.Legacy;

using UniversalMigrator.Storage.Legacy;

internal record StudentTypePreset : LegacyRecord<string>
{
	public required string Subject { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(Subject);
	}

	private static StudentTypePreset Parser(DataReaderParserContext Context)
	{
		// A null code becomes the empty string, so rows lacking a student type collapse into one
		// empty preset after Distinct. Trimming also makes "F1 " and "F1" equal.
		string? StudentTypeId = Context.TryParseString("student_type", Trim: true);
		StudentTypePreset Output = new()
		{
			Id = StudentTypeId ?? string.Empty,
			Subject = StudentTypeId ?? string.Empty,
		};
		return Output;
	}

	public static IAsyncEnumerable<StudentTypePreset> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		const string MemberName = nameof(ListAsync);
		return LegacyParser
			.ListAsync(ConnectionString, ConnectionType, Parser, MemberName, Token)
			.Distinct();
	}
}
