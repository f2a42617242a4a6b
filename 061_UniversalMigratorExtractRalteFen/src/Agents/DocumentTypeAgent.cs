/*
 * Converts lookup codes of the DocumentType category into document category packets, one per code,
 * when the category flag is enabled. Each packet keeps the subject, the updating user found by
 * name in the user cache, metadata in the target time zone and the serialized source row.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.RalteFen.Legacy;
using UniversalMigrator.Storage;
namespace UniversalMigrator.Extract.RalteFen.Agents
{
	internal class DocumentTypeAgent : Agent<LookUpCode, Include_Any>
	{
		public required Include_DocumentCategory Include_DocumentCategory { protected get; init; }
		public required LookUpCodeCache_ByLookUpCodeCategory Categories { protected get; init; }
		public required UserCache_ByUserName Users { protected get; init; }
		protected override async IAsyncEnumerable<object> ConvertItemAsync(LookUpCode Input, QueryExtractorInputContext InputContext)
		{
			var ID = GetLookUpCodeId(Input.Id);
			if (FlagOptions.IsEnabled(Include_DocumentCategory))
			{
				var Out = new Frame<DocumentCategoryPacket>()
				{
					Original = { Id = ID, Subject = Input.Subject, Updated = { By = PolymorphicIds.FromUser(GetUserId_ByUserName(Users, Input.UpdatedBy_Username)) } },
					Source = { Content = SerializeToString(Input) }
				}.WithMeta(Input, TargetTimeZone).CreateIfValid();
				yield return Out;
			}
		}
		/// <summary>
		/// Only codes whose category is DocumentType pass this filter, and every other category in
		/// the cache is skipped.
		/// </summary>
		protected override IAsyncEnumerable<LookUpCode> GetItemsAsync(CancellationToken Token)
			=> Categories.Where(x => x.LookUpCodeCategory == LookUpCodeCategory.DocumentType);
	}
}
