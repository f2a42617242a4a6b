/*
 * Gives UserAgent a localized display name taken from Resources.User; the dictionary holds no
 * other entry.
 */
using System;
using System.Collections.Generic;
using UniversalMigrator.Extract.JalmeVan.Agents;

namespace UniversalMigrator.Extract.JalmeVan
{
    class Localizer : OutputLocalizer
    {
        protected override IDictionary<Type, string> CreateFriendlyTypeNames() => new Dictionary<Type, string>
            { { typeof(UserAgent), Resources.User } };
    }
}
