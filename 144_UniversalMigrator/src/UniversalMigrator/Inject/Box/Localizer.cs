/*
 * Gives readable task names to the two Box tenant agent types, for the OutputLocalizer base to
 * request through CreateFriendlyTypeNames.
 */
using UniversalMigrator.Common.Box.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Inject.Box.Agents;
using System;
using System.Collections.Generic;

namespace UniversalMigrator.Inject.Box;

internal class Localizer : OutputLocalizer
{
    /// <inheritdoc/>
    protected override IDictionary<Type, string> CreateFriendlyTypeNames()
        => new Dictionary<Type, string>
        {
            { typeof(ApiClientAuthenticationAgent), "Provide tenant authentication" },
            { typeof(ApiClientInfoAgent), "Get tenant information" },
        };
}
