/*
 * Stage record that uses Stage_Id as its IHasId<long> key rather than a separate Id.
 */
namespace UniversalMigrator.Connectivity.Keap;


public record StageJson : DisplayRecord, IHasId<long>
{
	public long Stage_Id { get; init; }
	public string Stage_Name { get; init; }
	public long Stage_Count { get; init; }
	public long Stage_Order { get; init; }
	public bool End_Stage { get; init; }
	public bool Is_Default { get; init; }

	/// <summary>
	/// Explicit, so Id is visible only through an IHasId&lt;long&gt; reference.
	/// </summary>
	long IHasId<long>.Id => Stage_Id;

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Id.Add(Stage_Id).Data.Add(Stage_Name).Status.IsDefault(Is_Default);
}
