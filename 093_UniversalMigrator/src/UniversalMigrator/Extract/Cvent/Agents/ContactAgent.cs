/*
 * Feeds attendee records from the attendee API cache into the Cvent agent pipeline, where each one
 * reaches the conversion override only after the base class finds a default client and user.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Cvent;
using UniversalMigrator.Storage;

#nullable enable

namespace UniversalMigrator.Extract.Cvent.Agents
{
	class ContactAgent : Agent<AttendeeJson, Include_Any>
	{
		/// <summary>
		/// Init-only switches set by whoever builds the agent; with protected getters, only this
		/// class and its subclasses can read them.
		/// </summary>
		public required Include_Contact Include_Contact { protected get; init; }
		public required Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }
		public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }
		public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }
		public required Include_ContactWebAddress Include_ContactWebAddress { protected get; init; }
		public required Include_ContactSocialAddress Include_ContactSocialAddress { protected get; init; }
		public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { protected get; init; }
		public required Include_DocumentFile Include_DocumentFile { protected get; init; }
		public required Include_DocumentFileVersion_Latest Include_DocumentFileVersion_Latest { protected get; init; }
		public required Include_DocumentContent_CachePath Include_DocumentContent_CachePath { protected get; init; }

		/// <summary>
		/// Source of the items; GetItemsAsync returns it as-is as the agent's input sequence.
		/// </summary>
		public required AttendeeApiCache Cache { protected get; init; }

		/// <summary>
		/// Receives each attendee as Group, together with the context the base class built from the
		/// default client and user.
		/// </summary>
		protected override async IAsyncEnumerable<object> ConvertItemAsync(AttendeeJson Group, QueryExtractorInputContext InputContext, AgentContext Context)
		{
			yield break;
		}

		protected override IAsyncEnumerable<AttendeeJson> GetItemsAsync(CancellationToken Token) => Cache;
	}
}
