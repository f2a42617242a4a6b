/*
 * Lists the document contents under one parent, chosen by ParentType and ParentId when
 * ApiClient.DocumentContent builds the endpoint, from the node REST path; keys are strings.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.Bill4Time;

public class DocumentContentEndpoint
    : Endpoint<string, DocumentContentJson>
{
    public required string ParentId { get; init; }
    public required DocumentContentJsonType ParentType { get; init; }

    protected override Uri ListFragment()
    {
        // Several types share a segment, such as Matter and Project both mapping to project; any
        // other value throws when the URI is built, which happens whenever a query or page is
        // requested.
        var DocType = ParentType switch
        {
            DocumentContentJsonType.Firm => "firm",
            DocumentContentJsonType.Client => "client",
            DocumentContentJsonType.Project => "project",
            DocumentContentJsonType.Folder => "folder",
            // The document agent walks the tree from its root, a client's and a matter's documents.
            DocumentContentJsonType.RootFolder => "firm",
            DocumentContentJsonType.Comment => "client",
            DocumentContentJsonType.Matter => "project",

            _ => throw new NotImplementedException(),
        };

        var Fragment = $"all/documentcontents/{DocType}/{ParentId}";
        var Result = NodeUri(Fragment);

        return Result;
    }
}
