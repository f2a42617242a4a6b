using System.Text.Json.Serialization;
using UniversalMigrator.Storage;
using System.Text.Json;
using System.Text.Json.Extensions;

namespace UniversalMigrator.Extract.Docketwise.Legacy;

/// <summary>
/// Represents the JSON data structure for a <see cref="ContactSetting"/> record.
/// </summary>
internal record ContactSettingJson : JsonRecord
{
    #region Properties
    /// <summary>
    /// ZenleVik UID.
    /// </summary>
    public string ZenleVik_Uid { get; init; }

    /// <summary>
    /// InsZoom UID.
    /// </summary>
    public string InsZoom_Uid { get; init; }
    #endregion
}
