/*
 * Turns each legacy user read from UserCache into as many as two output frames. The first is a
 * user packet, written when the user include is enabled. The second is an office-participant link,
 * written when that include is enabled. Both frames use the same text id taken from the user's Id,
 * so the link points at the user packet. Name and fallback email details come from the user's
 * legal-entity contact when one exists.
 */
using EPath = System.IO.Path;
using Migration = UniversalMigrator.Agents;
using Common = UniversalMigrator.Agents.Common;
using Scan = UniversalMigrator.Agents.Scan;
using Storage = UniversalMigrator.Storage;
using Xml = UniversalMigrator.Storage.Xml;

using System.Collections.Immutable;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using LegacyEntities = UniversalMigrator.Extract.PeldaRix.Legacy;

using Packet = UniversalMigrator.Storage.UserPacket;
using UserExtensions = UniversalMigrator.Extract.PeldaRix.Legacy.UserExtensions;
using UniversalMigrator.Extract.PeldaRix.Legacy;

namespace UniversalMigrator.Extract.PeldaRix.Agents;

internal class UserAgent : Agent<Legacy.User, Migration.Include_Any>
{
	public required Migration.Include_User Include_User { protected get => field ?? throw new UnreachableException(); init => field = value ?? throw new ArgumentNullException(nameof(value)); }
	public required Migration.Include_OfficeParticipatingUser Include_OfficeParticipatingUser { protected get => field ?? throw new UnreachableException(); init => field = value ?? throw new ArgumentNullException(nameof(value)); }
	public required UserCache Cache { protected get => field ?? throw new UnreachableException(); init => field = value ?? throw new ArgumentNullException(nameof(value)); }
	public required LegalEntityContactCache LegalEntities { protected get => field ?? throw new UnreachableException(); init => field = value ?? throw new ArgumentNullException(nameof(value)); }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(Legacy.User Input, Migration.QueryExtractorInputContext InputContext)
	{
		// This shared id ties the participant frame to the user packet, so both frames must use
		// it.
		string id = $"{Input.Id}";

		if (Include_User.IsEnabled())
		{
			// These stay null when LegalEntityId has no matching contact, and the packet is then
			// written without name or email.
			string? firstName = null, middleName = null, lastName = null, email = null;
			if (LegalEntities.ById.TryGetValue(Input.LegalEntityId, out Legacy.LegalEntityContact? li))
			{
				firstName = li.FirstName;
				middleName = li.MiddleName;
				lastName = li.LastName;
				// The candidates are the user's own email, then the contact's work email, then the
				// home email, reduced through WhereIsNotBlank and Coalesce.
				email = new[] { Input.Email, li.Email_Work, li.Email_Home }.WhereIsNotBlank().Coalesce();
			}
			// Active users become Live and inactive users Archived. Initials serve as the
			// reference code, and audit fields come from the shared GetCreated and GetUpdated
			// helpers.
			Storage.Frame<Packet>? r_user = new Storage.Frame<Packet>
							{
								Original =
								{
									Status = Input.IsActive ? Storage.PacketStatus.Live : Storage.PacketStatus.Archived,
									Id = id,
									ReferenceCode = Input.Initials,
									FirstName = firstName,
									MiddleName = middleName,
									LastName = lastName,
									UserName = Input.UserName,
									Email = email,
									Created = { At = GetCreatedAt(Input), By = Storage.PolymorphicIds.FromUser(GetCreatedBy(Input)) },
									Updated = { At = GetUpdatedAt(Input), By = Storage.PolymorphicIds.FromUser(GetUpdatedBy(Input)) }
								}
							}.Create();
			yield return r_user;
		}

		// The participant id is aggregated from the user table name and the user id, so it stays
		// distinct from the user packet's own id.
		if (Include_OfficeParticipatingUser.IsEnabled())
			yield return new Storage.Frame<Storage.OfficeParticipatingEntityPacket>
			{
				Original = {
					Id = Storage.Frame.AggregateId(Storage.MigrationDbContextTables.UserPacket, id),
					Office = { Id = GetOfficeId(Input.OfficeId) },
					Participant = { Type = Storage.MigrationDbContextTables.UserPacket, Id = id }
				}
			}.CreateIfValid();
	}

	/// <summary>
	/// Users are streamed straight from the cache.
	/// </summary>
	protected override IAsyncEnumerable<Legacy.User> GetItemsAsync(CancellationToken Token) => Cache;
}
