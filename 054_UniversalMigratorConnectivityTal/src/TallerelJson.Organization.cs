/*
 * Immutable record for an organization or tenant read from JSON, holding ids, counts, contact
 * details and optional collections of members, project types, addresses, emails and phones. Its
 * debugger display extends the base display with the name and active flag.
 */
using System;
using System.Collections.Immutable;
using JetBrains.Annotations;

namespace UniversalMigrator.Connectivity.Tallerel;

/// <summary>
///   JSON Model for Organization/Tenant information
/// </summary>
[PublicAPI]
public record OrganizationJson : JsonBase<Int64>
{
  public String Name { get; init; }
  public Int64 OwnerId { get; init; }
  public Int64? RootDocFolderId { get; init; }
  public Int64 ActiveProjectCount { get; init; }
  public Int64 AccessLevel { get; init; }
  /// <summary>
  /// These collections are nullable ImmutableArray values, so null marks an absent list, distinct
  /// from an empty one, and callers must check HasValue first.
  /// </summary>
  public ImmutableArray<MemberJson>? Members { get; init; }
  public ImmutableArray<ProjectTypeJson>? AvailableProjectTypes { get; init; }
  public String SmsNumber { get; init; }
  public String EmailAddress { get; init; }
  public ImmutableArray<PostalAddressJson>? Addresses { get; init; }
  public ImmutableArray<EmailAddressJson>? Emails { get; init; }
  public ImmutableArray<PhoneNumberJson>? Phones { get; init; }
  public Boolean PdfEditEnabled { get; init; }
  public Boolean IsActive { get; init; }
  public Int64 CustomRolePriorityStatus { get; init; }

  #region debuggerDisplay
  public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
  {
    // Builds on the base display, adding Name to the data section and using IsActive as the
    // enabled status.
    return base.GetDebuggerDisplayBuilder(Builder).Data
               .Add(Name).Status.IsEnabled(IsActive);
  }
  #endregion debuggerDisplay
}
