/*
 * Holds one custom field value row with its parent id, field id and value, all of which must be
 * set when the record is created.
 */
using System.Diagnostics.CodeAnalysis;
using CsvHelper;
using UniversalMigrator.Extract.Csv;

namespace UniversalMigrator.Extract.Csv.Documents;

public partial record CustomFieldValueCsv : DisplayRecord
{
    public required string Parent_Id        { get; init; }
    public required string Field_Id         { get; init; }
    public required string Field_Value      { get; init; }

    /// <summary>
    /// Builds on the base display by adding both ids to the Id section, parent first, and the value
    /// to the Data section.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Id.Add(this.Parent_Id)
            .Id.Add(this.Field_Id)
            .Data.Add(this.Field_Value)
        ;
}
