using System.Text.Json;
namespace UniversalMigrator.Connectivity.CloudLex;
/// <summary>
/// Reference to a CloudLex Region.
/// </summary>
public record ConfigurationJsonRegion
	: JsonRecord<long>
{
	/// <summary>
	/// Country ID.
	/// </summary>
	public long Country_Id { get; init; }
	
	/// <summary>
	/// Name of the Region.
	/// </summary>
	public string Name { get; init; }
	
	/// <summary>
	/// Value of the Region.
	/// </summary>
	public string Value { get; init; }

	/// <summary>
	/// Shows the Id inherited from JsonRecord&lt;long&gt; and the Name; Country_Id and Value are
	/// left out of the debugger text.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder).Id.Add(Id).Data.Add(Name);
}
