/*
 * Holds a named relationship linking a contact to a matter, with notes; its debugger display adds
 * the name and then the notes.
 */
namespace UniversalMigrator.Connectivity.PracticePanther;

public record RelationshipJson : IdJsonBase
{
	public ContactReferenceJson Contact_Ref { get; init; }
	public MatterReferenceJson Matter_Ref { get; init; }
	public string Name { get; init; }
	public string Notes { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name).Data.Add(Notes);
}
