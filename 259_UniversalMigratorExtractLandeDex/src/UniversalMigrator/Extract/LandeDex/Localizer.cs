/*
 * Gives the LandeDex extractor's output its display names. Its one factory maps each listed agent
 * type to the text shown for it, so an agent the engine runs but that is absent from the table,
 * such as NoteAgent or DocumentFileAgent, gets no entry here.
 */
using System;
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.LandeDex.Agents;
using UniversalMigrator.Extract.LandeDex.Agents;

namespace UniversalMigrator.Extract.LandeDex;

/// <summary>
/// The keys are set through the indexer initializer, so listing one agent type twice keeps the
/// later name instead of throwing; the two client entries differ only in the case of "client".
/// </summary>
internal class Localizer : OutputLocalizer
{
	/// <summary>
	/// Display names of the sign-in agents and of the agents named after the service's tables
	/// rather than after what they extract.
	/// </summary>
	protected override IDictionary<Type, string> CreateFriendlyTypeNames() => new Dictionary<Type, string>
	{
		[typeof(ApiClientAuthenticationAgent)] = "API Client",
		[typeof(AccessTokenAuthenticationAgent)] = "Access Token",
		[typeof(ApiClientInfoAgent)] = "API client",
		[typeof(StaticDataAgent)] = "Contact Custom Field Definitions (Built-In)",
		[typeof(ResourceAgent)] = "Users",
		[typeof(ClientTypeAgent)] = "Contact Categories",
		[typeof(ClientCustomFieldDefinitionAgent)] = "Contact Custom Field Definitions",
		[typeof(ClientAgent)] = "Contacts",
		[typeof(ClientEmailAddressAgent)] = "Contact Email Addresses",
		[typeof(BinderCategoryAgent)] = "Matter Categories",
		[typeof(BinderTypeAgent)] = "Practice Areas",
		[typeof(BinderAgent)] = "Matters",
		[typeof(DocumentFolderAgent)] = "Document Folders",
		[typeof(TestCodeAgent)] = "Test Codes",
	};
}
