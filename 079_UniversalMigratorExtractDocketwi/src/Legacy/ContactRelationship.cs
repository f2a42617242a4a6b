namespace UniversalMigrator.Extract.Docketwise.Legacy;

/// <summary>
/// A link from one contact to another, with the kind of relation the parent stands in; like the
/// user, it reads each column under the name of its property.
/// </summary>
internal record ContactRelationship : LegacyRecord<long>
{
	public required long? ParentContactId { get; init; }
	public required long? ChildContactId { get; init; }
	public required string? Type { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder).Type.Add(Type);

	private static ContactRelationship Parser(DataReaderParserContext Context) => new()
	{
		Id = Context.Id(),
		ParentContactId = Context.TryParseLong(nameof(ParentContactId)).DefaultIsNull(),
		ChildContactId = Context.TryParseLong(nameof(ChildContactId)).DefaultIsNull(),
		Type = Context.Type(nameof(Type)),
	};

	public static IAsyncEnumerable<ContactRelationship> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		var CommandText = $"""
			select "{nameof(Id)}", "{nameof(ParentContactId)}", "{nameof(ChildContactId)}", "{nameof(Type)}"
			from "public"."{nameof(ContactRelationship)}"
			""";
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, CommandText, Token);
	}
}
