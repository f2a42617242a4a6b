/*
 * Maps stored emailer codes to EmailerType: 0 From, 1 To, 2 Cc, 3 Bcc; any other value, such as 7,
 * gives Unknown.
 */
using System;

namespace UniversalMigrator.Extract.PartnerForWindows.Legacy
{
    internal static class EmailerTypes
    {
        public static EmailerType Parse(long Type) => Type switch
        {
            0 => EmailerType.From,
            1 => EmailerType.To,
            2 => EmailerType.Cc,
            3 => EmailerType.Bcc,
            _ => EmailerType.Unknown
        };
    }
}
