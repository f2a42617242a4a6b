/*
 * Infers a client contact from each matter supplied by the matter cache. The client name is split
 * into a kind and name parts, and an inferred-status contact frame is emitted with an id derived
 * from the client reference code. Nothing is emitted when contact extraction is disabled.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.ProLaw.Legacy;
using UniversalMigrator.Storage;
using UniversalMigrator.Agents.Scopes;
using System.Collections.Generic;

namespace UniversalMigrator.Extract.ProLaw.Agents;

internal class ContactDmsAgent : Agent<Matter, Include_Any> {
	
	public required Include_Contact Include_Contact { protected get; init; }
	public required MatterCache_ByClientReferenceCode Cache { protected get; init; }
	
	protected override async IAsyncEnumerable<object?> ConvertItemAsync(Matter Input, QueryExtractorInputContext InputContext) {
		// The contact id is derived from the client reference code rather than from the matter id.
		string Id = GetDmsClientId(Input.Client_ReferenceCode);
		if (Include_Contact.IsEnabled()) {
			Storage.ContactPacket.ParseName(Input.Client_Name, out ContactPacketKind Type, out string? Prefix, out string? FirstName, out string? MiddleName, out string? LastName, out string? Suffix);
			// The frame comment records the source matter id and the raw client name, so the
			// inferred contact can be traced back to the row it came from.
			yield return FrameExtensions.Create(new Frame<ContactPacket> {
				Comment = FrameComments.Message(
					$"{Legacy.Tables.Matter}[Id={Input.Id}].{Legacy.Tables.Column_Client_Name}=\"{Input.Client_Name}\"."
				),
				Original = {
					Status = PacketStatus.Inferred,
					Id = Id,
					Kind = Type,
					ReferenceCode = Input.Client_ReferenceCode,
					FullName = Input.Client_Name,
					Prefix = Prefix,
					FirstName = FirstName,
					MiddleName = MiddleName,
					LastName = LastName,
					Suffix = Suffix,
				},
			});
		}
	}

	protected override IAsyncEnumerable<Matter> GetItemsAsync(System.Threading.CancellationToken Token) => Cache;
}
