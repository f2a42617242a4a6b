/*
 * Turns legacy location and department codes into office packets, but only when the loaded custom
 * field configuration marks that code type as default. GetItemsAsync selects codes from the shared
 * code cache, and ConvertItemAsync builds one office frame per selected code while the office
 * include switch is on.
 */
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Galvinor;
using UniversalMigrator.Extract.Galvinor.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Galvinor.Agents;

internal class OfficeAgent : Agent<Legacy.Code, Include_Any>
{
	public required Include_Office		Include_Office	{ protected get; init; }
	public required	Legacy.CodeCache	Cache			{ protected get; init; }
	public required Legacy.CustomFieldDefinitionCache_Default Configs { protected get; init; }

	protected override async IAsyncEnumerable<object?> ConvertItemAsync(			Legacy.Code Input,
																						QueryExtractorInputContext InputContext)
	{
		string Id = GetCodeId(Input.Id);
		
		if(Include_Office.IsEnabled())
		{
			// Blank descriptions are dropped and an identical second description is removed before
			// joining, so two copies of one description yield it once.
			string Name = new []{
				Input.Description_1, 
				Input.Description_2 }
				.WhereIsNotBlank()
				.Distinct()
				.JoinDash();

			yield return new Frame<OfficePacket>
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
		// With no configuration loaded the source stays empty, so no offices come out.
		if(Config is not null)
		{
			Source	= Cache
				.Where(x=> x.CodeType == Legacy.CodeType.Location		&& 	Config.IsLocationDefault()
						|| x.CodeType == Legacy.CodeType.Department		&& 	Config.IsDepartmentDefault())
				;
		}
		return Source;
	}
}
