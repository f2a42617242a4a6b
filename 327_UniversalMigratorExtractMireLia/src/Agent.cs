/*
 * Base for the MireLia extractor agents. Each agent streams its TData rows from the injected
 * legacy database, and derived classes use the static helpers to turn legacy reference codes into
 * ids, descriptions or memo text. The helpers keep no state of their own: each reads only its
 * arguments, including a lookup cache passed in by the caller, and the static name constants.
 * LegacyDb and TargetTimeZone are required init properties, so both must be set when an agent is
 * created.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.MireLia;

internal abstract partial class Agent<TData, TOptions> : UniversalMigrator.Agents.QueryExtractorAgent<TData, TOptions, UniversalMigrator.Agents.NoAgentArgs>
	where TOptions : class
{
	/// <summary>
	/// These names are computed once per closed generic type during static initialization, then
	/// shared by every instance of that type.
	/// </summary>
	protected static string CustomField_Date_Assigned { get; } = a.an.rk();

	protected static string CustomField_Date_Reviewed { get; } = a.an.rl();

	protected static string CustomField_Date_Served { get; } = a.an.rm();

	protected static string CustomField_RetClass { get; } = a.an.rn();

	protected static string NoteTableName_Docs { get; } = a.an.ro();

	protected static string NoteTableName_Matters { get; } = a.an.rp();

	/// <summary>
	/// A memo kind is a (table, name) pair; GetMemo_ByTableAndName adds a parent id to it to form
	/// the full cache key.
	/// </summary>
	protected static (string TableName, string Name) MemoTableAndName_Calendar { get; } = (TableName: a.an.rq(), Name: a.an.rr());

	protected static (string TableName, string Name) MemoTableAndName_Email { get; } = (TableName: a.an.rs(), Name: a.an.rt());

	public required LegacyDatabase LegacyDb { protected get; init; }

	public required global::UniversalMigrator.Engine.Target_TimeZone_Resolved TargetTimeZone { protected get; init; }

	/// <summary>
	/// Streams every TData row from LegacyDb and passes the token through; no filtering happens
	/// here.
	/// </summary>
	protected override IAsyncEnumerable<TData> GetItemsAsync(CancellationToken Token)
	{
		return LegacyDb.ListAsync<TData>(Token);
	}

	/// <summary>
	/// With a match, returns the user type's description, or the shared fallback if that
	/// description is null. Without a match, returns the code itself, or the fallback when the code
	/// is null or empty.
	/// </summary>
	protected static string GetUserTypeDescription_ByReferenceCode(string? ReferenceCode, global::UniversalMigrator.Extract.MireLia.Legacy.UserTypeCache_ByReferenceCode UserTypeCache)
	{
		string s = ReferenceCode;
		if (StringExtensions_NullAndEmpty.IsNullOrEmpty(s))
		{
			s = a.an.rj();
		}
		// The cache is keyed on the original ReferenceCode, not on s, and only the first entry
		// found under that key is used.
		global::UniversalMigrator.Extract.MireLia.Legacy.UserType by = System.Linq.Enumerable.FirstOrDefault<global::UniversalMigrator.Extract.MireLia.Legacy.UserType?>(UserTypeCache.ByIds[ReferenceCode]);
		if (by != null)
		{
			s = by.Desciption ?? a.an.rj();
		}
		return s;
	}

	/// <summary>
	/// Follows the same steps as the user type helper, but a match yields the user's Id as a
	/// string.
	/// </summary>
	protected static string GetUserId_ByReferenceCode(string? ReferenceCode, global::UniversalMigrator.Extract.MireLia.Legacy.UserCache_ByReferenceCode UserCache)
	{
		string s = ReferenceCode;
		if (StringExtensions_NullAndEmpty.IsNullOrEmpty(s))
		{
			s = a.an.rj();
		}
		global::UniversalMigrator.Extract.MireLia.Legacy.User by = System.Linq.Enumerable.FirstOrDefault<global::UniversalMigrator.Extract.MireLia.Legacy.User?>(UserCache.ByIds[ReferenceCode]);
		if (by != null)
		{
			s = $"{by.Id}";
		}
		return s;
	}

	/// <summary>
	/// Follows the same steps again; a match yields the rate class Id as a string.
	/// </summary>
	protected static string GetRateClassId_ByReferenceCode(string? ReferenceCode, global::UniversalMigrator.Extract.MireLia.Legacy.RateClassCache_ByReferenceCode RateClassCache)
	{
		string s = ReferenceCode;
		if (StringExtensions_NullAndEmpty.IsNullOrEmpty(s))
		{
			s = a.an.rj();
		}
		global::UniversalMigrator.Extract.MireLia.Legacy.RateClass by = System.Linq.Enumerable.FirstOrDefault<global::UniversalMigrator.Extract.MireLia.Legacy.RateClass?>(RateClassCache.ByIds[ReferenceCode]);
		if (by != null)
		{
			s = $"{by.Id}";
		}
		return s;
	}

	/// <summary>
	/// Unlike the other helpers, an unmatched code becomes a combined id built from CodeType and
	/// ReferenceCode. For a ReferenceCode of only spaces, IsNotNullOrEmpty passes but IsNotBlank
	/// fails, so the combined id is returned without any cache lookup.
	/// </summary>
	protected static string GetCodeId_ByReferenceCode(string? CodeType, string? ReferenceCode, global::UniversalMigrator.Extract.MireLia.Legacy.CodeCache_ByReferenceCode CodeCache)
	{
		string text = a.an.rj();
		if (StringExtensions_NullAndEmpty.IsNotNullOrEmpty(ReferenceCode))
		{
			text = Frame.AggregateId(new string[] { CodeType, ReferenceCode });
		}
		// The cache lookup runs only when both parts have non-blank text, because the key is the
		// (CodeType, ReferenceCode) pair.
		if (StringExtensions_NullAndEmpty.IsNotBlank(CodeType) && StringExtensions_NullAndEmpty.IsNotBlank(ReferenceCode))
		{
			global::UniversalMigrator.Extract.MireLia.Legacy.Code by = System.Linq.Enumerable.FirstOrDefault<global::UniversalMigrator.Extract.MireLia.Legacy.Code?>(CodeCache.ByIds[(CodeType, ReferenceCode)]);
			if (by != null)
			{
				text = $"{by.Id}";
			}
		}
		return text;
	}

	/// <summary>
	/// Looks up the memo for one parent row by (table, name, parent id) and returns its
	/// Description, or the fallback when nothing matches.
	/// </summary>
	protected static string GetMemo_ByTableAndName((string TableName, string Name) MemoType, long Parent_Id, global::UniversalMigrator.Extract.MireLia.Legacy.MemoCache_ByTableAndNameAndParent_Id MemoCache)
	{
		string result = a.an.rj();
		global::UniversalMigrator.Extract.MireLia.Legacy.Memo by = System.Linq.Enumerable.FirstOrDefault<global::UniversalMigrator.Extract.MireLia.Legacy.Memo?>(MemoCache.ByIds[(MemoType.TableName, MemoType.Name, Parent_Id)]);
		if (by != null)
		{
			result = by.Description;
		}
		return result;
	}
}
