/*
 * Loads task rows from a legacy database as immutable records. ListAsync hands the TaskEntry query
 * and Parser to LegacyParser, which maps each row into a record. Each link to a category, client,
 * matter, status, priority or user is a nullable id, and so are the due, created and updated
 * timestamps. The debugger display shows the description followed by the client, matter and
 * assignee ids.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using static UniversalMigrator.Constants;
using static System.Data.IDataReaderParserContextExtensionsSafe;

namespace UniversalMigrator.Extract.Dalriro.Legacy;

internal record TaskEntry : LegacyRecord<long>
{
	public required bool IsCompleted { get; init; }
	public required bool IsDeleted { get; init; }
	/// <summary>
	/// Each of these ids is read with TryParseLong in Parser and may be null, so callers must
	/// handle a missing link.
	/// </summary>
	public required long? Category_Id { get; init; }
	public required long? Client_Id { get; init; }
	public required long? Assigned_To_UserId { get; init; }
	public required long? Assigned_By_UserId { get; init; }
	public required long? Matter_Id { get; init; }
	public required long? Status_Id { get; init; }
	public required long? Priority_Id { get; init; }
	public required DateTime? Due_At { get; init; }
	public required string Name { get; init; }
	public required string Description { get; init; }
	public required string? CustomFieldXML { get; init; }
	public required DateTime? Created_At { get; init; }
	public required DateTime? Updated_At { get; init; }

	/// <summary>
	/// Client_Id is labelled with its field name, while Matter_Id and Assigned_To_UserId use
	/// display labels. The three ids are added as postfix expressions after the description.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
			.Data
			.Add(Description)
			.Postfix.AddExpression(Client_Id, FieldNames.Client_Id)
			.Postfix.AddExpression(Matter_Id, DisplayLabels.Matter_Id)
			.Postfix.AddExpression(Assigned_To_UserId, DisplayLabels.Assigned_To_UserId);

	/// <summary>
	/// IsCompleted is read with TryParseBool but stored as a non-nullable bool. Name and
	/// Description use their own helpers and are required, non-null strings.
	/// </summary>
	private static TaskEntry Parser(DataReaderParserContext Context)
		=> new()
		{
			Id = Context.Id(FieldNames.Id),
			Name = Context.Name(FieldNames.Name),
			Description = Context.Description(FieldNames.Description),
			IsDeleted = Context.IsDeleted(FieldNames.IsDeleted),
			IsCompleted = Context.TryParseBool(FieldNames.IsCompleted),
			Status_Id = Context.TryParseLong(FieldNames.Status_Id),
			Category_Id = Context.TryParseLong(FieldNames.Category_Id),
			Client_Id = Context.TryParseLong(FieldNames.Client_Id),
			Matter_Id = Context.TryParseLong(FieldNames.Matter_Id),
			Priority_Id = Context.TryParseLong(FieldNames.Priority_Id),
			Assigned_To_UserId = Context.TryParseLong(FieldNames.Assigned_To_UserId),
			Assigned_By_UserId = Context.TryParseLong(FieldNames.Assigned_By_UserId),
			Due_At = Context.TryParseDateTime(FieldNames.Due_At),
			CustomFieldXML = Context.TryParseString(FieldNames.CustomFieldXML, true),
			Created_At = Context.Created_At(FieldNames.Created_At),
			Updated_At = Context.Updated_At(FieldNames.Updated_At),
		};

	public static IAsyncEnumerable<TaskEntry> ListAsync(
		string ConnectionString,
		DatabaseConnectionType ConnectionType,
		CancellationToken Token = default
		)
	{
		var Query = Queries.TaskEntry;

		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Query, Token);
	}
}
