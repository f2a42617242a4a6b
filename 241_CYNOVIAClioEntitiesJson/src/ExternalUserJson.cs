namespace CYNOVIA.Clio.Entities.Json;

/// <summary>
/// A conversation participant who is neither a user nor a contact of the account.
/// </summary>
public record ExternalUserJson : JsonBase<long, ExternalUserJson>;
