/*
 * Reads every row of the legacy Media table into Blob records. Each record holds a title,
 * translated file, media and parent type codes, a default flag, the parent id and the raw content
 * bytes. ListAsync passes the SQL text and the Parser delegate to the inherited ListAsync
 * overload, which calls Parser for each row. Parser reads columns by ordinal, so the select list
 * order and the indexes in Parser must change together. ToString and PrintMembers replace the
 * generated record printing.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Fentenia.Legacy
{
    internal record Blob : LegacyRecord<Int64>
    {
        public required String Name { get; init; }
        public required BlobFileType FileTypeCode { get; init; }
        public required BlobMediaType MediaTypeCode { get; init; }
        public required bool IsDefault { get; init; }

        public required Int64 Parent_Id { get; init; }
        public required BlobParentType Parent_Type { get; init; }
        public required byte[] Content { get; init; }


        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
            base
            .GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Name)
            ;

        /// <summary>
        /// Column 0 becomes the id, 1 the name, 2 to 6 the codes, flag and parent, and 7 the
        /// content. Numeric codes pass through the lookup classes, so an unmapped or null code such
        /// as MediaType 9 becomes Unknown. IsDefault is read from the IsODBCLink column.
        /// </summary>
        private static Blob Parser(DataReaderParserContext Context) => new()
        {
            Id = Context.Id(0),
            Name = Context.TryParseString(1, true),
            FileTypeCode = BlobFileTypes.Parse(Context.TryParseLong(2)),
            MediaTypeCode = BlobMediaTypes.Parse(Context.TryParseLong(3)),
            IsDefault = Context.TryParseBool(4),
            Parent_Id = Context.TryParseLong(5),
            Parent_Type = BlobParentTypes.Parse(Context.TryParseLong(6)),
            Content = Context.TryParseBytes(7),
        };
        public static IAsyncEnumerable<Blob> ListAsync(String ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
        {
            var SQL =
            """
                select ID
                     , Title
                     , [Type]
                     , MediaType
                     , IsODBCLink
                     , ParentID
                     , ParentType
                     , ContentIS

                  from Media
                ;
            """;

            return ListAsync(ConnectionString, ConnectionType, Parser, SQL, Token);
        }

        public override String ToString()
        {
            var Builder = new StringBuilder();
            // The text begins with the literal "ContentIS = " rather than the type name.
            Builder.Append("ContentIS"); // start
            Builder.Append(" = ");

            if (PrintMembers(Builder))
                Builder.Append(' ');

            Builder.Append('}');

            return Builder.ToString();
        }

        protected override bool PrintMembers(StringBuilder builder)
        {
            if (base.PrintMembers(builder))
                builder.Append(", ");

            builder.Append(nameof(Name));
            builder.Append(" = ");
            builder.Append(Name);

            builder.Append(", ");
            builder.Append(nameof(FileTypeCode));
            builder.Append(" = ");
            builder.Append(FileTypeCode);

            builder.Append(", ");
            builder.Append(nameof(MediaTypeCode));
            builder.Append(" = ");
            builder.Append(MediaTypeCode);

            builder.Append(", ");
            builder.Append(nameof(IsDefault));
            builder.Append(" = ");
            builder.Append(IsDefault);

            builder.Append(", ");
            builder.Append(nameof(Parent_Id));
            builder.Append(" = ");
            builder.Append(Parent_Id);

            builder.Append(", ");
            builder.Append(nameof(Parent_Type));
            builder.Append(" = ");
            builder.Append(Parent_Type);

            builder.Append(", ");
            builder.Append(nameof(Content));
            builder.Append(" = ");
            // StringBuilder has no overload that writes the contents of a byte array, so this
            // prints the array's type name, not the bytes or their length.
            builder.Append(Content);

            return true;
        }
    }
}
