/*
 * Turns each activity category from the Lawcus query cache into time, expense and fee
 * activity-template frames, one for each include switch that is enabled. GetItemsAsync supplies
 * the cache as the item stream, and ConvertItemAsync builds and yields the frames for each
 * category. All frames from one category share its id, name, description, rate, timestamps and
 * serialized JSON.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Lawcus.Agents;
using UniversalMigrator.Connectivity.Lawcus;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Lawcus.Agents;

internal class ActivityTemplateAgent : Agent<ActivityCategoryJson, Include_Any>
{
	public required Include_TimeActivityTemplate Include_TimeActivityTemplate { protected get; init; }

	public required Include_ExpenseActivityTemplate Include_ExpenseActivityTemplate { protected get; init; }

	public required Include_FeeActivityTemplate Include_FeeActivityTemplate { protected get; init; }

	public required ActivityCategoryApiQuery Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(ActivityCategoryJson Input, QueryExtractorInputContext InputContext)
	{
		// Null text fields become empty strings, so no frame gets a null id, subject or
		// description.
		string id = Input.Id ?? string.Empty;
		string subject = Input.Name ?? string.Empty;
		string description = Input.Description ?? string.Empty;
		// A missing rate is later stored as an override of 0.
		decimal? rate = Input.Rate;
		DateTimeOffset? created = Input.Created_At;
		DateTimeOffset? updated = Input.Updated_At;
		// The category is serialized once, and all three frames reuse that content.
		string content = Serialize(Input);

		// Each switch is checked separately. With all three on, one category yields three frames
		// in time, expense, fee order. With none on, it yields nothing.
		if (Include_TimeActivityTemplate.IsEnabled())
		{
			Frame<TimeActivityTemplatePacket> time = new ()
			{
				Original =
				{
					Id = id,
					Subject = subject,
					Description = description,
					Total =
					{
						Override = rate ?? 0,
					},
					Created =
					{
						At = created,
					},
					Updated =
					{
						At = updated,
					},
				},
				Source =
				{
					Content = content,
				},
			};

			var created_ = time.Create();

			yield return created_;
		}

		if (Include_ExpenseActivityTemplate.IsEnabled())
		{
			Frame<ExpenseActivityTemplatePacket> expense = new ()
			{
				Original =
				{
					Id = id,
					Subject = subject,
					Description = description,
					Total =
					{
						Override = rate ?? 0,
					},
					Created =
					{
						At = created,
					},
					Updated =
					{
						At = updated,
					},
				},
				Source =
				{
					Content = content,
				},
			};

			var created_ = expense.Create();

			yield return created_;
		}

		if (Include_FeeActivityTemplate.IsEnabled())
		{
			Frame<FeeActivityTemplatePacket> fee = new ()
			{
				Original =
				{
					Id = id,
					Subject = subject,
					Description = description,
					Total =
					{
						Override = rate ?? 0,
					},
					Created =
					{
						At = created,
					},
					Updated =
					{
						At = updated,
					},
				},
				Source =
				{
					Content = content,
				},
			};

			var created_ = fee.Create();

			yield return created_;
		}

		yield break;
	}

	/// <summary>
	/// The cache object is itself the async sequence of categories. The token is not passed to it.
	/// </summary>
	protected override IAsyncEnumerable<ActivityCategoryJson> GetItemsAsync(CancellationToken Token)
		=> Cache;
}
