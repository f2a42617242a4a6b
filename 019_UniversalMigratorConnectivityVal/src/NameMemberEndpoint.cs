/*
 * Base for endpoints under one name: customized NameMemberJson results get this endpoint's NameId
 * copied in.
 */
namespace UniversalMigrator.Connectivity.Valravik;

public class NameMemberEndpoint<TGet,TList>
	: Endpoint<TGet,TList>
{
	public required string NameId { get; init; }

	protected override T Customize<T>(T Input)
	{
		Input=base.Customize(Input);
		if (Input is NameMemberJson Member) Input=(T)(object)(Member with { NameId=NameId });
		return Input;
	}
}
