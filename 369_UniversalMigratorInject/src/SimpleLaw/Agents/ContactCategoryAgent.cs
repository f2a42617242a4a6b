/*
 * Creates or updates a contact category, reusing a category that already exists on the target
 * system when one matches.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

using UniversalMigrator.Common.SimpleLaw.Agents;
using UniversalMigrator.Connectivity.SimpleLaw;

namespace UniversalMigrator.Inject.SimpleLaw.Agents
{
	class ContactCategoryAgent
		: Agent<ContactCategoryPacket, Include_ContactCategory, object>
	{
		public
			required
			ContactCategoryApiQuery Values
		{
			protected get; init;
		}

		protected override int Maximum_Concurrent_Groups() => AgentConcurrency.None;
		
		protected override
			async
			Task<object>
			InjectItemAsync(
				Frame<ContactCategoryPacket> Input, 
				ConcurrentInjectorAgent9Context Context, 
				ApiClient ApiClient)
		{
			object ret = null;

			var Data = RequestJsons.AsDataReqest(AgentExtensions.WithMeta(new ContactCategoryRequestJson()
			{
				ReferenceCode = Input.Final.ReferenceCode,
				Subject = Input.Final.Subject,
				Description = Input.Final.Description,
			}, Input, UserResults));

			// With no result id, existing categories are loaded and matched by Subject first, then
			// by ReferenceCode, skipping blank keys. A new category is inserted only when neither
			// matches, so an existing category is not duplicated.
			if (Input.Result.Id.IsBlank())
			{
				var Item = await Values.ToListAsync();
				if (Input.Final.Subject.IsNotBlank()) if (ret == null)
				{
					ret = Item.Where(x => x.CategoryName.AsText().Equals(Input.Final.Subject)).FirstOrDefault();
				}
				if (Input.Final.ReferenceCode.IsNotBlank()) if (ret == null)
				{
					ret = Item.Where(x => x.CategoryCode.AsText().Equals(Input.Final.ReferenceCode)).FirstOrDefault();
				}

				if (ret == null) ret = await ApiClient.ContactCategory.InsertAsync(Data);
			}
			else
			{
				// A frame that already has a result id updates that record directly and never
				// searches for a match.
				if (ret == null) ret = await ApiClient.ContactCategory.UpdateAsync(Input.Result.Id, Data);
			}

			return ret;
		}
	}
}
