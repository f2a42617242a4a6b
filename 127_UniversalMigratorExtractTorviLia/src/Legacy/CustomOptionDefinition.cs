using C = UniversalMigrator.Extract.TorviLia.Legacy.TorviLiaQueries.Columns;

namespace UniversalMigrator.Extract.TorviLia.Legacy;

/// <summary>
/// One option of a custom field's option list, keyed by the field and the option. The activity
/// codes, user categories and departments and the mailing lists are such lists.
/// </summary>
internal record CustomOptionDefinition : LegacyRecord<(string Field_Id, string Option_Id)>
{
	public required string Field_Id { get; init; }
	public required string? ReferenceCode { get; init; }
	public required string? Subject { get; init; }
	public required bool IsActive { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder).Data.Add(Subject);

	/// <summary>
	/// The option's code is its reference; an option is active while its inactive column is blank.
	/// </summary>
	private static CustomOptionDefinition Parser(DataReaderParserContext Context)
	{
		var FieldId = Context.TryParseString(C.Field_Id, TrimResult: true) ?? "";
		var OptionId = Context.TryParseString(C.Option_Id, TrimResult: true) ?? "";

		return new()
		{
			Id = (FieldId, OptionId),
			Field_Id = FieldId,
			ReferenceCode = OptionId,
			Subject = Context.TryParseString(C.Subject, TrimResult: true),
			IsActive = Context.TryParseString(C.Inactive, TrimResult: true).IsBlank(),
		};
	}

	public static IAsyncEnumerable<CustomOptionDefinition> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default) =>
		LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, TorviLiaQueries.CustomOptionDefinition_ListAsync, Token);
}
