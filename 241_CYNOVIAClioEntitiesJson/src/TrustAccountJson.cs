namespace CYNOVIA.Clio.Entities.Json;

/// <summary>
/// A client trust account, as a payment participant.
/// </summary>
public record TrustAccountJson : JsonBase<long, TrustAccountJson>;
