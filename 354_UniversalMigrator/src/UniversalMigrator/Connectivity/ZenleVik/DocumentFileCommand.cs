/*
 * Describes a document file for a request through four optional fields: path, filename,
 * description and assigned date. McAdd adds each one to the base content under its snake_case key.
 * Text output, hashing and equality each take the base result first and then the four fields in
 * the same fixed order. The copy constructor used by with expressions copies all four.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Unicode;

#nullable enable
namespace UniversalMigrator.Connectivity.ZenleVik
{
    public partial record DocumentFileCommand :
            Command
    
    {
        public Optional<string> Path { get; init; }

        public Optional<string> Filename { get; init; }

        public Optional<string> Description { get; init; }

        public Optional<System.DateTimeOffset> Assigned_Date { get; init; }

        protected override global::System.Dynamic.ExpandoObject GetNextContent()
        {
            // Keys are fixed strings, not derived from property names, so renaming a property
            // leaves its key unchanged. The calls run in declaration order after the base content
            // is built.
            return base.GetNextContent()
            .McAdd(Path, "path")
            .McAdd(Filename, "filename")
            .McAdd(Description, "description")
            .McAdd(Assigned_Date, "assigned_date");
        }

        public override string ToString()
        {
            var Builder = new global::System.Text.StringBuilder();
            Builder.Append("DocumentFileCommand").Append(" { ");
            if (PrintMembers(Builder))
                Builder.Append(' ');
            Builder.Append('}');
            return Builder.ToString();
        }

        protected override bool PrintMembers(global::System.Text.StringBuilder builder)
        {
            if (base.PrintMembers(builder))
                builder.Append(", ");
            builder.Append("Path");
            builder.Append(" = ");
            builder.Append(Path);
            builder.Append(", ");
            builder.Append("Filename");
            builder.Append(" = ");
            builder.Append(Filename);
            builder.Append(", ");
            builder.Append("Description");
            builder.Append(" = ");
            builder.Append(Description);
            builder.Append(", ");
            builder.Append("Assigned_Date");
            builder.Append(" = ");
            // Assigned_Date goes through Append(object), so its text comes from the Optional's own
            // ToString rather than a date format chosen here.
            builder.Append(Assigned_Date);
            return true;
        }

        /// <summary>
        /// With k = -1521134295 and base hash b, the result is (((b*k + hash(Path))*k +
        /// hash(Filename))*k + hash(Description))*k + hash(Assigned_Date). Reordering the fields
        /// changes the result.
        /// </summary>
        public override int GetHashCode() => (((base.GetHashCode() * -1521134295 + global::System.Collections.Generic.EqualityComparer<Optional<string>>.Default.GetHashCode(Path)) * -1521134295 + global::System.Collections.Generic.EqualityComparer<Optional<string>>.Default.GetHashCode(Filename)) * -1521134295 + global::System.Collections.Generic.EqualityComparer<Optional<string>>.Default.GetHashCode(Description)) * -1521134295 + global::System.Collections.Generic.EqualityComparer<Optional<System.DateTimeOffset>>.Default.GetHashCode(Assigned_Date);

        /// <summary>
        /// Fields are compared in the same order after base.Equals has passed, and the chain stops
        /// at the first mismatch.
        /// </summary>
        public virtual bool Equals(DocumentFileCommand? other) => (object)this == other || (base.Equals(other) && global::System.Collections.Generic.EqualityComparer<Optional<string>>.Default.Equals(Path, other.Path) && global::System.Collections.Generic.EqualityComparer<Optional<string>>.Default.Equals(Filename, other.Filename) && global::System.Collections.Generic.EqualityComparer<Optional<string>>.Default.Equals(Description, other.Description) && global::System.Collections.Generic.EqualityComparer<Optional<System.DateTimeOffset>>.Default.Equals(Assigned_Date, other.Assigned_Date));

        protected DocumentFileCommand(DocumentFileCommand original) : base(original)
        {
            Path = original.Path;
            Filename = original.Filename;
            Description = original.Description;
            Assigned_Date = original.Assigned_Date;
        }

        public DocumentFileCommand()
        {
            // All four fields start as parameterless Optionals rather than default, so McAdd
            // receives an Optional for each one even when none is set.
            Path = new Optional<string>();
            Filename = new Optional<string>();
            Description = new Optional<string>();
            Assigned_Date = new Optional<System.DateTimeOffset>();
        }
    }
}
