/*
 * Maps each legacy activity template to a time template packet, an expense template packet, or
 * both, with the same id, localized subject and status. Each packet kind is emitted only when its
 * include flag is enabled.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;


namespace UniversalMigrator.Extract.ZalroRio.Agents;


internal class ActivityTemplateAgent :
	Agent<Legacy.ActivityTemplate, Include_Any>
{

	public required Include_TimeActivityTemplate Include_TimeActivityTemplate { protected get; init; }
	public required Include_ExpenseActivityTemplate Include_ExpenseActivityTemplate { protected get; init; }


	protected async override IAsyncEnumerable<object> ConvertItemAsync(Legacy.ActivityTemplate Input, QueryExtractorInputContext InputContext)
	{
		string Id = $"{Input.Id}";
		string Subject = GetLanguageValue(Input.Subjects);
		// Archived templates are still emitted, with the archived status.
		var Status
			=
			Input.IsArchived
				? PacketStatus.Archived
				: PacketStatus.Active;

		if (FlagOptions.IsEnabled(Include_TimeActivityTemplate, false))
		{
			yield return new Frame<TimeActivityTemplatePacket>
			{
				Original =
					{
						Status = Status,
						Id = Id,
						ReferenceCode = Input.ReferenceCode,
						Subject = Subject,
						Duration = Input.DefaultDuration,
					}
			}.CreateIfValid();
		}

		// The flags are checked independently, so enabling both yields two packets for one
		// template. Only the time packet carries the default duration.
		if (FlagOptions.IsEnabled(Include_ExpenseActivityTemplate, false))
		{
			yield return new Frame<ExpenseActivityTemplatePacket>
			{
				Original =
					{
						Status = Status,
						Id = Id,
						ReferenceCode = Input.ReferenceCode,
						Subject = Subject,
					}
			}.CreateIfValid();
		}
	}
}
