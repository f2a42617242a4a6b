/*
 * Immutable phone record whose type and its number with extension are added to the debugger
 * display.
 */
namespace UniversalMigrator.Connectivity.Galnonix;

/// <summary>
/// Represents a phone. 
/// </summary>
public record PhoneJson : JsonBase
{
	public string Description
	{
		get;
		init;
	} = "";

	public string PhoneType
	{
		get;
		init;
	} = "";

	public string Value
	{
		get;
		init;
	} = "";

	public string ValueExt
	{
		get;
		init;
	} = "";

	/// <summary>
	/// Passes number and extension together as one collection to the data part.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
		.Type.Add(PhoneType)
		.Data.Add([Value, ValueExt]);
}
