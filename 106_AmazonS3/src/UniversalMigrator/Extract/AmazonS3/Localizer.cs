/*
 * Maps two agent types, ApiClientAuthenticationAgent and ApiClientInfoAgent, to the label texts
 * used as their display names.
 */
using System;
using System.Collections.Generic;

namespace UniversalMigrator.Extract.AmazonS3
{
    /// <summary>
    /// Localization.
    /// </summary>
    internal partial class Localizer : OutputLocalizer
    {
        /// <summary>
        /// Creates friendly type names.
        /// </summary>
        /// <returns>The friendly type names.</returns>
        protected override IDictionary<Type, string> CreateFriendlyTypeNames()
        {
            // Each call builds a new dictionary, and only these two agent types get an entry.
            return new Dictionary<Type, string>()
            {
                { typeof(UniversalMigrator.Extract.AmazonS3.Agents.ApiClientAuthenticationAgent), CurrentApiClientAuthentication_LabelText },
                { typeof(UniversalMigrator.Common.AmazonS3.Agents.ApiClientInfoAgent), CurrentApiClientInfo_LabelText },
            };
        }
    }
}
