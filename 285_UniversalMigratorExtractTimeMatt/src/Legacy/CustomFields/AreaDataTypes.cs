/*
 * Maps a nullable numeric area type code to an AreaDataType member; codes 4, 7, 8, any other value
 * and null all yield Unknown.
 */
using static UniversalMigrator.Extract.TimeMatters.Legacy.CustomFields.AreaDataType;

namespace UniversalMigrator.Extract.TimeMatters.Legacy.CustomFields;

static class AreaDataTypes
{
    public static AreaDataType? Parse(long? Value) =>
        Value switch
        {
            0 => LocalAddress,
            1 => Custom6,
            2 => Custom8,
            3 => InternationalAddress,

            5 => Memo,
            6 => List,
            9 => Hidden,

            _ => Unknown,
        };
}
