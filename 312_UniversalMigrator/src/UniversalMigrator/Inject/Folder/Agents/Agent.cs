/*
 * Base for concurrent agents that inject into folders: it decides which frames may be written and
 * builds target folder and document paths from templates. The insert and update settings filter
 * the action plan. The agent runs only when the base checks and the document-content cache path
 * option are both enabled. To build a path, templated segments are filled from field sets made
 * from the id-to-final maps. Each segment then gets SafeFileName, a whitespace trim, an Unknown
 * fallback when blank, and length trimming for its kind. String result ids are capped at 400
 * characters.
 */
using System.Collections.Immutable;
using StringTokenFormatter;
using StringTokenFormatter.Impl;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.Folder.Agents;

/// <summary>
/// Derived agents supply the packet and options types; ids are strings and no agent arguments are
/// taken.
/// </summary>
abstract class Agent<TPacket, TOptions>
	: ConcurrentInjectorAgent9<
		TPacket,
		string,
		TOptions,
		NoAgentArgs
	> where TPacket : Packet, new() where TOptions : class
{
	public required Data_Insert Data_Insert { protected get; init; }
	public required Data_Update Data_Update { protected get; init; }

	protected override IQueryable<Frame<TPacket>> ActionPlanBuilder_ApplyFilter(
		IQueryable<Frame<TPacket>> DbSet)
	{
		// Only frames that the insert and update settings together allow stay in the action plan.
		return DbSet.WhereCanUpsert(Data_Insert, Data_Update);
	}

	public required AgentOptions AgentOptions { protected get; init; }

	public required Include_DocumentContent_HumanPath
		Include_DocumentContent_CachePath { protected get; init; }

	protected override bool IsEnabled()
	{
		// Both must hold, so turning the cache path option off disables the agent even when the
		// base check passes.
		return base.IsEnabled()
			&& Include_DocumentContent_CachePath.IsEnabled();
	}

	/// <summary>
	/// Lookups from source ids to final records; their values feed the tokens in contact and matter
	/// path templates.
	/// </summary>
	public required Map_Id_To_Final<UserPacket> Users { protected get; init; }

	public required Map_Id_To_Final<ContactPacket> Contacts { protected get; init; }

	public required Map_Id_To_Final<MatterPacket> Matters { protected get; init; }

	public required Map_Id_To_Final<MatterStagePacket> MatterStages { protected get; init; }

	public required Map_Id_To_Final<PracticeAreaPacket> PracticeAreas { protected get; init; }

	protected override string? GetResultId(object? Result)
	{
		// String results get the length cap below; any other result uses the base rule.
		return Result is string v ? GetResultId(v) : base.GetResultId(Result);
	}

	static string GetResultId(string Result)
	{
		var v = Result;
		const int LIMIT = 400;
		// Example: a 1,000-character path is shortened with EllipsizeLeft to the 400 limit, while
		// a path of 400 characters or fewer is returned unchanged.
		if (v.Length > LIMIT) v = Result.EllipsizeLeft(LIMIT);
		return v;
	}

	protected List<string> PathParts_Contact(
		IEnumerable<InterpolatedString> Path_Template,
		ContactFieldSet Defaults,
		ContactPathTrimmer PathTrimmer,
		string ContactId,
		Map_Id_To_Final<ContactPacket> Contacts)
	{
		// Token values come from the contact looked up by ContactId, with Defaults and the
		// configured person-name format applied.
		var Variables = ContactFieldSetFactory.Create(
			AgentOptions.PersonNameFormat,
			ContactId, Defaults, Contacts);

		var Fn_Trim = new Func<string, string>(x => x.Ellipsize(
			PathTrimmer.MaxFolderLength,
			PathTrimmer.Ellipsize));

		// Each resolved segment is already file-name-safe and non-blank before it is ellipsized to
		// MaxFolderLength, so the cap applies to the cleaned text.
		var Result = PathParts(Path_Template, Variables)
			.Select(x => new { A = x, B = Fn_Trim(x), })
			.Select(v => v.B)
			.ToList();

		return Result;
	}

	protected List<string> PathParts(
		AgentOptions Options, string ParentType, string? ParentId,
		Map_Id_To_Final<UserPacket> Users,
		Map_Id_To_Final<ContactPacket> Contacts,
		Map_Id_To_Final<MatterPacket> Matters,
		Map_Id_To_Final<MatterStagePacket> MatterStages,
		Map_Id_To_Final<PracticeAreaPacket> PracticeAreas)
	{
		var Parts = new List<string>();

		// The parent table name picks the branch; contact and matter parents use the matching
		// template, defaults and trimmer from AgentOptions.
		if (ParentType == MigrationDbContextTables.ContactPacket)
		{
			Parts = PathParts_Contact(
				AgentOptions.Target_Path_Contact_Template,
				AgentOptions.Target_Path_Contact_Defaults,
				AgentOptions.Target_Path_Contact_Trimmer,
				ParentId,
				Contacts);
		}
		else if (ParentType == MigrationDbContextTables.MatterPacket)
		{
			Parts = PathParts_Matter(
				AgentOptions.Target_Path_Matter_Template,
				AgentOptions.Target_Path_Matter_Defaults,
				AgentOptions.Target_Path_Matter_Trimmer,
				ParentId,
				Contacts, Users, Matters, MatterStages, PracticeAreas);
		}
		else
		{
			// For any other parent, the type and id are each listed with the Unknown marker
			// second, as the fallback when blank, giving three folders: Unknown, type, id.
			var k = new[] { ParentType, MagicValues.Unknown }.WhereIsNotBlank().Coalesce();
			var v = new[] { ParentId, MagicValues.Unknown }.WhereIsNotBlank().Coalesce();
			Parts.Add(MagicValues.Unknown);
			Parts.Add(k);
			Parts.Add(v);
		}

		// Every part from every branch is made file-name-safe once more, after ellipsizing.
		Parts = Parts.Select(FileSystem.SafeFileName).ToList();
		return Parts;
	}

	protected List<string> PathParts_Matter(
		IEnumerable<InterpolatedString> Path_Template,
		MatterFieldSet Defaults,
		MatterPathTrimmer PathTrimmer,
		string MatterId,
		Map_Id_To_Final<ContactPacket> Contacts,
		Map_Id_To_Final<UserPacket> Users,
		Map_Id_To_Final<MatterPacket> Matters,
		Map_Id_To_Final<MatterStagePacket> MatterStages,
		Map_Id_To_Final<PracticeAreaPacket> PracticeAreas)
	{
		// Matter variables draw on all five maps plus Defaults; matter templates also use
		// contact-name tokens, so the contact map is needed here.
		var Variables = MatterFieldSetFactory.Create(
			AgentOptions.PersonNameFormat,
			MatterId, Defaults,
			Users, Contacts, Matters, MatterStages, PracticeAreas);

		var Fn_Trim = new Func<string, string>(x => x.Ellipsize(
			PathTrimmer.MaxFolderLength,
			PathTrimmer.Ellipsize));

		var Result = PathParts(Path_Template, Variables)
			.Select(x => new { A = x, B = Fn_Trim(x), })
			.Select(v => v.B)
			.ToList();

		return Result;
	}

	protected static List<string> PathParts_Folder(
		string FolderPath,
		FolderPathTrimmer Target_Path_Folder_Trimmer)
	{
		// The folder path is split into folder names, each made file-name-safe; the shared cleanup
		// then trims spaces and replaces blank names with Unknown, and ellipsizing comes last.
		var Parts = FolderNames
			.SplitFolderName(FolderPath)
			.Select(FileSystem.SafeFileName)
			.ToList();

		var xParts = PathParts(Parts)
			.Select(x => new
			{
				A = x,
				B = x.Ellipsize(
					Target_Path_Folder_Trimmer.MaxFolderLength,
					Target_Path_Folder_Trimmer.Ellipsize)
			})
			.Select(v => v.B)
			.ToList();

		return xParts;
	}

	/// <summary>
	/// Extension is appended exactly as given, so any separating dot must already be part of it.
	/// </summary>
	protected static string WithExtension(string Name, string Extension)
	{
		return Name + Extension;
	}

	protected static List<List<string>> PathParts_Document(
		ImmutableArray<ImmutableArray<InterpolatedString>> Path_Templates,
		DocumentFieldSet Variables,
		DocumentPathTrimmer PathTrimmer)
	{
		// Each template is one candidate path, and the result keeps one segment list per template,
		// in template order.
		Func<List<List<string>>> Fn_PathTemplate_Full =
			() => Path_Templates.Select(Path_Template =>
				PathParts(Path_Template, Variables)).ToList();

		Func<List<List<string>>> Fn_PathPart_Trim = () => Fn_PathTemplate_Full()
			.Select(x => new
			{
				V0 = x,
				V1 = x.Select(y => new
				{
					V0 = y,
					V1 = y.Ellipsize(
						PathTrimmer.MaxLength, PathTrimmer.Ellipsize)
				}).Select(v => v.V1).ToList()
			})
			.Select(v => v.V1)
			.ToList();

		// SafeFileName runs again after ellipsizing, so text produced by the trim is also cleaned.
		return Fn_PathPart_Trim().Select(x => x
			.Select(y => new { V0 = y, V1 = FileSystem.SafeFileName(y) })
			.Select(v => v.V1)
			.ToList()).ToList();
	}

	static List<string> PathParts<T>(
		IEnumerable<InterpolatedString> Path_Template, T Variables) where T : class
	{
		// The StringTokenFormatter resolver fills each template segment from the properties of
		// Variables, and the cleanup overload below then handles blank results.
		var Parts = Path_Template.Select(x =>
			new
			{
				Part = x,
				Value = InterpolatedStringResolver.Default.FromObject(x, Variables)
			})
		.Select(v => v.Value)
		.ToList();

		return PathParts(Parts);
	}

	static List<string> PathParts(IEnumerable<string> Parts)
	{
		// The order matters: SafeFileName, then Trim, then the Unknown fallback, so a segment that
		// is empty or only spaces ends up as PathTemplates.Unknown rather than an empty folder
		// name.
		return Parts
			.Select(x => new { v1 = x, v2 = x })
			.Select(v => new
			{
				A = v,
				B = FileSystem.SafeFileName(v.v1)
			})
			.Select(v => new
			{
				A = v.A,
				B = v.B.Trim()
			})
			.Select(v => new
			{
				A = v.A,
				B = new[] { v.B, PathTemplates.Unknown }.WhereIsNotBlank().Coalesce()
			})
			.Select(v => v.B)
			.ToList();
	}

	protected Agent()
	{
	}
}
