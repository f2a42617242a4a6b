/*
 * Turns each cached matter type into at most one practice-area record, and only when practice
 * areas are included. Each record's id comes from the category and type ids, its parent from the
 * category id alone, and its subject joins the category name, when found, with the type name.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.MatterTypes;
using UniversalMigrator.Extract.LeapDesktop.Agents.Lookups;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LeapDesktop.Agents
{
	internal class PracticeAreaAgent_FromMatterTypes : Agent<MatterType, Include_Any>
	{
		public required Include_PracticeArea Include_PracticeArea { protected get; init; }
		public required MatterCategoryCache MatterCategories { protected get; init; }
		public required MatterTypeCache MatterTypes { protected get; init; }

		protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterType Input, QueryExtractorInputContext InputContext)
		{
			string MatterTypeId = GetPracticeAreaId(Input.MatterCategoryMatterCategoryId, Input.MatterTypeId);
			if (Include_PracticeArea.IsEnabled())
			{
				string? ParentId = GetPracticeAreaId(Input.MatterCategoryMatterCategoryId);

				List<string?> SubjectParts = new();
				// If the category id doesn't parse as a long or isn't in the cache, the subject
				// falls back to the type name alone.
				if (long.TryParse(Input.MatterCategoryMatterCategoryId, out var MatterCategoryId))
				{
					var MatterCategory = MatterCategories.ById.TryGetValue(MatterCategoryId);
					if (MatterCategory != null)
					{
						SubjectParts.Add(MatterCategory.Name);
					}
				}
				SubjectParts.Add(Input.Name);
				string Subject = Frame.AggregateId(SubjectParts.WhereIsNotBlank());

				// A null States list gives an empty sequence here rather than throwing.
				string? Detail = (Input.States?.State).EmptyIfNull().Select(x => x.Name).JoinComma(1);
				Frame<PracticeAreaPacket> PracticeAreaFrame = new();
				PracticeAreaFrame.Original.Id = MatterTypeId!;
				PracticeAreaFrame.Original.Subject = Subject;
				PracticeAreaFrame.Original.Description = Input.Description ?? @default.cat();
				PracticeAreaFrame.Original.ParentPracticeArea.Id = ParentId;
				// The raw matter type is serialized as source content alongside the mapped fields.
				PracticeAreaFrame.Source.Content = Serialize(Input);
				var PracticeArea = PracticeAreaFrame.Create();
				yield return PracticeArea;
			}
		}

		protected override IAsyncEnumerable<MatterType> GetItemsAsync(CancellationToken Token)
		{
			// Items come straight from the preloaded cache, so the token isn't consulted.
			return MatterTypes.SafeValues.ToAsyncEnumerable();
		}
	}
}
