/*
 * Gives the output localizer one friendly type name, labelling UserAgent output with the localized
 * individual name from PracticeEvolve.
 */
using System;
using System.Collections.Generic;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.PracticeEvolve.Agents;

namespace UniversalMigrator.Extract.PracticeEvolve
{
    class Localizer : OutputLocalizer
    {
        protected override IDictionary<Type, string> CreateFriendlyTypeNames() => new Dictionary<Type, string>
        {
            { typeof(UserAgent), PracticeEvolve.LocalizedFriendlyTypeNameIndividual }
        };
    }
}
