/*
 * Creates each top-level document category as a picklist option on the first category attribute of
 * the scope's repository. The option's key is the packet's reference code and its description is
 * the packet's subject. The query filter picks the packets this agent handles, InjectItemAsync
 * makes one API call per packet, and GetResultId turns each returned option into the id stored for
 * it.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;
using UniversalMigrator.Common.NetDocuments.Agents;
using UniversalMigrator.Connectivity.NetDocuments;
using static System.Linq.Expressions.Expression;

namespace UniversalMigrator.Inject.NetDocuments.Agents;

internal class DocumentCategory1Agent : Agent<DocumentCategoryPacket, AttributeOptionJson, Include_DocumentCategory>
{
	public required Category1AttributeApiCache Category1Attribute{protected get;init;}

	public required SystemInfoApiCache SystemInfo{protected get;init;}

	protected override IQueryable<Frame<DocumentCategoryPacket>> ActionPlanBuilder_ApplyFilter(
		IQueryable<Frame<DocumentCategoryPacket>> DbSet)
	{
		var query = base.ActionPlanBuilder_ApplyFilter(DbSet);
		var parameter = Parameter(typeof(Frame<DocumentCategoryPacket>),"x");
		// Builds x => x.Final.ParentDocumentCategory.Id == "DC-1" by hand as an expression tree on
		// top of the base filter, so the query provider can translate it. DocumentCategory2Agent
		// builds the same tree with NotEqual, so the two agents split the packets between them on
		// this test.
		return Queryable.Where(query,Lambda<Func<Frame<DocumentCategoryPacket>,bool>>(Equal(Property(Property(Property(parameter,typeof(Frame<DocumentCategoryPacket>).GetMethod("get_Final",BindingFlags.Public|BindingFlags.NonPublic|BindingFlags.Instance,null,Type.EmptyTypes,null)!),typeof(DocumentCategoryPacket).GetMethod("get_ParentDocumentCategory",BindingFlags.Public|BindingFlags.NonPublic|BindingFlags.Instance,null,Type.EmptyTypes,null)!),typeof(FrameIdReferenceBase).GetMethod("get_Id",BindingFlags.Public|BindingFlags.NonPublic|BindingFlags.Instance,null,Type.EmptyTypes,null)!),Constant("DC-1",typeof(string))),parameter));
		}

	protected override string? GetResultId(object? Result)
	{
		// The id is built from the returned option together with the first category attribute; any
		// other result type goes to the base implementation.
		return Result is AttributeOptionJson option?GetDocumentCategoryResultId(option,Category1Attribute.Value):(base.GetResultId(Result));
		}

	protected override async Task<AttributeOptionJson?> InjectItemAsync(Frame<DocumentCategoryPacket> Input,
		ConcurrentInjectorAgent9Context Context, AgentContext AgentContext)
	{
		// @formatter:off
		#region Validate
		Category1Attribute.ThrowIfMissing();

		#endregion Validate
		// @formatter:on
		if (Scope.Value?.Id!=null)if (Scope.Value?.RepositoryId is {}repositoryId)if (Category1Attribute.Value is {}attribute)if (SystemInfo.Value?.CustomAttribute is {}customAttribute)
		{
			// @formatter:off
			#region Logic
			var rc = Input.Final.ReferenceCode;
			// The subject is cut to the custom attribute's description character limit, and the
			// key is checked before any request is sent.
			var d = Input.Final.Subject_Computed().Ellipsize(customAttribute.DescriptionCharacterLimit,null);
			AgentHelpers.ThrowIfInvalidKey(customAttribute,rc,Input.Final.ReferenceCode,SR._NetDocuments_Build_InvalidKeyFormat);

			return await AgentContext.ApiClient.AttributePicklist.AddAsync(new AttributeOptionAddRequest
			{
				RepositoryId = repositoryId,
				AttributeId = attribute.Id,
				Data = new AttributeOptionJson
				{
					Key = rc,
					Description = d,
				},
			}).DefaultAwait();
			#endregion Logic
			// @formatter:on
			}
		// Reached when the scope id, repository id, attribute or custom attribute settings are
		// missing: nothing is created, and null is returned instead of an exception.
		return null;
		}
}
