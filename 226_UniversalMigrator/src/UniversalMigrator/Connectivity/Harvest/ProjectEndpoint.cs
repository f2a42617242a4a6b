/*
 * Binds ProjectJson items to the projects path for reads and listing.
 */
namespace UniversalMigrator.Connectivity.Harvest;

public class ProjectEndpoint: JsonEndpoint<ProjectJson>
{
 protected override string GetFragment() => Constants.ProjectsPath;
}
