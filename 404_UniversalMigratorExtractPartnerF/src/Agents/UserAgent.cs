/*
 * Converts each legacy User into migration packets: a UserPacket, a link to each of its offices
 * and a link to its user category. Each of the three parts is gated by its own Include switch, so
 * any mix of them can be emitted, and they are yielded in that order. All packets share one user
 * id derived from the legacy id, which is what ties the office and category links back to the user
 * packet. The links are built with CreateIfValid, while the user packet uses Create.
 */
using System.Collections.Generic;
using System.Linq;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.PartnerForWindows.Agents;
using UniversalMigrator.Extract.PartnerForWindows.Legacy;
using UniversalMigrator.Extract.PartnerForWindows.Legacy.Extensions;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Extensions;

namespace UniversalMigrator.Extract.PartnerForWindows.Agents;

class UserAgent : Agent<User, Include_Any>
{
	public required Include_User Include_User { protected get; init; }
	public required Include_OfficeParticipatingUser Include_OfficeParticipatingUser { protected get; init; }
	public required Include_UserCategoryParticipatingUser Include_UserCategoryParticipatingUser { protected get; init; }
	protected override async IAsyncEnumerable<object> ConvertItemAsync(User Input, QueryExtractorInputContext InputContext)
	{
		// Computed once and reused as the packet id, the reference code, the participant id and
		// the prefix of every link id, so all packets from one user point at the same user.
		var UserId = GetUserId(Input.Id);
		var UserParticipantType = MigrationDbContextTables.UserPacket;

		{
			if (Include_User.IsEnabled())
			{
				// Extended leave still counts as active; only Left and Disabled become inactive,
				// and any other status falls back to active.
				var Status = Input.UserStatus switch
				{
					UserStatus.Active => PacketStatus.Active,
					UserStatus.ExtendedLeave => PacketStatus.Active,
					UserStatus.Left => PacketStatus.Inactive,
					UserStatus.Disabled => PacketStatus.Inactive,
					_ => PacketStatus.Active
				};

				var FullName = Input.FullName;
				// The parsed name supplies the separate name parts, while FullName itself is
				// copied unchanged.
				var PersonName = FullName.Parse().AsPersonName().GetValue();

				// Blank values are removed before Coalesce picks one, so an empty Email1 does not
				// hide a filled Email2; the phone treats the mobile and home numbers the same way.
				var PrimaryEmail = new[] { Input.Email1, Input.Email2 }.WhereIsNotBlank().Coalesce();
				var Phone = new[] { Input.PhoneMobile, Input.PhoneHome }.WhereIsNotBlank().Coalesce();

				yield return new Frame<UserPacket>
				{
					Original =
					{
						Status = Status,
						Id = UserId,
						ReferenceCode = UserId,
						FullName = FullName,
						Prefix = PersonName.Prefix,
						FirstName = PersonName.First,
						MiddleName = PersonName.MiddleString(),
						LastName = PersonName.Last,
						Suffix = PersonName.Suffix,
						UserName = Input.UserName,
						Email = PrimaryEmail,
						Phone = Phone,
						Title = Input.Title
					}
				}.Create();
			}
		}

		{
			if (Include_OfficeParticipatingUser.IsEnabled())
			{
				// Work group and branch both map to offices; blank ids are dropped, so a user
				// yields zero, one or two office links, for example just one for a user with a
				// work group but no branch.
				var ParticipatingOfficesUnderUser = new[]
				{
					GetDepartmentId(Input.WorkGroupId),
					GetBranchId(Input.BranchId)
				}.WhereIsNotBlank().ToList();

				foreach (var Each in ParticipatingOfficesUnderUser)
				{
					var OfficeId = Each;
					// Prefixing with the user id keeps the link id distinct for each user when
					// many users share an office.
					var ParticipatingOfficeId = Frame.PrefixId(UserId, OfficeId);

					yield return new Frame<OfficeParticipatingEntityPacket>
					{
						Original =
						{
							Id = ParticipatingOfficeId,
							Office = { Id = OfficeId },
							Participant = { Type = UserParticipantType, Id = UserId }
						}
					}.CreateIfValid();
				}
			}
		}

		{
			if (Include_UserCategoryParticipatingUser.IsEnabled())
			{
				// The grade id goes through the same GetUserCategoryId that UserCategoryAgent
				// applies to Grade.Id, so this link names the category packet emitted there.
				var UserCategoryId = GetUserCategoryId(Input.GradeId);
				var UserCategoryParticipatingUserId = Frame.PrefixId(UserId, UserCategoryId);

				yield return new Frame<UserCategoryParticipatingEntityPacket>
				{
					Original =
					{
						Id = UserCategoryParticipatingUserId,
						UserCategory = { Id = UserCategoryId },
						Participant = { Type = UserParticipantType, Id = UserId }
					}
				}.CreateIfValid();
			}
		}

	}
}
