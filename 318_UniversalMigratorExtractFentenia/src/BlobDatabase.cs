using UniversalMigrator.Extract.Fentenia.Legacy;

namespace UniversalMigrator.Extract.Fentenia;

/// <summary>
/// The database of the attachments' bytes (the Media table), which the options give apart from the
/// legacy database; it lists the blobs.
/// </summary>
class BlobDatabase : PolymorphicDatabaseBase
{
    public required LegacyBlobDatabaseConnection Connection { protected get; init; }

    protected override PolymorphicDatabaseConnection GetDatabaseConnection() => Connection;

    protected override LegacyDatabaseInvokers GetSources() => new() { { Blob.ListAsync } };
}
