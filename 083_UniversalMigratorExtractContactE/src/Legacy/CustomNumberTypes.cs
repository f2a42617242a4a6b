/*
 * Translates a numeric code into a CustomLongType. Codes 0, 1 and 3 through 8 each map to a named
 * type. Any other code, such as 2 or a negative value, becomes Unknown.
 */
using System;
using UniversalMigrator.Data;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.ContactEase.Legacy;

internal static class CustomNumberTypes
{
    public static CustomLongType Parse(long Id)
        => Id switch
        {
            0 => CustomLongType.None,
            1 => CustomLongType.Decimal,
            3 => CustomLongType.Money,
            8 => CustomLongType.Dollars,
            6 => CustomLongType.Date,
            4 => CustomLongType.SocialSecurityNumber,
            5 => CustomLongType.Percent,
            7 => CustomLongType.FederalIdNumber,
            _ => CustomLongType.Unknown,
        };
}
