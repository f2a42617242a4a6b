/*
 * Each document category frame is placed under its parent, looked up through the stored map of
 * parent results. When merging is enabled, the agent first searches the parent's existing
 * categories by reference code and then by description. When creation is enabled and nothing was
 * found, it adds a new category through the API client. The parent's stored result must have
 * Class1 set and Class2 blank, or injection stops with a message pointing at
 * DocumentCategory1Agent. DocumentCategoryResultId is read back from JSON with the API client
 * serializer.
 */
using System;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Linq.Expressions;
using System.Net.Http;
using System.Text.Json;
using System.Threading.Tasks;
using System.Web;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.IManageWork;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.IManageWork.Agents;

internal class DocumentCategory2Agent : Agent<DocumentCategoryPacket, DocumentCategoryJson, Include_DocumentCategory>
{
    public required Merge_DocumentCategories ShouldMerge { protected get; init; }
    public required Create_DocumentCategories ShouldCreate { protected get; init; }
    public required Map_Id_To_Result<DocumentCategoryPacket, DocumentCategoryResultId> DocumentCategories { protected get; init; }
    /// <summary>
    /// With merging enabled the group limit becomes AgentConcurrency.None; otherwise the base limit
    /// is kept unchanged.
    /// </summary>
    protected override int Maximum_Concurrent_Groups()
    {
        int x = base.Maximum_Concurrent_Groups();

		if (ShouldMerge.IsEnabled())
            x = AgentConcurrency.None;
		return x;
	}
    protected override IQueryable<Frame<DocumentCategoryPacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<DocumentCategoryPacket>> DbSet)
    {
        var x = base.ActionPlanBuilder_ApplyFilter(DbSet);

        // Frames whose parent id is null or empty are dropped from the plan, so InjectItemAsync
        // only ever sees frames that carry a parent id.
        return x.Where(x => !string.IsNullOrEmpty(x.Final.ParentDocumentCategory.Id));
	}
    protected override async Task<DocumentCategoryJson> InjectItemAsync(Frame<DocumentCategoryPacket> Input, AgentContext Context)
	{
        DocumentCategoryJson? DocumentCategoryJson = default;

        string ReferenceCode = GetSafeReferenceCode(Input.Final.ReferenceCode);

        // Result is the parent's DocumentCategoryResultId, keyed on the parent id on both sides of
        // the lookup.
        var Result = StorageAccess.GetOrThrow(Input, DocumentCategories, x => x.Final.ParentDocumentCategory.Id, x => x.Final.ParentDocumentCategory.Id);

        // A blank Class1 means the parent has no usable stored result, and Class1 is needed below
        // as the parent argument for both the query and the add.
        if (Result.Class1.IsBlank())
            throw new InvalidOperationException($"""
                Could not determine [{Context.DbContext.GetColumnName<Frame<DocumentCategoryPacket>>(x => x.Final.ParentDocumentCategory.Id)}] value of '{Input.Final.ParentDocumentCategory.Id}'
                Before injecting, run '{nameof(DocumentCategory1Agent)}' with the correct Alias.
                """);

        // A non-blank Class2 is treated as the key matching more than one element, so the parent
        // is ambiguous.
        if (Result.Class2.IsNotBlank())
            throw new InvalidOperationException($"""
                Could not determine [{Context.DbContext.GetColumnName<Frame<DocumentCategoryPacket>>(x => x.Final.ParentDocumentCategory.Id)}] value of '{Input.Final.ParentDocumentCategory.Id}'
                ***   There may be more than one element using this key.   Please verify the Alias of the correct '{nameof(DocumentCategory1Agent)}' input is being used.   ***
                """);

        // Frames that already hold a result id skip lookup and creation and return null.
        if (Input.Result.Id.IsBlank())
        {
            Context.Logger.LogFlag(ShouldMerge);

            if (ShouldMerge.IsEnabled() && DocumentCategoryJson == null)
            {
                if (ReferenceCode.IsBlank()) throw FrameExceptions.InvalidValue(ReferenceCode);

                var existingDocumentCategories = await Context.ApiClient.DocumentCategory2.GetQuery(Context.User.Customer_Id, Context.Library.Id, Result.Class1!).ToListAsync(Context.Token).DefaultAwait();

                // Reference code is matched before description, and the first category matching
                // either one is kept.
                DocumentCategoryJson ??= existingDocumentCategories.Where(x => x.Id.AsText().Equals([ReferenceCode])).FirstOrDefault();
                DocumentCategoryJson ??= existingDocumentCategories.Where(x => x.Description.AsText().Equals([Input.Final.Description])).FirstOrDefault();
            }
            Context.Logger.LogFlag(ShouldCreate);

            // Creation runs only when merging is off or the merge search found no match.
            if (ShouldCreate.IsEnabled() && DocumentCategoryJson == null)
            {
                // The description is the first non-blank value among Subject, Description and the
                // reference code; for example, a blank Subject with Description "Tax" gives "Tax".
                var Description = StringExtensions.Coalesce(new string?[] { Input.Final.Subject, Input.Final.Description, ReferenceCode }.WhereIsNotBlank());

                var DocumentCategoryCommand = new AddDocumentCategoryCommand()
                {
                    Id = ReferenceCode,
                    Description = Description,
                    Hipaa = false,
                    Indexable = true,
                    Shadow = true,
                    Sub_Class_Required = false,
                    Retain = 365
                };

                // The new category is added under the parent identified by Class1, with the
                // reference code as its id.
                DocumentCategoryJson = await Context.ApiClient.DocumentCategory2.AddAsync(Context.User.Customer_Id, Context.Library.Id, Result.Class1, DocumentCategoryCommand).DefaultAwait();
            }
            _ = DocumentCategoryJson;
        }
        return DocumentCategoryJson;
    }
}

internal record DocumentCategoryResultId : DisplayRecord, IParsable<DocumentCategoryResultId>
{
	public string? Class1 { get; init; }
	public string? Class2 { get; init; }

	/// <summary>
	/// Parse relies on TryParse and throws InvalidOperationException when that returns false.
	/// </summary>
	public static DocumentCategoryResultId Parse(string s, IFormatProvider? provider)
	{
		if (TryParse(s, provider, out var result)) return result;

		throw new InvalidOperationException();
	}
	/// <summary>
	/// Any exception thrown during deserialization is swallowed, so bad JSON yields false with a
	/// null result.
	/// </summary>
	public static bool TryParse([NotNullWhen(true)] string? s, IFormatProvider? provider, [MaybeNullWhen(false)] out DocumentCategoryResultId result)
	{
		bool success = false;
		result = default;
		try
		{
			if (StaticJsonSerializer<ApiClientSerializer>.Instance.Deserialize<DocumentCategoryResultId>(s) is DocumentCategoryResultId Result)
			{
				result = Result;
				success = true;
			}
		}
		catch (Exception ex) { ex.Ignore(); }
		return success;
	}
}
