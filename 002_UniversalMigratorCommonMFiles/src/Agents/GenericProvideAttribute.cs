namespace UniversalMigrator.Common.MFiles.Agents;

/// <summary>
/// Marks an option that the engine gives the agent under its generic type. Nothing in this
/// repository reads the mark.
/// </summary>
[AttributeUsage(AttributeTargets.Property)]
public sealed class GenericProvideAttribute : Attribute;
