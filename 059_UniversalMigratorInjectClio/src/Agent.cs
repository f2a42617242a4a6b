/*
 * Base class for the Clio injector agents. It narrows the action plan to frames that may be
 * upserted and groups them according to the insert and update settings. It also gives subclasses
 * shared helpers: picking an existing record by id or by recency, choosing rich or plain text,
 * resolving a contact or matter parent id from stored results, and trimming path segments. Further
 * helpers check note length and the bot-clicker precondition and build result view links, and both
 * the bot-clicker check and the links depend on the default API client.
 */
namespace UniversalMigrator.Inject.Clio;

using CYNOVIA.Clio.Caching;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Http;
using CYNOVIA.Clio.Http.Serialization;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Linq.Expressions;
using System.Text.Json;
using System.Text.Json.Nodes;
using UniversalMigrator.Agents;
using UniversalMigrator.Agents.Lookups;
using UniversalMigrator.Common.Clio.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;
using static CYNOVIA.Clio.Http.Configuration;

internal abstract class Agent<TPacket, TJson, TOptions> : ConcurrentInjectorAgent9<TPacket, TJson, TOptions, NoAgentArgs>
		where TPacket : Packet, new()
		where TJson : class
		where TOptions : class
	{
	/// <summary>
	/// Computed once per closed generic type: the aggregate id of the fixed fee prefix with the
	/// frame separator appended.
	/// </summary>
	protected static string FixedFeeCategoryIdPrefix { get; } = Frame.AggregateId(ClioLookupDefaults_ExpenseCategoryPrefix.FixedFeePrefix) + Frame.Separator;
	protected static string SuccessResult { get; } = ClioLookupDefaults.SuccessResult;
	/// <summary>
	/// Must be set at construction and can only be read by subclasses; its default client decides
	/// bot-clicker availability and result view links.
	/// </summary>
	public required UserApiClientLookup ApiClients {
		protected get;
		init;
		}
	/// <summary>
	/// The insert and update settings together decide which frames pass the filter and how the plan
	/// is grouped.
	/// </summary>
	public required Data_Insert Data_Insert {
		protected get;
		init;
		}
	public required Data_Update Data_Update {
		protected get;
		init;
		}
	/// <summary>
	/// Keeps only the frames that may be upserted under the current insert and update settings.
	/// </summary>
	protected override IQueryable<Frame<TPacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<TPacket>> DbSet)
		{
		return DbSet.WhereCanUpsert(Data_Insert, Data_Update);
		}

	/// <summary>
	/// Yields the grouping keys for the action plan; when inserts are off and updates are on, one
	/// per-item grouping replaces every base grouping.
	/// </summary>
	protected override IEnumerable<Expression<Func<Frame<TPacket>, object?>>> ActionPlanBuilder_GroupBy()
		{
		// If we're updating _ONLY_, we _MUST_ group by item.
		if ((!Data_Insert.IsEnabled())
				&& (Data_Update.IsEnabled())
				)
			{
			yield return ActionPlanBuilderGrouping.GroupByItem<TPacket>();
			}
		else
			{
			// We _MUST_ call the base method.
			foreach (var Line in base.ActionPlanBuilder_GroupBy())
				{
				yield return Line;
				}
			}
		}
	/// <summary>
	/// True only when a default client exists and its uncached client authenticates through a
	/// session access token handler; any other provider, or no client at all, gives false.
	/// </summary>
	protected bool CanUseBotClicker()
		{
		var Result = false;
		var ApiClient = ApiClients.DefaultClient;
		if ((ApiClient is not null)
				&& ApiClient.WithoutCaching.AccessProvider is SessionAccessTokenHandler
				)
			{
			Result = true;
			}
		return Result;
		}
	/// <summary>
	/// Guard for operations that need the session-based client; it throws instead of returning
	/// false.
	/// </summary>
	protected void RequireBotClicker()
		{
		if (!CanUseBotClicker())
			{
			throw new BotClickerRequiredException();
			}
		}
	/// <summary>
	/// DoesNotReturn lets the callers' flow analysis treat code after the call as unreachable.
	/// </summary>
	[DoesNotReturn]
	protected void ThrowNoCalendarPermissions()
		{
		throw new InvalidOperationException(ClioLookupDefaults.NoCalendarPermissions);
		}
	/// <summary>
	/// Picks a match in up to three steps, each tried only if the previous one found nothing: the
	/// item whose Id equals ExistingId, then the most recently updated item that passes Condition,
	/// then the most recently updated item of any kind. Example: if ExistingId 7 is absent and two
	/// items pass Condition, the one with the later Updated_At is returned. A null or empty Search
	/// yields default.
	/// </summary>
	protected static T? FindResult<T>(IEnumerable<T>? Search, long? ExistingId, Func<T, bool> Condition)
		where T : IJsonBase<long>
		{
		T? Result = default;
		// Something or Nothing: Invalid data from Source.
		if (ExistingId.HasValue)
			{
			// Inverse priority: DELETED.
			Result ??= Search
				.EmptyIfNull()
				.Where(x => x.Id == ExistingId.GetValueOrDefault())
				.FirstOrDefault()
				;
			}
		// Reached when no id was given or that id was not in Search.
		Result ??= Search
			.EmptyIfNull()
			.Where(x => Condition(x))
			.OrderByDescending(x => x.Updated_At)
			.FirstOrDefault()
			;

		// Last line of defense, we just grab the latest Id..
		Result ??= Search
			.EmptyIfNull()
			.OrderByDescending(x => x.Updated_At)
			.FirstOrDefault()
			;
		return Result;
		}
	/// <summary>
	/// Html wins when it is not blank and marks the text as rich; otherwise the plain Text is
	/// returned, even if it is empty.
	/// </summary>
	protected static (string Description, TextFormat Format) GetText(TextMember Input)
		{
		var Text = Input.Text;
		var Format = TextFormat.Plain_Text;
		if (Input.Html.IsNotBlank())
			{
			Text = Input.Html;
			Format = TextFormat.Rich_Text;
			}
		return (Text, Format);
		}
	/// <summary>
	/// Resolves the stored Clio id of the frame's parent from the contact or matter results map
	/// chosen by ParentType, and GetOrThrow deals with a missing mapping. An unknown ParentType, or
	/// a resolved id of zero, ends in NotImplementedException.
	/// </summary>
	protected (long ObjectId, FileSystemEntryParentType ObjectType) GetRootObjectIdType<TSourcePacket>
			(
			Frame<TSourcePacket> Input,
			Func<Frame<TSourcePacket>, string?> ParentId,
			Expression<Func<Frame<TSourcePacket>, string?>> ParentIdExpression,
			string ParentType,
			Map_Id_To_Result<ContactPacket, long> ContactResults,
			Map_Id_To_Result<MatterPacket, long> MatterResults
			)
		where TSourcePacket : Packet, new()
		{
		long ObjectId = default;
		FileSystemEntryParentType ObjectType = default;

		if (ParentType == MigrationDbContextTables.ContactPacket)
			{
			ObjectId = StorageAccess.GetOrThrow(Input, ContactResults, ParentId, ParentIdExpression);
			ObjectType = FileSystemEntryParentType.Contact;
			}
		else if (ParentType == MigrationDbContextTables.MatterPacket)
			{
			ObjectId = StorageAccess.GetOrThrow(Input, MatterResults, ParentId, ParentIdExpression);
			ObjectType = FileSystemEntryParentType.Matter;
			}
		if (ObjectId == default || ObjectType == default)
			{
			throw new NotImplementedException(ClioLookupDefaults.InvalidParentType);
			}
		return (ObjectId, ObjectType);
		}
	/// <summary>
	/// Sanitizes each segment and cuts it to the maximum entry name length; the order and count of
	/// segments are kept.
	/// </summary>
	protected static List<string> SafeFilePath(string[] Path)
		{
		return Path
			// We only want certain characters.
			.Select(x => new { Text = x, Safe = SafeFileName(x) })
			.Select(s => new {
				s,
				// Cut off each directory at its max name length.
				Cut = s.Safe.SafeSubstring(..FileSystemEntryJsonValidator.Name_MaxLength)
				})
			.Select(s => new { s.s, s.Cut })
			.Select(s => s.Cut)
			.ToList();
		}

	/// <summary>
	/// Only the single character below is replaced, with an underscore; every other character
	/// passes through unchanged.
	/// </summary>
	protected static string SafeFileName(string FileName)
		{
		var Result = FileName;

		// Remove any illegal characters.
		Result = Result.Replace('\x7F', '_');
		return Result;
		}
	/// <summary>
	/// Falls back to the unknown-view default when no default client is set.
	/// </summary>
	protected override string GetResultViewUrl(object? Result)
		{
		var Result_String = ClioLookupDefaults.UnknownResultViewUrl;
		var ApiClient = ApiClients.DefaultClient;
		if (ApiClient is not null)
			{
			Result_String = ApiClient.GetViewUri(Result);
			}
		return Result_String;
		}
	/// <summary>
	/// Serializes with the Clio library's configured HTTP serializer rather than the base behavior.
	/// </summary>
	protected override JsonNode? SerializeToNode<TInput>(TInput Input)
		{
		return CYNOVIA.Clio.Http.Serialization.ConfiguredJsonSerializers.Http.SerializeToNode(Input);
		}

	/// <summary>
	/// Throws when the note description is longer than the configured maximum; a string exactly at
	/// the limit passes. The error message joins three lines of guidance.
	/// </summary>
	protected static void Assert_NoteDescription_Length_IsValid(string Input)
		{
		if (Input.Length > Configuration.Notes.Description.MaxLength)
			{
			List<string> Lines =
				[
				$"{nameof(Notes)}.{nameof(Notes.Description)} may not exceed {Configuration.Notes.Description.MaxLength}",
				$"Please truncate, split, or partition {nameof(Notes)}.{nameof(Notes.Description)} to fit within the limit.",
				"If splitting and/or partitioning, consider using Filter Conditions like Lines(1,0,6,50)",
				];

			// Yes, it has a trailing new-line.
			throw new InvalidOperationException(Lines.JoinLine());
			}
		}
	}
