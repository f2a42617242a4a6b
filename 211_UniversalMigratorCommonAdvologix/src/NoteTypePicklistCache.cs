/*
 * Picklist cache for note type values, built from the Note table and its type display-name column,
 * with no named items of its own.
 */
using UniversalMigrator.Connectivity.Advologix.Api;
using UniversalMigrator.Connectivity.SalesForceBase;

namespace UniversalMigrator.Common.Advologix.Agents
{
    public class NoteTypePicklistCache
        : PicklistItemApiCache
    {
        #region Constants

        #endregion

        #region Constructors

        public NoteTypePicklistCache()
            : base(ApiTableNameSmartColumn.Note,
                   ApiLookupItemSmartColumn.Note_Type_DisplayName)
        {
        }

        #endregion
    }
}
