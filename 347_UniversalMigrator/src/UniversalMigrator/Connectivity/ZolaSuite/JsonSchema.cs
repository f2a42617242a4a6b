namespace System.Data.Json.Schema;

/// <summary>
/// The schema fields a member can describe.
/// </summary>
public enum JsonSchemaFields
{
	DataType,
}

/// <summary>
/// Describes a member's place in the service's schema (e.g. its data type and length).
/// </summary>
[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = true)]
public sealed class JsonSchemaAttribute : Attribute
{
	public JsonSchemaAttribute(JsonSchemaFields field, string value)
	{
		Field = field;
		Value = value;
	}

	public JsonSchemaFields Field { get; }
	public string Value { get; }
}

/// <summary>
/// The words of the schema descriptions: data type, the integer/alphanumeric kinds, and lengths.
/// </summary>
public static class ApiFilterDefinition
{
	public const string DATA_TYPE = "Data type";
	public const string DATA_TYPE_AZ = "AZ";
	public const string LENGTH_1 = "1";
}
