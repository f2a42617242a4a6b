/*
 * Base class for Calendly extraction agents that query items with no per-run arguments. It keeps
 * the API client results given at construction, limits concurrent items to the web-request
 * concurrency setting, and offers subclasses helpers to serialize content to JSON and map a
 * custom-field format to a kind string.
 */
using UniversalMigrator.Agents;

namespace UniversalMigrator.Extract.Calendly.Agents;

using UniversalMigrator.Common.Calendly.Agents;
using UniversalMigrator.Connectivity.Calendly;
using UniversalMigrator.Storage;

internal abstract class Agent<TData, TOptions> : QueryExtractorAgent<TData, TOptions, NoAgentArgs> where TOptions : class
{
	/// <summary>
	/// Must be set when the agent is created; only subclasses can read it.
	/// </summary>
	public required ApiClientInfoResults ApiClients { protected get; init; }


	protected override int? Maximum_Concurrent_Items() => AgentConcurrency.WebRequests;

	protected static string Serialize<T>(T Content) => ConfiguredJsonSerializers.Default.Serialize(Content);

	/// <summary>
	/// Text maps to TextArea, while String and Phone_Number map to TextLine; Select and Choices_One
	/// return the CustomFieldPresetPacket table value; null or any other format falls back to
	/// TextLine.
	/// </summary>
	protected static string GetCustomFieldDefinitionPacketKind(EventCategoryJsonCustomFieldDefinitionFormat? Input)
		=> Input switch
		{
			EventCategoryJsonCustomFieldDefinitionFormat.Text => CustomFieldDefinitionPacketKind.TextArea,
			EventCategoryJsonCustomFieldDefinitionFormat.String => CustomFieldDefinitionPacketKind.TextLine,
			EventCategoryJsonCustomFieldDefinitionFormat.Phone_Number => CustomFieldDefinitionPacketKind.TextLine,
			EventCategoryJsonCustomFieldDefinitionFormat.Choices_Many => CustomFieldDefinitionPacketKind.CheckBoxList,
			EventCategoryJsonCustomFieldDefinitionFormat.Select => MigrationDbContextTables.CustomFieldPresetPacket,
			EventCategoryJsonCustomFieldDefinitionFormat.Choices_One => MigrationDbContextTables.CustomFieldPresetPacket,
			_ => CustomFieldDefinitionPacketKind.TextLine,
		};
}
