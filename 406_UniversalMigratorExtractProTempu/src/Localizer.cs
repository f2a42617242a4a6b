/*
 * Supplies OutputLocalizer with readable names for six agent types, each labelled with the legacy
 * source it reads.
 */
using System;
using System.Collections.Generic;
using UniversalMigrator;

namespace UniversalMigrator.Extract.ProTempus
{
    internal class Localizer : OutputLocalizer
    {
        /// <summary>
        /// The engine runs twelve agents, but only these six have a friendly name. NoteAgent and
        /// InvoiceAgent, for example, have no entry.
        /// </summary>
        protected override IDictionary<Type, string> CreateFriendlyTypeNames()
            => new Dictionary<Type, string>
            {
                { typeof(Agents.ContactAgent), "Legacy Source 'Contact'" },
                { typeof(Agents.ContactRelatedContactAgent), "Legacy Source 'Contact', Related" },
                { typeof(Agents.MatterAgent), "Legacy Source 'Matter'" },
                { typeof(Agents.MatterParticipatingContactAgent), "Legacy Source 'Matter Participating Contact'" },
                { typeof(Agents.PracticeAreaAgent), "Legacy Source 'Practice Area'" },
                { typeof(Agents.UserAgent), "Legacy Source 'User'" }
            };
    }
}
