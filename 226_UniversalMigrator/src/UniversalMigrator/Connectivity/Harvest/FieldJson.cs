namespace UniversalMigrator.Connectivity.Harvest;

/// <summary>
/// Represents a field
/// </summary>
public record FieldJson : DisplayRecord
{
  /// <summary>
  /// Serves as the identifier in the debugger summary.
  /// </summary>
  public required string Field { get; init; }

  /// <inheritdoc />
  public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
    base.GetDebuggerDisplayBuilder(Builder).Id.Add(Field);
}

/// <summary>
/// Represents an email address.
/// </summary>
public record EmailAddressJson : FieldJson
{
  /// <summary>
  /// Shown after the field id in the debugger summary because the base adds the id first.
  /// </summary>
  public required string Email { get; init; }

  /// <inheritdoc />
  public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
    base.GetDebuggerDisplayBuilder(Builder).Data.Add(Email);
}
