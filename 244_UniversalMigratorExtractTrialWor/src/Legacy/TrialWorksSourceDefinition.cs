namespace UniversalMigrator.Extract.TrialWorks.Legacy;

/// <summary>
/// Names the source definition and the group of tables that a record is read from; nothing reads
/// it back.
/// </summary>
[AttributeUsage(AttributeTargets.Class)]
internal sealed class SourceAttribute<TDefinition, TGroup> : Attribute;

/// <summary>
/// The TrialWorks database, as a source definition.
/// </summary>
internal sealed class TrialWorksSourceDefinition;

/// <summary>
/// The tables of persons: the opposing attorneys and the other contacts.
/// </summary>
internal sealed class Persons;

/// <summary>
/// The tables of documents and their categories.
/// </summary>
internal sealed class Documents;
