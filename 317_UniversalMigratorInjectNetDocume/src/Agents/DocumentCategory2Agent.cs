/*
 * Creates each document category that sits below another category as a picklist option on the
 * second category attribute, linked to its parent's key. The filter keeps the packets that the
 * first-level agent leaves out. Before any request, InjectItemAsync reads the parent's
 * DocumentCategoryResult from DocumentCategoryResults by the parent's id, so that result has to be
 * stored already. GetResultId builds the stored id from both category attributes.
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

internal class DocumentCategory2Agent : Agent<DocumentCategoryPacket, AttributeOptionJson, Include_DocumentCategory>
{
	public required Map_Id_To_Result<DocumentCategoryPacket,DocumentCategoryResult>DocumentCategoryResults{protected get;init;}

	public required Category1AttributeApiCache Category1Attribute{protected get;init;}

	public required Category2AttributeApiCache Category2Attribute{protected get;init;}

	public required SystemInfoApiCache SystemInfo{protected get;init;}

	protected override IQueryable<Frame<DocumentCategoryPacket>> ActionPlanBuilder_ApplyFilter(
		IQueryable<Frame<DocumentCategoryPacket>> DbSet)
	{
		var query = base.ActionPlanBuilder_ApplyFilter(DbSet);
		var parameter = Parameter(typeof(Frame<DocumentCategoryPacket>),"x");
		// Same expression tree as in the first-level agent but with NotEqual, so only packets
		// whose parent id is not "DC-1" are kept.
		return Queryable.Where(query,Lambda<Func<Frame<DocumentCategoryPacket>,bool>>(NotEqual(Property(Property(Property(parameter,typeof(Frame<DocumentCategoryPacket>).GetMethod("get_Final",BindingFlags.Public|BindingFlags.NonPublic|BindingFlags.Instance,null,Type.EmptyTypes,null)!),typeof(DocumentCategoryPacket).GetMethod("get_ParentDocumentCategory",BindingFlags.Public|BindingFlags.NonPublic|BindingFlags.Instance,null,Type.EmptyTypes,null)!),typeof(FrameIdReferenceBase).GetMethod("get_Id",BindingFlags.Public|BindingFlags.NonPublic|BindingFlags.Instance,null,Type.EmptyTypes,null)!),Constant("DC-1",typeof(string))),parameter));
		}

	protected override string? GetResultId(object? Result)
	{
		return Result is AttributeOptionJson option?GetDocumentCategoryResultId(option,Category1Attribute.Value,Category2Attribute.Value):(base.GetResultId(Result));
		}

	protected override async Task<AttributeOptionJson?> InjectItemAsync(Frame<DocumentCategoryPacket> Input,
		ConcurrentInjectorAgent9Context Context, AgentContext AgentContext)
	{
		// @formatter:off
		#region Validate
		Category1Attribute.ThrowIfMissing();
		// Both attributes are checked even though the option goes only to the second, because
		// GetResultId also reads the first.
		Category2Attribute.ThrowIfMissing();

		#endregion Validate
		// @formatter:on
		var parentResult = StorageAccess
			.GetOrThrow(Input,DocumentCategoryResults,x=>x.Final.ParentDocumentCategory!.Id,p=>p.Final.ParentDocumentCategory!.Id);
		// The parent lookup above runs before these checks, so it is done even for packets that
		// end up returning null here.
		if (Scope.Value?.Id!=null)if (Scope.Value?.RepositoryId is {}repositoryId)if (Category2Attribute.Value is {}attribute)if (SystemInfo.Value?.CustomAttribute is {}customAttribute)
		{
			// @formatter:off
			#region Logic
			var key = Input.Final.ReferenceCode;
			var p = Input.Final.Subject_Computed().Ellipsize(customAttribute.DescriptionCharacterLimit,null);
			// The parent key comes from the string values of the parent's Values map, passed
			// through EmptyIfNull and Coalesce. When the map has several entries, the value used
			// depends on Coalesce and on the dictionary's enumeration order.
			var parentKey = parentResult.Values.EmptyIfNull().Select(x=>x.Value).Coalesce();
			AgentHelpers.ThrowIfInvalidKey(customAttribute,key,Input.Final.ReferenceCode,SR._NetDocuments_Build_InvalidKeyFormat);

			// The same parent key is sent twice, as the request's ParentKey and as the option's
			// Parent.
			return await AgentContext.ApiClient.AttributePicklist.AddAsync(new AttributeOptionAddRequest
			{
				RepositoryId = repositoryId,
				AttributeId = attribute.Id,
				ParentKey = parentKey,
				Data = new AttributeOptionJson
				{
					Parent = parentKey,
					Key = key,
					Description = p,
				},
			}).DefaultAwait();
			#endregion Logic
			// @formatter:on
			}
		return null;
		}
}
