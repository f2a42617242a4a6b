namespace UniversalMigrator.Extract.Dynamics;

/// <summary>
/// Marks an accessor that is called once per agent run (the engine sets the option, the agent reads
/// it once), so it needs no caching of its own.
/// </summary>
[AttributeUsage(AttributeTargets.Method, Inherited = false)]
internal sealed class CalledOnceAttribute : Attribute;
