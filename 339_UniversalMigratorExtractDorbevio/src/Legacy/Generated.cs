/*
 * Turns rows of a legacy document store into record types with init-only properties. Each
 * LegacyRecord-based type pairs a private static Parser with a ListAsync method. The Parser reads
 * one row through a DataReaderParserContext by Lines keys, and ListAsync hands a constant SELECT
 * query, that parser and the token to LegacyParser.ListAsync. Link records reuse the keys that
 * identify their targets: DocumentFileInDocumentFolder.DocumentId is read under the key
 * DocumentFile uses for its Id, and ExternalDocumentInDocumentFolder.ExternalDocumentId under the
 * key ExternalDocument uses for its Id. DocumentFolders supplies one shared OrphanRoot folder
 * built in code rather than read from a row. Every record spells out ToString, PrintMembers,
 * GetHashCode, Equals and a copy constructor over the same ordered field list, so adding a field
 * means updating all five.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using UniversalMigrator;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Dorbevio.Legacy
{
#pragma warning disable
	/// <summary>
	/// One documenttable row, identified by the Int64 Id inherited from LegacyRecord and set by
	/// Parser.
	/// </summary>
	record DocumentFile : UniversalMigrator.Storage.Legacy.LegacyRecord<System.Int64>
	{
		/// <summary>
		/// Nullable; Parser passes the raw long through ZeroIsNull before storing it here.
		/// </summary>
		public required System.Int64? CategoryId { get; init; }

		public required System.String Description { get; init; }

		public required System.DateTime Created_At { get; init; }

		/// <summary>
		/// Always has a value after parsing, because Parser substitutes Created_At when the update
		/// value is missing.
		/// </summary>
		public required System.DateTime Updated_At { get; init; }

		/// <summary>
		/// The debugger display adds Description as data after whatever the base builder
		/// contributes.
		/// </summary>
		public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
		.Data.Add(Description);

		static DocumentFile Parser(System.Data.DataReaderParserContext Context)
		{
			// Created is read first because it also serves as the fallback for Updated_At below.
			var Created = Context.TryParseDateTime(Lines.Start);
			// Updated is nullable after OldIsNull; when it holds no value,
			// GetValueOrDefault(Created) below makes Updated_At equal Created_At.
			var Updated = Context.TryParseDateTime(Lines.End).OldIsNull();
			// Id is read under Lines.Created, the same key DocumentFileInDocumentFolder.Parser
			// uses for DocumentId; CategoryId comes from Lines.Deleted and Description from
			// Lines.Process.
			return new()
			{
				Id = Context.TryParseLong(Lines.Created),
				CategoryId = Context.TryParseLong(Lines.Deleted).ZeroIsNull(),
				Description = Context.TryParseString(Lines.Process, true),
				Created_At = Created,
				Updated_At = Updated.GetValueOrDefault(Created)
			};
		}

		/// <summary>
		/// Yields documenttable rows as DocumentFile by giving LegacyParser.ListAsync the constant
		/// query and Parser; Token is passed through unchanged.
		/// </summary>
		public static System.Collections.Generic.IAsyncEnumerable<UniversalMigrator.Extract.Dorbevio.Legacy.DocumentFile> ListAsync(System.String ConnectionString, UniversalMigrator.Storage.DatabaseConnectionType ConnectionType, System.Threading.CancellationToken Token = default)
		{
			const System.String Query = "SELECT * FROM documenttable";
			return UniversalMigrator.Storage.Legacy.LegacyParser.ListAsync<UniversalMigrator.Extract.Dorbevio.Legacy.DocumentFile>(ConnectionString, ConnectionType, Parser, Query, Token);
		}

		/// <summary>
		/// Builds "DocumentFile { ... }"; because this type's PrintMembers returns true, a space is
		/// always written before the closing brace.
		/// </summary>
		public override System.String ToString()
		{
			var Builder = new System.Text.StringBuilder();
			Builder.Append("DocumentFile { ");
			if (PrintMembers(Builder))
			{
				Builder.Append(" ");
			}
			Builder.Append("}");
			return Builder.ToString();
		}

		/// <summary>
		/// Writes the base members first and adds ", " only when the base reports it wrote
		/// something, then this type's four fields in declaration order; returning true tells
		/// ToString that members were written.
		/// </summary>
		protected override System.Boolean PrintMembers(System.Text.StringBuilder builder)
		{
			if (base.PrintMembers(builder))
			{
				builder.Append(", ");
			}
			builder.Append("CategoryId = ");
			builder.Append((object?)CategoryId);
			builder.Append(", Description = ");
			builder.Append((object?)Description);
			builder.Append(", Created_At = ");
			builder.Append((object?)Created_At);
			builder.Append(", Updated_At = ");
			builder.Append((object?)Updated_At);
			return true;
		}

		/// <summary>
		/// Folds the base hash and each field hash as h = h * -1521134295 + fieldHash, in the order
		/// CategoryId, Description, Created_At, Updated_At; with base hash b and field hashes c, d,
		/// e, u the result is (((b*-1521134295 + c)*-1521134295 + d)*-1521134295 + e)*-1521134295 +
		/// u. Keep this field list matching Equals so that equal records hash equal.
		/// </summary>
		public override System.Int32 GetHashCode() => (((((base.GetHashCode() * -1521134295)) + EqualityComparer<System.Int64?>.Default.GetHashCode(this.CategoryId!)) * -1521134295 + EqualityComparer<System.String>.Default.GetHashCode(this.Description!)) * -1521134295 + EqualityComparer<System.DateTime>.Default.GetHashCode(this.Created_At!)) * -1521134295 + EqualityComparer<System.DateTime>.Default.GetHashCode(this.Updated_At!);

		/// <summary>
		/// A shared reference returns true at once; otherwise the base part must be equal and then
		/// all four fields, compared with default comparers. Because &amp;&amp; binds tighter than
		/// ||, the field checks belong only to the non-reference branch.
		/// </summary>
		public virtual System.Boolean Equals(UniversalMigrator.Extract.Dorbevio.Legacy.DocumentFile other) => (ReferenceEquals(this, other)) || base.Equals((UniversalMigrator.Storage.Legacy.LegacyRecord<System.Int64>)other) && EqualityComparer<System.Int64?>.Default.Equals(this.CategoryId!, other.CategoryId!) && EqualityComparer<System.String>.Default.Equals(this.Description!, other.Description!) && EqualityComparer<System.DateTime>.Default.Equals(this.Created_At!, other.Created_At!) && EqualityComparer<System.DateTime>.Default.Equals(this.Updated_At!, other.Updated_At!);

		/// <summary>
		/// Copy constructor used by with-expressions: base(original) copies the inherited state,
		/// then each field is copied; SetsRequiredMembers lets callers of this constructor skip
		/// setting the required properties.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
		protected DocumentFile(UniversalMigrator.Extract.Dorbevio.Legacy.DocumentFile original) : base(original)
		{
			CategoryId = original.CategoryId;
			Description = original.Description;
			Created_At = original.Created_At;
			Updated_At = original.Updated_At;
		}
	}

	/// <summary>
	/// A folder–document link read from documentfoldertable; it derives from the non-generic
	/// LegacyRecord and, unlike the other link record, sets no Id.
	/// </summary>
	record DocumentFileInDocumentFolder : UniversalMigrator.Storage.Legacy.LegacyRecord
	{
		public required System.Int64 FolderId { get; init; }

		public required System.Int64 DocumentId { get; init; }

		/// <summary>
		/// FolderId is read under Lines.Sheet, the key DocumentFolder.Parser uses for a folder's
		/// Id, and DocumentId under Lines.Created, the key DocumentFile.Parser uses for its Id.
		/// </summary>
		static DocumentFileInDocumentFolder Parser(System.Data.DataReaderParserContext Context) => new()
		{
			FolderId = Context.TryParseLong(Lines.Sheet),
			DocumentId = Context.TryParseLong(Lines.Created)
		};

		/// <summary>
		/// Reads documentfoldertable, the same table DocumentFolder.ListAsync reads, keeping only
		/// the two ids from each row.
		/// </summary>
		public static System.Collections.Generic.IAsyncEnumerable<UniversalMigrator.Extract.Dorbevio.Legacy.DocumentFileInDocumentFolder> ListAsync(System.String ConnectionString, UniversalMigrator.Storage.DatabaseConnectionType ConnectionType, System.Threading.CancellationToken Token = default)
		{
			const System.String Query = "SELECT * FROM documentfoldertable";
			return UniversalMigrator.Storage.Legacy.LegacyParser.ListAsync<UniversalMigrator.Extract.Dorbevio.Legacy.DocumentFileInDocumentFolder>(ConnectionString, ConnectionType, Parser, Query, Token);
		}

		public override System.String ToString()
		{
			var Builder = new System.Text.StringBuilder();
			Builder.Append("DocumentFileInDocumentFolder { ");
			if (PrintMembers(Builder))
			{
				Builder.Append(" ");
			}
			Builder.Append("}");
			return Builder.ToString();
		}

		/// <summary>
		/// Base members first, then FolderId and DocumentId; returns true so ToString adds the
		/// trailing space.
		/// </summary>
		protected override System.Boolean PrintMembers(System.Text.StringBuilder builder)
		{
			if (base.PrintMembers(builder))
			{
				builder.Append(", ");
			}
			builder.Append("FolderId = ");
			builder.Append((object?)FolderId);
			builder.Append(", DocumentId = ");
			builder.Append((object?)DocumentId);
			return true;
		}

		/// <summary>
		/// Same fold as DocumentFile.GetHashCode over FolderId then DocumentId: (b*-1521134295 +
		/// f)*-1521134295 + d.
		/// </summary>
		public override System.Int32 GetHashCode() => (((base.GetHashCode() * -1521134295 + EqualityComparer<System.Int64>.Default.GetHashCode(this.FolderId!)) * -1521134295 + EqualityComparer<System.Int64>.Default.GetHashCode(this.DocumentId!)));

		/// <summary>
		/// Reference check first, then base LegacyRecord equality, then both ids.
		/// </summary>
		public virtual System.Boolean Equals(UniversalMigrator.Extract.Dorbevio.Legacy.DocumentFileInDocumentFolder other) => (ReferenceEquals(this, other)) || base.Equals((UniversalMigrator.Storage.Legacy.LegacyRecord)other) && EqualityComparer<System.Int64>.Default.Equals(this.FolderId!, other.FolderId!) && EqualityComparer<System.Int64>.Default.Equals(this.DocumentId!, other.DocumentId!);

		/// <summary>
		/// Copy constructor for with-expressions; copies both ids after the base state.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
		protected DocumentFileInDocumentFolder(UniversalMigrator.Extract.Dorbevio.Legacy.DocumentFileInDocumentFolder original) : base(original)
		{
			FolderId = original.FolderId;
			DocumentId = original.DocumentId;
		}
	}

	/// <summary>
	/// A pair of document id and page id, based on DisplayRecord rather than LegacyRecord; it has
	/// no Parser or ListAsync, so nothing here reads it from a row, and each instance needs both
	/// ids set in its initializer.
	/// </summary>
	record DocumentFilePage : System.DisplayRecord
	{
		public required System.Int64 DocumentId { get; init; }

		public required System.Int64 PageId { get; init; }

		/// <summary>
		/// The debugger display labels each id with its matching Lines key.
		/// </summary>
		public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
		.Data.AddExpression(DocumentId, Lines.DocumentId)
		.Data.AddExpression(PageId, Lines.PageId);


		public override System.String ToString()
		{
			var Builder = new System.Text.StringBuilder();
			Builder.Append("DocumentFilePage { ");
			if (PrintMembers(Builder))
			{
				Builder.Append(" ");
			}
			Builder.Append("}");
			return Builder.ToString();
		}

		protected override System.Boolean PrintMembers(System.Text.StringBuilder builder)
		{
			if (base.PrintMembers(builder))
			{
				builder.Append(", ");
			}
			builder.Append("DocumentId = ");
			builder.Append((object?)DocumentId);
			builder.Append(", PageId = ");
			builder.Append((object?)PageId);
			return true;
		}

		public override System.Int32 GetHashCode() => (((base.GetHashCode() * -1521134295 + EqualityComparer<System.Int64>.Default.GetHashCode(this.DocumentId!)) * -1521134295 + EqualityComparer<System.Int64>.Default.GetHashCode(this.PageId!)));

		/// <summary>
		/// The base part compared here is DisplayRecord, followed by DocumentId and PageId.
		/// </summary>
		public virtual System.Boolean Equals(UniversalMigrator.Extract.Dorbevio.Legacy.DocumentFilePage other) => (ReferenceEquals(this, other)) || base.Equals((System.DisplayRecord)other) && EqualityComparer<System.Int64>.Default.Equals(this.DocumentId!, other.DocumentId!) && EqualityComparer<System.Int64>.Default.Equals(this.PageId!, other.PageId!);

		/// <summary>
		/// Copy constructor for with-expressions, copying both ids.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
		protected DocumentFilePage(UniversalMigrator.Extract.Dorbevio.Legacy.DocumentFilePage original) : base(original)
		{
			DocumentId = original.DocumentId;
			PageId = original.PageId;
		}
	}

	/// <summary>
	/// A folder row from documentfoldertable, carrying a parent id, a FolderType and two dates.
	/// </summary>
	record DocumentFolder : UniversalMigrator.Storage.Legacy.LegacyRecord<System.Int64>
	{
		/// <summary>
		/// Non-nullable and stored as read, with no ZeroIsNull step; OrphanRoot below uses 0 here.
		/// </summary>
		public required System.Int64 ParentFolderId { get; init; }

		public required FolderType Type { get; init; }

		public required System.String Description { get; init; }

		public required System.DateTime Created_At { get; init; }

		public required System.DateTime Arrival_Date { get; init; }

		/// <summary>
		/// The debugger display shows Type as the type part and Description as data.
		/// </summary>
		public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
		.Type.Add(Type)
		.Data.Add(Description);

		static DocumentFolder Parser(System.Data.DataReaderParserContext Context)
		{
			// The raw long under Lines.warningsCount becomes a FolderType through
			// FolderTypes.Parse before the initializer runs; how unlisted values map depends on
			// that method.
			var ParsedType = FolderTypes.Parse(Context.TryParseLong(Lines.warningsCount));
			// Id comes from Lines.Sheet and Description from Lines.Stop; unlike DocumentFile there
			// is no fallback between the two dates, so Created_At and Arrival_Date are each taken
			// as parsed.
			return new()
			{
				Id = Context.TryParseLong(Lines.Sheet),
				Type = ParsedType,
				ParentFolderId = Context.TryParseLong(Lines.Parent),
				Description = Context.TryParseString(Lines.Stop, true),
				Created_At = Context.TryParseDateTime(Lines.Start),
				Arrival_Date = Context.TryParseDateTime(Lines.Arrival)
			};
		}

		/// <summary>
		/// Reads documentfoldertable, which DocumentFileInDocumentFolder.ListAsync also reads, so
		/// folders and their document links come from the same rows.
		/// </summary>
		public static System.Collections.Generic.IAsyncEnumerable<UniversalMigrator.Extract.Dorbevio.Legacy.DocumentFolder> ListAsync(System.String ConnectionString, UniversalMigrator.Storage.DatabaseConnectionType ConnectionType, System.Threading.CancellationToken Token = default)
		{
			const System.String Query = "SELECT * FROM documentfoldertable";
			return UniversalMigrator.Storage.Legacy.LegacyParser.ListAsync<UniversalMigrator.Extract.Dorbevio.Legacy.DocumentFolder>(ConnectionString, ConnectionType, Parser, Query, Token);
		}

		public override System.String ToString()
		{
			var Builder = new System.Text.StringBuilder();
			Builder.Append("DocumentFolder { ");
			if (PrintMembers(Builder))
			{
				Builder.Append(" ");
			}
			Builder.Append("}");
			return Builder.ToString();
		}

		/// <summary>
		/// Base members first, then the five fields in declaration order; Type is written through
		/// its ToString.
		/// </summary>
		protected override System.Boolean PrintMembers(System.Text.StringBuilder builder)
		{
			if (base.PrintMembers(builder))
			{
				builder.Append(", ");
			}
			builder.Append("ParentFolderId = ");
			builder.Append((object?)ParentFolderId);
			builder.Append(", Type = ");
			builder.Append((object?)Type);
			builder.Append(", Description = ");
			builder.Append((object?)Description);
			builder.Append(", Created_At = ");
			builder.Append((object?)Created_At);
			builder.Append(", Arrival_Date = ");
			builder.Append((object?)Arrival_Date);
			return true;
		}

		/// <summary>
		/// Five-field fold in the order ParentFolderId, Type, Description, Created_At,
		/// Arrival_Date, using the same multiplier as the other records.
		/// </summary>
		public override System.Int32 GetHashCode() => (((((((base.GetHashCode() * -1521134295 + EqualityComparer<System.Int64>.Default.GetHashCode(this.ParentFolderId!)) * -1521134295 + EqualityComparer<UniversalMigrator.Extract.Dorbevio.Legacy.FolderType>.Default.GetHashCode(this.Type!)) * -1521134295 + EqualityComparer<System.String>.Default.GetHashCode(this.Description!)) * -1521134295 + EqualityComparer<System.DateTime>.Default.GetHashCode(this.Created_At!)) * -1521134295 + EqualityComparer<System.DateTime>.Default.GetHashCode(this.Arrival_Date!))));

		/// <summary>
		/// Reference check, then base equality, then the five fields in the same order as
		/// GetHashCode.
		/// </summary>
		public virtual System.Boolean Equals(UniversalMigrator.Extract.Dorbevio.Legacy.DocumentFolder other) => (ReferenceEquals(this, other)) || base.Equals((UniversalMigrator.Storage.Legacy.LegacyRecord<System.Int64>)other) && EqualityComparer<System.Int64>.Default.Equals(this.ParentFolderId!, other.ParentFolderId!) && EqualityComparer<UniversalMigrator.Extract.Dorbevio.Legacy.FolderType>.Default.Equals(this.Type!, other.Type!) && EqualityComparer<System.String>.Default.Equals(this.Description!, other.Description!) && EqualityComparer<System.DateTime>.Default.Equals(this.Created_At!, other.Created_At!) && EqualityComparer<System.DateTime>.Default.Equals(this.Arrival_Date!, other.Arrival_Date!);

		/// <summary>
		/// Copy constructor for with-expressions, copying all five fields after the base state.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
		protected DocumentFolder(UniversalMigrator.Extract.Dorbevio.Legacy.DocumentFolder original) : base(original)
		{
			ParentFolderId = original.ParentFolderId;
			Type = original.Type;
			Description = original.Description;
			Created_At = original.Created_At;
			Arrival_Date = original.Arrival_Date;
		}
	}

	/// <summary>
	/// Holds one DocumentFolder that is built in code rather than read from the database.
	/// </summary>
	static class DocumentFolders
	{
		/// <summary>
		/// A getter-only property, so the shared instance is assigned once by the static
		/// constructor and never replaced.
		/// </summary>
		public static UniversalMigrator.Extract.Dorbevio.Legacy.DocumentFolder OrphanRoot { get; }

		/// <summary>
		/// Runs once, before OrphanRoot is first used. Every required member is set in the
		/// initializer; a variant must come from a with-expression, which copies through
		/// DocumentFolder's copy constructor and leaves this instance unchanged.
		/// </summary>
		static DocumentFolders() => OrphanRoot = new()
		{
			Id = -1000,
			ParentFolderId = 0,
			Type = FolderType.OrphanRoot,
			Description = "Orphans",
			Arrival_Date = DateTimes.UnknownMin,
			Created_At = DateTimes.UnknownMin
		};
	}

	/// <summary>
	/// One externaldocument row describing a file by name, extension and full path, with creation
	/// and update times.
	/// </summary>
	record ExternalDocument : UniversalMigrator.Storage.Legacy.LegacyRecord<System.Int64>
	{
		public required System.String FileName { get; init; }

		public required System.String FileExtension { get; init; }

		public required System.String FullPath { get; init; }

		public required System.DateTime Created_At { get; init; }

		public required System.DateTime Updated_At { get; init; }

		/// <summary>
		/// The debugger display shows FullPath as data.
		/// </summary>
		public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
		.Data.Add(FullPath);

		static ExternalDocument Parser(System.Data.DataReaderParserContext Context)
		{
			// Read first because it is also the fallback for Updated_At.
			var Created = Context.TryParseDateTime(Lines.Start);
			// Nullable after OldIsNull; when it holds no value, Updated_At takes Created_At
			// through GetValueOrDefault below.
			var Updated = Context.TryParseDateTime(Lines.End).OldIsNull();
			// Id is read under Lines.Failed, which ExternalDocumentInDocumentFolder.Parser also
			// reads for ExternalDocumentId.
			return new()
			{
				Id = Context.TryParseLong(Lines.Failed),
				FileName = Context.TryParseString(Lines.Process, true),
				FileExtension = Context.TryParseString(Lines.Extension, true),
				FullPath = Context.TryParseString(Lines.Path, true),
				Created_At = Created,
				Updated_At = Updated.GetValueOrDefault(Created)
			};
		}

		/// <summary>
		/// Yields externaldocument rows through LegacyParser.ListAsync using this type's Parser.
		/// </summary>
		public static System.Collections.Generic.IAsyncEnumerable<UniversalMigrator.Extract.Dorbevio.Legacy.ExternalDocument> ListAsync(System.String ConnectionString, UniversalMigrator.Storage.DatabaseConnectionType ConnectionType, System.Threading.CancellationToken Token = default)
		{
			const System.String Query = "SELECT * FROM externaldocument";
			return UniversalMigrator.Storage.Legacy.LegacyParser.ListAsync<UniversalMigrator.Extract.Dorbevio.Legacy.ExternalDocument>(ConnectionString, ConnectionType, Parser, Query, Token);
		}

		public override System.String ToString()
		{
			var Builder = new System.Text.StringBuilder();
			Builder.Append("ExternalDocument { ");
			if (PrintMembers(Builder))
			{
				Builder.Append(" ");
			}
			Builder.Append("}");
			return Builder.ToString();
		}

		/// <summary>
		/// Base members first, then FileName, FileExtension, FullPath and both dates.
		/// </summary>
		protected override System.Boolean PrintMembers(System.Text.StringBuilder builder)
		{
			if (base.PrintMembers(builder))
			{
				builder.Append(", ");
			}
			builder.Append("FileName = ");
			builder.Append((object?)FileName);
			builder.Append(", FileExtension = ");
			builder.Append((object?)FileExtension);
			builder.Append(", FullPath = ");
			builder.Append((object?)FullPath);
			builder.Append(", Created_At = ");
			builder.Append((object?)Created_At);
			builder.Append(", Updated_At = ");
			builder.Append((object?)Updated_At);
			return true;
		}

		/// <summary>
		/// Five-field fold in the order FileName, FileExtension, FullPath, Created_At, Updated_At.
		/// </summary>
		public override System.Int32 GetHashCode() => (((((((base.GetHashCode() * -1521134295 + EqualityComparer<System.String>.Default.GetHashCode(this.FileName!)) * -1521134295 + EqualityComparer<System.String>.Default.GetHashCode(this.FileExtension!)) * -1521134295 + EqualityComparer<System.String>.Default.GetHashCode(this.FullPath!)) * -1521134295 + EqualityComparer<System.DateTime>.Default.GetHashCode(this.Created_At!)) * -1521134295 + EqualityComparer<System.DateTime>.Default.GetHashCode(this.Updated_At!))));

		/// <summary>
		/// Reference check, then base equality, then the string fields and both dates with default
		/// comparers.
		/// </summary>
		public virtual System.Boolean Equals(UniversalMigrator.Extract.Dorbevio.Legacy.ExternalDocument other) => (ReferenceEquals(this, other)) || base.Equals((UniversalMigrator.Storage.Legacy.LegacyRecord<System.Int64>)other) && EqualityComparer<System.String>.Default.Equals(this.FileName!, other.FileName!) && EqualityComparer<System.String>.Default.Equals(this.FileExtension!, other.FileExtension!) && EqualityComparer<System.String>.Default.Equals(this.FullPath!, other.FullPath!) && EqualityComparer<System.DateTime>.Default.Equals(this.Created_At!, other.Created_At!) && EqualityComparer<System.DateTime>.Default.Equals(this.Updated_At!, other.Updated_At!);

		/// <summary>
		/// Copy constructor for with-expressions, copying all five fields.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
		protected ExternalDocument(UniversalMigrator.Extract.Dorbevio.Legacy.ExternalDocument original) : base(original)
		{
			FileName = original.FileName;
			FileExtension = original.FileExtension;
			FullPath = original.FullPath;
			Created_At = original.Created_At;
			Updated_At = original.Updated_At;
		}
	}

	/// <summary>
	/// Places an external document in a folder; unlike DocumentFileInDocumentFolder it has its own
	/// Int64 Id and an arrival date.
	/// </summary>
	record ExternalDocumentInDocumentFolder : UniversalMigrator.Storage.Legacy.LegacyRecord<System.Int64>
	{
		public required System.Int64 FolderId { get; init; }

		public required System.Int64 ExternalDocumentId { get; init; }

		public required System.DateTime Arrival_Date { get; init; }

		/// <summary>
		/// The debugger display labels FolderId with Lines.Sheet and ExternalDocumentId with
		/// Lines.ExternalDocumentId.
		/// </summary>
		public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
		.Data.AddExpression(FolderId, Lines.Sheet)
		.Data.AddExpression(ExternalDocumentId, Lines.ExternalDocumentId);
		/// <summary>
		/// Id comes from Lines.emails, FolderId from Lines.Sheet as in DocumentFolder, and
		/// ExternalDocumentId from Lines.Failed as in ExternalDocument; no nullable handling is
		/// applied, so each value is stored as parsed.
		/// </summary>
		static ExternalDocumentInDocumentFolder Parser(System.Data.DataReaderParserContext Context) => new()
		{
			Id = Context.TryParseLong(Lines.emails),
			FolderId = Context.TryParseLong(Lines.Sheet),
			ExternalDocumentId = Context.TryParseLong(Lines.Failed),
			Arrival_Date = Context.TryParseDateTime(Lines.Arrival)
		};

		/// <summary>
		/// Yields externaldocumentfoldertable rows through LegacyParser.ListAsync with this type's
		/// Parser.
		/// </summary>
		public static System.Collections.Generic.IAsyncEnumerable<UniversalMigrator.Extract.Dorbevio.Legacy.ExternalDocumentInDocumentFolder> ListAsync(System.String ConnectionString, UniversalMigrator.Storage.DatabaseConnectionType ConnectionType, System.Threading.CancellationToken Token = default)
		{
			const System.String Query = "SELECT * FROM externaldocumentfoldertable";
			return UniversalMigrator.Storage.Legacy.LegacyParser.ListAsync<UniversalMigrator.Extract.Dorbevio.Legacy.ExternalDocumentInDocumentFolder>(ConnectionString, ConnectionType, Parser, Query, Token);
		}

		public override System.String ToString()
		{
			var Builder = new System.Text.StringBuilder();
			Builder.Append("ExternalDocumentInDocumentFolder { ");
			if (PrintMembers(Builder))
			{
				Builder.Append(" ");
			}
			Builder.Append("}");
			return Builder.ToString();
		}

		/// <summary>
		/// Base members first, then FolderId, ExternalDocumentId and Arrival_Date; returns true so
		/// ToString adds the trailing space.
		/// </summary>
		protected override System.Boolean PrintMembers(System.Text.StringBuilder builder)
		{
			if (base.PrintMembers(builder))
			{
				builder.Append(", ");
			}
			builder.Append("FolderId = ");
			builder.Append((object?)FolderId);
			builder.Append(", ExternalDocumentId = ");
			builder.Append((object?)ExternalDocumentId);
			builder.Append(", Arrival_Date = ");
			builder.Append((object?)Arrival_Date);
			return true;
		}

		/// <summary>
		/// Three-field fold in the order FolderId, ExternalDocumentId, Arrival_Date.
		/// </summary>
		public override System.Int32 GetHashCode() => (((((base.GetHashCode() * -1521134295 + EqualityComparer<System.Int64>.Default.GetHashCode(this.FolderId!)) * -1521134295 + EqualityComparer<System.Int64>.Default.GetHashCode(this.ExternalDocumentId!)) * -1521134295 + EqualityComparer<System.DateTime>.Default.GetHashCode(this.Arrival_Date!))));

		/// <summary>
		/// Reference check, then base LegacyRecord&lt;Int64&gt; equality, then the three fields.
		/// </summary>
		public virtual System.Boolean Equals(UniversalMigrator.Extract.Dorbevio.Legacy.ExternalDocumentInDocumentFolder other) => (ReferenceEquals(this, other)) || base.Equals((UniversalMigrator.Storage.Legacy.LegacyRecord<System.Int64>)other) && EqualityComparer<System.Int64>.Default.Equals(this.FolderId!, other.FolderId!) && EqualityComparer<System.Int64>.Default.Equals(this.ExternalDocumentId!, other.ExternalDocumentId!) && EqualityComparer<System.DateTime>.Default.Equals(this.Arrival_Date!, other.Arrival_Date!);

		/// <summary>
		/// Copy constructor for with-expressions, copying the three fields after the base state.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
		protected ExternalDocumentInDocumentFolder(UniversalMigrator.Extract.Dorbevio.Legacy.ExternalDocumentInDocumentFolder original) : base(original)
		{
			FolderId = original.FolderId;
			ExternalDocumentId = original.ExternalDocumentId;
			Arrival_Date = original.Arrival_Date;
		}
	}
}
