/*
 * Loads contact social-network addresses from the legacy database as immutable
 * ContactSocialAddress records. ListAsync passes LegacyParser the connection details, the private
 * Parser delegate and the ContactSocialAddressLogic string from SourceColumns, and Parser maps
 * each row's DataReaderParserContext onto one record. The audit fields come from AuditRecord.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.FileMakerPro.Legacy;

internal record ContactSocialAddress : AuditRecord
{
    public required string Platform { get; init; }

    public required long DisplayOrder { get; init; }

    public required string Value { get; init; }

    public required string Notes { get; init; }

    public required string ParentContactId { get; init; }

    /// <summary>
    /// Platform is placed in the builder's Type slot, so the debugger text reads the same way as
    /// the phone and web records.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Type.Add(Platform).Data.Add(Value);

    /// <summary>
    /// Platform is read from the SocialNetworkType column through TryParseString and not from
    /// Context.Type(). ParentContactId comes from SourceFieldValue.
    /// </summary>
    static ContactSocialAddress Parser(DataReaderParserContext Context)
        => new()
        {
            Id = Context.Id(),
            Created_At = Context.Created_At(),
            Updated_At = Context.Updated_At(),
            Created_By = Context.Created_By(),
            Updated_By = Context.Updated_By(),
            Platform = Context.TryParseString(SourceColumns.SocialNetworkType),
            DisplayOrder = Context.Sequence(),
            Value = Context.TryParseString(SourceColumns.SocialAddressValue),
            Notes = Context.Notes(),
            ParentContactId = Context.TryParseString(SourceColumns.SourceFieldValue)
        };

    public static IAsyncEnumerable<ContactSocialAddress> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        string logic = SourceColumns.ContactSocialAddressLogic;

        return LegacyParser.ListAsync<ContactSocialAddress>(ConnectionString, ConnectionType, Parser, logic, Token);
    }
}
