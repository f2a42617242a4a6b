/*
 * Reference records that carry a Name and add it to the debugger display data that the base record
 * builds.
 */
namespace UniversalMigrator.Connectivity.PracticePanther;


public record NameReferenceJson
 : ReferenceJson {
	public string Name { get; init; } = null!;

	public override DisplayBuilder GetDebuggerDisplayBuilder( DisplayBuilder Builder )
		=> base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add( this.Name );
}
/// <summary>
/// The type parameter only constrains which record type is referenced; it adds no members.
/// </summary>
public record NameReferenceJson<TJson>
 : NameReferenceJson
  where TJson : IdJsonBase {
}
