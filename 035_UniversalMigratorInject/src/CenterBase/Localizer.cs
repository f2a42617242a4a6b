/*
 * Localizer that gives friendly display names for three agent types, each mapped to the class name
 * from the Common agents namespace.
 */
namespace UniversalMigrator.Inject.CenterBase;

using Agents;
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.CenterBase.Agents;

class Localizer : OutputLocalizer
{
    /// <summary>
    /// A new dictionary is built on each call, and nameof yields bare class names with no
    /// namespace.
    /// </summary>
    protected override IDictionary<System.Type, string> CreateFriendlyTypeNames() => new Dictionary<System.Type, string>
    {
        [typeof(ApiClientAuthenticationAgent)] = nameof(Common.CenterBase.Agents.ApiClientAuthenticationAgent),
        [typeof(UserAuthenticationAgent)] = nameof(Common.CenterBase.Agents.UserAuthenticationAgent),
        [typeof(ApiClientInfoAgent)] = nameof(Common.CenterBase.Agents.ApiClientInfoAgent)
    };
}
