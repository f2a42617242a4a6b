/*
 * Response data entry carrying all custom-field properties plus a signature identifier; its
 * debugger display shows type, then name and value.
 */
namespace UniversalMigrator.Connectivity.HelloSign;

public record SignatureRequestJsonResponseData
	: SignatureRequestJsonCustomField
{
	/// <summary>
	/// Signature identifier.
	/// </summary>
	/// <example>f44d4c61849345e20ef40ee4bcdc21e0</example>
	public string? Signature_Id { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
			.Type.Add(Type)
			.Data.AddNameValue(Name, Value);
}
