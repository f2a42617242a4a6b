namespace UniversalMigrator.Connectivity.LexWorkplace;

/// <summary>
/// Marks an enum whose JSON converter reads and writes the texts that the
/// <see cref="GenerateEnumJsonConverterCaseAttribute{T}"/> attributes on the converter class give.
/// </summary>
[AttributeUsage(AttributeTargets.Enum)]
public sealed class GenerateEnumJsonConverterAttribute : Attribute;

/// <summary>
/// One case of an enum converter: the member named Name travels as the JSON text Json.
/// </summary>
[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
public sealed class GenerateEnumJsonConverterCaseAttribute<T>(string Name, string Json) : Attribute
    where T : struct, Enum
{
    public string Name { get; } = Name;

    public string Json { get; } = Json;
}
