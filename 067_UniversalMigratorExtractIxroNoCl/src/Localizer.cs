/*
 * Supplies friendly display names for output, mapping the DocumentFileAgent type to "Files".
 */
using Framework;
using System;
using System.Collections.Generic;

namespace UniversalMigrator.Extract.IxroNo.Clio
{
    internal class Localizer : OutputLocalizer
    {
        protected override IDictionary<Type, String> CreateFriendlyTypeNames() => new Dictionary<Type, String>
        {
            { typeof(Agents.DocumentFileAgent), $@"Files" },
        };
    }
}
