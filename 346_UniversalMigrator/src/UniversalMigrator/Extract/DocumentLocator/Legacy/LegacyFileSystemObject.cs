/*
 * Represents one row of a legacy folder and file tree, and loads the direct children of a parent
 * id from the legacy database. ListAsync builds a query joining the folder, repository-object and
 * file-content tables. It passes that query and the private Parser to LegacyParser.ListAsync,
 * which turns each result row into a record. Parser uses the row's type id to decide whether it is
 * a folder. FileName and DotExtension are worked out from Name, Extension and Folder each time
 * they are read.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.DocumentLocator.Legacy
{
    internal record LegacyFileSystemObject : LegacyRecord<string>
    {
        /// <summary>
        /// Copy constructor used by record with-expressions; SetsRequiredMembers is valid here
        /// because each own property is copied after the base copy.
        /// </summary>
        [SetsRequiredMembers]
        protected LegacyFileSystemObject(LegacyFileSystemObject original) : base(original)
        {
            ParentId = original.ParentId;
            Name = original.Name;
            Extension = original.Extension;
            Folder = original.Folder;
        }

        /// <summary>
        /// Starts the string properties as empty rather than null; callers must still set ParentId,
        /// Extension and Folder in an initializer, since they are required.
        /// </summary>
        public LegacyFileSystemObject()
        {
            ParentId = string.Empty;
            Name = string.Empty;
            Extension = string.Empty;
        }

        public required string ParentId { get; init; }

        public string Name { get; init; }

        public required string Extension { get; init; }

        public required bool Folder { get; init; }

        /// <summary>
        /// Whether the row is a file or a folder, as <see cref="Folder"/> says.
        /// </summary>
        public Family Type => Folder ? Family.Folder : Family.File;

        #nullable enable

        /// <summary>
        /// Adds a dot and the extension for every file, and for a folder only when its extension is
        /// not blank: file "report" with "pdf" gives "report.pdf", folder "docs" with a blank
        /// extension gives "docs".
        /// </summary>
        public string FileName
        {
            get
            {
                var Result = Name;

                if (!Folder || !Extension.IsBlank())
                {
                    Result = Name + "." + Extension;
                }

                return Result;
            }
        }

        /// <summary>
        /// Empty when Extension is blank, otherwise the extension with a leading dot, so "pdf"
        /// gives ".pdf".
        /// </summary>
        public string DotExtension
        {
            get
            {
                if (!Extension.IsBlank())
                {
                    return "." + Extension;
                }

                return string.Empty;
            }
        }

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            return base.GetDebuggerDisplayBuilder(Builder)
                .Data.Add(FileName)
                .Postfix.Add(Folder);
        }

        private static LegacyFileSystemObject Parser(DataReaderParserContext Context)
        {
            // Any nonzero type id counts as a folder and zero as a file.
            var Folder = Context.TryParseLong("f_object_type_id") != 0;

            string Extension = string.Empty;

            // Folders keep the empty extension; only files read file_referenced, which comes from
            // the left-joined content table.
            if (!Folder)
            {
                Extension = Context.TryParseString("file_referenced", true);
            }

            return new()
            {
                Id = Context.TryParseString("object_id", true),
                ParentId = Context.TryParseString("f_parent_object_id", true),
                Folder = Folder,
                Extension = Extension
            };
        }

        public static IAsyncEnumerable<LegacyFileSystemObject> ListAsync(string ConnectionString, Storage.DatabaseConnectionType ConnectionType, string ParentFolder, System.Threading.CancellationToken Token = default)
        {
            // Doubles each single quote so the value stays inside one SQL string literal, e.g.
            // O'Neil becomes O''Neil; a null ParentFolder gives null here, which the interpolation
            // inserts as empty text.
            var SafeParentFolder = ParentFolder?.Replace("'", "''");

            var Sql = $@"
SELECT Object.[f_object_id] [object_id], Folder.[f_parent_object_id], Folder.[f_object_type_id], FILE.[file_referenced]
FROM   [f_folder_object] Folder
INNER JOIN [f_repository_object] Object
ON     Object.[object_id] = Folder.[object_id]
LEFT JOIN [f_file_content] FILE
ON     Object.[object_id] = FILE.[object_id]
WHERE  Folder.[f_parent_object_id] = '{SafeParentFolder}'
ORDER BY Folder.[f_parent_object_id]";

            return LegacyParser.ListAsync<LegacyFileSystemObject>(ConnectionString, ConnectionType, Parser, Sql, Token);
        }

        public override string ToString()
        {
            System.Text.StringBuilder Builder = new();

            Builder.Append(nameof(LegacyFileSystemObject)); 
            Builder.Append(" { ");

            if (PrintMembers(Builder))
            {
                Builder.Append(' ');
            }

            Builder.Append('}');

            return Builder.ToString();
        }

        /// <summary>
        /// Writes the separator only if the base wrote members, then adds this type's members,
        /// including the computed FileName and DotExtension; returning true makes ToString put a
        /// space before the closing brace.
        /// </summary>
        protected override bool PrintMembers(System.Text.StringBuilder builder)
        {
            if (base.PrintMembers(builder))
            {
                builder.Append(", ");
            }

            builder.Append(nameof(ParentId));
            builder.Append(" = ");
            builder.Append(this.ParentId);
            builder.Append(", ");
            builder.Append(nameof(Name));
            builder.Append(" = ");
            builder.Append(this.Name);
            builder.Append(", ");
            builder.Append(nameof(Extension));
            builder.Append(" = ");
            builder.Append(this.Extension);
            builder.Append(", ");
            builder.Append(nameof(Folder));
            builder.Append(" = ");
            builder.Append(this.Folder.ToString());
            builder.Append(", ");
            builder.Append(nameof(FileName));
            builder.Append(" = ");
            builder.Append(this.FileName);
            builder.Append(", ");
            builder.Append(nameof(DotExtension));
            builder.Append(" = ");
            builder.Append(this.DotExtension);
            return true;
        }
    }
}
