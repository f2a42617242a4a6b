/*
 * Converts each case worker from the Cache query into a single user frame when the Include_User
 * flag is on, and yields nothing otherwise. Missing name, email and phone fields become empty
 * strings. The raw worker is serialized into the frame source alongside its view URL.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.CasePeer.Agents;
using UniversalMigrator.Connectivity.CasePeer;
using UniversalMigrator.Extensions;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.CasePeer.Agents;

#pragma warning disable WorkspaceRule014, WorkspaceRule029
internal class CaseWorkerAgent : Agent<CaseWorkerJson, Include_Any> {
#pragma warning restore WorkspaceRule014, WorkspaceRule029

	public required Include_User Include_User { protected get; init; }

	public required CaseWorkerApiQuery Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(CaseWorkerJson Input, QueryExtractorInputContext InputContext, AgentContext AgentContext) {
		// Uses GetCaseWorkerId, the same helper the task converter applies to the ids of the users
		// who completed, created or were assigned a task.
		string NewCaseWorkerId = Agent<CaseWorkerJson, Include_Any>.GetCaseWorkerId(Input.Id);

		if (FlagOptions.IsEnabled(this.Include_User)) {
			Frame<UserPacket> New_User = new();
			// Only an explicit true Is_Active keeps the user live; false or a missing value marks
			// the account Deleted.
			New_User.Original.Status = Input.Attributes?.Is_Active ?? false ? PacketStatus.Active : PacketStatus.Deleted;
			New_User.Original.Id = NewCaseWorkerId;
			New_User.Original.FirstName = Input.Attributes?.FirstName ?? string.Empty;
			New_User.Original.MiddleName = Input.Attributes?.MiddleName ?? string.Empty;
			New_User.Original.LastName = Input.Attributes?.LastName ?? string.Empty;
			// The email doubles as the user name, and both fall back to an empty string when it is
			// absent.
			New_User.Original.UserName = Input.Attributes?.Email ?? string.Empty;
			New_User.Original.Email = Input.Attributes?.Email ?? string.Empty;
			New_User.Original.Phone = Input.Attributes?.Phone ?? string.Empty;
			New_User.Source.Content = Agent<CaseWorkerJson, Include_Any>.Serialize(Input);
			New_User.Source.View_Url = this.GetViewUrl(Input);

			Frame<UserPacket> NewItem = New_User.WithMeta(Input).Create();

			yield return NewItem;
		}
	}

	/// <summary>
	/// The cached query is returned as it is and serves as the item stream.
	/// </summary>
	protected override IAsyncEnumerable<CaseWorkerJson> GetItemsAsync(CancellationToken Token) {
		return Cache;
	}
}
