/*
 * Builds the string ids that link extracted records to each other, such as contacts, matters,
 * users, folders, document categories and custom-table picklist values. Each id is formed from a
 * `HintPaths` prefix plus the source keys, through `Frame.PrefixId` or `Frame.AggregateId`. Most
 * builders return null when a required key is blank or missing, so callers can pass optional data
 * straight through. `GetFolderStackAsync` turns a folder's ancestor chain into a path relative to
 * its workspace, and `GetCustomValues` flattens a document version's typed custom fields into one
 * string map.
 */
using System.Collections.Immutable;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using UniversalMigrator.Extract.IManage.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.IManage.Agents;

internal static class AgentHelpers
{
	public static String GetClientId(Include_Contact_CustomTableId Option1, String Id)
	{
		return GetClientId(Option1.Value, Id);
	}

	/// <summary>
	/// Returns null for a blank `Id`. Otherwise the contact id is built from the custom table
	/// number as text, the raw id and a hash of that id.
	/// </summary>
	public static String GetClientId(Int32 Custom1Id, String Id)
	{
		var output = default(String);

		if (Id.IsNotBlank())
		{
			output = Frame.AggregateId(
				HintPaths.Contact,
				$"{Custom1Id}", Id,
				Frame.GetHash(Id)
			);
		}

		return output;
	}

	public static String GetMatterId(Include_Matter_CustomTableId Option1, String Input)
	{
		return GetMatterId(Option1.Value, Input);
	}

	/// <summary>
	/// Same scheme as the contact id but under the matter prefix; a blank `Input` gives null.
	/// </summary>
	public static String GetMatterId(Int32 Custom1Id, String Input)
	{
		var output = default(String);

		if (Input.IsNotBlank())
		{
			output = Frame.AggregateId(
				HintPaths.Matter,
				$"{Custom1Id}", Input,
				Frame.GetHash(Input)
			);
		}

		return output;
	}

	public static String GetMatterId(Include_Contact_CustomTableId Option1, String ParentId, Include_Matter_CustomTableId Option2, String Id)
	{
		return GetMatterId(Option1.Value, ParentId, Option2.Value, Id);
	}

	/// <summary>
	/// Builds a matter nested under a parent value, and only `Custom2Id` goes into the id. Only
	/// `Id` is checked for blank, and the hash covers `ParentId` and `Id` together, so the same
	/// matter code under two parents yields two ids.
	/// </summary>
	public static String GetMatterId(Int32 Custom1Id, String ParentId, Int32 Custom2Id, String Id)
	{
		var output = default(String);

		if (Id.IsNotBlank())
		{
			output = Frame.AggregateId(
				HintPaths.Matter,
				$"{Custom2Id}", ParentId, Id,
				Frame.GetHash(ParentId, Id)
			);
		}

		return output;
	}

	public static String GetClientId(DocumentFileVersion Version, Include_Contact_CustomTableId Custom1)
	{
		var Custom1_Picklist = Version.GetPicklist(Custom1.Value);
		var output = GetClientId(Custom1, Custom1_Picklist);

		return output;
	}

	/// <summary>
	/// When the matter column is listed in `CustomColumns.Picklist2`, it depends on the contact
	/// column, so both picklist values build the id. Otherwise only the matter picklist value is
	/// used.
	/// </summary>
	public static String GetMatterId(DocumentFileVersion Version, Include_Contact_CustomTableId Custom1, Include_Matter_CustomTableId Custom2)
	{
		var output = default(String);

		if (CustomColumns.Picklist2.ContainsKey(Custom2.Value))
		{
			var Custom1_Picklist = Version.GetPicklist(Custom1.Value);
			var Custom2_Picklist = Version.GetPicklist(Custom2.Value);
			output = GetMatterId(Custom1, Custom1_Picklist, Custom2, Custom2_Picklist);
		}
		else
		{
			var Custom2_Picklist = Version.GetPicklist(Custom2.Value);
			output = GetMatterId(Custom2, Custom2_Picklist);
		}

		return output;
	}

	/// <summary>
	/// Returns null when no table number is given; otherwise the number is prefixed as a
	/// custom-table id.
	/// </summary>
	public static String GetCustomId(Int32? TableId)
	{
		var output = default(String);

		if (TableId is Int32 x)
		{
			var hintPath = HintPaths.CustomTable;
			var value = $"{TableId}";

			output = Frame.PrefixId(hintPath, value);
		}

		return output;
	}

