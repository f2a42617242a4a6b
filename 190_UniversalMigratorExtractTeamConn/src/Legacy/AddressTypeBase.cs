/*
 * Holds the fields shared by the postal and web address type records, whose parsers fill Subject
 * from the name value; only IsActive is non-nullable.
 */
namespace UniversalMigrator.Extract.TeamConnect.Legacy;

internal record AddressTypeBase : LegacyRecord<Int64>
{
    public required Boolean IsActive { get; init; }
    public required Int64? DisplayOrder { get; init; }
    public required Int64? VersionId { get; init; }
    public required String? Subject { get; init; }
    public required Int64? Parent_Id { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Subject);
}
