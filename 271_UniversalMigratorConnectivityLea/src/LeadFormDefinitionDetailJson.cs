/*
 * Extends the form definition summary with the form's field list, which stays null when the
 * response leaves it out.
 */
using System.Collections.Immutable;
using System.Runtime.CompilerServices;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.LeadDocket;

public record LeadFormDefinitionDetailJson : LeadFormDefinitionSummaryJson
{
	public ImmutableArray<LeadFormDefinitionDetailJsonLeadFormFieldContainer>? LeadFormFields { get; init; }
}
