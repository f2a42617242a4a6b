/*
 * Maps agent types to display names for output; only UserAgent has one, the label Users.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UniversalMigrator.Extract.RalteFen.Agents;

namespace UniversalMigrator.Extract.RalteFen
{
    internal class Localizer
        : OutputLocalizer
    {
        /// <inheritdoc/>
        protected override IDictionary<Type, string> CreateFriendlyTypeNames()
        {
            // A new dictionary is returned on each call.
            return new Dictionary<Type, string>
            {
                { typeof(UserAgent), "Users" }
            };
        }
    }
}
