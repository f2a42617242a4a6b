/*
 * Holds one matter row read from CSV, with its contact id, matter id, description and status.
 */
using CsvHelper;
using CsvHelper.Configuration;
using CsvHelper.Configuration.Attributes;
using System.Diagnostics.CodeAnalysis;
using UniversalMigrator.Extract.Csv.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Worldox.Agents;

/// <summary>
/// QKCLIENT
/// </summary>
public record MatterCsv : DisplayRecord
{
    /// <summary>
    /// Serves record copies made with a `with` expression. SetsRequiredMembers lets this
    /// constructor be used without setting the required properties again.
    /// </summary>
    [SetsRequiredMembers]
    protected MatterCsv(MatterCsv original) : base(original)
    {
        Contact_Id = original.Contact_Id;
        Matter_Id = original.Matter_Id;
        Matter_Description = original.Matter_Description;
        Matter_Status = original.Matter_Status;
    }

    public MatterCsv()
    {
    }

    /// <summary>
    /// CLIENTID
    /// </summary>
    public required string Contact_Id { get; init; }

    public required string Matter_Id { get; init; }

    public required string Matter_Description { get; init; }

    /// <summary>
    /// Calculated from CASEACTIVE
    /// </summary>
    public required PacketStatus Matter_Status { get; init; }

    /// <summary>
    /// Adds Contact_Id as the id part and Matter_Description as the data part, after whatever the
    /// base record adds.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Id.Add(Contact_Id)
            .Data.Add(Matter_Description);
    }
}
