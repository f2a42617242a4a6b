namespace UniversalMigrator.Extract.PracticeEvolve.Legacy;

/// <summary>
/// Marks a parameter whose value the caller passes on as it was handed in, such as the display
/// builder that an override hands back to its base.
/// </summary>
[AttributeUsage(AttributeTargets.Parameter)]
internal sealed class ImplicitParameterValueAttribute : Attribute
{
}
