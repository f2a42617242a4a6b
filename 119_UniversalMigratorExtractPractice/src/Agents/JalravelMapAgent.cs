/*
 * Converts one Jalravel link record into at most one CustomFieldValuePacket frame, attached to a
 * contact, user, user category or matter according to the record's InternalType. The four include
 * settings decide whether anything is emitted. The client cache maps client links onto their
 * contact entity. Audit times are shifted into the target time zone, and the users behind them are
 * looked up by name.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Jalravel;
using UniversalMigrator.Extract.PracticeEvolve.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PracticeEvolve.Agents;

/// <summary>
/// Turns one Jalravel link record into a custom field value packet on the contact, user, user
/// role or matter it points at.
/// </summary>
internal class JalravelMapAgent : Agent<JalravelMap, Include_Any>
{
	/// <summary>
	/// Each setting is asked whether it includes the parent table chosen for this record, and one
	/// yes is enough to emit the packet.
	/// </summary>
	public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { protected get; init; }
	public required Include_MatterCustomFieldValue Include_MatterCustomFieldValue { protected get; init; }
	public required Include_UserCustomFieldValue Include_UserCustomFieldValue { protected get; init; }
	public required Include_UserCategoryCustomFieldValue Include_UserCategoryCustomFieldValue { protected get; init; }

	/// <summary>
	/// Used only for client links, to find the entity that the client id belongs to.
	/// </summary>
	public required ClientCache Clients { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(JalravelMap Input, QueryExtractorInputContext InputContext)
	{
		var Id = AgentExtensions.GetJalravelMapId(Input.Id);
		// Picks, for each InternalType, the parent id, the packet table, the Jalravel custom field
		// definition id and the value built from JalravelId. A client becomes a contact packet
		// keyed by its cached client's entity id, the same id kind that Entity links use. Any
		// other type leaves all four values at their defaults.
		var (Item1_Id, Item2_Table, Item3_CustomField_Jalravel_Id, Item4_CustomFieldValue) = Input.InternalType switch
		{
			DataDbType.Client => ((Clients.ById.TryGetValue(Input.InternalId)?.EntityId).GetEntityId(), MigrationDbContextTables.ContactPacket, Jalravel.AgentExtensions.Jalravel_Id_Client, Jalravel.AgentExtensions.GetClientId(Input.JalravelId)),
			DataDbType.Employee => (Input.InternalId.GetEmployeeId(), MigrationDbContextTables.UserPacket, Jalravel.AgentExtensions.Jalravel_Id_Employee, Jalravel.AgentExtensions.GetUserId(Input.JalravelId)),
			DataDbType.Entity => (Input.InternalId.GetEntityId(), MigrationDbContextTables.ContactPacket, Jalravel.AgentExtensions.Jalravel_Id_Entity, Jalravel.AgentExtensions.GetEntityId(Input.JalravelId)),
			DataDbType.Role => (Input.InternalId.GetRoleId(), MigrationDbContextTables.UserCategoryPacket, Jalravel.AgentExtensions.Jalravel_Id_Role, Jalravel.AgentExtensions.GetUserRoleId(Input.JalravelId)),
			DataDbType.Matter => (Input.InternalId.GetMatterId(), MigrationDbContextTables.MatterPacket, Jalravel.AgentExtensions.Jalravel_Id_Matter, Jalravel.AgentExtensions.GetMatterId(Input.JalravelId)),
			_ => default,
		};
		if (Include_ContactCustomFieldValue.Includes_Parent(Item2_Table)
			|| Include_MatterCustomFieldValue.Includes_Parent(Item2_Table)
			|| Include_UserCustomFieldValue.Includes_Parent(Item2_Table)
			|| Include_UserCategoryCustomFieldValue.Includes_Parent(Item2_Table))
		{
			// The parent is stored as a polymorphic id that combines the id and table picked
			// above, so one packet type serves all four parent kinds.
			yield return new Frame<CustomFieldValuePacket>
			{
				Original =
				{
					Status = PacketStatus.NeedsKey,

					Id = Id,

					Parent = PolymorphicIds.From(Item1_Id, Item2_Table),
					CustomFieldDefinition =
					{
						Id = Item3_CustomField_Jalravel_Id,
					},
					Value = Item4_CustomFieldValue,

					Created =
					{
						At = Input.Created_At.WithTimeZone(TargetTimeZone!.Value),
						By = GetUserId_ByUserName(Input.Created_By_UserName).FromUser(),
					},
					Updated =
					{
						At = Input.Updated_At.WithTimeZone(TargetTimeZone!.Value),
						By = GetUserId_ByUserName(Input.Updated_By_UserName).FromUser()
					}
				}
			}.Create();
		}
	}
}
