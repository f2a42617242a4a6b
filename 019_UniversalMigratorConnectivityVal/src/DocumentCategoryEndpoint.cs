/*
 * Document categories use the base directory-entry endpoint, supplying only their path segment
 * through GetName.
 */
using System;
using System.Net.Http;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Valravik;

public class DocumentCategoryEndpoint
    : MiniDirectoryEntryEndpoint<DocumentCategoryJson>
{
    protected override String GetName()
    {
        return "/DocumentCategory/";
    }
}
