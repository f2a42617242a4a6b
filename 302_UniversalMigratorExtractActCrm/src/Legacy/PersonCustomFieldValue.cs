/*
 * Reads the values of one person custom field from whatever table and column the caller names,
 * yielding one record per row with the person code, the given definition Id and the column's text.
 * ListAsync builds the select from Table and Column and passes LegacyParser a lambda that captures
 * the definition Id, so each parsed row carries it. The record derives from LegacyRecord without a
 * key type argument.
 */
namespace UniversalMigrator.Extract.ActCrm.Legacy;

using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

/// <summary>
/// Value of a person custom field.
/// </summary>
/// <param name="PersonId">Person code.</param>
/// <param name="CustomFieldDefinitionId">Custom field definition.</param>
/// <param name="Value">Value.</param>
internal record PersonCustomFieldValue :
    LegacyRecord
{

    #region Properties

    /// <summary>
    /// The person Id.
    /// </summary>
    public required Guid PersonId
    {
        get;
        init;
    } // PersonId

    /// <summary>
    /// The custom field definition.
    /// </summary>
    public required Guid CustomFieldDefinitionId
    {
        get;
        init;
    } // CustomFieldDefiniton

    /// <summary>
    /// The value.
    /// </summary>
    public required String Value
    {
        get;
        init;
    } // Value

    #endregion

    public override DisplayBuilder GetDebuggerDisplayBuilder(
        DisplayBuilder Builder
        ) =>
        base.GetDebuggerDisplayBuilder(Builder)
        .Data.Add(Value)
        ;

    /// <summary>
    /// The query returns only person_code and value, so the definition Id arrives as a parameter
    /// from ListAsync rather than from the row.
    /// </summary>
    private static PersonCustomFieldValue Parser(
        DataReaderParserContext Context,
        Guid CustomFieldDefinitionId
        ) =>
        new PersonCustomFieldValue
        {
            PersonId = Context.PersonId("person_code"),
            CustomFieldDefinitionId = CustomFieldDefinitionId,
            Value = Context.TryParseString("value", true),
            }; // Parser

    public static IAsyncEnumerable<PersonCustomFieldValue>
        ListAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        Guid CustomFieldDefinitionId,
        String Table,
        String Column,
        CancellationToken Token = default
        )
    {
        // Table and Column are spliced into the SQL as bracketed identifiers; doubling each "]"
        // makes a name such as a]b come out as [a]]b], which the server reads as one identifier.
        var Command =
            // SQLCOPIER-BEGIN
            $"""
            select 
                [person_code] as person_code,
                [{Column?.Replace("]", "]]")}] as value
            from dbo.[{Table?.Replace("]", "]]")}]
            """
            // SQLCOPIER-END
            ; // String Command
        // The lambda adapts the two-argument Parser to the one-argument shape
        // LegacyParser.ListAsync expects.
        return
            LegacyParser.ListAsync(
                ConnectionString,
                ConnectionType,
                Context => Parser(Context, CustomFieldDefinitionId),
                Command,
                Token);
    } // ListAsync

} // PersonCustomFieldValue
