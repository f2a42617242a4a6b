/*
 * Holds one matter: its client's id, invoice code, description, practice area id, optional
 * responsible and originating user ids, and optional open and close dates. It is built by
 * ClientMatter's parser.
 */
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.FenteniaAccounting.Legacy;

internal record Matter : LegacyRecord<string>
{
    public required string ClientId { get; init; }
    public required string Code { get; init; }
    public required string Description { get; init; }
    public required long PracticeAreaId { get; init; }
    public required long? ResponsibleUserId { get; init; }
    public required long? OriginatingUserId { get; init; }
    public required DateTime? Opened_At { get; init; }
    public required DateTime? Closed_At { get; init; }
}
