namespace CYNOVIA.Clio.Entities.Json;

/// <summary>
/// A matter's docket, to which court-rule calendar entries belong.
/// </summary>
public record MatterDocketJson : JsonBase<long, MatterDocketJson>;
