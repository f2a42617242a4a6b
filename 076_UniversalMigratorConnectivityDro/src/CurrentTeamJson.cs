/*
 * Init-only records that hold team, file-system entry, sharing, group, group-member and namespace
 * data read from JSON. Records that implement IHasId<string> expose one of their own fields as
 * that key, so callers can handle them by identifier. Each GetDebuggerDisplayBuilder override
 * starts from the base builder and then appends a type or data part taken from the record's
 * fields. GroupMemberJson nests a GroupMemberJsonProfile built on UserJsonBase, and
 * FileSystemEntryJson can nest a sharing-info record.
 */
namespace UniversalMigrator.Connectivity.DropBox
{
	using System;

	public record CurrentTeamJson :
			System.Text.Json.JsonRecord,
			System.Data.IHasId<string>
	{
		public string Team_Id { get; init; }

		public string Name { get; init; }

		public long Num_Licensed_Users { get; init; }

		public long Num_Provisioned_Users { get; init; }

		public long Num_Used_Licenses { get; init; }

		/// <summary>
		/// An explicit implementation, so Id is reachable only through IHasId&lt;string&gt; and not
		/// as a public member of the record.
		/// </summary>
		string System.Data.IHasId<string>.Id => this.Team_Id;

		public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder)
		{
			return
			base.GetDebuggerDisplayBuilder(Builder)
				.Data.Add(this.Name);
		}
	}

	public record FileSystemEntryJson :
			System.Text.Json.JsonRecord<string>
	{
		public string Name { get; init; }

		public string Path_Lower { get; init; }

		public string Path_Display { get; init; }

		/// <summary>
		/// A shared folder id can appear both here and inside Sharing_Info; the two are kept as
		/// separate values.
		/// </summary>
		public string? Shared_Folder_Id { get; init; }

		public DateTimeOffset? Client_Modified { get; init; }

		public DateTimeOffset? Server_Modified { get; init; }

		public string? Rev { get; init; }

		public long? Size { get; init; }

		public bool? Is_Downloadable { get; init; }

		public string? Content_Hash { get; init; }

		public ListFolderResponseJsonEntrySharingInfo? Sharing_Info { get; init; }

		/// <summary>
		/// A C# property name cannot contain the dot in the ".tag" key, so the JSON name is mapped
		/// explicitly.
		/// </summary>
		[System.Text.Json.Serialization.JsonPropertyName(".tag")]
		public FileSystemEntryJsonTag Tag { get; init; }

		public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder)
		{
			// The tag becomes the type part and the display path the data part of the debugger
			// text.
			return
			base.GetDebuggerDisplayBuilder(Builder)
				.Type.Add(this.Tag)
				.Data.Add(this.Path_Display);
		}
	}

	public record ListFolderResponseJsonEntrySharingInfo :
			System.Text.Json.JsonRecord
	{
		public bool Read_Only { get; init; }

		public string? Shared_Folder_Id { get; init; }

		public bool Traverse_Only { get; init; }

		public bool No_Access { get; init; }
	}

	public record GroupJson :
			System.Text.Json.JsonRecord,
			System.Data.IHasId<string>
	{
		public string Group_Id { get; init; }

		public string Group_External_Id { get; init; }

		public string Group_Name { get; init; }

		public long Member_Count { get; init; }

		string System.Data.IHasId<string>.Id => this.Group_Id;

		public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder)
		{
			return
			base.GetDebuggerDisplayBuilder(Builder)
				.Data.Add(this.Group_Name);
		}
	}

	public record GroupMemberJson :
			System.Text.Json.JsonRecord,
			System.Data.IHasId<string>
	{
		public GroupMemberJsonProfile Profile { get; init; }

		/// <summary>
		/// When Profile is null, the id is null rather than an exception, which is why this member
		/// is declared nullable.
		/// </summary>
		string? System.Data.IHasId<string>.Id => this.Profile?.Account_Id;

		public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder)
		{
			return
			base.GetDebuggerDisplayBuilder(Builder)
				.TryInherit(this.Profile);
		}
	}

	public record GroupMemberJsonProfile :
			UserJsonBase
	{
		public string Team_Member_Id { get; init; }
	}

	public record NamespaceJson :
			System.Text.Json.JsonRecord,
			System.Data.IHasId<string>
	{
		public string Name { get; init; }

		public string Namespace_Id { get; init; }

		public TagJsonRecord<NamespaceJsonType> Namespace_Type { get; init; }

		string System.Data.IHasId<string>.Id => this.Namespace_Id;

		public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder)
		{
			// The whole TagJsonRecord wrapper is added as the type part, not a bare tag value.
			return
			base.GetDebuggerDisplayBuilder(Builder)
				.Type.Add(this.Namespace_Type)
				.Data.Add(this.Name);
		}
	}
}
