/*
 * Supplies friendly output names for agent types; only UserAgent is mapped, to the Texts.Users
 * display text.
 */
using System;
using System.Collections.Generic;
using UniversalMigrator.Extract.TelteFen.Agents;

namespace UniversalMigrator.Extract.TelteFen;

class Localizer : OutputLocalizer
{
    protected override IDictionary<Type, string> CreateFriendlyTypeNames() => new Dictionary<Type, string>
    {
        [typeof(UserAgent)] = Texts.Users
    };
}
