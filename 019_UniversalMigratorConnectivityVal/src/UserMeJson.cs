using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Valravik;

/// <seealso cref="System.Text.Json.JsonRecord{T}" />
internal record UserMeJson : System.Text.Json.JsonRecord<string>
{

}
