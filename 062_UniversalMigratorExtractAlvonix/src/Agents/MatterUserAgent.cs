/*
 * Turns each legacy matter-user row into one participant record that links a matter to a user, and
 * only while the matter-participating-user include is enabled. The role comes from looking up the
 * user in the user cache and then its type in the user-type cache, so both caches must be filled
 * before conversion runs. Each input yields at most one item.
 */
using Framework;
using Framework.Structure;
using System;
using System.Linq;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Alvonix.Legacy;
using UniversalMigrator.Storage;
using Legacy = UniversalMigrator.Extract.Alvonix.Legacy;

namespace UniversalMigrator.Extract.Alvonix.Agents
{
	/// <inheritdoc />
	internal class MatterUserAgent
		: Agent<Legacy.MatterUser, Include_Any>
	{
		public required Include_MatterParticipatingUser Include_MatterParticipatingUser { protected get; init; }

		// Use caches
		public required Legacy.UserCache UserCache { protected get; init; }
		public required Legacy.UserTypeCache UserTypes { protected get; init; }


		/// <remarks>For warning suppression, see final paragraph in <see cref="Agent{TInput, U}.ConvertItemAsync"/> remarks.</remarks>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("CodeQuality", "IDE0079:Remove unnecessary suppression", Justification = "Makes sense in the abstract, see remarks")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "VSTHRD103:Call async methods when in an async method", Justification = "This is a conversion method that `ConvertAllAsync()` kicks off on a Task.Run(), so we want it to use the provided thread.")]
		protected override async System.Collections.Generic.IAsyncEnumerable<object?> ConvertItemAsync(Legacy.MatterUser Input, QueryExtractorInputContext InputContext)
		{
			// The identifier combines both parts of the input's composite Id, each rendered as a
			// string, and it is built even when the include is off.
			var Id = Frame.AggregateId(new[] { $"{Input.Id.Item1}", $"{Input.Id.Item2}" });

			if (Include_MatterParticipatingUser.IsEnabled())
			{
				// Map from parent object
				var responsible = UserCache.ByIds[Input.UserId].FirstOrDefault()?.UserTypeId;
				// The role is chosen in three ways. With no cached user or no user type, it is
				// null and falls back to the participant string below. An attorney type with
				// TransferToForms set gives the responsible-attorney name. Any other case gives
				// the type's Subject, for example an attorney with TransferToForms false.
				var responsibility = responsible is null
					? null
					: UserTypes.ByIds[responsible.Value].FirstOrDefault()?.Is_UserType_Attorney() == true && Input.TransferToForms
						? CustomFieldDefinitionPacketNames.ResponsibleAttorney
						: UserTypes.ByIds[responsible.Value].FirstOrDefault()?.Subject;

				// Map using manual method
				var dependent = new Frame<MatterParticipatingEntityPacket>(
					new()
					{
						Id = Id,
						Matter = { Id = $"{Input.MatterId}" },
						Participant = new()
						{
							Type = MigrationDbContextTables.UserPacket,
							Id = $"{Input.UserId}",
							Role = responsibility ?? UserStrings.Participant,
						},
					}
				);

				yield return dependent.CreateIfValid();
			}
		}
	}
}
