using UniversalMigrator.Agents;
using UniversalMigrator.Extract.ProLaw.Legacy;
using UniversalMigrator.Storage;
using System.Collections.Generic;

namespace UniversalMigrator.Extract.ProLaw.Agents;

/// <summary>
/// Emits the records that no legacy row holds: the intake contact that a matter without a resolved
/// client falls back to.
/// </summary>
internal class StaticDataAgent : Agent<object, Include_Any> {
	public required Include_Contact Include_Contact { protected get; init; }

	protected override async IAsyncEnumerable<object?> ConvertItemAsync(object Input, QueryExtractorInputContext InputContext) {
		// Items are already packets, so they pass through unchanged.
		yield return Input;
	}

	protected override async IAsyncEnumerable<object> GetItemsAsync([System.Runtime.CompilerServices.EnumeratorCancellation] System.Threading.CancellationToken Token) {
		if (Include_Contact.IsEnabled())
			yield return FrameExtensions.Create(new Frame<ContactPacket> {
				Original = {
					Id = nameof(IntakeContact).ToDmId(),
					Kind = ContactPacketKind.Person,
					FullName = nameof(IntakeContact),
				},
			});
	}
}
