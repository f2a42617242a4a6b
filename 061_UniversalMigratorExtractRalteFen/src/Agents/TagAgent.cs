/*
 * Turns legacy look-up codes into TagPackets when tags are included. Item retrieval is overridden
 * to stream the injected look-up code cache. Each tag points to its parent tag through a
 * LookUpCodeTypeId id, the same scheme TagTypeAgent uses for its own tags.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.RalteFen.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.RalteFen.Agents;

sealed class TagAgent : Agent<LookUpCode, Include_Any> {
	public required Include_Tag Include_Tag {
		protected get;
		init;
	}
	public required LookUpCodeCache Categories {
		protected get;
		init;
	}
	public required UserCache_ByUserName Users {
		protected get;
		init;
	}
	protected override async IAsyncEnumerable<object> ConvertItemAsync(LookUpCode Input, QueryExtractorInputContext InputContext) {
		var id = GetLookUpCodeId(Input.Id);
		if (Include_Tag.IsEnabled()) {
			var frame = new Frame<TagPacket>();
			frame.Original.Id = id;
			frame.Original.Subject = Input.Subject;
			frame.Original.ParentTag.Id = LookUpCodeTypeId(Input.ParentId);
			frame.Original.Updated.By = PolymorphicIds.FromUser(GetUserId_ByUserName(Users, Input.UpdatedBy_Username));
			// The whole legacy record is also kept, serialized, as the frame's source content.
			frame.Source.Content = SerializeToString(Input);
			yield return frame
				.WithMeta(Input, TargetTimeZone)
				.CreateIfValid();
		}
	}
	protected override IAsyncEnumerable<LookUpCode> GetItemsAsync(CancellationToken Token) {
		return Categories;
	}
}
