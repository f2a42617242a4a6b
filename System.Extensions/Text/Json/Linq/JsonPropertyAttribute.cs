namespace System.Text.Json.Linq.Attributes;

/// <summary>
/// Names the JSON member that a property is read from and written to, e.g.
/// [JsonProperty(JsonKeys.View)].
/// </summary>
[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
public sealed class JsonPropertyAttribute(string Name) : Attribute
{
	public string Name { get; } = Name;
}
