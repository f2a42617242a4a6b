/*
 * Names what an address belongs to: a client or a matter.
 */
using UniversalMigrator.Common;

namespace UniversalMigrator.Extract.LandeTro.Legacy
{
    internal enum AddressParentType
    {
        /// <summary>
        /// Unknown is first, so it is the enum's default value.
        /// </summary>
        Unknown,
        Client,
        Matter
    }
}
