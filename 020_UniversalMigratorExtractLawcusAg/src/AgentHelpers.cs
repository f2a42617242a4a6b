using System.Text.Json;
using UniversalMigrator.Connectivity.Lawcus;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Lawcus.Agents;

/// <summary>
/// Builds ids for lookup data keyed by the name of its JSON type; changing a type name changes every
/// id built from it.
/// </summary>
internal static class AgentHelpers
{
	public static string Serialize<T>(T Content)
		=> StaticJsonSerializer<ApiClientSerializer>.Instance.Serialize(Content);

	public static string GetPracticeAreaId(long? Id)
		=> Frame.PrefixId(nameof(PracticeAreaJson), Id);

	public static string GetWorkflowId(long? Id)
		=> Frame.PrefixId(nameof(WorkflowJson), Id);

	public static string GetWorkflowStageId(long? Id)
		=> Frame.PrefixId(nameof(UserDataJsonWorkflowStage), Id);

	/// <summary>
	/// Static and dynamic custom fields carry different names in their ids, so fields with the same
	/// name and parent type stay distinct.
	/// </summary>
	public static string GetStaticCustomFieldId(string Name, string ParentType)
		=> Frame.AggregateId(ParentType, nameof(CustomFieldValueJson), Name);

	public static string GetDynamicCustomFieldId(string Name, string ParentType)
		=> Frame.AggregateId(ParentType, nameof(CustomFieldDefinitionJson), Name);

	public static string GetContactSourceId(long? Id)
		=> Frame.PrefixId(nameof(ContactSourceJson), Id);

	public static string GetTagId(long? Id)
		=> Frame.PrefixId(nameof(TagJson), Id);
}
