namespace UniversalMigrator.Extract.ActCrm.Legacy;

using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

/// <summary>
/// Entry in a Picklist.
/// </summary>
/// <param name="Id">Primary key.</param>
/// <param name="Subject">Value.</param>
/// <param name="Description">Description.</param>
/// <param name="Created_At">Created at.</param>
/// <param name="Updated_At">Updated at.</param>
/// <param name="Created_By">Created by.</param>
/// <param name="Updated_By">Updated by.</param>
internal record Picklist :
    LegacyRecord<Guid>
{

    #region Properties

    /// <summary>
    /// The subject.
    /// </summary>
    public required String Subject
    {
        get;
        init;
    } // Subject

    /// <summary>
    /// The description.
    /// </summary>
    public required String Description
    {
        get;
        init;
    } // Description

    /// <summary>
    /// Created by.
    /// </summary>
    public required Guid Created_By
    {
        get;
        init;
    } // Created_By

    /// <summary>
    /// Updated by.
    /// </summary>
    public required Guid Updated_By
    {
        get;
        init;
    } // Updated_By

    /// <summary>
    /// Created at.
    /// </summary>
    public required DateTime Created_At
    {
        get;
        init;
    } // Created_At

    /// <summary>
    /// Updated at.
    /// </summary>
    public required DateTime Updated_At
    {
        get;
        init;
    } // Updated_At

    #endregion

    /// <summary>
    /// Shows the entry text so picklist values can be told apart while debugging.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(
        DisplayBuilder Builder
        ) =>
        base.GetDebuggerDisplayBuilder(Builder)
        .Data.Add(Subject)
        ;

    /// <summary>
    /// Maps one picklist entry. The entry text is stored as Subject and the "d" column is stored as
    /// Description.
    /// </summary>
    private static Picklist Parser(
        DataReaderParserContext Context
        ) =>
        new Picklist
        {
            Id = Context.PicklistId("id"),

            Subject = Context.TryParseString("subject", true),
            Description =
                Context.TryParseString("description", true),
            Created_At = Context.Created_At("created"),
            Updated_At = Context.Updated_At("updated_at"),
            Created_By = Context.Created_By("created_by"),
            Updated_By = Context.Updated_By("updated_by"),
            }; // Parser

    public static IAsyncEnumerable<Picklist>
        ListAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default
        )
    {
        // The source table uses short column names, so the select renames them to the names the
        // parser looks up.
        var Command =
            // SQLCOPIER-BEGIN
            """
            select 
                picklist_id as id,
                value as subject,
                d as description,
                created,
                c as created_by,
                modified as updated_at,
                m as updated_by,
                e as extra
            from dbo.[picklist_lookup]
            """
            // SQLCOPIER-END
            ; // String Command
        // Returns a lazy async sequence: the query runs only when the caller enumerates it, and
        // cancelling the token stops the read.
        return
            LegacyParser.ListAsync(
                ConnectionString,
                ConnectionType,
                Parser,
                Command,
                Token);
    } // ListAsync

} // Picklist
