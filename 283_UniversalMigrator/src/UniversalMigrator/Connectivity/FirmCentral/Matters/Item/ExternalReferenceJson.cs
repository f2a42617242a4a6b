/*
 * Holds an external reference made only of string fields, and its debugger display shows the
 * reference's own identifier, its reference type, its reason and its feature.
 */
namespace UniversalMigrator.Connectivity.FirmCentral.Matters.Item;

public record ExternalReferenceJson : JsonBase
{
    public string Id { get; init; }
    public string ResourceId { get; init; }
    public string ExternalCorrelationId { get; init; }
    public string Reason { get; init; }
    public string Feature { get; init; }
    public string ReferenceType { get; init; }
    public string CorrelationType { get; init; }
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // ResourceId, ExternalCorrelationId and CorrelationType are left out of the display.
        // Reason and Feature go into Data together, in that order.
        return base.GetDebuggerDisplayBuilder(Builder).Id.Add(this.Id).Type.Add(this.ReferenceType)
                   .Data.Add(value:
                   [
                       this.Reason,
                       this.Feature
                   ]);
    }
}
