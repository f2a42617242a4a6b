/*
 * Output localizer whose friendly-name table maps the document-file agent type to a display
 * string.
 */
using System.Collections.Generic;
using UniversalMigrator.Extract.IxroNo.NetDocuments.Agents;

namespace UniversalMigrator.Extract.IxroNo.NetDocuments
{

    internal class Localizer : OutputLocalizer
    {

        /// <summary>
        /// The dictionary is built anew on each call, holding one entry.
        /// </summary>
        protected override System.Collections.Generic.IDictionary<System.Type, string> CreateFriendlyTypeNames() => new System.Collections.Generic.Dictionary<System.Type, string>
        {
            [typeof(DocumentFileAgent)] = a.z.ic()
        };
    }
}
