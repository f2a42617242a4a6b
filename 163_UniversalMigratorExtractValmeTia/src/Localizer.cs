/*
 * Gives output display names to agent types; only PersonAgent gets one, shown as "Individual
 * Contacts".
 */
using System;
using System.Collections.Generic;
using UniversalMigrator.Extract.ValmeTia.Agents;

namespace UniversalMigrator.Extract.ValmeTia
{
    internal class Localizer : OutputLocalizer
    {
        protected override IDictionary<Type, string> CreateFriendlyTypeNames()
        {
            return new Dictionary<Type, string>
            {
                { typeof(PersonAgent), "Individual Contacts" },
            };
        }
    }
}
