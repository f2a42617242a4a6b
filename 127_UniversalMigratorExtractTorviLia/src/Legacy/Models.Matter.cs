/*
 * Reads matter rows from a single legacy table and turns each into an immutable Matter record.
 * ListAsync builds the column query and hands it with Parser to LegacyParser.ListAsync, which
 * returns the records as an async sequence. Parser maps known columns to typed properties such as
 * dates, numbers and attorney user ids. It also copies every selected column as text into Values,
 * so a column with no typed property, such as the client id column selected last, is still carried
 * with the record.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using UniversalMigrator.Storage.Legacy.Converters;
using UniversalMigrator.Storage.Logging;
using UniversalMigrator.Storage.Migration;
using UniversalMigrator.Storage.Migration.Storage;

namespace UniversalMigrator.Extract.TorviLia.Legacy;

internal record Matter : LegacyRecord<(string ClientId, string MatterId, string Matter_Id)>, IEquatable<Matter>
{
    /// <summary>
    /// Filled by position: the first element holds the MatterClient_ClientId column and the second
    /// the MatterClient_MatterId column, whatever the element names say.
    /// </summary>
    public required (string MatterId, string ClientId) ClientId { get; init; }
    public required string Description { get; init; }
    public required DateOnly? Date_Opened { get; init; }
    public required DateOnly? Date_Closed { get; init; }
    public required string? OriginatingAttorney_User_Id { get; init; }
    public required string? BillingAttorney_User_Id { get; init; }
    public required string? ResponsibleAttorney_User_Id { get; init; }
    public required string? ReportingAttorney_User_Id { get; init; }
    public required string? OtherAttorney_User_Id { get; init; }
    public required decimal? CustomMatter_Phone { get; init; }
    public required decimal? CustomMatter_Fax { get; init; }
    public required decimal? CustomMatter_Phone_International { get; init; }
    public required DateOnly? CustomMatter_LastBilledDate { get; init; }
    public required DateOnly? CustomMatter_LastReceiptsDate { get; init; }
    public required DateOnly? CustomMatter_RateReviewDate { get; init; }
    public required DateOnly? CustomMatter_UnknownDate { get; init; }
    /// <summary>
    /// Raw text of every column in the row, keyed case-insensitively by column name, including
    /// columns that are also mapped to typed properties.
    /// </summary>
    public required ImmutableDictionary<String, String?> Values { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // Adds the matter description to what the base debugger display shows.
        return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Description);
    }

    private static Matter Parser(DataReaderParserContext Context)
    {
        // Case-insensitive keys let lookups ignore the casing the reader reports for column names.
        // If two columns differ only by case, the later one overwrites the earlier entry.
        var Dictionary = new Dictionary<String, String?>(StringComparer.InvariantCultureIgnoreCase);
        foreach (var Column in Context.ColumnNames)
        {
            Dictionary[Column] = Context.TryParseString(Column, false);
        }

        // Id and ClientId read the same client and matter columns: Id goes through ParseMatterId
        // with the matter id column added, while ClientId keeps the raw strings. Values is built
        // with the same case-insensitive comparer, because ToImmutableDictionary would otherwise
        // use the default case-sensitive string comparer.
        var Result = new Matter()
        {
            Id = Context.ParseMatterId(SqlConstants.MatterClient_ClientId, SqlConstants.MatterClient_MatterId, SqlConstants.MatterClient_Matter_Id),
            Description = Context.TryParseString(SqlConstants.MatterClient_Matter_Description, true),
            ClientId = (Context.TryParseString(SqlConstants.MatterClient_ClientId, true), Context.TryParseString(SqlConstants.MatterClient_MatterId, true)),
            Date_Opened = Context.ParseDateInt(SqlConstants.MatterClient_Matter_OpenDate),
            Date_Closed = Context.ParseDateInt(SqlConstants.MatterClient_Matter_CloseDate),

            CustomMatter_Phone = Context.TryParseDecimal(SqlConstants.MatterClient_Matter_Telephone).DefaultIsNull(0),
            CustomMatter_Fax = Context.TryParseDecimal(SqlConstants.MatterClient_Matter_Fax).DefaultIsNull(0),
            CustomMatter_Phone_International = Context.TryParseDecimal(SqlConstants.MatterClient_Matter_Telephone_Intern).DefaultIsNull(0),

            OriginatingAttorney_User_Id = Context.GetUserId(SqlConstants.MatterClient_Matter_OriginatingAttorney),
            BillingAttorney_User_Id = Context.GetUserId(SqlConstants.MatterClient_Matter_BillingAttorney),
            ResponsibleAttorney_User_Id = Context.GetUserId(SqlConstants.MatterClient_Matter_ResponsibleAttorney),
            ReportingAttorney_User_Id = Context.GetUserId(SqlConstants.MatterClient_Matter_ReportingAttorney),
            OtherAttorney_User_Id = Context.GetUserId(SqlConstants.MatterClient_Matter_OtherAttorney),

            CustomMatter_LastBilledDate = Context.ParseDateInt(SqlConstants.MatterClient_Matter_LastBilledDate),
            CustomMatter_LastReceiptsDate = Context.ParseDateInt(SqlConstants.MatterClient_Matter_LastReceiptsDate),
            CustomMatter_RateReviewDate = Context.ParseDateInt(SqlConstants.MatterClient_Matter_RateReviewDate),
            CustomMatter_UnknownDate = Context.ParseDateInt(SqlConstants.MatterClient_Matter_UnknownDate),

            Values = Dictionary.ToImmutableDictionary(StringComparer.InvariantCultureIgnoreCase)
        };
        return Result;
    }

    /// <summary>
    /// Schema is interpolated into each table name after the its_ prefix.
    /// </summary>
    public static IAsyncEnumerable<Matter> ListAsync(String ConnectionString, DatabaseConnectionType ConnectionType, String Schema, CancellationToken Token = default)
    {
        // Columns are selected without aliases, so the reader reports their bare names. Those are
        // the names Parser looks up and the keys stored in Values. No filter or join is applied,
        // so each table row yields exactly one Matter.
        var SQL = $$"""
        {{SqlConstants.SELECT}}
          its_{{Schema}}.{{SqlConstants.MatterClient}}.{{SqlConstants.MatterClient_ClientId}},
          its_{{Schema}}.{{SqlConstants.MatterClient}}.{{SqlConstants.MatterClient_MatterId}},
          its_{{Schema}}.{{SqlConstants.MatterClient}}.{{SqlConstants.MatterClient_Matter_Id}},
          its_{{Schema}}.{{SqlConstants.MatterClient}}.{{SqlConstants.MatterClient_Matter_Description}},
          its_{{Schema}}.{{SqlConstants.MatterClient}}.{{SqlConstants.MatterClient_Matter_OpenDate}},
          its_{{Schema}}.{{SqlConstants.MatterClient}}.{{SqlConstants.MatterClient_Matter_CloseDate}},
          its_{{Schema}}.{{SqlConstants.MatterClient}}.{{SqlConstants.MatterClient_Matter_OriginatingAttorney}},
          its_{{Schema}}.{{SqlConstants.MatterClient}}.{{SqlConstants.MatterClient_Matter_BillingAttorney}},
          its_{{Schema}}.{{SqlConstants.MatterClient}}.{{SqlConstants.MatterClient_Matter_ResponsibleAttorney}},
          its_{{Schema}}.{{SqlConstants.MatterClient}}.{{SqlConstants.MatterClient_Matter_ReportingAttorney}},
          its_{{Schema}}.{{SqlConstants.MatterClient}}.{{SqlConstants.MatterClient_Matter_OtherAttorney}},
          its_{{Schema}}.{{SqlConstants.MatterClient}}.{{SqlConstants.MatterClient_Matter_Telephone}},
          its_{{Schema}}.{{SqlConstants.MatterClient}}.{{SqlConstants.MatterClient_Matter_Fax}},
          its_{{Schema}}.{{SqlConstants.MatterClient}}.{{SqlConstants.MatterClient_Matter_Telephone_Intern}},
          its_{{Schema}}.{{SqlConstants.MatterClient}}.{{SqlConstants.MatterClient_Matter_LastBilledDate}},
          its_{{Schema}}.{{SqlConstants.MatterClient}}.{{SqlConstants.MatterClient_Matter_LastReceiptsDate}},
          its_{{Schema}}.{{SqlConstants.MatterClient}}.{{SqlConstants.MatterClient_Matter_RateReviewDate}},
          its_{{Schema}}.{{SqlConstants.MatterClient}}.{{SqlConstants.MatterClient_Matter_UnknownDate}},
          its_{{Schema}}.{{SqlConstants.MatterClient}}.{{SqlConstants.MatterClient_Client_Id}}
        FROM
          its_{{Schema}}.{{SqlConstants.MatterClient}}
        """;
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SQL, Token);
    }
}
