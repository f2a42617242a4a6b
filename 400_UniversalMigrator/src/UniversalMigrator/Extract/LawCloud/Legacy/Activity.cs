using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LawCloud.Legacy;

using Legacy = UniversalMigrator.Storage.Legacy;

/// <summary>
/// Represents the settings of a LawCloud® activity.
/// </summary>
internal record Activity : Legacy.LegacyRecord<long>
{
	/// <summary>
	/// Gets a value representing the corresponding Activity Type for the application's activity.
	/// </summary>
	public required long ActivityTypeId { get; init; }
	/// <summary>
	/// Gets a value representing the activity description for the application.
	/// </summary>
	public required string ActivityDescription { get; init; }
	/// <inheritdoc/>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder).Data.Add(ActivityDescription);
	/// <summary>
	/// Column names here must match the aliases in the query below, or the fields read nothing.
	/// ActivityDescription arrives already joined as type and description, so activity type 12 with
	/// description "Research" gives "12-Research". The join on both LawFirmID and ActivityType,
	/// plus the GROUP BY, yields one row per distinct activity, type and description combination.
	/// An activity whose type has two descriptions for the firm therefore comes back twice with the
	/// same Id.
	/// </summary>
	private static Activity Parser(DataReaderParserContext Context) => new Activity { Id = Context.TryParseLong("ActivityId"), ActivityDescription = Context.TryParseString("ActivityDescription", true), ActivityTypeId = Context.TryParseLong("ActivityType"), };
	/// <summary>
	/// Returns a list of activities within the LawCloud® billing system associated with the Matter from the database.
	/// </summary>
	/// <param name="ConnectionString">Represents the connection string to the underlying data provider.</param>
	/// <param name="ConnectionType">Represents the <see cref="DatabaseConnectionType"/> for the underlying database type.</param>
	/// <param name="MatterId">Represents the Matter Id that identifies an activity's relationship to a given Matter.</param>
	/// <param name="Token">The cancellation token to monitor for cancellation requests.</param>
	public static IAsyncEnumerable<Activity> Activities(string ConnectionString, DatabaseConnectionType ConnectionType, long MatterId, CancellationToken Token = default)
		=> Legacy.LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, $"""
				SELECT Activity.ActivityId, Activity.ActivityType || '-' || WorksheetTimeTypes.Description AS ActivityDescription, Activity.ActivityType AS ActivityType
				FROM dbo.Activity AS Activity INNER JOIN dbo.UserWorksheetTimeTypes AS WorksheetTimeTypes ON (Activity.LawFirmID = WorksheetTimeTypes.LawFirmID)
					AND (Activity.ActivityType = WorksheetTimeTypes.ActivityType)
				WHERE (Activity.LawFirmID = 0)
					AND (Activity.MatterID = {MatterId})
				GROUP BY Activity.ActivityType, WorksheetTimeTypes.Description, Activity.ActivityId
				""", Token);
}
