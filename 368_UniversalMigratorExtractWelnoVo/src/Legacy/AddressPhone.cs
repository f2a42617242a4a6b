/*
 * Loads legacy phone rows from address_phone into AddressPhone records. ListAsync issues a select
 * that renames phone_id, aroot and acomp to the names Parser looks up, then lets
 * LegacyParser.ListAsync run it and apply Parser to each row. Parser copies the string columns,
 * maps the one-letter phone_type through PhoneTypes.Parse, and reads create_date as a date only.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks.Sources;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using DateOnly = System.DateOnly;

namespace UniversalMigrator.Extract.WelnoVo.Legacy;

internal static class PhoneTypes
{
    /// <summary>
    /// Codes are matched exactly and case-sensitively: "M" gives Mobile, while "m", an empty
    /// string, null or any other code falls to Unknown instead of failing.
    /// </summary>
    public static PhoneType Parse(string Value)
    {
        return Value switch
        {
            @"O" => PhoneType.Work,
            @"F" => PhoneType.Fax,
            @"M" => PhoneType.Mobile,
            @"H" => PhoneType.Home,
            _ => PhoneType.Unknown
        };
    }
}

internal record AddressPhone : LegacyRecord<string>
{
    public required PhoneType PhoneType { get; init; }
    public required string Contact_Id { get; init; } = null!;
    public required string ARoot_Id { get; init; } = null!;
    public required string AComp_Id { get; init; } = null!;
    public required string Created_By_Id { get; init; } = null!;
    public required string ReferenceCode { get; init; } = null!;
    public required string PhoneNumber { get; init; } = null!;
    public required string PhoneNumber_Extension { get; init; } = null!;
    public required DateOnly? Created_At { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder).Data
            .Add(values: [PhoneNumber, ReferenceCode])
            .Postfix
            .AddExpression(value: Contact_Id, name: @"contact_id");
    }

    private static AddressPhone Parser(DataReaderParserContext Context)
    {
        // The field names here must equal the aliases in the query below, for example Address_Id
        // for aroot; the ! marks keep nulls from raising warnings but not from being stored.
        var Result = new AddressPhone
        {
            Id = Context.TryParseString(FieldName: "Address_Phone_Id")!,
            Contact_Id = Context.TryParseString(FieldName: "contact_id")!,
            PhoneType = PhoneTypes.Parse(
                Context.TryParseString(FieldName: "phone_type")!),
            ARoot_Id = Context.TryParseString(FieldName: "Address_Id")!,
            AComp_Id = Context.TryParseString(FieldName: "DefinitionComponentTypeContainer_Id")!,
            ReferenceCode = Context.TryParseString(FieldName: "reference_code")!,
            PhoneNumber = Context.TryParseString(FieldName: "phone_number")!,
            PhoneNumber_Extension = Context.TryParseString(FieldName: "phone_extension")!,
            Created_By_Id = Context.TryParseString(FieldName: "create_user_id")!,
            Created_At = Context.TryParseDateOnly(FieldName: "create_date")
        };

        return Result;
    }

    public static IAsyncEnumerable<AddressPhone?> ListAsync(string ConnectionString,
        DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // The column set and its aliases are the contract with Parser, so a column added to the
        // record needs both a select entry and a TryParse call.
        var Query = $@"
select [phone_id] as [Address_Phone_Id], [contact_id], [phone_type], [aroot] as [Address_Id], [acomp] as [DefinitionComponentTypeContainer_Id]
, [reference_code], [phone_number], [phone_extension], [create_user_id], [create_date]
from [dbo].[address_phone]
";

        return LegacyParser.ListAsync(ConnectionString: ConnectionString, ConnectionType: ConnectionType,
            Parser: Parser, Query: Query, Token: Token);
    }
}
