/*
 * Binds ProjectParticipatingUserJson items to the user assignments path for reads and listing.
 */
namespace UniversalMigrator.Connectivity.Harvest;

public class ProjectParticipatingUserEndpoint: JsonEndpoint<ProjectParticipatingUserJson>
{
 protected override string GetFragment() => Constants.UserAssignmentsPath;
}
