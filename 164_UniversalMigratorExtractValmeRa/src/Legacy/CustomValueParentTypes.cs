/*
 * Maps a two-letter parent code to a CustomFieldParentType, ignoring case through
 * ToUpperInvariant, so "ct" gives Contact and any other code gives Unknown.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.ValmeRa.Legacy;

static class CustomValueParentTypes
{
    public static CustomFieldParentType Parse(string Input) => Input.ToUpperInvariant() switch
    {
        "MT" => CustomFieldParentType.Matter,
        "CT" => CustomFieldParentType.Contact,
        "VD" => CustomFieldParentType.Vendor,
        _ => CustomFieldParentType.Unknown,
    };
}
