/*
 * Points the keyed endpoint at project assignments: items come from "ProjectAssignment", pages
 * from "PagedProjectAssignments".
 */
using System;
namespace UniversalMigrator.Connectivity.TimeSolv;

public class ProjectAssignmentEndpoint : Endpoint<long, ProjectAssignmentJson>
{
    protected override String ItemResponseNode() =>
        "ProjectAssignment";

    protected override String PageResponseNode() =>
        "Paged" + ItemResponseNode() + "s";
}
