namespace UniversalMigrator.Extract.ActCrm.Legacy;

using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

/// <summary>
/// Definition of a person custom field.
/// </summary>
/// <param name="Id">Primary key.</param>
/// <param name="Table">Table.</param>
/// <param name="Column">Column.</param>
/// <param name="DataType">Data type.</param>
/// <param name="Subject">Subject.</param>
/// <param name="Description">Description.</param>
/// <param name="DisplayOrder">Display order.</param>
/// <param name="Created_At">Created at.</param>
/// <param name="Updated_At">Updated at.</param>
/// <param name="Created_By">Created by.</param>
/// <param name="Updated_By">Updated by.</param>
internal record PersonCustomFieldDefinition :
    LegacyRecord<Guid>
{

    #region Properties

    /// <summary>
    /// The table.
    /// </summary>
    public required String Table
    {
        get;
        init;
    } // Table

    /// <summary>
    /// The column.
    /// </summary>
    public required String Column
    {
        get;
        init;
    } // Column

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
    /// The display order.
    /// </summary>
    public required Int64 DisplayOrder
    {
        get;
        init;
    } // DisplayOrder

    /// <summary>
    /// The data type.
    /// </summary>
    public required CustomFieldDataType DataType
    {
        get;
        init;
    } // DataType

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
    /// Shows the subject as the data and the storage location as a postfix, for example "Birthday"
    /// with "person.birthday_col".
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(
        DisplayBuilder Builder
        ) =>
        base.GetDebuggerDisplayBuilder(Builder)
        .Data.Add(Subject)
        .Postfix.Add(Table + "." + Column)
        ;

    /// <summary>
    /// Maps one row to a definition. Table and Column name where the values of this field are
    /// stored, and are passed on to PersonCustomFieldValue.ListAsync to read them.
    /// </summary>
    private static PersonCustomFieldDefinition Parser(
        DataReaderParserContext Context
        ) =>
        new PersonCustomFieldDefinition
        {
            Id = Context.ColumnId("person_custom_field_definition_id"),
            Table = Context.TryParseString("table", true),
            Column = Context.TryParseString("column", true),
            DataType =
                CustomFieldDataTypes.Parse(
                    Context.TryParseLong("data_type")
                    ),
            Subject = Context.TryParseString("subject", true),
            Description = Context.TryParseString("description", true),
            DisplayOrder =
                Context.TryParseLong("display_order"),
            Created_At = Context.Created_At("created_at"),
            Updated_At = Context.Updated_At("updated_at"),
            Created_By = Context.Created_By("created_by"),
            Updated_By = Context.Updated_By("updated_by"),
            }; // Parser

    public static IAsyncEnumerable<PersonCustomFieldDefinition>
        ListAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default
        )
    {
        // Reads every column of the table; the parser picks its fields by name, so a renamed
        // column in the source table surfaces there rather than here.
        var Command =
            // SQLCOPIER-BEGIN
            """
            select * 
            from dbo.[person_custom_field_definition]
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

} // PersonCustomFieldDefinition
