namespace UniversalMigrator.Connectivity.DynamicsBase;

/// <summary>
/// Marks an init accessor as meant for the JSON reader only; code builds these records from JSON,
/// not by hand.
/// </summary>
[AttributeUsage(AttributeTargets.Method | AttributeTargets.Property, Inherited = false)]
public sealed class JsonConstructorOnlyAttribute : Attribute;
