using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LawCloud.Legacy;

using Legacy = UniversalMigrator.Storage.Legacy;

/// <summary>
/// Represents the basic data schema of a LawCloud® activity type.
/// </summary>
internal record ActivityType : Legacy.LegacyRecord<long>
{
	/// <summary>
	/// Gets a value representing the factual name of this activity type.
	/// </summary>
	public required string Name { get; init; }
	/// <inheritdoc/>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name);
	/// <summary>
	/// TaskId and TaskName are the aliases set in the query below, so renaming either side breaks
	/// the read. Grouping on type and description collapses duplicate rows but keeps one record per
	/// distinct pair. A type with two descriptions yields two records sharing an Id. Names read
	/// like "12-Research".
	/// </summary>
	private static ActivityType Parser(DataReaderParserContext Context) => new ActivityType { Id = Context.TryParseLong("TaskId"), Name = Context.TryParseString("TaskName", true), };
	/// <summary>
	/// Returns a list of the activity types available within the LawCloud® billing system from the database.
	/// </summary>
	/// <param name="ConnectionString">Represents the connection string to the underlying data provider.</param>
	/// <param name="ConnectionType">Represents the <see cref="DatabaseConnectionType"/> for the underlying database type.</param>
	/// <param name="Token">The cancellation token to monitor for cancellation requests.</param>
	public static IAsyncEnumerable<ActivityType> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
		=> Legacy.LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, """
			SELECT ActivityType.ActivityType AS TaskId, ActivityType.ActivityType || '-' || ActivityType.Description AS TaskName
			FROM dbo.UserWorksheetTimeTypes AS ActivityType
			WHERE (LawFirmID = 0)
			GROUP BY ActivityType.ActivityType, ActivityType.Description
			""", Token);
}
