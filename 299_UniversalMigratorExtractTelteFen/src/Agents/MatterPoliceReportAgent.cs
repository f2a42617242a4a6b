/*
 * Converts each legacy police report into a note on its matter, but only when matter notes are
 * enabled. The note's subject is the report subject prefixed with the police-report category. Its
 * text is the report description, and its parent is the report's matter.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.TelteFen.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.TelteFen.Agents;
internal class MatterPoliceReportAgent : Agent<MatterPoliceReport, Include_Any>
{
	public required UniversalMigrator.Agents.Include_MatterNote Include_MatterNote { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterPoliceReport Input, QueryExtractorInputContext InputContext)
	{
		// Aggregate id from the matter table, the police-report category and the report id; the
		// note id wraps this again under the matter table.
		var id = Frame.AggregateId(MigrationDbContextTables.MatterPacket, MatterSubCategories.PoliceReport, $"{Input.Id}");
		var subject = Frame.PrefixId(MatterSubCategories.PoliceReport, Input.Subject);
		if (Include_MatterNote.IsEnabled())
		{
			Frame<NotePacket> Note = new Frame<NotePacket>()
			{
				Original = new NotePacket
				{
					Id = Frame.AggregateId(MigrationDbContextTables.MatterPacket, id),
					Subject = subject,
					Description = { Text = Input.Description },
					Parent = PolymorphicIds.From($"{Input.MatterId}", MigrationDbContextTables.MatterPacket)
				}
			}.WithMeta(Input, TargetTimeZone);
			// Create is used here rather than CreateIfValid, so the note frame is yielded as
			// created.
			yield return Note.Create();
		}
	}
}
