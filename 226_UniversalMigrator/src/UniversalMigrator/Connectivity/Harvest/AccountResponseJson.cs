using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.Harvest;

/// <summary>
/// Response payload with the user's accounts.
/// </summary>
public record AccountResponseJson : DisplayRecord
{
  /// <summary>
  /// Gets the accounts.  May be absent if no user available.
  /// </summary>
  public required ImmutableArray<AccountJson>? Accounts { get; init; }

  /// <summary>
  /// Gets the user.  May be absent if no user available.
  /// </summary>
  public required UserJson? User { get; init; }

  /// <inheritdoc />
  public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
    base.GetDebuggerDisplayBuilder(Builder)
      .Add(User);
}

/// <summary>
/// Specifies an account of a user in Harvest.
/// </summary>
public record AccountJson : JsonBase
{
  /// <summary>
  /// Per-account sign-in requirements, kept as booleans so a missing value is not silently read as
  /// optional.
  /// </summary>
  public required bool Google_Sign_In_Required { get; init; }
  public required bool Mfa_Required { get; init; }
  public required string? Name { get; init; }
  public required string? Product { get; init; }

  /// <inheritdoc />
  public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
    base.GetDebuggerDisplayBuilder(Builder)
      .Type.Add(Product)
      .Data.Add(Name);
}

/// <summary>
/// Specifies a user account in Harvest.
/// </summary>
public record UserJson : JsonBase
{
  public required string? First_Name { get; init; }
  public required string? Last_Name { get; init; }
  /// <summary>
  /// Unlike the name parts, email and timezone are non-nullable and must be present in every
  /// payload.
  /// </summary>
  public required string Email { get; init; }
  public required string? Telephone { get; init; }
  public required string Timezone { get; init; }
  public required bool Is_Contractor { get; init; }
  /// <summary>
  /// Both rates are nullable, so absence stays distinct from a rate of zero.
  /// </summary>
  public required decimal? Default_Hourly_Rate { get; init; }
  public required decimal? Cost_Rate { get; init; }
  /// <summary>
  /// Null when the array is absent from the payload, which differs from an empty array; check
  /// HasValue before reading.
  /// </summary>
  public required ImmutableArray<string>? Roles { get; init; }
  public required ImmutableArray<string>? Access_Roles { get; init; }
  public required string? Avatar_Url { get; init; }

  /// <inheritdoc />
  public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
    base.GetDebuggerDisplayBuilder(Builder)
      .Data.Add([First_Name, Last_Name])
      .Postfix.Add(Email)
      .Status.IsEnabled(Is_Active);
}
