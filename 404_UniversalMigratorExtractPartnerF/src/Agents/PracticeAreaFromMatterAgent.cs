/*
 * Builds practice areas from the keys of the archived-matter cache rather than from a source
 * table. GetItemsAsync supplies each non-blank key, and ConvertItemAsync turns it into one frame
 * whose id is derived from the key and whose subject is the key itself.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.PartnerForWindows.Legacy;
using UniversalMigrator.Storage;


namespace UniversalMigrator.Extract.PartnerForWindows.Agents;


internal class PracticeAreaFromMatterAgent : Agent<string, Include_Any>
{
	public required Include_PracticeArea Include_PracticeArea
	{
		protected get;
		init;
	}

	public required MatterArchivedCache_ByPracticeArea PracticeAreas
	{
		protected get;
		init;
	}


	protected override async IAsyncEnumerable<object> ConvertItemAsync( string Input, QueryExtractorInputContext InputContext )
	{
		string practiceAreaId = GetPracticeAreaIdFromArchivedMatter( Input );

		if( this.Include_PracticeArea.IsEnabled() )
		{
			// This uses CreateIfValid, where the table-based practice-area agent uses Create.
			Frame<PracticeAreaPacket>	frame =	new Frame<PracticeAreaPacket>()
				{
					Original =
					{
						Id = practiceAreaId,
						Subject = Input
					}
				}.CreateIfValid();

			yield return frame;
		}
	}

	protected override IAsyncEnumerable<string> GetItemsAsync( CancellationToken Token )
	{
		// Blank keys are dropped here, so ConvertItemAsync never receives an empty subject to
		// derive an id from.
		return PracticeAreas
			.ByIds
			.Select( x => x.Key )
			.WhereIsNotBlank()
			.ToAsyncEnumerable();
	}
}
