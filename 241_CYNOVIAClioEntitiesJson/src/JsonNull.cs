namespace CYNOVIA.Clio.Entities.Json;

/// <summary>
/// The polymorphic kind of a participant that stands for nobody (discriminator <see cref="TypeDiscriminator.Null"/>).
/// </summary>
public record JsonNull : JsonRecord;
