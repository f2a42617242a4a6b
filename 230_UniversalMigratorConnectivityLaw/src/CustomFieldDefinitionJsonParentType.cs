namespace UniversalMigrator.Connectivity.Lawcus;

/// <summary>
/// Unknown is the default, distinct from both real targets, contact and matter.
/// </summary>
public enum CustomFieldDefinitionJsonParentType {
    Unknown = default,
    Contact = 1,
    Matter = 2,
    // The names that callers at another version use for the parents above.
    CONTACT = Contact,
    MATTER = Matter,
}
