/*
 * Reads every row of the legacy event-category table into immutable EventCategory records.
 * ListAsync builds a plain SELECT over the entity's table name and hands it, with the static
 * Parser as the per-row mapping delegate, to the shared custom parser along with the connection
 * details and cancellation token. Each column is located through a constant on the generated
 * Entity class rather than by a literal name.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Fentenia.Legacy;

internal partial record EventCategory : LegacyRecord<long>
{
	/// <summary>
	/// Invariants:
	/// <list type="bullet">
	/// <item>0</item>
	/// </list>
	/// </summary>
	public required long Position { get; init; }
	/// <summary>
	/// Invariants:
	/// <list type="bullet">
	/// <item>false</item>
	/// </list>
	/// </summary>
	public required bool IsSeparator { get; init; }

	/// <summary>
	/// Invariants:
	/// <list type="bullet">
	/// <item>NullValue</item>
	/// </list>
	/// </summary>
	public required DateTime? Created_At_Utc { get; init; }
	/// <summary>
	/// Invariants:
	/// <list type="bullet">
	/// <item>NullValue</item>
	/// </list>
	/// </summary>
	public required DateTime? Updated_At_Utc { get; init; }

	/// <summary>
	/// Returns the base builder unchanged, so the debugger display shows only what LegacyRecord
	/// contributes; Position and IsSeparator do not appear in it.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder( DisplayBuilder Builder )
	{
		Builder = base.GetDebuggerDisplayBuilder( Builder );

		return Builder;
	}

	/// <summary>
	/// Every property is required, so leaving any of them out of this initializer is a compile
	/// error; a new column must be added both as a property and here.
	/// </summary>
	private static EventCategory Parser( DataReaderParserContext Context )
	{
		return new EventCategory()
		{
			Id = __DbDataReaderExtensions.Id( Context, EventCategory.Entity.PK10205px_2 ),
			Position = __DbDataReaderExtensions.Position( Context, EventCategory.Entity.PFieldFsick_leavestypesPositionFsick_leavestypes ),
			IsSeparator = __DbDataReaderExtensions.IsSeparator( Context, EventCategory.Entity.PFieldFsick_leavestypesIsc ),
			Created_At_Utc = __DbDataReaderExtensions.Created_At_Utc( Context, EventCategory.Entity.DateInsertedPropertyName ),
			Updated_At_Utc = __DbDataReaderExtensions.Updated_At_Utc( Context, EventCategory.Entity.DateEditedPropertyName ),
		};
	}

	/// <summary>
	/// No WHERE or ORDER BY, so all rows come back in whatever order the database returns them.
	/// </summary>
	public static IAsyncEnumerable<EventCategory> ListAsync( string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default )
	{
		string sql = $"SELECT * FROM {EventCategory.Entity.TableName}";

		IAsyncEnumerable<EventCategory> Result = __CustomParser.ListAsync( ConnectionString, ConnectionType, Parser, sql, Token );

		return Result;
	}
}
