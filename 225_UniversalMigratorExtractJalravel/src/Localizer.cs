/*
 * Gives agent types readable output names: UserAgent gets the localized name that
 * Strings.Agents.UserAgentName returns.
 */
#pragma warning disable CS1591

using UniversalMigrator.Extract.Jalravel.Agents;
using System.Collections.Generic;
using System;

namespace UniversalMigrator.Extract.Jalravel
{
    internal class Localizer : OutputLocalizer
    {
        protected override IDictionary<Type, string> CreateFriendlyTypeNames() => new Dictionary<Type, string>
        {
            { typeof(UserAgent), Strings.Agents.UserAgentName() },
        };
    }
}
