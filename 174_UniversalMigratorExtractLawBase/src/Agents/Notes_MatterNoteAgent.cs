/*
 * Converts each legacy matter note into one note packet attached to its matter. The RTF memo
 * becomes plain text, the due date is moved into the target time zone, and the author login is
 * looked up in the user-profile cache.
 */
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Extract.LawBase.Legacy;
using Framework.Documents.Formats;
using Framework;
using Framework.IO;
using System.IO;
using Framework.Logging;
using Framework.Extensions;
using System.ComponentModel.DataAnnotations;
using Framework.Text;

namespace UniversalMigrator.Extract.LawBase.Agents
{
	internal class Notes_MatterNoteAgent : Agent<Notes_MatterNote, Include_MatterNote>
	{

		public required UserProfile_UserCache UserProfile_UserLookup { protected get; init; }
		protected override async IAsyncEnumerable<object> ConvertItemAsync (Notes_MatterNote Input, QueryExtractorInputContext InputContext)
		{
			var Date = Input.DueDate.WithTimeZone(TargetTimeZone.Value);
			var Note = StringFormatConverters.RtfToTxt.TryConvertFromContent(Input.MemoRtf);
			
			var Id = NotesSourceId(Input.Id);
			var Author = UserProfile_UserLookup.ByLogin.TryGetValue(Input.Author)?.Id;
			// When the login is found in the profile cache, the creator is that profile's source
			// id. Otherwise the raw login text is kept as the creator.
			var CreatedBy = Author.HasValue ? UserProfileSourceId(Author) : Input.Author;
			var Parent = MatterSourceId(Input.MatterId);
			yield return new Frame<NotePacket>
			{
				Original =
				{
					Id = Id,
					Description = TextMember.FromText(Note),
					Date = Date,
					Parent = PolymorphicIds.From(Parent, MigrationDbContextTables.MatterPacket),
					Created = { By = PolymorphicIds.FromUser(CreatedBy) }
				}
			}.Create();
		}
	}
}
