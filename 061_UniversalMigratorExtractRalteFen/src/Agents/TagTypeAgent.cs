/*
 * Emits one TagPacket per legacy look-up code type when tags are included, using the
 * LookUpCodeTypeId ids that TagAgent uses for parent tags. No meta or updater is set, and Create
 * is called instead of CreateIfValid.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.RalteFen.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.RalteFen.Agents;

sealed class TagTypeAgent : Agent<LookUpCodeType, Include_Any> {
	public required Include_Tag Include_Tag {
		protected get;
		init;
	}
	protected override async IAsyncEnumerable<object> ConvertItemAsync(LookUpCodeType Input, QueryExtractorInputContext InputContext) {
		var id = LookUpCodeTypeId(Input.Id);
		if (Include_Tag.IsEnabled()) {
			var frame = new Frame<TagPacket>();
			frame.Original.Id = id;
			frame.Original.Subject = Input.Subject;
			frame.Source.Content = SerializeToString(Input);
			yield return frame.Create();
		}
	}
}
