namespace UniversalMigrator.Attributes;

/// <summary>
/// The code that stands for an enum member in the service's data, e.g. <c>[EnumValue("1")]</c>.
/// </summary>
[AttributeUsage(AttributeTargets.Field)]
public sealed class EnumValueAttribute(string Value) : Attribute
{
    public string Value { get; } = Value;
}
