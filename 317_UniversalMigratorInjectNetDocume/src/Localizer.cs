/*
 * Supplies the friendly display names the output localizer shows for agent types, mapping each
 * listed agent type to a name member of this partial class.
 */
using UniversalMigrator.Common.NetDocuments.Agents;
using UniversalMigrator.Inject.NetDocuments.Agents;

namespace UniversalMigrator.Inject.NetDocuments;

internal partial class Localizer : OutputLocalizer
{
   /// <summary>
   /// Keys come from TypeOf&lt;T&gt;.Raw, so a lookup needs the exact agent type. Each call builds
   /// a new dictionary, and a type not listed here has no entry in it.
   /// </summary>
   protected override IDictionary<Type, string> CreateFriendlyTypeNames() =>
      new Dictionary<Type, string>()
      {
         [TypeOf<ApiClientAuthenticationAgent>.Raw] = ApiClientAuthenticationAgentName,
         [TypeOf<BrowserAuthenticationAgent>.Raw] = BrowserAuthenticationAgentName,
         [TypeOf<UserAuthenticationAgent>.Raw] = UserAuthenticationAgentName,
         [TypeOf<CabinetResolverAgent>.Raw] = CabinetResolverAgentName,
         [TypeOf<ApiClientInfoAgent>.Raw] = ApiClientInfoAgentName,
         [TypeOf<CustomFieldDefinitionAgent>.Raw] = CustomFieldDefinitionAgentName,
         [TypeOf<CustomFieldDefinitionPicklistAgent>.Raw] = CustomFieldDefinitionPicklistAgentName,
         [TypeOf<DocumentCategory1Agent>.Raw] = DocumentCategory1AgentName,
         [TypeOf<DocumentCategory2Agent>.Raw] = DocumentCategory2AgentName,
         [TypeOf<UserAgent_Active>.Raw] = UserAgent_Active_Name,
         [TypeOf<UserAgent_Archived>.Raw] = UserAgent_Archived_Name,
         [TypeOf<ContactAgent>.Raw] = ContactAgentName,
         [TypeOf<MatterAgent>.Raw] = MatterAgentName,
         [TypeOf<DocumentFolderAgent>.Raw] = DocumentFolderAgentName,
         [TypeOf<DocumentFileAgent>.Raw] = DocumentFileAgentName,
      };
}
