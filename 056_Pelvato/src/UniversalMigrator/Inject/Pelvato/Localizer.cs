/*
 * Hands the base output localizer a new, empty type-to-friendly-name map on each call.
 */
using System;
using System.Collections.Generic;

namespace UniversalMigrator.Inject.Pelvato;

class Localizer : OutputLocalizer
{
    protected override IDictionary<Type, string> CreateFriendlyTypeNames()
    {
        return new Dictionary<Type, string>();
    }
}
