/*
 * Holds a contact request for the ZenleVik connector. GetNextContent starts from the base class's
 * content and chains one McAdd call per property, each labelled with its own nameof name. The text
 * fields are Optional values, while Address and People_Group are nullable nested commands that may
 * reach McAdd as null.
 */
using System.Collections.Immutable;
using System.Dynamic;
using System.Text.Json;


namespace UniversalMigrator.Connectivity.ZenleVik;


public record ContactCommand : Command
{
	public Optional<string> Email { get; init; } = new();

	public Optional<string> Website { get; init; } = new();

	public Optional<string> Fax_Phone_Number { get; init; } = new();

	public Optional<string> Notes { get; init; } = new();

	public AddressCommand? Address { get; init; }

	public IdCommand? People_Group { get; init; }

	public ImmutableList<CustomFieldValueCommand> Custom_Field_Values { get; init; }

	protected override ExpandoObject GetNextContent() =>
		base.GetNextContent().
			McAdd(Email, nameof(Email)).
			McAdd(Website, nameof(Website)).
			McAdd(Fax_Phone_Number, nameof(Fax_Phone_Number)).
			McAdd(Notes, nameof(Notes)).
			McAdd(Address, nameof(Address)).
			McAdd(People_Group, nameof(People_Group)).
			McAdd(Custom_Field_Values, nameof(Custom_Field_Values));

	/// <summary>
	/// Starting with an empty collection means Custom_Field_Values is not null unless an
	/// initializer sets it.
	/// </summary>
	public ContactCommand() => Custom_Field_Values = [];
}
