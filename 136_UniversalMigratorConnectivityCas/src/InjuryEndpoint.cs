/*
 * Declares the injury endpoint, which queries through QueryEndpoint with string ids, and its item
 * record type.
 */
namespace UniversalMigrator.Connectivity.CasePeer;

// https://trial.casepeer.com/documentation/v3-apiary.apib#reference/injury/injury-collection
public class InjuryEndpoint : QueryEndpoint<InjuryJson, string>
{
}

public record InjuryJson : JsonBase<string, InjuryJsonAttributes, InjuryJsonRelationships>
{
}
