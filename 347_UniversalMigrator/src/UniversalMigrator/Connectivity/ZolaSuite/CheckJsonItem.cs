/*
 * Holds one entry of CheckJson.Details: an optional matter, description, amount and user, each
 * left null when the JSON lacks it. Debugger views add only the description.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.ZolaSuite;
// ReSharper disable once IdentifierTypo
#pragma warning disable CA1708
public record CheckJsonItem : JsonRecord<long>
{
    public long? MatterId { get; init; }
    public string? Description { get; init; }
    public decimal? Amount { get; init; }
    public long? UserId { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder( DisplayBuilder Builder )
                      => base.GetDebuggerDisplayBuilder(Builder)
                             .Data.Add(this.Description);
}
#pragma warning restore CA1708
