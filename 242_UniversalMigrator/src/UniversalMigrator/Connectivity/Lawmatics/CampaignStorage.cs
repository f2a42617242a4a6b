/*
 * Stores one campaign as a row typed by its JSON source, with name, description and source id as
 * columns.
 */
using Microsoft.EntityFrameworkCore;

using Framework.Storage;

namespace UniversalMigrator.Connectivity.Lawmatics;

public class CampaignStorage : StorageBase<CampaignJson>
{
    public required string? Name { get; set; }

    public required string? Description { get; set; }

    public required string? Source_Id { get; set; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // Adds the campaign name to the debugger text built by the base class.
        return base.GetDebuggerDisplayBuilder(Builder).Data.Add(this.Name);
    }
}
