/*
 * Loads every row of the legacy Staff table for a schema and maps each to a Staff record through
 * Parser. Parser derives IsEnabled through IsNotInactive, IsGroup from a Y/N reader, and each
 * timestamp from a value column paired with a UTC-offset column. Equality, hashing, printing and
 * the copy constructor are written out by hand, and each one names all fourteen properties this
 * record declares. A new property therefore has to be added to all four, or copies, comparisons
 * and output will miss it.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Threading;

using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.TimeMatters.Legacy
{
    /// <summary>
    /// Id is a string, filled by TmId in Parser.
    /// </summary>
    record Staff : LegacyRecord<string>
    {
        /// <summary>
        /// Makes base equality reject any record whose EqualityContract is a different type.
        /// </summary>
        protected override System.Type EqualityContract => typeof(Staff);

        public required bool IsEnabled { get; init; }

        public required bool IsGroup { get; init; }

        public required string FirstName { get; init; }
        public required string MiddleName { get; init; }
        public required string LastName { get; init; }
        public required string Initials { get; init; }
        public required string Phone1 { get; init; }
        public required string Phone2 { get; init; }
        public required string Phone3 { get; init; }

        public required string Rate_CategoryId { get; init; }
        /// <summary>
        /// Declared decimal but filled from TryParseLong in Parser.
        /// </summary>
        public required decimal Rate_CategoryItemLevel { get; init; }
        public required decimal Rate_Default { get; init; }

        /// <summary>
        /// Built from a timestamp column plus a separate UTC-offset column; see Parser.
        /// </summary>
        public required DateTime? Created_At_Local { get; init; }
        public required DateTime? Updated_At_Local { get; init; }

        /// <summary>
        /// Debugger text shows the three name parts, the enabled status and an IsGroup flag.
        /// </summary>
        public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder)
            => base.GetDebuggerDisplayBuilder(Builder)
                .Data.Add(FirstName, MiddleName, LastName)
                .Status.IsEnabled(IsEnabled)
                .Type.AddFlag(IsGroup, nameof(IsGroup))
            ;

        /// <summary>
        /// Most columns are read by the property name through nameof, so renaming a property
        /// changes the column it reads; the two timestamps use literal column names because their
        /// source columns lack the _Local suffix.
        /// </summary>
        private static Staff Parser(System.Data.DataReaderParserContext Context)
            => new()
            {
                Id = Context.TmId(nameof(Id)),

                IsEnabled = Context.IsNotInactive(nameof(IsEnabled)),

                FirstName = Context.TryParseString(nameof(FirstName), true),
                MiddleName = Context.TryParseString(nameof(MiddleName), true),
                LastName = Context.TryParseString(nameof(LastName), true),
                Initials = Context.TryParseString(nameof(Initials), true),
                Phone1 = Context.TryParseString(nameof(Phone1), true),
                Phone2 = Context.TryParseString(nameof(Phone2), true),
                Phone3 = Context.TryParseString(nameof(Phone3), true),
                IsGroup = Context.TryParseBoolYN(nameof(IsGroup)),

                Rate_CategoryId = Context.TryParseString(nameof(Rate_CategoryId), true), 
                Rate_CategoryItemLevel = Context.TryParseLong(nameof(Rate_CategoryItemLevel)),              
                Rate_Default = Context.TryParseDecimal(nameof(Rate_Default)),

                Created_At_Local = Context.TmCreatedAt("Created_At", "Created_At_LocalUtcOffset"),
                Updated_At_Local = Context.TmUpdatedAt("Updated_At", "Updated_At_LocalUtcOffset"),
            };

        /// <summary>
        /// No filtering or ordering is applied: the whole table comes back in whatever order the
        /// database yields.
        /// </summary>
        public static IAsyncEnumerable<Staff> ListAsync(
            string ConnectionString,
            DatabaseConnectionType ConnectionType,
            string Schema,
            CancellationToken Token = default
            )
            {
                // The schema's ']' characters are doubled so it stays one bracketed identifier; a
                // null schema interpolates as empty, giving [].[Staff].
                var Query
                = $"""
                    SELECT * FROM [{Schema?.Replace("]", "]]")}].[Staff]
                    """
                    ;
                return LegacyParser.ListAsync<Staff>(ConnectionString, ConnectionType, Parser, Query, Token);
            }

        /// <summary>
        /// Produces "Staff { ... }" in the record format, adding a space before '}' only when
        /// PrintMembers reports output.
        /// </summary>
        public override string ToString()
        {
            var builder = new System.Text.StringBuilder();
            builder.Append(nameof(Staff));
            builder.Append(" { ");
            if (PrintMembers(builder))
            {
                builder.Append(' ');
            }
            builder.Append('}');
            return builder.ToString();
        }

        /// <summary>
        /// Writes the base members, then every property as "Name = value"; it always returns true
        /// because IsEnabled at least is written.
        /// </summary>
        protected override bool PrintMembers(System.Text.StringBuilder builder)
        {
            // A separator is added only when the base wrote something, so the output never starts
            // with a stray comma.
            if (base.PrintMembers(builder))
            {
                builder.Append(", ");
            }
            builder.Append(nameof(IsEnabled)) ; builder.Append(" = "); builder.Append(IsEnabled);
            builder.Append(", "); builder.Append(nameof(IsGroup)); builder.Append(" = "); builder.Append(IsGroup);

            builder.Append(", "); builder.Append(nameof(FirstName)); builder.Append(" = "); builder.Append(FirstName);
            builder.Append(", "); builder.Append(nameof(MiddleName)); builder.Append(" = "); builder.Append(MiddleName);
            builder.Append(", "); builder.Append(nameof(LastName)); builder.Append(" = "); builder.Append(LastName);
            builder.Append(", "); builder.Append(nameof(Initials)); builder.Append(" = "); builder.Append(Initials);
            builder.Append(", "); builder.Append(nameof(Phone1)); builder.Append(" = "); builder.Append(Phone1);
            builder.Append(", "); builder.Append(nameof(Phone2)); builder.Append(" = "); builder.Append(Phone2);
            builder.Append(", "); builder.Append(nameof(Phone3)); builder.Append(" = "); builder.Append(Phone3);

            builder.Append(", "); builder.Append(nameof(Rate_CategoryId)); builder.Append(" = "); builder.Append(Rate_CategoryId);
            builder.Append(", "); builder.Append(nameof(Rate_CategoryItemLevel)); builder.Append(" = "); builder.Append(Rate_CategoryItemLevel);
            builder.Append(", "); builder.Append(nameof(Rate_Default)); builder.Append(" = "); builder.Append(Rate_Default);

            builder.Append(", "); builder.Append(nameof(Created_At_Local)); builder.Append(" = "); builder.Append(Created_At_Local);
            builder.Append(", "); builder.Append(nameof(Updated_At_Local)); builder.Append(" = "); builder.Append(Updated_At_Local);

            return true;
        }

        /// <summary>
        /// Folds the base hash and every property into HashCode, the same set Equals compares, so
        /// equal records hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            var hash = new System.HashCode();
            hash.Add(base.GetHashCode());
            hash.Add(IsEnabled);
            hash.Add(IsGroup);
            hash.Add(FirstName);
            hash.Add(MiddleName);
            hash.Add(LastName);
            hash.Add(Initials);
            hash.Add(Phone1);
            hash.Add(Phone2);
            hash.Add(Phone3);
            hash.Add(Rate_CategoryId);
            hash.Add(Rate_CategoryItemLevel);
            hash.Add(Rate_Default);
            hash.Add(Created_At_Local);
            hash.Add(Updated_At_Local);
            return hash.ToHashCode();
        }
        /// <summary>
        /// Reference equality short-circuits; otherwise base.Equals must pass before the property
        /// comparisons run.
        /// </summary>
        public virtual bool Equals(Staff? other)
            => ((object)this == other) || (base.Equals(other)
            && IsEnabled.Equals(other.IsEnabled)
            && IsGroup.Equals(other.IsGroup)

            && string.Equals(FirstName, other.FirstName)
            && string.Equals(MiddleName, other.MiddleName)
            && string.Equals(LastName, other.LastName)
            && string.Equals(Initials, other.Initials)
            && string.Equals(Phone1, other.Phone1)
            && string.Equals(Phone2, other.Phone2)
            && string.Equals(Phone3, other.Phone3)

            && string.Equals(Rate_CategoryId, other.Rate_CategoryId)
            && Rate_CategoryItemLevel.Equals(other.Rate_CategoryItemLevel)
            && Rate_Default.Equals(other.Rate_Default)

            && Created_At_Local.Equals(other.Created_At_Local)
            && Updated_At_Local.Equals(other.Updated_At_Local)
            );

        /// <summary>
        /// Used by with-expressions; it copies every property, so a copy equals its source, and
        /// SetsRequiredMembers lets it satisfy the required properties.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
        protected Staff(Staff original) : base(original)
        {
            IsEnabled = original.IsEnabled;
            IsGroup = original.IsGroup;
            FirstName = original.FirstName;
            MiddleName = original.MiddleName;
            LastName = original.LastName;
            Initials = original.Initials;
            Phone1 = original.Phone1;
            Phone2 = original.Phone2;
            Phone3 = original.Phone3;
            Rate_CategoryId = original.Rate_CategoryId;
            Rate_CategoryItemLevel = original.Rate_CategoryItemLevel;
            Rate_Default = original.Rate_Default;
            Created_At_Local = original.Created_At_Local;
            Updated_At_Local = original.Updated_At_Local;
        }
        /// <summary>
        /// Parser's object initializer relies on this parameterless constructor and must set every
        /// required property.
        /// </summary>
        public Staff() { }


    }
}
