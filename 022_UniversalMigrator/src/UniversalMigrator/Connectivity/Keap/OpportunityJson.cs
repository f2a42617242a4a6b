/*
 * Opportunity record holding title and note text, custom field values, and IdReference links to
 * its stage, contact and user.
 */
namespace UniversalMigrator.Connectivity.Keap;

using System.Collections.Immutable;

public record OpportunityJson : JsonBase
{
	public string Opportunity_Title { get; init; }
	public string Opportunity_Notes { get; init; }
	public string Next_Action_Notes { get; init; }

	/// <summary>
	/// The nullable wrapper lets a missing list stay distinct from an empty ImmutableArray.
	/// </summary>
	public ImmutableArray<CustomFieldValueJson>? Custom_Fields { get; init; }

	public IdReference<StageJson>? Stage { get; init; }
	public IdReference<ContactJson>? Contact { get; init; }
	public IdReference<UserJson>? User { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Opportunity_Title);
}
