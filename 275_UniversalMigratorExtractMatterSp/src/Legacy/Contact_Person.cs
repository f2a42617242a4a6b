/*
 * Reads person contact rows from a legacy database into immutable Contact_Person records holding
 * names, personal dates, and identity and interest codes. ListAsync passes Parser and QueryString
 * to LegacyParser.ListAsync, which returns the records as an async stream. Parser turns one row
 * into a record by looking up each column by name, and GetDebuggerDisplayBuilder adds the name
 * parts to the debugger display.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.MatterSphere.Legacy;

internal partial record Contact_Person : LegacyRecord<long>
{
    public required string Name_Prefix { get; init; }

    public required string Name_Initials { get; init; }

    public required string Name_First { get; init; }

    public required string Name_Middle { get; init; }

    public required string Name_Last { get; init; }

    public required string Name_Maiden { get; init; }

    public required string MarriageStatusId { get; init; }

    public required string OccupationId { get; init; }

    /// <summary>
    /// Birth_Date and Death_Date are passed through OldIsNull, not the DefaultIsNull used for
    /// Ethnicity, so changing either helper affects only the fields that call it.
    /// </summary>
    public required DateTime? Birth_Date { get; init; }

    public required DateTime? Death_Date { get; init; }

    public required string Birth_Place { get; init; }

    public required string GenderId { get; init; }

    public required string Religion { get; init; }

    public required string Nationality { get; init; }

    public required string NationalInsuranceNumber { get; init; }

    /// <summary>
    /// Filled from the Ind column, while IdentificationType2Id reads Identification_Type2.
    /// </summary>
    public required string IdentificationType1Id { get; init; }

    public required string IdentificationType2Id { get; init; }

    /// <summary>
    /// SpouseName1 reads the wifename_husband column, and SpouseName2 reads husbandname_wife.
    /// </summary>
    public required string SpouseName1 { get; init; }

    public required string SpouseName2 { get; init; }

    public required Int64? Ethnicity { get; init; }

    public required string Interest1Id { get; init; }

    public required string Interest2Id { get; init; }

    public required string Interest3Id { get; init; }

    public required string DisabilityId { get; init; }

    /// <summary>
    /// Appends first, middle and last names together as one collection to the Data part of the base
    /// display, keeping whatever the base call already added.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Data.Add([Name_First, Name_Middle, Name_Last]);

    /// <summary>
    /// Every required property must be assigned in this initializer or it will not compile, so a
    /// new required property also needs its column mapping here. Name_Middle is listed last, but it
    /// still reads the MiddleName column by name like every other field.
    /// </summary>
    private static Contact_Person Parser(DataReaderParserContext Context)
        => new()
        {
            Id = Context.TryParseLong("wsi_id"),
            Name_Prefix = Context.TryParseString("Prefix"),
            Name_Initials = Context.TryParseString("Initials"),
            Name_First = Context.TryParseString("firstname"),
            Name_Last = Context.TryParseString("Surname"),
            Name_Maiden = Context.TryParseString("Maiden_name"),
            MarriageStatusId = Context.TryParseString("MarriageStatus"),
            OccupationId = Context.TryParseString("Occupation"),
            Birth_Date = Context.TryParseDateTime("Birth_Date").OldIsNull(),
            Death_Date = Context.TryParseDateTime("Death_date").OldIsNull(),
            Birth_Place = Context.TryParseString("Birth_Place"),
            GenderId = Context.TryParseString("Gender"),
            Religion = Context.TryParseString("Religion"),
            Nationality = Context.TryParseString("Nationality"),
            NationalInsuranceNumber = Context.TryParseString("NationalInsuranceNumber"),
            IdentificationType1Id = Context.TryParseString("Ind"),
            IdentificationType2Id = Context.TryParseString("Identification_Type2"),
            SpouseName1 = Context.TryParseString("wifename_husband"),
            SpouseName2 = Context.TryParseString("husbandname_wife"),
            Ethnicity = Context.TryParseLong("Ethnicity").DefaultIsNull(),
            Interest1Id = Context.TryParseString("Interest1"),
            Interest2Id = Context.TryParseString("Interest2"),
            Interest3Id = Context.TryParseString("Interest3"),
            DisabilityId = Context.TryParseString("Disability"),
            Name_Middle = Context.TryParseString("MiddleName"),
        };

    /// <summary>
    /// Forwards Token unchanged to LegacyParser.ListAsync, along with Parser as the mapping applied
    /// to each row.
    /// </summary>
    public static IAsyncEnumerable<Contact_Person> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
        => LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, QueryString, Token);
}
