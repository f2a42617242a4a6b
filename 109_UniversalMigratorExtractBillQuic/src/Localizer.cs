/*
 * Gives UserAgent a display name taken from n.userAgent; it is the only type mapped.
 */
using UniversalMigrator.Extract.BillQuick.Agents;

namespace UniversalMigrator.Extract.BillQuick
{
    class Localizer : OutputLocalizer
    {
        protected override IDictionary<Type, string?> CreateFriendlyTypeNames() => new Dictionary<Type, string?>() { { typeof(UserAgent), n.userAgent } };
    }
}
