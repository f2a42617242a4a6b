namespace UniversalMigrator.Connectivity.HelloSign;

/// <summary>
/// A custom field on a signature request. Value is typed as object because its shape depends on
/// Type, so callers must check its runtime type before casting.
/// </summary>
public record SignatureRequestJsonCustomField
	: JsonRecord
{
	/// <summary>
	/// The unique ID for this field.
	/// </summary>
	/// <example>data_0</example>
	public string? Api_Id { get; init; }

	/// <summary>
	/// The type of this custom field. Only text and checkbox field types are currently supported.
	/// </summary>
	/// <example>text</example>
	public string? Type { get; init; }

	/// <summary>
	/// A boolean value denoting if this field is required.
	/// </summary>
	/// <example>false</example>
	public bool? Required { get; init; }

	/// <summary>
	/// If signers are able to edit this value.
	/// </summary>
	/// <example>me_now</example>
	public string? Editor { get; init; }

	/// <summary>
	/// The name of the field.
	/// </summary>
	public string? Name { get; init; }

	/// <summary>
	/// The value of the field.
	/// </summary>
	public object? Value { get; init; }

    /// <summary>
    /// Type goes in the type slot, and Name and Value are shown together as a pair.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
			.Type.Add(Type)
			.Data.AddNameValue(Name, Value);
}
