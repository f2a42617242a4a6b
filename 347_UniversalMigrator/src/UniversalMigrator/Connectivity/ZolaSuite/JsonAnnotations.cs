namespace UniversalMigrator.Connectivity.ZolaSuite;

// The markers the JSON records carry for the tool that generated them from example payloads. They
// only describe how a record was generated; reading and writing go by the System.Text.Json
// attributes on the members.

[AttributeUsage(AttributeTargets.Class, Inherited = false)]
public sealed class JsonRecordContractAttribute : Attribute
{
}

[AttributeUsage(AttributeTargets.Class, Inherited = false)]
public sealed class SolidAttribute : Attribute
{
}

public enum ECultureType
{
	Culture,
}

[AttributeUsage(AttributeTargets.Class, Inherited = false)]
public sealed class JsonClassGeneratorAttribute : Attribute
{
	public ECultureType Culture { get; set; }
	public string? ExampleJsonFile { get; set; }
}

[AttributeUsage(AttributeTargets.Class, Inherited = false)]
public sealed class JsonFormatterAttribute : Attribute
{
	public bool Enabled { get; set; } = true;
}

public enum Inheritors
{
	Denied,
	Allowed,
}

[Flags]
public enum AccessModifier
{
	Private = 1,
	Protected = 2,
	Internal = 4,
	Public = 8,
}

/// <summary>
/// The generator's constructor marker: whether derived records may add constructors and which
/// access the generated constructors get.
/// </summary>
[AttributeUsage(AttributeTargets.Class, Inherited = false)]
public sealed class JsonConstructorAttribute : Attribute
{
	public JsonConstructorAttribute(Inheritors Inheritors, AccessModifier Access)
	{
		this.Inheritors = Inheritors;
		this.Access = Access;
	}

	public Inheritors Inheritors { get; }
	public AccessModifier Access { get; }
}

/// <summary>
/// The lookup lists and the create request below declare no members: no caller reads or sends a field of them.
/// </summary>
public record MatterCurrencyJson : JsonRecord;

public record MatterBillingTypeJson : JsonRecord;

public record LeadStatusJson : JsonRecord;

public record LeadSourceJson : JsonRecord;

public record MatterCreateRequestJson : JsonRecord;
