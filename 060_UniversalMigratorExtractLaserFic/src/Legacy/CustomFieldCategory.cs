/*
 * Reads rows from the FieldCategories table of a legacy database and turns them into custom field
 * category records keyed by a long ID, carrying a subject and a description.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;


// ReSharper disable once CheckNamespace
namespace UniversalMigrator.Extract.LaserFiche.Legacy;

internal record CustomFieldCategory : LegacyRecord<long>
{
	public required string Subject {get;init;}
	public required string Description {get;init;}
	
	/// <summary>
	/// Only Subject is added to the debugger display; Description is left out of it.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Subject);

	/// <summary>
	/// The CategoryTag column feeds Subject, so a change to the column names here must keep that
	/// mapping; FieldCategoryID becomes Id and Description maps directly.
	/// </summary>
	private static CustomFieldCategory Parser(DataReaderParserContext Context) => new()
	{
		Id = Context.TryParseLong("FieldCategoryID"),
		Subject = Context.TryParseString("CategoryTag", true),
		Description = Context.TryParseString("Description", true)
	};

	public static IAsyncEnumerable<CustomFieldCategory> ListAsync(
		string ConnectionString,
		DatabaseConnectionType ConnectionType,
		CancellationToken Token = default
	)
	{
		var Sql = "SELECT * FROM [FieldCategories]";

		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Sql, Token);
	}
}
