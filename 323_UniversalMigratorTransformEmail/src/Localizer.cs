/*
 * Supplies the output localizer's friendly-name table, mapping the
 * DocumentFiles_ConvertTo_Communications type to the
 * Locale_Translate_Path_DocumentFiles_ConvertTo_Communications text.
 */
using System;
using System.Collections.Generic;

namespace UniversalMigrator.Transform.Email;

internal partial class Localizer : OutputLocalizer
{
    protected override IDictionary<Type, string> CreateFriendlyTypeNames()
    {
        return new Dictionary<Type, string>
        {
            { typeof(DocumentFiles_ConvertTo_Communications), Locale_Translate_Path_DocumentFiles_ConvertTo_Communications }
        };
    }
}
