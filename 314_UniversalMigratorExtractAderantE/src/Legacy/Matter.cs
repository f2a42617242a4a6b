/*
 * Reads every row of the ExpertFin matter table and maps each one to an immutable Matter keyed by
 * MatterId. Each Matter carries its client, status, office, department, practice area, staff, note
 * and date references. ListAsync builds an unfiltered select over the listed columns and passes it
 * with Parser to LegacyParser.ListAsync, which returns the rows as an async sequence. The column
 * members interpolated into the SQL are the same ones Parser reads, so keep the two lists in step
 * when adding or removing a column.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
namespace UniversalMigrator.Extract.AderantExpert.Legacy;

internal record Matter : LegacyRecord<long>
{
    /// <summary>
    /// Every property is required, so Parser's object initializer must assign each one, and a new
    /// required property here will not compile until Parser sets it.
    /// </summary>
    public required long? Client_Id { get; init; }
    public required string MatterStatus_Id { get; init; }
    public required long? DescriptionNote_Id { get; init; }
    public required long? CommentNote_Id { get; init; }
    public required string Office_Id { get; init; }
    public required string Department_Id { get; init; }
    public required string Prof_Id { get; init; }
    public required string PracticeArea_Id { get; init; }
    public required long? Opened_By_UserId { get; init; }
    public required long? Closed_By_UserId { get; init; }
    public required long? Created_By { get; init; }
    public required long? Updated_By { get; init; }
    public required long? ResponsibleUser_Id { get; init; }
    public required long? BillingUser_Id { get; init; }
    public required long? AssignedUser_Id { get; init; }
    public required string ClaimNumber { get; init; }
    public required DateTime? Opened_At { get; init; }
    public required DateTime? Closed_At { get; init; }
    public required DateTime? Created_At { get; init; }
    public required DateTime? Updated_At { get; init; }
    public required string DisplayNumber { get; init; }
    public required string DisplayName { get; init; }

    /// <summary>
    /// The debugger display shows DisplayName as data and DisplayNumber as a postfix, after
    /// whatever the base record contributes.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder).Data.Add(DisplayName).Postfix.Add(DisplayNumber);

    /// <summary>
    /// Several columns map under different names: ApprovingPartner becomes AssignedUser_Id,
    /// BillingPartner becomes BillingUser_Id, ResponsiblePartner becomes ResponsibleUser_Id,
    /// OpenFeeEarner and ClosingFeeEarner become the opened and closed user ids, and Reference1
    /// becomes ClaimNumber. Client_Id passes through ZeroIsNull, and the opened, closed and created
    /// dates pass through OldIsNull, while the other ids are taken as parsed.
    /// </summary>
    private static Matter Parser(System.Data.DataReaderParserContext Context) =>
        new Matter
        {
            Id = Context.TryParseLong(tblmatter.MatterId),
            Client_Id = Context.TryParseLong(tblmatter.ClientId).ZeroIsNull(),
            Office_Id = Context.TryParseString(tblmatter.OfficeId, trim: true),
            Department_Id = Context.TryParseString(tblmatter.DepartmentId, trim: true),
            Prof_Id = Context.TryParseString(tblmatter.ProfId, trim: true),
            MatterStatus_Id = Context.TryParseString(tblmatter.MatterStatus, trim: true),
            PracticeArea_Id = Context.TryParseString(tblmatter.PracticeArea, trim: true),
            AssignedUser_Id = Context.TryParseLong(tblmatter.ApprovingPartner),
            BillingUser_Id = Context.TryParseLong(tblmatter.BillingPartner),
            ResponsibleUser_Id = Context.TryParseLong(tblmatter.ResponsiblePartner),
            Opened_By_UserId = Context.TryParseLong(tblmatter.OpenFeeEarner),
            Closed_By_UserId = Context.TryParseLong(tblmatter.ClosingFeeEarner),
            DescriptionNote_Id = Context.TryParseLong(tblmatter.DescId),
            CommentNote_Id = Context.TryParseLong(tblmatter.CommentId),
            DisplayName = Context.TryParseString(tblmatter.MatterDescDisplay, trim: true),
            DisplayNumber = Context.TryParseString(tblmatter.MatterNumberDisplay, trim: true),
            ClaimNumber = Context.TryParseString(tblmatter.Reference1, trim: true),
            Opened_At = Context.TryParseDateTime(tblmatter.DateOpened).OldIsNull(),
            Closed_At = Context.TryParseDateTime(tblmatter.DateClosed).OldIsNull(),
            Created_By = Context.Created_By(tblMatter.Created_By),
            Updated_By = Context.Last_Modified_By(tblMatter.Last_Modified_By),
            Created_At = Context.TryParseDateTime(tblMatter.Created_Date).OldIsNull(),
            Updated_At = Context.Last_Modified(tblMatter.LastModifiedDateTime)
        };

    public static IAsyncEnumerable<Matter> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType,
        CancellationToken Token = default)
    {
        // The query has no where clause and no join, so the result holds every matter row,
        // including closed ones.
        var sql = $"""
                   select {tblmatter.MatterId}, {tblmatter.ClientId}, {tblmatter.OfficeId}, {tblmatter.DepartmentId}, 
                          {tblmatter.ProfId}, {tblmatter.MatterStatus}, {tblmatter.PracticeArea}, {tblmatter.ApprovingPartner}, 
                          {tblmatter.BillingPartner}, {tblmatter.ResponsiblePartner}, {tblmatter.OpenFeeEarner}, {tblmatter.ClosingFeeEarner},
                          {tblmatter.DescId}, {tblmatter.CommentId}, {tblmatter.MatterDescDisplay}, {tblmatter.MatterNumberDisplay}, {tblmatter.Reference1}, 
                          {tblmatter.DateOpened}, {tblmatter.DateClosed}, {tblMatter.Created_By}, {tblMatter.Last_Modified_By}, 
                          {tblMatter.Created_Date}, {tblMatter.LastModifiedDateTime}
                   from ExpertFin.{tblmatter.Table}
                   """;

        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
    }
}
