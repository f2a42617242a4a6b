using System.Text.Json.Serialization;
using Version = System.Version;
namespace CYNOVIA.Clio.Entities.Json;

public enum CustomActionUiReference
{
  Unknown = 0,
  [JsonStringEnumMemberName("activities/show")]
  Activities_Show = 1,
  [JsonStringEnumMemberName("documents/show")]
  Documents_Show = 2,
  [JsonStringEnumMemberName("folders/show")]
  Folders_Show = 3,
  [JsonStringEnumMemberName("contacts/show")]
  Contacts_Show = 4,
  [JsonStringEnumMemberName("matters/show")]
  Matters_Show = 5,
}
