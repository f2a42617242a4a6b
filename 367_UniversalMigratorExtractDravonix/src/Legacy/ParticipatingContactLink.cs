/*
 * Describes a link from a parent object to a child object, each a contact or a matter, read from
 * the legacy database. ListAsync passes the link select command and the private Parser to the
 * five-argument ListAsync overload, which uses Parser to build the records. ParentType and
 * ChildType are decoded through PolymorphicObjectTypes.Parse, so stored codes other than 0 or 1
 * become Unknown.
 */
namespace UniversalMigrator.Extract.Dravonix.Legacy;


internal record ParticipatingContactLink : LegacyRecord<long>
{
    public required PolymorphicObjectType ParentType { get; init; }

    public required long ParentId { get; init; }

    public required PolymorphicObjectType ChildType { get; init; }

    public required long ChildId { get; init; }

    public required long Type { get; init; }

    public required long? ParticipatingContactRoleId { get; init; }

    public required string? Notes { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // Only Type is added to the debugger text, in the Type slot, after whatever the base
        // builder adds.
        return base.GetDebuggerDisplayBuilder(Builder).Type.Add(Type);
    }

    private static ParticipatingContactLink Parser(DataReaderParserContext Context)
    {
        ParticipatingContactLink Object = new()
        {
            Id = Context.RecordId(ParticipatingContactLinkData.Id),
            ParentType = PolymorphicObjectTypes.Parse(Context.TryParseLong(ParticipatingContactLinkData.ParentType)),
            ChildType = PolymorphicObjectTypes.Parse(Context.TryParseLong(ParticipatingContactLinkData.ChildType)),
            ParentId = Context.TryParseLong(ParticipatingContactLinkData.ParentId),
            ChildId = Context.TryParseLong(ParticipatingContactLinkData.ChildId),
            Type = Context.TryParseLong(ParticipatingContactLinkData.Type),
            ParticipatingContactRoleId = Context.TryParseLong(ParticipatingContactLinkData.ParticipatingContactRoleId),
            Notes = Context.Notes(ParticipatingContactLinkData.Notes)
        };

        return Object;
    }

    public static IAsyncEnumerable<ParticipatingContactLink> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        string Command = ParticipatingContactLinkData.SelectCommand;
        IAsyncEnumerable<ParticipatingContactLink> Result = ListAsync(ConnectionString, ConnectionType, Parser, Command, Token);
        return Result;
    }
}
