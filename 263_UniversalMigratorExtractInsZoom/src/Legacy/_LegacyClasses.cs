/*
 * Streams rows from several legacy contact tables as immutable records, with one record type per
 * table. Each type pairs a constant SELECT with a private Parser, which reads one row by column
 * name through DataReaderParserContext. A public ListAsync hands both to LegacyParser.ListAsync,
 * which returns an IAsyncEnumerable that honours the cancellation token. Keys are either a single
 * string or a tuple of two strings, built from person id columns or from the row's own value.
 * Audit fields are filled from CreatedDate, CreatedBy, LastUpdated and LastUpdatedBy wherever the
 * type derives from LegacyBase.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UniversalMigrator.Storage.Legacy;
using System.Threading;

using DatabaseConnectionType = UniversalMigrator.Storage.DatabaseConnectionType;

namespace UniversalMigrator.Extract.InsZoom.Legacy;

#region tContact_PreferredLanguage
/// <summary>
/// Languages preferred by one contact, keyed by that contact, with up to three language values per
/// row.
/// </summary>
record ContactPreferredLanguage : LegacyBase<string>
{
    public required string Contact_Id { get; init; }
    public required string Language_1 { get; init; }
    public required string Language_2 { get; init; }
    public required string Language_3 { get; init; }

    /// <summary>
    /// Only Language_1 goes into the debugger display, followed by the contact id; Language_2 and
    /// Language_3 are not shown.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Language_1)
            .Postfix.AddExpression(Contact_Id, nameof(Contact_Id));
    
    /// <summary>
    /// Id and Contact_Id are both read from Firm_PersonID through ContactId, so they always hold
    /// the same value.
    /// </summary>
    private static ContactPreferredLanguage Parser(DataReaderParserContext Context) =>
        new()
        {
            Id = Context.ContactId("Firm_PersonID"),
            Contact_Id = Context.ContactId("Firm_PersonID"),
            Language_1 = Context.TryParseString("Language_1", true),
            Language_2 = Context.TryParseString("Language_2", true),
            Language_3 = Context.TryParseString("Language_3", true),
            Created_At = Context.Created_At("CreatedDate"),
            Created_By = Context.Created_By("CreatedBy"),
            Updated_At = Context.Updated_At("LastUpdated"),
            Updated_By = Context.Updated_By("LastUpdatedBy"),
        };
    
    public static IAsyncEnumerable<ContactPreferredLanguage> ListAsync(
        string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // Parser looks columns up by these names, so any rename here must also be made there.
        const string sqlSelect = "SELECT Firm_PersonID, Firm_PersonID, Language_1, Language_2, Language_3, CreatedDate, CreatedBy, LastUpdated, LastUpdatedBy FROM tContact_PreferredLanguage";
        
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sqlSelect, Token);
    }
}
#endregion

#region tContact_PreferredLanguage_Preset
/// <summary>
/// Derives from LegacyRecord and has no audit fields, because the preset query selects only the
/// Language column.
/// </summary>
record ContactPreferredLanguagePreset : LegacyRecord<string>
{
    public required string ReferenceCode { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(ReferenceCode);

    /// <summary>
    /// The language text serves as both key and reference code, so a preset is identified purely by
    /// its value.
    /// </summary>
    private static ContactPreferredLanguagePreset Parser(DataReaderParserContext Context)
    {
        var Language = Context.TryParseString("Language", true);
        
        return new()
        {
            Id = Language,
            ReferenceCode = Language,
        };
    }

    public static IAsyncEnumerable<ContactPreferredLanguagePreset> ListAsync(
        string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        const string sqlSelect = "SELECT Language FROM tContact_PreferredLanguage_Preset";

        // Records compare by value, so Distinct collapses rows that parse alike. For example,
        // "English" appearing on three rows yields a single preset.
        return LegacyParser
            .ListAsync(ConnectionString, ConnectionType, Parser, sqlSelect, Token)
            .Distinct();
    }
}
#endregion

#region tContact_ReferralSource_Preset
/// <summary>
/// Keyed by the Subject text itself. Unlike the language preset, it keeps the audit columns and
/// applies no Distinct, so a repeated subject yields several records with the same Id.
/// </summary>
record ContactReferralSourcePreset : LegacyBase<string>
{
    public required string Subject { get; init; }
    
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Subject);
    
    private static ContactReferralSourcePreset Parser(DataReaderParserContext Context) =>
        new()
        {
            Id = Context.TryParseString("Subject", true),
            Subject = Context.TryParseString("Subject", true),
            Created_At = Context.Created_At("CreatedDate"),
            Created_By = Context.Created_By("CreatedBy"),
            Updated_At = Context.Updated_At("LastUpdated"),
            Updated_By = Context.Updated_By("LastUpdatedBy"),
        };

    public static IAsyncEnumerable<ContactReferralSourcePreset> ListAsync(
        string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        const string sqlSelect = "SELECT Subject, CreatedDate, CreatedBy, LastUpdated, LastUpdatedBy FROM tContact_ReferralSource_Preset";

        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sqlSelect, Token);
    }
}
#endregion

#region tContact_Related_Contact
/// <summary>
/// Link between two contacts, keyed by the (parent, child) pair so that one parent can have many
/// children.
/// </summary>
record ContactRelatedContact : LegacyBase<(string, string)>
{
    public required string Parent_Id { get; init; }
    public required string Child_Id { get; init; }
    /// <summary>
    /// The spelling matches the source column name that Parser reads.
    /// </summary>
    public required string Parent_Relationsihp { get; init; }
    
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder)
            .Postfix.AddExpression(Parent_Id, Child_Id)
            .Data.Add(Parent_Relationsihp);

    /// <summary>
    /// The parent id goes through ContactId while the child is read as a plain string, so the two
    /// halves of the key are produced differently.
    /// </summary>
    private static ContactRelatedContact Parser(DataReaderParserContext Context)
    {
        var Child = Context.TryParseString("Child_PersonID", true);

        return new()
        {
            Id = (Context.ContactId("Parent_PersonID"), Child),
            Parent_Id = Context.ContactId("Parent_PersonID"),
            Child_Id = Child,
            Parent_Relationsihp = Context.TryParseString("Parent_Relationsihp", true),
            Created_At = Context.Created_At("CreatedDate"),
            Created_By = Context.Created_By("CreatedBy"),
            Updated_At = Context.Updated_At("LastUpdated"),
            Updated_By = Context.Updated_By("LastUpdatedBy"),
        };
    }
    
    public static IAsyncEnumerable<ContactRelatedContact> ListAsync(
        string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // Parent_Relationsihp here must keep the same spelling that Parser passes to
        // TryParseString.
        const string sqlSelect = "SELECT Parent_PersonID, Child_PersonID, Parent_Relationsihp, CreatedDate, CreatedBy, LastUpdated, LastUpdatedBy FROM tContact_Related_Contact";

        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sqlSelect, Token);
    }
}
#endregion

#region tContact_Related_Household
/// <summary>
/// Same shape as ContactRelatedContact, but read from the household table with different column
/// names.
/// </summary>
record ContactRelatedHousehold : LegacyBase<(string, string)>
{
    public required string Parent_Id { get; init; }
    public required string Child_Id { get; init; }
    public required string Parent_Relationsihp { get; init; }
    
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder)
            .Postfix.AddExpression(Parent_Id, Child_Id)
            .Data.Add(Parent_Relationsihp);

    /// <summary>
    /// Here the roles run the other way: Firm_PersonID goes through ContactId and becomes the
    /// child, while Parent_PersonID is read as a plain string.
    /// </summary>
    private static ContactRelatedHousehold Parser(DataReaderParserContext Context)
    {
        var Parent = Context.TryParseString("Parent_PersonID", true);
        var Child = Context.ContactId("Firm_PersonID");

        return new()
        {
            Id = (Parent, Child),
            Parent_Id = Parent,
            Child_Id = Child,
            Parent_Relationsihp = Context.TryParseString("Relationship", true),
            Created_At = Context.Created_At("CreatedDate"),
            Created_By = Context.Created_By("CreatedBy"),
            Updated_At = Context.Updated_At("LastUpdated"),
            Updated_By = Context.Updated_By("LastUpdatedBy"),
        };
    }
    
    public static IAsyncEnumerable<ContactRelatedHousehold> ListAsync(
        string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        const string sqlSelect = "SELECT Firm_PersonID, Parent_PersonID, Relationship, CreatedDate, CreatedBy, LastUpdated, LastUpdatedBy FROM tContact_Related_Household";

        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sqlSelect, Token);
    }
}
#endregion

#region tContact_Related_Sponsor
/// <summary>
/// Turns the raw Sponsor_Ind text into a Sponsor_Id value.
/// </summary>
static class Sponsor_Ids
{
    /// <summary>
    /// Matching ignores case, so "e" and "E" both give UnknownE. A null input passes through ?. as
    /// null and falls to the discard arm, as do "" and "X", all giving Unknown.
    /// </summary>
    public static Sponsor_Id Parse(string Input) =>
        Input?.ToUpperInvariant() switch
        {
            "E" => Sponsor_Id.UnknownE,
            "S" => Sponsor_Id.UnknownS,
            _ => Sponsor_Id.Unknown,
        };
}

/// <summary>
/// Links a person to a company, keyed by the person id alone, so two rows for the same person share
/// an Id.
/// </summary>
record ContactRelatedSponsor : LegacyBase<string>
{
    public required string Person_Id { get; init; }
    public required string Company_Id { get; init; }
    public required Sponsor_Id Sponsor_Ind { get; init; }

    /// <summary>
    /// The debugger display shows the person and company ids but not the sponsor indicator.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder)
            .Postfix.AddExpression(Person_Id, Company_Id);

    /// <summary>
    /// Person_PersonID is read through ContactId, while Company_PersonID is a plain string. The
    /// indicator text is passed through Sponsor_Ids.Parse.
    /// </summary>
    private static ContactRelatedSponsor Parser(DataReaderParserContext Context) =>
        new()
        {
            Id = Context.ContactId("Person_PersonID"),
            Person_Id = Context.ContactId("Person_PersonID"),
            Company_Id = Context.TryParseString("Company_PersonID", true),
            Sponsor_Ind = Sponsor_Ids.Parse(Context.TryParseString("Sponsor_Ind", true)),
            Created_At = Context.Created_At("CreatedDate"),
            Created_By = Context.Created_By("CreatedBy"),
            Updated_At = Context.Updated_At("LastUpdated"),
            Updated_By = Context.Updated_By("LastUpdatedBy"),
        };
    
    public static IAsyncEnumerable<ContactRelatedSponsor> ListAsync(
        string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // The column order here does not matter, since Parser reads every value by name.
        const string sqlSelect = "SELECT Person_PersonID, Company_PersonID, Sponsor_Ind, CreatedDate, CreatedBy, LastUpdated, LastUpdatedBy FROM tContact_Related_Sponsor";

        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sqlSelect, Token);
    }
}
#endregion
