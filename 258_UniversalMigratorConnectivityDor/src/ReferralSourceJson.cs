/*
 * Record for a referral source with title, description and timestamps, whose IHasId identifier is
 * ReferralSourceId.
 */
namespace UniversalMigrator.Connectivity.Dordelio;

public record ReferralSourceJson : JsonBase, IHasId<string>
{
	public string ReferralSourceId { get; init; }
	string IHasId<string>.Id => ReferralSourceId;
	public string Title { get; init; }
	public string Description { get; init; }
	public DateTimeOffset DateCreated { get; init; }
	public DateTimeOffset DateModified { get; init; }

	/// <summary>
	/// Appends Title after the base display data; Description is not shown.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(Title);
	}
}
