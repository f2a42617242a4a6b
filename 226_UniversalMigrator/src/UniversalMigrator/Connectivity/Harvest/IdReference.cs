namespace UniversalMigrator.Connectivity.Harvest;

/// <summary>
/// Reference to a Harvest object
/// </summary>
/// <seealso cref="IdRecord{TId}"/>
public record IdReference
  : IdRecord<long>;

/// <summary>
/// Literally an <see cref="IdReference"/>, but with an additional type
/// </summary>
public record IdReference<TJson>
  : IdReference;
