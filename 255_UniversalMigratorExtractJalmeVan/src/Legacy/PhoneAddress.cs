/*
 * Maps each row of the legacy phone-address query to an immutable PhoneAddress record. ListAsync
 * takes the query text from resources and hands it, together with Parser, to
 * LegacyParser.ListAsync, which calls Parser for each row. It then passes the resulting async
 * stream through WhereIdIsNotDefaultAsync. Each property is read from a column whose name also
 * comes from resources, and Raw_Content receives whatever TryParseAllValues returns for the row.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.JalmeVan.Legacy;

using Resources = Objects.Resources;

[SuppressMessage("ReSharper", "InconsistentNaming")]
internal record PhoneAddress : LegacyBase<long>
{
    /// <summary>
    /// Record equality compares EqualityContract on both sides, so a PhoneAddress only equals
    /// another PhoneAddress and never a different LegacyBase&lt;long&gt; record holding the same
    /// values.
    /// </summary>
    protected override Type EqualityContract => typeof(PhoneAddress);

    public required long? Contact_Id { get; init; }

    public required long? Type_Id { get; init; }

    public required PhoneAddressType ValueType { get; init; }

    public required String? Extension { get; init; }

    public required String? Name { get; init; }

    public required String? Note { get; init; }

    public required DateOnly? Updated_At { get; init; }

    public required Int64? Value_Number { get; init; }

    public required Boolean IsPrimary { get; init; }

    public required String? Value_String { get; init; }

    /// <summary>
    /// Extends the base debugger text with Value_Number and then Value_String, so both value forms
    /// are visible whichever one a row filled.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Value_Number)
            .Data.Add(Value_String);
    }

    /// <summary>
    /// Every required property must be set in this initializer or the code won't compile, so a new
    /// required member needs a matching column read here. Only Value_Number is passed through
    /// DefaultIsNull, while the other ids keep TryParseLong's result as it is. ValueType is built
    /// from the raw number by PhoneAddressTypes.Parse.
    /// </summary>
    private static PhoneAddress Parser(DataReaderParserContext Context)
    {
        return new PhoneAddress
        {
            Id = Context.TryParseLong(Resources.Data_Legacy_PhoneAddress_Columns_Id),
            Contact_Id = Context.TryParseLong(Resources.Data_Legacy_PhoneAddress_Columns_Contact_Id),
            Type_Id = Context.TryParseLong(Resources.Data_Legacy_PhoneAddress_Columns_Type_Id),
            IsPrimary = Context.TryParseBool(Resources.Data_Legacy_PhoneAddress_Columns_IsPrimary),
            ValueType = PhoneAddressTypes.Parse(Context.TryParseLong(Resources.Data_Legacy_PhoneAddress_Columns_ValueType)),
            Extension = Context.TryParseString(Resources.Data_Legacy_PhoneAddress_Columns_Extension),
            Name = Context.TryParseString(Resources.Data_Legacy_PhoneAddress_Columns_Name),
            Note = Context.TryParseString(Resources.Data_Legacy_PhoneAddress_Columns_Note),
            Updated_At = Context.TryParseCustomDate(Resources.Data_Legacy_PhoneAddress_Columns_Updated_At),
            Value_Number = Context.TryParseLong(Resources.Data_Legacy_PhoneAddress_Columns_Value_Number).DefaultIsNull(),
            Value_String = Context.TryParseString(Resources.Data_Legacy_PhoneAddress_Columns_Value_String),
            Raw_Content = Context.TryParseAllValues()
        };
    }

    public static IAsyncEnumerable<PhoneAddress> ListAsync(
        String ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default)
    {
        var query = Resources.Data_Legacy_PhoneAddress_ListAll;

        // The stream is composed here but not enumerated in this method, and Token is passed on to
        // LegacyParser.
        var results = LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, query, Token)
            .WhereIdIsNotDefaultAsync();

        return results;
    }
}
