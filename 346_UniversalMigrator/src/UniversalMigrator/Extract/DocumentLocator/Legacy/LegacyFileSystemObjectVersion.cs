/*
 * Represents one version row of a legacy object, and loads every version that shares a chronicle
 * id. ListAsync builds a single-table query filtered on that id. It passes the query and the
 * private Parser to LegacyParser.ListAsync, which turns each row into a record. Parser reads
 * r_object_id twice: as a number into Id and as text into Name. It also reads the chronicle id
 * into ObjectId, the two version labels as numbers, and three dates.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.DocumentLocator.Legacy
{
    internal record LegacyFileSystemObjectVersion : LegacyRecord<long>
    {
        /// <summary>
        /// Copy constructor for record with-expressions; SetsRequiredMembers holds because every
        /// own property is copied after the base copy.
        /// </summary>
        [SetsRequiredMembers]
        protected LegacyFileSystemObjectVersion(LegacyFileSystemObjectVersion original) : base(original)
        {
            ObjectId = original.ObjectId;
            VersionMajor = original.VersionMajor;
            VersionMinor = original.VersionMinor;
            Name = original.Name;
            Created = original.Created;
            Updated = original.Updated;
            DateOut = original.DateOut;
        }

        /// <summary>
        /// Sets the two strings to empty so they are not null before an initializer runs; every
        /// member stays required and must be set by the caller.
        /// </summary>
        public LegacyFileSystemObjectVersion()
        {
            ObjectId = string.Empty;
            Name = string.Empty;
        }

        public required string ObjectId { get; init; }

        public required long VersionMajor { get; init; }

        public required long VersionMinor { get; init; }

        public required string Name { get; init; }

        public required DateTime Created { get; init; }

        public required DateTime Updated { get; init; }

        public required DateTime DateOut { get; init; }

        /// <summary>
        /// Shows the name and the version as major.minor, so labels 2 and 1 give "2.1".
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            return base.GetDebuggerDisplayBuilder(Builder)
                .Data.Add(Name)
                .Postfix.Add($"{VersionMajor}.{VersionMinor}");
        }

        private static LegacyFileSystemObjectVersion Parser(DataReaderParserContext Context)
        {
            return new()
            {
                Id = Context.TryParseLong("r_object_id"),
                ObjectId = Context.TryParseString("i_chronicle_id", true),
                VersionMajor = Context.TryParseLong("r_version_label_1"),
                VersionMinor = Context.TryParseLong("r_version_label_2"),
                Name = Context.TryParseString("r_object_id", true),
                Created = Context.TryParseDateTime("r_creation_date"),
                Updated = Context.TryParseDateTime("r_modify_date"),
                DateOut = Context.TryParseDateTime("dm_dateout")
            };
        }

        public static IAsyncEnumerable<LegacyFileSystemObjectVersion> ListAsync(string ConnectionString, Storage.DatabaseConnectionType ConnectionType, string ObjectId, System.Threading.CancellationToken Token = default)
        {
            // Quotes in ObjectId are doubled so it stays one SQL string literal; the query selects
            // no separate name column, and Parser fills Name from r_object_id.
            var Sql = "SELECT [r_object_id], [i_chronicle_id], [r_version_label_1], [r_version_label_2], [r_creation_date], [r_modify_date], [dm_dateout] FROM [dm_sysobject_s] WHERE [i_chronicle_id] = '" + ObjectId?.Replace("'", "''") + "'";

            return LegacyParser.ListAsync<LegacyFileSystemObjectVersion>(ConnectionString, ConnectionType, Parser, Sql, Token);
        }

        public override string ToString()
        {
            System.Text.StringBuilder Builder = new();

            Builder.Append(nameof(LegacyFileSystemObjectVersion)); 
            Builder.Append(" { ");

            if (PrintMembers(Builder))
            {
                Builder.Append(' ');
            }

            Builder.Append('}');

            return Builder.ToString();
        }

        /// <summary>
        /// Writes the separator only if the base wrote members; the dates go through
        /// DateTime.ToString, so their text follows the current culture.
        /// </summary>
        protected override bool PrintMembers(System.Text.StringBuilder builder)
        {
            if (base.PrintMembers(builder))
            {
                builder.Append(", ");
            }

            builder.Append(nameof(ObjectId));
            builder.Append(" = ");
            builder.Append(this.ObjectId);
            builder.Append(", ");
            builder.Append(nameof(VersionMajor));
            builder.Append(" = ");
            builder.Append(this.VersionMajor.ToString());
            builder.Append(", ");
            builder.Append(nameof(VersionMinor));
            builder.Append(" = ");
            builder.Append(this.VersionMinor.ToString());
            builder.Append(", ");
            builder.Append(nameof(Name));
            builder.Append(" = ");
            builder.Append(this.Name);
            builder.Append(", ");
            builder.Append(nameof(Created));
            builder.Append(" = ");
            builder.Append(this.Created.ToString());
            builder.Append(", ");
            builder.Append(nameof(Updated));
            builder.Append(" = ");
            builder.Append(this.Updated.ToString());
            builder.Append(", ");
            builder.Append(nameof(DateOut));
            builder.Append(" = ");
            builder.Append(this.DateOut.ToString());
            return true;
        }
    }
}
