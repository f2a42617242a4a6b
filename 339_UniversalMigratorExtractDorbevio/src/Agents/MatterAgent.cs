/*
 * Emits up to two frames for each matter in the matter cache: a person contact packet and a matter
 * packet, each gated by its own include switch. So one matter yields zero, one or two frames. Both
 * packets reuse the matter's id, and the matter packet names that id as its client contact. Each
 * matter is thereby paired with a contact built from the same record.
 */
namespace UniversalMigrator.Extract.Dorbevio.Agents
{
	using System.Collections.Generic;
	using System.Threading;
	using UniversalMigrator;
	using UniversalMigrator.Agents;
	using UniversalMigrator.Extract.Dorbevio.Legacy;
	using UniversalMigrator.Storage;

	#nullable enable

	//================================================================================================================================================================================
	internal class MatterAgent : Agent<Matter, Include_Any>
	{
		public required Include_Contact Include_Contact { protected get; init; }
		public required Include_Matter Include_Matter { protected get; init; }
		public required MatterCache Cache { protected get; init; }
		public required DocumentFolderCache Folders { protected get; init; }
		public required MatterCache_ByFolderId Matters { protected get; init; }
		public required ArchiveCache_ByFolderId Archives { protected get; init; }

		protected override async IAsyncEnumerable<object> ConvertItemAsync(Matter Input, QueryExtractorInputContext InputContext)
		{
			var packetStatus = GetDorbevioPath(Input.FolderId, Folders, Matters, Archives);
			// Computed once, before either branch, so the contact and matter frames of one matter
			// always carry the same status.
			var packetStatusForced = GetPacketStatus(packetStatus);

			if (Include_Contact.IsEnabled())
			{
				var Frame = new ContactPacket
				{
					Status = packetStatusForced,
					Id = $"{Input.Id}",
					Kind = ContactPacketKind.Person,
					ReferenceCode = Input.ReferenceCode,
					FullName = Input.Description, //AFaik we are using unnamed matters in most places so '.Description' will meet the requirement for '.FullName'
					Created = { At = Input.Created_At },
					Updated = { At = Input.Updated_At },
				};
				yield return Frame.Create();
			}

			if (Include_Matter.IsEnabled())
			{
				// The client contact id equals the contact packet's id above. If contacts are not
				// included, this reference still points at the matter id.
				var Frame = new MatterPacket
				{
					Status = packetStatusForced,
					Id = $"{Input.Id}",
					ReferenceCode = Input.ReferenceCode,
					Description = Input.Description,
					ClientContact = { Id = $"{Input.Id}" },
					Created = { At = Input.Created_At },
					Updated = { At = Input.Updated_At },
				};
				yield return Frame.Create();
			}
		}

		/// <summary>
		/// Items come straight from the matter cache; the token is not used.
		/// </summary>
		protected override IAsyncEnumerable<Matter> GetItemsAsync(CancellationToken Token)
		{
			return Cache;
		}
	}
}
