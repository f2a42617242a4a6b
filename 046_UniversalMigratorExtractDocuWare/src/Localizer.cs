/*
 * Gives the output localizer display names for three agent types, each text taken from the shared
 * routine translations instance.
 */
using System;
using System.Collections.Generic;
using UniversalMigrator.Common.DocuWare.Agents;
using UniversalMigrator.Extract.DocuWare.Agents;

namespace UniversalMigrator.Extract.DocuWare;

internal class Localizer : OutputLocalizer
{
    /// <summary>
    /// A new dictionary is built on every call, and agent types not listed here get no entry.
    /// </summary>
    protected override IDictionary<Type, string> CreateFriendlyTypeNames()
    {
        return new Dictionary<Type, string>
        {
            { typeof(ApiClientAuthenticationAgent), Routines.RoutineTranslationsInstance.API_CLIENT_AUTHENTICATION },
            { typeof(ApiClientInfoAgent), Routines.RoutineTranslationsInstance.API_CLIENT_INFO },
            { typeof(UserAgent), Routines.RoutineTranslationsInstance.USER },
        };
    }
}
