using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.ZenleVik;

// The bodies that link a contact to a case. They mirror the case's read shape (MatterJson.Clients
// and MatterJson.Companies: lists of contacts by id) with the role that MatterContactCommand sets.
// Merge takes the property names as the keys, so they are written in the service's lower case, the
// case McAdd gives every other key.

/// <summary>A person linked to a case.</summary>
public record MatterContactJsonPerson(ImmutableArray<MatterContactJsonPersonData> clients);

public record MatterContactJsonPersonData(long? id, string? role);

/// <summary>A company linked to a case.</summary>
public record MatterContactJsonCompany(ImmutableArray<MatterContactJsonCompanyData> companies);

public record MatterContactJsonCompanyData(long? id, string? role);
