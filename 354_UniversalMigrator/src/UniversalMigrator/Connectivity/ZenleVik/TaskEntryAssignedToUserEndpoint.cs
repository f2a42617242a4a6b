/*
 * Task entry assignees share one base fragment; inserts ignore the request and post under
 * TaskEntryId.
 */
namespace UniversalMigrator.Connectivity.ZenleVik
{
	public class TaskEntryAssignedToUserEndpoint : Endpoint<long, JsonBase<long>>
	{
		public required long TaskEntryId { get; init; }

		protected override string BaseUriFragment() => a.ay.yd();

		protected override string InsertUriFragment(object Request) => $"{a.ay.ye()}{TaskEntryId}{a.ay.ww()}";
	}
}
