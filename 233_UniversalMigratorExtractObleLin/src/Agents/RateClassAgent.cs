/*
 * Converts one legacy rate class into up to five packets, with each group gated by its own flag:
 * the rate class itself, its assignment to a matter, one participating-entity packet each for the
 * user category and the user, and a note. The assignment, participants and note all reference the
 * id from GetRateClassId, which ties them back to the rate class packet.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.ObleLin.Legacy;
using UniversalMigrator.Storage;



namespace UniversalMigrator.Extract.ObleLin.Agents;

internal class RateClassAgent : Agent<RateClass, Include_Any>
{
	public required Include_RateClass Include_RateClass { protected get; init; }
	public required Include_RateClassAssignedToMatter Include_RateClassAssignedToMatter { protected get; init; }
	public required Include_RateClassParticipatingUser Include_RateClassParticipatingUser { protected get; init; }
	public required Include_ContactNote Include_ContactNote { protected get; init; }




	protected override async IAsyncEnumerable<object> ConvertItemAsync(RateClass Input, QueryExtractorInputContext InputContext)
	{
		var Data_Id = GetRateClassId(Input.Id);


		#region RateClassPacket
		if (FlagOptions.IsEnabled(Include_RateClass)) {
			var Data = new Frame<RateClassPacket>();
			Data.Original.Id = Data_Id;
			Data.Original.ReferenceCode = Input.ReferenceCode;
			Data.Original.Description = Input.Description;
			// The parent id comes from GetRateClassCategoryId, the same function
			// RateClassCategoryAgent uses for its category RateClassPacket ids, so each category
			// acts as the parent rate class in the same packet type.
			Data.Original.ParentRateClass.Id = GetRateClassCategoryId(Input.RateCategoryId);
			Data.Source.Content = SerializeToString(Input);

			yield return Data.WithMeta(Input, UserLoginCache_ByUsername, TargetTimeZone).Create();
		}
		#endregion

		#region RateClassAssignedToEntityPacket
		if (FlagOptions.IsEnabled(Include_RateClassAssignedToMatter)) {
			var Data = new Frame<RateClassAssignedToEntityPacket>();
			Data.Original.Id = Data_Id;
			Data.Original.ReferenceCode = Input.ReferenceCode;
			Data.Original.RateClass.Id = Data_Id;
			// The legacy KeyFieldId is resolved as a matter, so the assignment target is typed as
			// MatterPacket.
			Data.Original.AssignedTo = PolymorphicIds.From(GetKeyFieldId(Input.KeyFieldId), MigrationDbContextTables.MatterPacket);
			yield return Data.WithMeta(Input, UserLoginCache_ByUsername, TargetTimeZone).CreateIfValid();
		}
		#endregion

		#region RateClassParticipatingEntityPacket
		if (FlagOptions.IsEnabled(Include_RateClassParticipatingUser)) {
			(string Type, string Id)[] Source =
			[
				(MigrationDbContextTables.UserCategoryPacket, GetUserCategoryId(Input.UserCategoryId)),
				(MigrationDbContextTables.UserPacket, GetUserId(Input.UserId)),
			];
			foreach (var (Participant_Type, Participant_Id) in Source) {
				var Data = new Frame<RateClassParticipatingEntityPacket>();
				// The participant type is part of the id, so the user-category packet and the user
				// packet built from one rate class get distinct ids.
				Data.Original.Id = GetRateClassParticipatingEntityPacketId(Participant_Type, Input.Id);
				Data.Original.Effective_From = Input.Date_From.WithTimeZone(TargetTimeZone.Value);
				Data.Original.Effective_Till = Input.Date_Till.WithTimeZone(TargetTimeZone.Value);
				// A missing hourly rate is stored as 0 rather than left null.
				Data.Original.HourlyRate = Input.HourlyRate ?? 0;
				Data.Original.RateClass.Id = Data_Id;
				Data.Original.Participant.Type = Participant_Type;
				Data.Original.Participant.Id = Participant_Id;

				yield return Data.WithMeta(Input, UserLoginCache_ByUsername, TargetTimeZone).CreateIfValid();
			}
		}
		#endregion

		#region NotePacket
		if (FlagOptions.IsEnabled(Include_ContactNote)) {
			var Poly_Type = MigrationDbContextTables.RateClassPacket;
			var Data = new Frame<NotePacket>();
			// The note reuses the rate class id and names RateClassPacket as its parent type,
			// which links it to the packet built above.
			Data.Original.Id = Data_Id;
			Data.Original.Description.Text = Input.Notes;
			Data.Original.Parent = PolymorphicIds.From(Data_Id, Poly_Type);

			yield return Data.WithMeta(Input, UserLoginCache_ByUsername, TargetTimeZone).CreateIfValid();
		}
		#endregion
	}
}
