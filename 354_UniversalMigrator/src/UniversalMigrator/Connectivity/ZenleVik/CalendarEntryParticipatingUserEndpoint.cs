/*
 * Calendar entry participants share the calendar entry base fragment, but inserts go to a path
 * built around CalendarEntryId.
 */
namespace UniversalMigrator.Connectivity.ZenleVik
{
	public class CalendarEntryParticipatingUserEndpoint : Endpoint<long, JsonBase<long>>
	{
		public required long CalendarEntryId { get; init; }

		protected override string BaseUriFragment() => a.ay.wu();

		/// <summary>
		/// Request is ignored; the path depends only on the required CalendarEntryId.
		/// </summary>
		protected override string InsertUriFragment(object Request) =>
			$"{a.ay.wv()}{CalendarEntryId}{a.ay.ww()}";
	}
}
