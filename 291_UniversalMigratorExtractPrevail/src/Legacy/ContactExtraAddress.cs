/*
 * Reads extra contact entries for exchange profile 1 from the legacy ContactExtraInfo table and
 * turns each row into a ContactExtraAddress. ListAsync passes the query and Parser to
 * LegacyParser.ListAsync, and Parser reads the query's aliases by name.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using UniversalMigrator.Data;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Prevail.Legacy;

internal record ContactExtraAddress : LegacyRecord<string>
{
    public required string ContactId { get; init; }
    /// <summary>
    /// Parsed from the ContactType column by TryParseEnum, so stored values are mapped onto
    /// ContactExtraAddressType.
    /// </summary>
    public required ContactExtraAddressType Type { get; init; }
    public required string Label { get; init; }
    public required string Value { get; init; }
    /// <summary>
    /// Comes from ContactExtraInfo.AreaCode.
    /// </summary>
    public required string Extension { get; init; }
    /// <summary>
    /// The query turns isPrimary into 1 when it equals 'Y' and into 0 for any other value,
    /// including NULL. TryParseBool therefore receives a number rather than the raw flag.
    /// </summary>
    public required bool IsPrimary { get; init; }
    /// <summary>
    /// The debugger display adds the type and the value after the base record's fields.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
        .Type.Add(Type)
        .Data.Add(Value);
    private static ContactExtraAddress Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.TryParseId("Id"),
        ContactId = Context.TryParseString("ContactID",
                                           ValidateConnectionType: true)!,
        Type = Context.TryParseEnum<ContactExtraAddressType>("ContactType"),
        Label = Context.TryParseString("Label",
                                       ValidateConnectionType: true)!,
        Value = Context.TryParseString("Value",
                                       ValidateConnectionType: true)!,
        Extension = Context.TryParseString("Extension",
                                           ValidateConnectionType: true)!,
        IsPrimary = Context.TryParseBool("IsPrimary")
    };
    public static IAsyncEnumerable<ContactExtraAddress> ListAsync(string ConnectionString,
                                                                  DatabaseConnectionType ConnectionType,
                                                                  CancellationToken Token = default)
    {
        // DISTINCT drops only rows that repeat every selected column, including ExtraInfoID. Only
        // rows with ExchangeProfileID = 1 are kept.
        string SqlString = """
                           select distinct cei.ExtraInfoID as Id,
                                     cei.ContactID,
                                     cei.ContactType,
                                     cei.Labels as Label,
                                     cei.ExtraInfoValue as Value,
                                     cei.AreaCode as Extension,
                                     (case when cei.isPrimary = 'Y' then 1 else 0 end) as IsPrimary
                        from ContactExtraInfo cei
                        where ExchangeProfileID = 1
                        
                        """;
        // Token is forwarded to LegacyParser.ListAsync, with Parser as the row mapper.
        return LegacyParser.ListAsync(ConnectionString,
                                      ConnectionType,
                                      Parser,
                                      SqlString,
                                      Token);
    }
}
