/*
 * Injects top-level document categories into the target library, either by matching an existing
 * category (merge) or by creating a new one, as set by two flags. Frames that already carry a
 * result id get null back, and so do frames that neither match nor get created. Enabling merge
 * makes groups run one at a time.
 */
using System;
using System.Threading.Tasks;
using System.Linq;
using System.Text.Json.Nodes;
using System.Text.Json;
using System.Data;
using System.Linq.Expressions;
using System.ComponentModel;

using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Data;
using UniversalMigrator.Extensions;
using UniversalMigrator.Connectivity.IManageWork;
using UniversalMigrator.Data.Models;
using UniversalMigrator.Agents.IManageWork;
using UniversalMigrator.Common.IManageWork.Extensions;
using UniversalMigrator.Connectivity.IManageWork.Extensions;
using UniversalMigrator.Common.IManageWork.Models;
using UniversalMigrator.Connectivity.Extensions;
using UniversalMigrator.Connectivity;
using UniversalMigrator.Inject.IManageWork;
using Inject.IManageWorkCore.Interfaces;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Inject.IManageWork.Agents;

internal class DocumentCategory1Agent : Agent<UniversalMigrator.Storage.DocumentCategoryPacket, UniversalMigrator.Connectivity.IManageWork.DocumentCategoryJson, UniversalMigrator.Agents.Include_DocumentCategory>
{
	public required Merge_DocumentCategories ShouldMerge { protected get; init; }
	public required Create_DocumentCategories ShouldCreate { protected get; init; }

	/// <summary>
	/// Starts from the base concurrency and drops to none when merging is enabled, so each merge
	/// lookup reads the library's category list while no other group is injecting.
	/// </summary>
	protected override int Maximum_Concurrent_Groups()
	{
		var Result = base.Maximum_Concurrent_Groups();
		if (ShouldMerge.IsEnabled())
		{
			Result = AgentConcurrency.None;
		}
		return Result;
	}

	protected override IQueryable<Frame<DocumentCategoryPacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<DocumentCategoryPacket>> DbSet)
	{
		var Result = base.ActionPlanBuilder_ApplyFilter(DbSet);
		// Only categories that have no parent are processed.
		Result = Result.Where(x => string.IsNullOrEmpty(x.Final.ParentDocumentCategory.Id));
		return Result;
	}

	protected override async Task<DocumentCategoryJson> InjectItemAsync(Frame<DocumentCategoryPacket> Input, AgentContext Context)
    {
		DocumentCategoryJson Result = null;
		string ReferenceCode = GetSafeReferenceCode(Input.Final.ReferenceCode);
		// Only frames without a previous result id are processed; otherwise the method returns
		// null.
		if(Input.Result.Id.IsBlank())
		{
			Context.Logger.LogFlag(ShouldMerge);
			if (ShouldMerge.IsEnabled() && Result == null)
			{
				// Merging matches on the reference code, so a blank one is rejected before any API
				// call.
				if (ReferenceCode.IsBlank()) { throw FrameExceptions.InvalidValue(ReferenceCode); }
				// Loads every category in the library once, then matches in memory.
				var Data = await Context.ApiClient.DocumentCategory1.GetQuery(Context.User.Customer_Id, Context.Library.Id).ToListAsync(Context.Token);
				if (Result == null)
				{
					// First choice is a category whose Id text equals the sanitized reference code
					// exactly.
					Result = Data.Where(x => x.Id.AsText().Equals(ReferenceCode)).FirstOrDefault();
				}

				if (Result == null)
				{
					// The fallback is the first category whose description equals the frame's
					// description.
					Result = Data.Where(x => x.Description.AsText().Equals(Input.Final.Description)).FirstOrDefault();
				}
			}
			Context.Logger.LogFlag(ShouldCreate);
			if (ShouldCreate.IsEnabled() && Result == null)
			{
				// Takes the first non-blank of subject, description and reference code. For
				// example, a blank subject with description "Contracts" gives "Contracts".
				var description = new[] { Input.Final.Subject, Input.Final.Description, ReferenceCode }.WhereIsNotBlank().Coalesce();
				// New categories are indexable and shadowed, need no subclass, are not HIPAA, and
				// carry a Retain value of 365.
				var body = new AddDocumentCategoryCommand()
				{
					Id = ReferenceCode,
					Description = description,
					Hipaa = false,
					Indexable = true,
					Shadow = true,
					Sub_Class_Required = false,
					Retain = 365
				};
				// Reached only when merging is disabled or found no match. The created category is
				// returned as the result.
				Result = await Context.ApiClient.DocumentCategory1.AddAsync(Context.User.Customer_Id, Context.Library.Id, body);
			}
		}
		return Result;
    }
}
