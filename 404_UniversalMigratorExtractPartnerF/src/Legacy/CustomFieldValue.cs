/*
 * Reads per-contact, per-matter custom user fields from a legacy database into immutable records.
 * ListAsync hands the static query and Parser to LegacyParser.ListAsync, and Parser builds one
 * CustomFieldValue from each row's DataReaderParserContext. Each record is keyed by the pair of
 * contact id and matter number, and carries six text, six date and six number slots.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.PartnerForWindows.Legacy;

#pragma warning disable

internal partial record CustomFieldValue : LegacyRecord<(string, long)>
{
    public required string ContactId { get; init; }
    /// <summary>
    /// Nullable here, while the matching half of the Id tuple is a plain long; Parser fills the two
    /// from the same read.
    /// </summary>
    public required long? MatterNumber { get; init; }
    public required string UserText1 { get; init; }
    public required string UserText2 { get; init; }
    public required string UserText3 { get; init; }
    public required string UserText4 { get; init; }
    public required string UserText5 { get; init; }
    public required string UserText6 { get; init; }
    public required DateOnly? UserDate1 { get; init; }
    public required DateOnly? UserDate2 { get; init; }
    public required DateOnly? UserDate3 { get; init; }
    public required DateOnly? UserDate4 { get; init; }
    public required DateOnly? UserDate5 { get; init; }
    public required DateOnly? UserDate6 { get; init; }
    public required long? UserNum1 { get; init; }
    public required long? UserNum2 { get; init; }
    public required long? UserNum3 { get; init; }
    public required long? UserNum4 { get; init; }
    public required long? UserNum5 { get; init; }
    public required long? UserNum6 { get; init; }
    /// <summary>
    /// Adds nothing to the base display, so the debugger shows only what LegacyRecord provides.
    /// </summary>
    public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder);
    }

    private static CustomFieldValue Parser(DataReaderParserContext Context)
    {
        // Contact id and matter number go into locals because each is used twice: once in the Id
        // tuple and once in its own property.
        var ContactIdValue = Context.TryParseString(_ContactId, true);
        // The (string, long) key needs a non-nullable long, so Id takes this raw value, while
        // MatterNumber takes it after DefaultIsNull.
        var MatterNumberValue = Context.TryParseLong(_MatterNumber);
        return new CustomFieldValue
        {
            Id = (ContactIdValue, MatterNumberValue),
            ContactId = ContactIdValue,
            MatterNumber = MatterNumberValue.DefaultIsNull(),
            UserText1 = Context.TryParseString(_UserText1, true),
            UserText2 = Context.TryParseString(_UserText2, true),
            UserText3 = Context.TryParseString(_UserText3, true),
            UserText4 = Context.TryParseString(_UserText4, true),
            UserText5 = Context.TryParseString(_UserText5, true),
            UserText6 = Context.TryParseString(_UserText6, true),
            UserDate1 = Context.TryParseDateOnly(_UserDate1).OldIsNull(),
            UserDate2 = Context.TryParseDateOnly(_UserDate2).OldIsNull(),
            UserDate3 = Context.TryParseDateOnly(_UserDate3).OldIsNull(),
            UserDate4 = Context.TryParseDateOnly(_UserDate4).OldIsNull(),
            UserDate5 = Context.TryParseDateOnly(_UserDate5).OldIsNull(),
            UserDate6 = Context.TryParseDateOnly(_UserDate6).OldIsNull(),
            UserNum1 = Context.TryParseLong(_UserNum1).DefaultIsNull(),
            UserNum2 = Context.TryParseLong(_UserNum2).DefaultIsNull(),
            UserNum3 = Context.TryParseLong(_UserNum3).DefaultIsNull(),
            UserNum4 = Context.TryParseLong(_UserNum4).DefaultIsNull(),
            UserNum5 = Context.TryParseLong(_UserNum5).DefaultIsNull(),
            UserNum6 = Context.TryParseLong(_UserNum6).DefaultIsNull(),
        };
    }

    /// <summary>
    /// Token is passed through unchanged, and the query always comes from the static _Query.
    /// </summary>
    public static IAsyncEnumerable<CustomFieldValue> ListAsync(string ConnectionString, Storage.DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        var Query = _Query;
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Query, Token);
    }
}
