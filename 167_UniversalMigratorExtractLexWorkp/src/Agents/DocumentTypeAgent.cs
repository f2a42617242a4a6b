/*
 * Turns each document type into a document category record. GetItemsAsync supplies the types from
 * the DocumentTypeQuery cache, and ConvertItemAsync builds one category frame per type, but only
 * when Include_DocumentCategory is enabled. Otherwise it yields nothing. The category's creator is
 * found from the creator's name through the group and user cache.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator;
using UniversalMigrator.Storage;
using UniversalMigrator.Agents;
using UniversalMigrator.Common;
using UniversalMigrator.Extract;
using UniversalMigrator.Extract.LexWorkplace;
using UniversalMigrator.Connectivity.LexWorkplace;
using UniversalMigrator.Connectivity.LexWorkplace.Endpoints;

namespace UniversalMigrator.Extract.LexWorkplace.Agents;

internal class DocumentTypeAgent : Agent<DocumentTypeJson, Include_Any>
{
	public required Include_DocumentCategory Include_DocumentCategory { protected get; init; }
	public required DocumentTypeQuery Cache { protected get; init; }
	public required GroupUserCache_ByName UserApiCache_ByName { protected get; init; }

	protected override async IAsyncEnumerable<object?> ConvertItemAsync(DocumentTypeJson Input, QueryExtractorInputContext InputContext, AgentContext Context)
	{
		// The category record's Id comes from the document type's Id, so each category lines up
		// with its type.
		string Id = GetDocumentTypeId(Input.Id);

		if (this.Include_DocumentCategory.IsEnabled(false))
		{
			// When the type has no name, the subject falls back to the identifier that
			// EnvironmentVariables gives for unnamed items.
			Frame<DocumentCategoryPacket> Category = new Frame<DocumentCategoryPacket>()
			{
				Original =
				{
					Status = GetStatus(Input.Status),
					Id = Id,
					Subject = Input.Name
						?? Test.EnvironmentVariables.Instance.IdentifierUnnamed,
					Created =
					{
						By = PolymorphicIds.FromUser(
							GetUserId_FromName(Input.CreatedBy, this.UserApiCache_ByName)
							)
					},
					Updated = { At = Input.LastUpdated }
				},
				Source =
				{
					Content = this.SerializeToString(Input),
					View_Url = this.GetViewUrl(Input),
				}
			};

			yield return Category.Create();
		}
	}

	/// <summary>
	/// The cache is itself the async sequence of types, so it is returned as it is, and the token
	/// is not passed on.
	/// </summary>
	protected override IAsyncEnumerable<DocumentTypeJson> GetItemsAsync(
		CancellationToken Token
		)
	{
		return this.Cache;
	}
}
