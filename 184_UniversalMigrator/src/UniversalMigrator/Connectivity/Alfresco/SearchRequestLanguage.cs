using System.Collections.Immutable;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Alfresco;

/// <summary>
/// The language to be used.
/// </summary>
public enum SearchRequestLanguage
{
    /// <summary>
    /// Zero is the default value, so a request with no language set carries Unknown.
    /// </summary>
    Unknown = 0,

    FullText = 1,
    Cmis = 2,
    Lucene = 3,
}
