/*
 * Turns one legacy calendar entry category into a single category packet frame, which is emitted
 * only when its include flag is enabled.
 */
using System.Collections.Generic;
using System.Xml.ApplicationExtensions;
using System.Xml.Schema;
using System.Xml.XDocumentExtensions;
using System.Xml.XmlDocumentExtensions;
using System.Xml.XPath;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Winvantage.Legacy;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Models;
using static UniversalMigrator.Agents.FlagOptions;
namespace UniversalMigrator.Extract.Winvantage.Agents;

internal class CalendarEntryCategoryAgent : Agent<
	Legacy.CalendarEntryCategory,
	Include_Any>
{
	public required Include_CalendarEntryCategory Include_CalendarEntryCategory
	{
		protected get;
		init;
	}
	protected override async IAsyncEnumerable<object> ConvertItemAsync(Legacy.CalendarEntryCategory Input, QueryExtractorInputContext InputContext)
	{
		// The id is the input Id as text, for example 7 gives "7", and the reference code and
		// subject are copied across unchanged.
		var calendarCategoryId = $"{Input.Id}";

		if (Include_CalendarEntryCategory.IsEnabled(false))
		{
			yield return new Frame<CalendarEntryCategoryPacket>
			{
				Original = new()
				{
					Id = calendarCategoryId,
					ReferenceCode = Input.ReferenceCode,
					Subject = Input.Subject,
				},
			}.CreateIfValid();
		}
	}
}
