/*
 * Turns cached email association records into packets that link a communication to a matter.
 * GetItemsAsync enumerates the cache's SafeValues, and ConvertItemAsync maps each record into a
 * Frame of CommunicationRelatedEntityPacket whose related entity is the matter id taken from
 * Links.Action. Output is produced only while the Include_CommunicationRelatedMatter switch is
 * enabled and the frame passes CreateIfValid.
 */
using System;
using System.Linq;
using System.Threading;
using System.Collections.Generic;
using UniversalMigrator;
using UniversalMigrator.Storage;
using Framework;
using Framework.Ranges;
using Framework.FenviRex;
using Framework.FenviRex.LineReaders;
using Framework.Streams;

using UniversalMigrator.Extract.FenviRex.Agents;

using CYNOVIA.FenviRex;
using UniversalMigrator.Common.FenviRex.Agents;
using UniversalMigrator.Agents;

namespace UniversalMigrator.Extract.FenviRex.Agents;

using T1 = EmailAssociationJson; using T2 = Include_Any;

internal class CommunicationRelatedMatterAgent : Agent<T1, T2>
{
	public required Include_CommunicationRelatedMatter Include_CommunicationRelatedMatter { protected get; init; }

	public required global::UniversalMigrator.Common.FenviRex.Agents.EmailAssociationApiCache Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(T1 Input, QueryExtractorInputContext InputContext)
	{
		var Id = $"{Input.Id}";

		// Interpolation turns a null Links into an empty string rather than an exception, e.g.
		// Links null gives MatterId "".
		var MatterId = $"{Input.Links?.Action}";

		if (Include_CommunicationRelatedMatter.IsEnabled())
		{
			var Frame = new Frame<CommunicationRelatedEntityPacket>();

			Frame.Original.Id = Id;
			Frame.Original.Communication.Id = $"{Input.Links?.Email}";
			Frame.Original.RelatedTo = PolymorphicIds.From(MatterId, MigrationDbContextTables.MatterPacket);

			Frame.Original.Created.At = Input.CreatedTimestamp;
			Frame.Original.Updated.At = Input.ModifiedTimestamp;

			Frame.Source.Content = Serialize(Input);

			// A frame that fails validation is dropped, so a record can yield zero packets.
			if (Frame.CreateIfValid() is Frame<CommunicationRelatedEntityPacket> FrameOrNull) yield return FrameOrNull;
		}
	}

	protected override IAsyncEnumerable<EmailAssociationJson> GetItemsAsync(CancellationToken Token)
	{
		return Cache.SafeValues.ToAsyncEnumerable();
	}
}
