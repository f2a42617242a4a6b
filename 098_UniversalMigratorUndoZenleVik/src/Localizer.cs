/*
 * Supplies the output localizer for the undo run, returning an empty map of friendly type names.
 */
using System;
using System.Collections.Generic;
using UniversalMigrator.Storage;
using UniversalMigrator.Common.ZenleVik.Results;
using UniversalMigrator.Common.ZenleVik;
using UniversalMigrator.Configuration.ZenleVik;
using UniversalMigrator.Agents;

namespace UniversalMigrator.Undo.ZenleVik
{
    internal class Localizer : OutputLocalizer
    {
        protected override IDictionary<Type, string> CreateFriendlyTypeNames()
        {
            return new Dictionary<Type, string>
            {
            };
        }
    }
}
