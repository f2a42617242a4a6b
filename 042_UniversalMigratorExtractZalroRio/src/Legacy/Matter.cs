/*
 * Reads matter rows from a legacy database and turns them into immutable Matter records. ListAsync
 * gets the SELECT text from MatterSql and passes it, with the connection details and the private
 * Parser delegate, to LegacyParser.ListAsync, which returns the records as an async stream. Parser
 * builds one record from the current row of a DataReaderParserContext. The debugger display adds
 * ReferenceCode_2 to what the base record shows.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.ZalroRio.Legacy;

/// <summary>
/// The long key comes from LegacyRecord&lt;long&gt; and is set from MatterColumns.Id in Parser.
/// Every other member is required and init-only, so a property added here must also be assigned in
/// Parser's initializer or the build fails.
/// </summary>
internal record Matter : LegacyRecord<long>
{
    public required bool IsArchived { get; init; }
    /// <summary>
    /// Nullable id properties like this one are filled through ZeroIsNull in Parser, so code that
    /// reads them must handle null.
    /// </summary>
    public required long? PracticeAreaId { get; init; }
    /// <summary>
    /// Each string property is read with FilterInjection: true.
    /// </summary>
    public required string ReferenceCode_1 { get; init; }
    public required string ReferenceCode_2 { get; init; }
    public required string Description { get; init; }
    public required string Originating_Attorney_RefCode { get; init; }
    public required string Resonspible_Attorney_RefCode { get; init; }
    public required string Paralegal_User_RefCode { get; init; }
    public required long? Referred_By_UserId { get; init; }
    public required long? RelatedContact_Role_Id { get; init; }
    public required string Note { get; init; }
    public required string NoteAccounting { get; init; }
    public required long? RateClassId { get; init; }
    public required decimal RateClassRate { get; init; }
    /// <summary>
    /// Date properties are read through OldIsNull, which is why they are nullable DateOnly values.
    /// </summary>
    public required DateOnly? Date_Opened { get; init; }
    public required DateOnly? Date_Closed { get; init; }
    public required string Custom_Matter_ArchiveCode { get; init; }
    public required string Custom_Matter_Title_1 { get; init; }
    public required string Custom_Matter_Title_2 { get; init; }
    public required string Custom_Matter_Title_3 { get; init; }
    public required string Custom_Matter_Area_1 { get; init; }
    public required string Custom_Matter_Area_2 { get; init; }
    public required string Custom_Matter_Area_3 { get; init; }
    public required long? Custom_Matter_LanguageId { get; init; }
    public required long? Custom_Matter_BillingMethodId { get; init; }
    public required long? Custom_Location_Id { get; init; }
    /// <summary>
    /// Read straight from TryParseBool with no null mapping, so this flag is always true or false.
    /// </summary>
    public required bool Custom_Matter_IsFlatFee { get; init; }
    /// <summary>
    /// Nullable, unlike RateClassRate and Custom_Matter_MaxBudget. Parser routes its value through
    /// DefaultIsNull with 0m as the argument.
    /// </summary>
    public required decimal? Custom_Matter_FlatFeeRate { get; init; }
    public required string Custom_Matter_Recovery_1 { get; init; }
    public required string Custom_Matter_Recovery_2 { get; init; }
    public required string Custom_Matter_Recovery_3 { get; init; }
    public required string Custom_Matter_Recovery_4 { get; init; }
    public required string Custom_Matter_Recovery_5 { get; init; }
    /// <summary>
    /// A plain decimal taken straight from TryParseDecimal, with no mapping to null.
    /// </summary>
    public required decimal Custom_Matter_MaxBudget { get; init; }
    public required DateOnly? Created_At { get; init; }

    /// <summary>
    /// Calls the base builder first and then appends ReferenceCode_2 to its Data, so the base
    /// fields come first in the display.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder).Data.Add(ReferenceCode_2);
    }

    /// <summary>
    /// Passed as a delegate to LegacyParser.ListAsync to map a single row. It reads columns by the
    /// MatterColumns keys, not by position. The order of the assignments does not match the
    /// declaration order, and it does not need to, because each property is set on its own.
    /// </summary>
    private static Matter Parser(DataReaderParserContext Context)
    {
        // Property initializers run in the order written, so each TryParse call reads its column
        // in that sequence.
        return new Matter
        {
            Id = Context.TryParseLong(MatterColumns.Id),
            IsArchived = Context.TryParseBool(MatterColumns.IsArchived),
            PracticeAreaId = Context.TryParseLong(MatterColumns.PracticeAreaId).ZeroIsNull(),
            ReferenceCode_1 = Context.TryParseString(MatterColumns.ReferenceCode_1, FilterInjection: true),
            ReferenceCode_2 = Context.TryParseString(MatterColumns.ReferenceCode_2, FilterInjection: true),
            Description = Context.TryParseString(MatterColumns.Description, FilterInjection: true),
            RelatedContact_Role_Id = Context.TryParseLong(MatterColumns.RelatedContact_Role_Id).ZeroIsNull(),
            Date_Opened = Context.TryParseDateOnly(MatterColumns.Date_Opened).OldIsNull(),
            Date_Closed = Context.TryParseDateOnly(MatterColumns.Date_Closed).OldIsNull(),
            RateClassId = Context.TryParseLong(MatterColumns.RateClassId).ZeroIsNull(),
            RateClassRate = Context.TryParseDecimal(MatterColumns.RateClassId),
            Originating_Attorney_RefCode = Context.TryParseString(MatterColumns.Originating_Attorney_RefCode, FilterInjection: true),
            Resonspible_Attorney_RefCode = Context.TryParseString(MatterColumns.Resonspible_Attorney_RefCode, FilterInjection: true),
            Paralegal_User_RefCode = Context.TryParseString(MatterColumns.Paralegal_User_RefCode, FilterInjection: true),
            Referred_By_UserId = Context.TryParseLong(MatterColumns.Referred_By_UserId).ZeroIsNull(),
            Note = Context.TryParseString(MatterColumns.Note, FilterInjection: true),
            NoteAccounting = Context.TryParseString(MatterColumns.NoteAccounting, FilterInjection: true),
            Custom_Location_Id = Context.TryParseLong(MatterColumns.Custom_Location_Id).ZeroIsNull(),
            Custom_Matter_ArchiveCode = Context.TryParseString(MatterColumns.Custom_Matter_ArchiveCode, FilterInjection: true),
            Custom_Matter_Title_1 = Context.TryParseString(MatterColumns.Custom_Matter_Title_1, FilterInjection: true),
            Custom_Matter_Title_2 = Context.TryParseString(MatterColumns.Custom_Matter_Title_2, FilterInjection: true),
            Custom_Matter_Title_3 = Context.TryParseString(MatterColumns.Custom_Matter_Title_3, FilterInjection: true),
            Custom_Matter_Area_1 = Context.TryParseString(MatterColumns.Custom_Matter_Area_1, FilterInjection: true),
            Custom_Matter_Area_2 = Context.TryParseString(MatterColumns.Custom_Matter_Area_2, FilterInjection: true),
            Custom_Matter_Area_3 = Context.TryParseString(MatterColumns.Custom_Matter_Area_3, FilterInjection: true),
            Custom_Matter_LanguageId = Context.TryParseLong(MatterColumns.Custom_Matter_LanguageId).ZeroIsNull(),
            Custom_Matter_BillingMethodId = Context.TryParseLong(MatterColumns.Custom_Matter_BillingMethodId).ZeroIsNull(),
            Custom_Matter_IsFlatFee = Context.TryParseBool(MatterColumns.Custom_Matter_IsFlatFee),
            Custom_Matter_FlatFeeRate = Context.TryParseDecimal(MatterColumns.RateClassId).DefaultIsNull(0m),
            Custom_Matter_Recovery_1 = Context.TryParseString(MatterColumns.Custom_Matter_Recovery_1, FilterInjection: true),
            Custom_Matter_Recovery_2 = Context.TryParseString(MatterColumns.Custom_Matter_Recovery_2, FilterInjection: true),
            Custom_Matter_Recovery_3 = Context.TryParseString(MatterColumns.Custom_Matter_Recovery_3, FilterInjection: true),
            Custom_Matter_Recovery_4 = Context.TryParseString(MatterColumns.Custom_Matter_Recovery_4, FilterInjection: true),
            Custom_Matter_Recovery_5 = Context.TryParseString(MatterColumns.Custom_Matter_Recovery_5, FilterInjection: true),
            Custom_Matter_MaxBudget = Context.TryParseDecimal(MatterColumns.Custom_Matter_MaxBudget),
            Created_At = Context.TryParseDateOnly(MatterColumns.Created_At).OldIsNull()
        };
    }

    /// <summary>
    /// The stream is produced by LegacyParser.ListAsync, and Token is passed to it unchanged. The
    /// default token means the caller does not have to supply one.
    /// </summary>
    public static IAsyncEnumerable<Matter> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // The query text is fetched again on each call and is not cached.
        string Sql = MatterSql.SelectMatter();
        // The type argument Matter and the Parser delegate together decide what record type the
        // generic list routine yields.
        return LegacyParser.ListAsync<Matter>(ConnectionString, ConnectionType, Parser, Sql, Token);
    }
}
