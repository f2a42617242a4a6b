using UniversalMigrator.Common;
using UniversalMigrator.Common.DatabaseCodematerial;
using UniversalMigrator.Legacy.Contracts.Entities;
using UniversalMigrator.Legacy.Contracts.Services;

namespace UniversalMigrator.Extract.LandeTro.Legacy
{
    /// <summary>
    /// Says whether an address belongs to a client or a matter.
    /// </summary>
    internal enum AddressParentType
    {
        Unknown,
        Client,
        Matter
    }
}