	/// <summary>
	/// The table number is appended straight onto the hint path with no separator, so table 5 gives
	/// the prefix followed by "5". A null table gives the bare prefix, because null interpolates as
	/// empty.
	/// </summary>
	public static String GetCustom1PresetId(Int32? Table, String Id1)
	{
		return Frame.AggregateId([
				$"{HintPaths.CustomTable}{Table}",
				Id1
			]
		);
	}

	public static String GetCustom2PresetId(Int32? Table, String Id1, String Id2)
	{
		return Frame.AggregateId([
				$"{HintPaths.CustomTable}{Table}",
				Id1,
				Id2
			]
		);
	}

	public static String GetCustom3PresetId(Int32? Table, String Id1, String Id2, String Id3)
	{
		return Frame.AggregateId([
				$"{HintPaths.CustomTable}{Table}",
				Id1,
				Id2,
				Id3
			]
		);
	}

	/// <summary>
	/// Both candidates are computed, then blanks are dropped and the two-part category comes first
	/// before coalescing. This lets it take precedence over the single-part one when both `Id1` and
	/// `Id2` are present.
	/// </summary>
	public static String GetDocumentCategoryId(String? Id1, String? Id2)
	{
		var Document_1 = GetDocumentCategory1Id(Id1);

		var Document_2 = GetDocumentCategory2Id(Id1, Id2);

		return new String?[] { Document_2, Document_1 }
		.WhereIsNotBlank()
		.Coalesce()
		;
	}

	public static String GetUserId(String? Id)
	{
		return Frame.PrefixId(HintPaths.UserPerson, Id);
	}

	public static String GetUserCategoryId(String? Id)
	{
		return Frame.PrefixId(HintPaths.UserCategory, Id);
	}

	public static String GetFolderId(Int64? Id)
	{
		return Frame.PrefixId(HintPaths.FolderPacket, Id);
	}

	public static String GetDocumentLocationId(Int64? Id)
	{
		return Frame.PrefixId(HintPaths.DocumentLocation, Id);
	}

	public static String GetDocumentFileId(Int64? Id)
	{
		return Frame.PrefixId(HintPaths.DocumentRevisionPacket, Id);
	}

	public static String GetUserCategoryParticipantId((Int64, Int64)? Input)
	{
		var output = GetUserCategoryParticipantId(Input?.Item1, Input?.Item2);
		return output;
	}

	/// <summary>
	/// Both halves must be present; if either is null, the result is null. The tuple overload
	/// forwards a null tuple as two nulls.
	/// </summary>
	public static String GetUserCategoryParticipantId(Int64? UserId_Alternate, Int64? GroupId_Alternate)
	{
		var output = default(String);
		if (UserId_Alternate is Int64 i && GroupId_Alternate is Int64 j)
		{
			output = Frame.PrefixId(HintPaths.UserCategoryParticipant, $"{i}", $"{j}");
		}

		return output;
	}

	public static String GetUserCategoryParticipantId(String? Id)
	{
		return Frame.PrefixId(HintPaths.UserCategoryParticipant, Id);
	}

	public static String GetDocumentCategory1Id(String? Id)
	{
		return Frame.PrefixId(HintPaths.DocumentCategory, Id);
	}

	/// <summary>
	/// Requires both parts non-blank, otherwise null, so `GetDocumentCategoryId` can fall back to
	/// the single-part id.
	/// </summary>
	public static String GetDocumentCategory2Id(String? Id1, String? Id2)
	{
		var output = Id1.IsNotBlank() && Id2.IsNotBlank()
		? Frame.PrefixId(HintPaths.DocumentCategoryPacket, Id1!, Id2!)
		: default;
		return output;
	}

