namespace CYNOVIA.Clio.Entities.Json;

/// <summary>
/// The contingency fee record that an activity belongs to.
/// </summary>
public record ActivityJsonContingencyFeeRecord : JsonBase<long, ActivityJsonContingencyFeeRecord>;
