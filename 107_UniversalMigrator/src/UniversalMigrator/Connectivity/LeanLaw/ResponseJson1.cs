/*
 * A reply that may carry any of several arrays, each bound to a JSON name that differs from the
 * property name, such as Clients for ContactSummaries and Accounts for Users. GetAllValues passes
 * every array to ResponseJson.GetValues, so the endpoints can share this record and each takes
 * only its own item type.
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.LeanLaw
{
	public record ResponseJson1 : ResponseJson
	{

		[JsonPropertyName("Clients")]
		public ImmutableArray<ContactSummaryJson>? ContactSummaries { get; init; }
		[JsonPropertyName("Expenses")]
		public ImmutableArray<ExpenseActivityJson>? ExpenseActivities { get; init; }
		[JsonPropertyName("Charges")]
		public ImmutableArray<FeeActivityJson>? FeeActivities { get; init; }
		[JsonPropertyName("Invoices")]
		public ImmutableArray<InvoiceJson>? Invoices { get; init; }
		[JsonPropertyName("MatterTags")]
		public ImmutableArray<PracticeAreaJson>? PracticeAreas { get; init; }
		[JsonPropertyName("Tasks")]
		public ImmutableArray<TextSnippetJson>? TextSnippets { get; init; }
		[JsonPropertyName("Entries")]
		public ImmutableArray<TimeActivityJson>? TimeActivities { get; init; }
		[JsonPropertyName("Accounts")]
		public ImmutableArray<UserJson>? Users { get; init; }

		/// <summary>
		/// Properties absent from the reply stay null and add nothing, so a reply holding only
		/// Entries gives an empty result when asked for users.
		/// </summary>
		protected override Object[] GetAllValues()
			=> [
				ContactSummaries,
				ExpenseActivities,
				FeeActivities,
				Invoices,
				PracticeAreas,
				TextSnippets,
				TimeActivities,
				Users
			];

	}

}
