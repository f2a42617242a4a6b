using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.NetDocuments;

// https://support.netdocuments.com/hc/en-us/articles/115001425653
// When BypassForceFiling = true, if you choose enforce profile declaration in cabinet setup, any forced filing documents cannot be filed by api.

public record DocumentAddRequest : DisplayRecord
{
    /// <summary>
    /// Null leaves the choice to ToQueryStringValue, which sends the Normal value of 250.
    /// </summary>
    public IndexPriority? IndexPriority { get; init; }

    public Boolean? BypassForceFiling { get; init; }

    public String ParentEnvId { get; init; } = String.Empty;       // MemberJson.FolderID

    public String File_Extension { get; init; } = String.Empty;    // MemberJson.Extension
    public String File_Name { get; init; } = String.Empty;         // MemberJson.FileName            // 256 char max

    /// <summary>
    /// Keyed by attribute definition id; an empty dictionary sends no profile values.
    /// </summary>
    public ImmutableDictionary< Int64, String > ProfileAttributes { get; init; } = ImmutableDictionary< Int64, String >.Empty; // attrdefid -> value
    /// <summary>
    /// Allows filing with only some attributes set; per the existing note, missing required
    /// attributes cause the file to be skipped.
    /// </summary>
    public Boolean ProfileAttributes_AllowPartial { get; init; } = true;                // default true missing attributes required attr will SKIP the file

    public Int64? Version { get; init; }

    public String Version_Name { get; init; } = String.Empty;
    public String Version_Description { get; init; } = String.Empty;

    /// <summary>
    /// Blank name or extension parts are dropped before joining, so "report" with no extension
    /// shows as "report", not "report.".
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder( DisplayBuilder Builder ) => base.GetDebuggerDisplayBuilder( Builder )
        .Data.Add( new[] { this.File_Name, this.File_Extension }.WhereIsNotBlank().JoinDot() );
}
