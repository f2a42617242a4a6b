/*
 * Points the keyed endpoint at projects: items come from the "Project" node, pages from
 * "PagedProjects".
 */
using System;
namespace UniversalMigrator.Connectivity.TimeSolv;

public class ProjectEndpoint : Endpoint<long, ProjectJson>
{
    protected override String ItemResponseNode() =>
        "Project";

    protected override String PageResponseNode() =>
        "Paged" + ItemResponseNode() + "s";
}
