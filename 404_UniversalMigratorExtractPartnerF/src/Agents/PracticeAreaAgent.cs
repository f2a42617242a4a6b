/*
 * Turns each legacy PracticeArea row into one PracticeAreaPacket frame holding its derived id,
 * reference code and description, and yields nothing when the practice-area include is disabled.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.PartnerForWindows.Legacy;
using UniversalMigrator.Storage;


namespace UniversalMigrator.Extract.PartnerForWindows.Agents;


internal class PracticeAreaAgent : Agent<PracticeArea, Include_Any>
{
	public required Include_PracticeArea Include_PracticeArea
	{
		protected get;
		init;
	}


	protected override async IAsyncEnumerable<object> ConvertItemAsync( PracticeArea Input, QueryExtractorInputContext InputContext )
	{
		string id = GetPracticeAreaId( Input.Id );

		// The id is computed before this check, but when the include is off the iterator simply
		// ends, so the row produces no output.
		if( this.Include_PracticeArea.IsEnabled() )
		{
			Frame<PracticeAreaPacket>	frame =	new Frame<PracticeAreaPacket>()
				{
					Original =
					{
						Id			= id,
						ReferenceCode = Input.ReferenceCode,
						Description = Input.Description
					}
				}.Create();

			yield return frame;
		}
	}
}
