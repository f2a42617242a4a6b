/*
 * Reads rows from the AnnotationReasons table of a legacy database and turns them into records
 * keyed by a long ID, with the reason text as Description.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;


// ReSharper disable once CheckNamespace
namespace UniversalMigrator.Extract.LaserFiche.Legacy;

internal record AnnotationReason : LegacyRecord<long>
{
	public required string Description {get;init;}
	
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Description);

	/// <summary>
	/// Maps the AnnotationReasonID column to Id and ReasonText to Description; it is private and
	/// reaches callers only as the row parser that ListAsync passes to LegacyParser.
	/// </summary>
	private static AnnotationReason Parser(DataReaderParserContext Context) => new()
	{
		Id = Context.TryParseLong("AnnotationReasonID"),
		Description = Context.TryParseString("ReasonText", true)
	};

	public static IAsyncEnumerable<AnnotationReason> ListAsync(
		string ConnectionString,
		DatabaseConnectionType ConnectionType,
		CancellationToken Token = default
	)
	{
		var Sql = "SELECT * FROM [AnnotationReasons]";

		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Sql, Token);
	}
}
