/*
 * Turns legacy matter type codes into practice area packets when the loaded configuration marks
 * matter types as default. GetItemsAsync selects those codes from the shared code cache, and
 * ConvertItemAsync emits one practice area frame per code while the practice area include switch
 * is on.
 */
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Galvinor;
using UniversalMigrator.Extract.Galvinor.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Galvinor.Agents;

internal class PracticeAreaAgent : Agent<Legacy.Code, Include_Any>
{
	public required Include_PracticeArea	Include_PracticeArea	{ protected get; init; }
	public required Legacy.CodeCache		Cache					{ protected get; init; }
	public required Legacy.CustomFieldDefinitionCache_Default Configs { protected get; init; }

	protected override async IAsyncEnumerable<object?> ConvertItemAsync(Legacy.Code Input, QueryExtractorInputContext InputContext)
	{
		string Id = GetCodeId(Input.Id);
		
		if(Include_PracticeArea.IsEnabled())
		{
			// Blank descriptions are skipped and duplicates removed, so only distinct, non-blank
			// text reaches the joined name.
			string Name = new []{
				Input.Description_1, 
				Input.Description_2 }
				.WhereIsNotBlank()
				.Distinct()
				.JoinDash();

			yield return new Frame<PracticeAreaPacket>
			{
				Original =
				{
					Id				= Id,
					ReferenceCode	= Input.ReferenceCode,
					Description		= Name,
				}
			}.CreateIfValid();			
		}		
	}

	protected override IAsyncEnumerable<Legacy.Code> GetItemsAsync(CancellationToken Token)
	{
		var Source = AsyncEnumerable.Empty<Legacy.Code>();
		var Config = Configs.Value;
		// A missing configuration leaves the source empty and no practice areas are emitted.
		if(Config is not null)
		{
			Source	= Cache
				.Where(x=> x.CodeType == Legacy.CodeType.MatterType		&& 	Config.IsMatterTypeDefault())
				;
		}
		return Source;
	}

}
