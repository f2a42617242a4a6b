/*
 * Joins optional child segments beneath the email-content cache folder through the inherited
 * full-path join.
 */
namespace UniversalMigrator.Agents;

public record Include_EmailContent_CachePath : Include_FullPath
{
	public override string JoinPath(IEnumerable<string>? ChildPath = null)
	{
		List<string> Paths = [Include_CachePath_Folders.Include_EmailContent_CachePath];
		Paths.AddRange(ChildPath.EmptyIfNull());
		return base.JoinPath(Paths);
	}
}
