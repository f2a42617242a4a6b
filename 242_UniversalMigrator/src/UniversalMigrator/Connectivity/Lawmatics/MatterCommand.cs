/*
 * Describes a change to a matter as a command with optional fields, and turns those fields into
 * dynamic content. GetNextContent starts from the base command's ExpandoObject and chains one
 * AddCustom call per field onto it.
 */
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Dynamic;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Lawmatics;

[SuppressMessage("ReSharper", "PropertyCanBeMadeInitOnly.Global")]
[SuppressMessage("ReSharper", "UnusedAutoPropertyAccessor.Global")]
public record MatterCommand : Command
{
	/// <summary>
	/// Inner types such as string? make null a value the command can carry, apart from the Optional
	/// wrapper itself.
	/// </summary>
	public Optional<MatterJsonStatus> Status { get; init; }

	public Optional<string?> Case_Title { get; init; }

	public Optional<string?> Case_Blurb { get; init; }

	public Optional<string?> Practice_Area_Id { get; init; }

	public Optional<string?> Contact_Id { get; init; }

	public Optional<string?> Company_Id { get; init; }

	public Optional<string?> Originating_Attorney_Id { get; init; }

	public Optional<string?> Lead_Attorney_Id { get; init; }

	public Optional<string?> Owned_By_Id { get; init; }

	public Optional<string?> SalesPerson_Id { get; init; }

	public Optional<ImmutableList<string?>> Assigned_Staff_Ids { get; init; }

	public Optional<string?> Sub_Status_Id { get; init; }

	public Optional<ImmutableList<CustomFieldSubCommand>> Custom_Fields { get; init; }

	/// <summary>
	/// Each AddCustom call returns the ExpandoObject, so the calls chain. Fields are added in the
	/// order written here, with the ids first and Status, Case_Title and Case_Blurb after them,
	/// which differs from declaration order.
	/// </summary>
	protected override ExpandoObject GetNextContent()
	{
		return base.GetNextContent()
		           .AddCustom(Practice_Area_Id)
		           .AddCustom(Contact_Id)
		           .AddCustom(Company_Id)
		           .AddCustom(Originating_Attorney_Id)
		           .AddCustom(Lead_Attorney_Id)
		           .AddCustom(Owned_By_Id)
		           .AddCustom(SalesPerson_Id)
		           .AddCustom(Assigned_Staff_Ids)
		           .AddCustom(Sub_Status_Id)
		           .AddCustom(Status)
		           .AddCustom(Case_Title)
		           .AddCustom(Case_Blurb)
		           .AddCustom(Custom_Fields);
	}
}
