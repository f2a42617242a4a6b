/*
 * Request records that name a cabinet and the attribute ids to add to it or remove from it.
 */
namespace UniversalMigrator.Connectivity.NetDocuments;

public abstract record CabinetAttributeChangeRequest : CabinetIdRequest
{
   public ImmutableList<long> AttributeIds { get; init; } = [];
}
public record CabinetAttributeAddRequest : CabinetAttributeChangeRequest;
public record CabinetAttributeRemoveRequest : CabinetAttributeChangeRequest;
