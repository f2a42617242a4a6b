/*
 * Converts one source user into up to four output frames, in this order: a user packet, a
 * participation linking the user to its branch's office, and one user-category participation each
 * for its department and its user type. Each kind is gated by its own include switch. All of them
 * share the user id built at the start.
 */
using System;
using System.Collections.Generic;

using UniversalMigrator.Agents;
using UniversalMigrator.Extract.MatterSphere.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.MatterSphere.Agents;

#region Agents

internal class UserAgent : Agent<User, Include_Any>
{
	/// <summary>The name the localizer shows for this agent: its own type's friendly name.</summary>
	public static string GetFriendlyName() => typeof(UserAgent).GetFriendlyName();

	public required Include_User Include_User { protected get; init; }
	public required Include_OfficeParticipatingUser Include_OfficeParticipatingUser { protected get; init; }
	public required Include_UserCategoryParticipatingUser Include_UserCategoryParticipatingUser { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(User Input, QueryExtractorInputContext InputContext)
	{
		string UserPacketId = AgentExtensions.GetUserId(Input.Id);
		string UserTargetEntityType = MigrationDbContextTables.UserPacket;

		if (Include_User.IsEnabled())
		{
			// Splits the full name into first, middle and last parts, while FullName keeps the
			// name unchanged.
			UserPacket.ParseName(Input.Name_Full, out string FirstName, out string MiddleName, out string LastName);

			var Target = new Frame<UserPacket>(
				new UserPacket()
				{
					Status = Input.IsActive ? PacketStatus.Enabled : PacketStatus.Disabled,
					Id = UserPacketId,

					FullName = Input.Name_Full,
					FirstName = FirstName,
					MiddleName = MiddleName,
					LastName = LastName,

					Email = Input.Email,
					Fax = Input.Phone_Fax,
					Phone = Input.Phone_Direct,
				}
			)
			.WithMeta(Input, TargetTimeZone)
			.Create();

			yield return Target;
		}

		if (Include_OfficeParticipatingUser.IsEnabled())
		{
			var Target = new Frame<OfficeParticipatingEntityPacket>(
				new OfficeParticipatingEntityPacket()
				{
					Id = UserPacketId,

					Office = new() { Id = AgentExtensions.GetBranchId(Input.BranchId) },

					Participant = new()
					{
						Type = UserTargetEntityType,
						Id = UserPacketId
					}
				}
			)
			.CreateIfValid();

			yield return Target;
		}

		if (Include_UserCategoryParticipatingUser.IsEnabled())
		{
			// A user belongs to two categories, its department and its user type, so this loop
			// yields two participations.
			string[] UserCategoryIds = [
				AgentExtensions.GetDepartmentId(Input.DepartmentId),
				AgentExtensions.GetUserTypeId(Input.UserTypeId),
			];

			foreach (string UserCategoryId in UserCategoryIds)
			{
				var Target = new Frame<UserCategoryParticipatingEntityPacket>(
					new UserCategoryParticipatingEntityPacket()
					{
						Id = Frame.AggregateId(UserPacketId, UserCategoryId),

						UserCategory = new() { Id = UserCategoryId },

						Participant = new()
						{
							Type = UserTargetEntityType,
							Id = UserPacketId
						}
					}
				)
				.CreateIfValid();

				yield return Target;
			}
		}
	}
}

#endregion
