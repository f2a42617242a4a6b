/*
 * Undoes a user's role on a matter. No record is deleted; instead the matter is updated to clear
 * the one attorney or staff field that matches the participant's role. The plan is limited to user
 * participants and grouped by parent.
 */
using System.Linq.Expressions;
using System.Text.Json;
using CYNOVIA.Clio.Caching;
using CYNOVIA.Clio.Http.Data;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Undo.Clio.Agents;

internal class MatterParticipatingUserAgent : Agent<MatterParticipatingEntityPacket, long, Include_MatterParticipatingUser>
{
	protected override IQueryable<Frame<MatterParticipatingEntityPacket>> ActionPlanBuilder_ApplyFilter(
		IQueryable<Frame<MatterParticipatingEntityPacket>> DbSet)
		=> base.ActionPlanBuilder_ApplyFilter(DbSet)
			.Where((x) => x.Final.Participant.Type == MigrationDbContextTables.UserPacket);

	/// <summary>
	/// Supplies a single grouping key, the frame's parent, to the action plan builder.
	/// </summary>
	protected override IEnumerable<Expression<Func<Frame<MatterParticipatingEntityPacket>, object>>> ActionPlanBuilder_GroupBy()
	{
		yield return ActionPlanBuilderGrouping.GroupByParent<MatterParticipatingEntityPacket>();
	}

	/// <summary>
	/// Id goes to the matter update call, so it identifies a matter, not a relationship record.
	/// </summary>
	protected override async Task DeleteItemAsync(Frame<MatterParticipatingEntityPacket> Input, ConcurrentInjectorAgent9Context Context,
		CachedApiClient ApiClient, long Id)
	{
		// Wraps null in an Optional so that the selected request field carries an explicit null
		// value.
		var Cleared = new Optional<long?>(null);

		MatterRequest
			Request;
		// The role decides which single field gets cleared. ResponsibleAttorney maps to
		// Responsible_Attorney_Id, OriginatingAttorney maps to Originating_Attorney_Id, and
		// Paralegal maps to Responsible_Staff_Id.
		if (Input.Final.Participant.Role == CustomFieldDefinitionPacketNames.ResponsibleAttorney)
		{
			Request = new MatterRequest()
			{
				Responsible_Attorney_Id = Cleared,
			};
		}
		else if (Input.Final.Participant.Role == CustomFieldDefinitionPacketNames.OriginatingAttorney)
		{
			Request = new MatterRequest()
			{
				Originating_Attorney_Id = Cleared,
			};
		}
		else if (Input.Final.Participant.Role == CustomFieldDefinitionPacketNames.Paralegal)
		{
			Request = new MatterRequest()
			{
				Responsible_Staff_Id = Cleared,
			};
		}
		else
		{
			// Any other role has no matter field, so the storage invalid-enum error is thrown,
			// naming the three accepted roles.
			throw StorageAccess.InvalidEnum(Input, Input.Final.Participant.Role,
				(x) => x.Final.Participant.Role,
				[
					CustomFieldDefinitionPacketNames.ResponsibleAttorney,
					CustomFieldDefinitionPacketNames.OriginatingAttorney,
					CustomFieldDefinitionPacketNames.Paralegal,
				]);
		}

		(await ApiClient.WithoutCaching.Matters.UpdateItem.WithId(Id)
			.ByData(Request)
			.AsDataOrExceptionAsync())
			.Ignore();
	}
}