	/// <summary>
	/// Example: for an absolute stack [A, W, B, C] where W is the only workspace, the relative
	/// stack is [B, C] and the path joins the names of B and C. The parent is W, identified as a
	/// matter packet. With no workspace, the relative stack is the whole stack and the parent
	/// fields stay null.
	/// </summary>
	public static async Task<RelativeFolderStackResult> GetFolderStackAsync(Int64 FolderId, LazyDocumentFolderCache FolderCache)
	{
		var Parent_Id = default(String);

		var Parent_Type = default(String);

		var FolderStack_Absolute = (await FolderCache.GetFolderStackAsync(FolderId)
			.ToListAsync()
			.DefaultAwait())
			.ToImmutableArray();

		// Takes the last workspace in the stack's order when several appear.
		var Workspace = FolderStack_Absolute
			.Where(x => x.Type2 == DocumentFolderType2.Workspace)
			.LastOrDefault()
			;

		var FolderStack_Relative = FolderStack_Absolute;

		if (Workspace != default(DocumentFolder))
		{
			// Wraps the new array as an immutable array without copying it. `Skip(1)` leaves the
			// workspace itself out of the relative stack.
			FolderStack_Relative = ImmutableCollectionsMarshal.AsImmutableArray(FolderStack_Absolute
				.SkipWhile(x => x != Workspace)
				.Skip(1)
				.ToArray()
				);

			Parent_Id = GetFolderId(Workspace.Id);

			Parent_Type = MigrationDbContextTables.MatterPacket;
		}

		var FolderStack_Relative_Path = FolderStack_Relative
			.Select(x => x.Name)
			.JoinFolderName()
			;

		var output = new RelativeFolderStackResult
		{
			FolderStack_Absolute = FolderStack_Absolute,
			FolderStack_Relative = FolderStack_Relative,
			FolderStack_Relative_Path = FolderStack_Relative_Path,
			Parent = Workspace,
			Parent_Id = Parent_Id,
			Parent_Type = Parent_Type,
		};

		return output;
	}

	/// <summary>
	/// Merges every kind of custom value into one map keyed by column number. A later loop
	/// overwrites an earlier one if the same column appears in two kinds.
	/// </summary>
	public static IDictionary<Int32, String> GetCustomValues(this DocumentFileVersion This)
	{
		var output = new Dictionary<Int32, String>();

		foreach (var (Key, Value) in This.CustomValues_String)
		{
			output[Key] = Value;
		}

		foreach (var (Key, Value) in This.CustomValues_Bool)
		{
			output[Key] = Value.StringValue();
		}

		foreach (var (Key, Value) in This.CustomValues_Double)
		{
			output[Key] = Value.StringValue();
		}

		foreach (var (Key, Value) in This.CustomValues_DateTime)
		{
			output[Key] = Value.StringValue();
		}

		foreach (var (Key, Value) in This.CustomValues_Picklist1)
		{
			output[Key] = GetCustom1PresetId(Key, Value);
		}

		// Dependent picklists are stored under the parent column's value. Entries whose column has
		// no parent column are left out of the map.
		foreach (var (Key, Value) in This.CustomValues_Picklist2)
		{
			var Column = CustomColumns.GetParentColumn(Key);
			if (Column is Int32 i)
			{
				var Column_Value = This.GetPicklist(i).Coalesce();
				output[Key] = GetCustom2PresetId(Key, Column_Value, Value);
			}
		}

		// Walks two parent levels up. The id lists the grandparent value, then the parent value,
		// then this column's value. An entry is skipped if either parent level is missing.
		foreach (var (Key, Value) in This.CustomValues_Picklist3)
		{
			var Column_1 = CustomColumns.GetParentColumn(Key);
			if (Column_1 is Int32 i)
			{
				var Column_2 = CustomColumns.GetParentColumn(i);
				if (Column_2 is Int32 j)
				{
					var Column_Value_2 = This.GetPicklist(j).Coalesce();
					var Column_Value_1 = This.GetPicklist(i).Coalesce();
					output[Key] = GetCustom3PresetId(Key, Column_Value_2, Column_Value_1, Value);
				}
			}
		}

		return output;
	}
}

/// <summary>
/// Result of `GetFolderStackAsync`; the parent properties are null when the stack holds no
/// workspace.
/// </summary>
internal record class RelativeFolderStackResult : DisplayRecord
{
	public required ImmutableArray<DocumentFolder> FolderStack_Absolute { get; init; }

	public required ImmutableArray<DocumentFolder> FolderStack_Relative { get; init; }

	public required String FolderStack_Relative_Path { get; init; }

	public required DocumentFolder Parent { get; init; }

	public required String Parent_Id { get; init; }

	public required String Parent_Type { get; init; }
}
