/*
 * Supplies display names for four agent types through the base localizer's overridden type-name
 * factory.
 */
using UniversalMigrator.Common.IManageWork.Agents;
using UniversalMigrator.Extract.IManageWork.Agents;

namespace UniversalMigrator.Extract.IManageWork
{
    internal class Localizer : OutputLocalizer
    {
        /// <summary>
        /// Dictionary keys are agent types, so each listed agent has exactly one name.
        /// </summary>
        protected override IDictionary<Type, string> CreateFriendlyTypeNames() => new Dictionary<Type, string>
        {
            [typeof(ApiClientAuthenticationAgent)] = "API Client Credentials",
            [typeof(SessionTokenAuthenticationAgent)] = "Trusted Authentication",
            [typeof(ApiClientInfoAgent)] = "API client",
            [typeof(UserAgent)] = "Users",
        };
    }
}
