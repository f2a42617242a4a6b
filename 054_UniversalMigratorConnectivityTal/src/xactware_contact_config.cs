/*
 * Describes an organization's contact configuration: its org id plus optional arrays of person
 * types and tabs, where each person type carries a name and a deprecated flag.
 */
using System.Collections.Immutable;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Tallerel;
/// <summary>
/// Reads the list of contact record configurations
/// </summary>
/// <seealso cref="ContactConfigEndpoint"/>
public record ContactConfigJson : JsonBase
{
	#region Properties

	public long OrgId { get; init; }

	#region PersonTypes

	public ImmutableArray<ContactConfigJsonPersonType>? PersonTypes { get; init; }

	#endregion
	#region Tabs

	public ImmutableArray<ContactConfigJsonTab>? Tabs { get; init; }

	#endregion

	#endregion
}

public record ContactConfigJsonPersonType : JsonBase<long>
{
	#region Properties

	public string? Name { get; init; }

	public bool IsDeprecated { get; init; }

	#endregion

	#region Functions

	/// <summary>
	/// Adds the name to the debugger display, and shows a deprecated person type with archived
	/// status.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name).Status.IsArchived(IsDeprecated);

	#endregion
}
