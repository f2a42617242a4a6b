/*
 * Maps the document-file agent type to the friendly name Document_File, which the output
 * localization base class uses.
 */
using System.Collections.Generic;
using UniversalMigrator.Extract.DocumentLocator.Agents;

namespace UniversalMigrator.Extract.DocumentLocator
{
    internal class Localizer : OutputLocalizer
    {
        protected override IDictionary<System.Type, string> CreateFriendlyTypeNames()
        {
            return new Dictionary<System.Type, string>()
            {
                {typeof(DocumentFileAgent), "Document_File"}
            };
        }
    }
}
