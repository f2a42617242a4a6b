/*
 * Extensions that read one data reader row through DataReaderParserContext. Fixed fields such as
 * id, author, editor and timestamps are read from columns with default names, and contacts and
 * users are read from semicolon-separated text. TryParseCustomFieldValues classifies each column
 * by its name and keys each value by the full column name. The TryParse*Fields methods instead
 * take columns named as a type prefix plus a number, and key each value by that number. The struct
 * and class helpers share one matching loop and differ only in how they drop missing values.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Data;
using System.Linq;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Prevail.Legacy;

internal static class DataReaderExtensions
{
    extension(DataReaderParserContext Context)
    {
        public string TryParseAdditionalInformation(string Field = "AdditionalInformation")
            => Context.TryParseString(Field);

        public string TryParseId(string Field = "ident")
            => Context.TryParseString(Field);

        // The readers at this version check no connection type, so the switch leaves the column
        // read as plain text.
        public string? TryParseString(string Field, bool ValidateConnectionType)
            => Context.TryParseString(Field);

        // Splits on semicolons and drops the placeholder "leer" in any case, blank entries and
        // duplicates. Distinct uses the default comparer, so entries that differ only in case both
        // remain.
        public ImmutableArray<string> TryParseContacts(string Field = "Contacts")
        {
            var InvalidContacts = new HashSet<string>(StringComparer.InvariantCultureIgnoreCase)
            {
                "leer"
            };

            return Context.TryParseString(Field)
                .SplitSemicolon(StringSplitOptions.RemoveEmptyEntries)
                .Where(y => !InvalidContacts.Contains(y))
                .WhereIsNotBlank()
                .Distinct()
                .ToImmutableArray();
        }

        // Same pipeline as TryParseContacts but without the placeholder filter.
        public ImmutableArray<string> TryParseUsers(string Field = "SentTo")
            => Context.TryParseString(Field)
            .SplitSemicolon(StringSplitOptions.RemoveEmptyEntries)
            .WhereIsNotBlank()
            .Distinct()
            .ToImmutableArray();

        public string TryParseCreatedBy(string Field = "author")
            => Context.TryParseString(Field);

        public string TryParseUpdatedBy(string Field = "editor")
            => Context.TryParseString(Field);

        public DateTimeOffset TryParseCreatedAt(string Field = "created")
            => Context.TryParseDateTimeOffset(Field);

        // Unlike the created time, the result goes through OldIsNull and is nullable.
        public DateTimeOffset? TryParseUpdatedAt(string Field = "modified")
            => Context.TryParseDateTimeOffset(Field).OldIsNull();

        // Every column name is passed to CustomFieldDefinitionTypes.Parse. A column whose type is
        // none of the handled ones is left out of the result. Handled columns are always stored,
        // even when their value is null, so a column's presence does not mean it has a value.
        public ImmutableDictionary<string, object> TryParseCustomFieldValues()
        {
            var Result = new Dictionary<string, object>();

            foreach (var Column in Context.ColumnNames)
            {
                var Definition = CustomFieldDefinitionTypes.Parse(Column);
                if (Definition == CustomFieldDefinitionType.Text || Definition == CustomFieldDefinitionType.Memo || Definition == CustomFieldDefinitionType.CaseNumber)
                {
                    var Value = Context.TryParseString(Column);
                    Result[Column] = Value;
                }
                else if (Definition == CustomFieldDefinitionType.Date)
                {
                    var Value = Context.TryParseDateOnly(Column).OldIsNull();
                    Result[Column] = Value;
                }
                else if (Definition == CustomFieldDefinitionType.Time)
                {
                    var Value = Context.TryParseTimeOnly(Column).OldIsNull();
                    Result[Column] = Value;
                }
                else if (Definition == CustomFieldDefinitionType.Logical)
                {
                    // Logical and Number values go through DefaultIsNull with false and 0, so the
                    // stored object may be null rather than a bool or double.
                    var Value = Context.TryParseBool(Column).DefaultIsNull(false);
                    Result[Column] = Value;
                }
                else if (Definition == CustomFieldDefinitionType.Number)
                {
                    var Value = Context.TryParseDouble(Column).DefaultIsNull(0);
                    Result[Column] = Value;
                }
            }

            return Result.ToImmutableDictionary();
        }

        // These three differ only in the column prefix, "Text", "Memo" or "Casenumber", that
        // selects which columns are read as strings.
        public ImmutableDictionary<long, string> TryParseTextFields(IEnumerable<string> Columns)
            => Context.TryParseStringFields(Columns, "Text");

        public ImmutableDictionary<long, string> TryParseMemoFields(IEnumerable<string> Columns)
            => Context.TryParseStringFields(Columns, "Memo");

        public ImmutableDictionary<long, string> TryParseCaseNumberFields(IEnumerable<string> Columns)
            => Context.TryParseStringFields(Columns, "Casenumber");

        public ImmutableDictionary<long, string> TryParseStringFields(IEnumerable<string> Columns, string Prefix)
            => Context.TryParseClassFields(Columns, Prefix, (x, y) => x.ParseString(y));

        public ImmutableDictionary<long, DateOnly> TryParseDateOnlyFields(IEnumerable<string> Columns, string Prefix = "Date")
            => Context.TryParseStructFields(Columns, Prefix, (x, y) => x.ParseDateOnly(y).OldIsNull());

        public ImmutableDictionary<long, TimeOnly> TryParseTimeOnlyFields(IEnumerable<string> Columns, string Prefix = "Time")
            => Context.TryParseStructFields(Columns, Prefix, (x, y) => x.ParseTimeOnly(y).OldIsNull());

        public ImmutableDictionary<long, bool> TryParseBoolFields(IEnumerable<string> Columns, string Prefix = "Logical")
            => Context.TryParseStructFields<bool>(Columns, Prefix, (x, y) => x.ParseBool(y));

        public ImmutableDictionary<long, double> TryParseNumberFields(IEnumerable<string> Columns, string Prefix = "Number")
            => Context.TryParseStructFields(Columns, Prefix, (x, y) => x.ParseDouble(y).ZeroIsNull());

        // A column is taken when it starts with the prefix and the text left after removing the
        // prefix parses as a long. For example, "Number12" gives key 12, while "Numberx" is
        // skipped. A column whose parser returns null is left out, so only columns with values
        // appear. If two columns map to the same number, the later one wins.
        private ImmutableDictionary<long, TValue> TryParseStructFields<TValue>(IEnumerable<string> Columns, string Prefix, Func<DataReaderParserContext, string, TValue?> Parser)
            where TValue : struct
        {
            var NormalizedPrefix = Prefix.AsText();

            var Result = new Dictionary<long, TValue>();
            var Column_TestId = default(long);

            foreach (var Column in Columns)
            {
                if (
                    NormalizedPrefix.Starts(Column) &&
                    Column.Replace(NormalizedPrefix, string.Empty).Parse().AsLong().TryGetValue(out Column_TestId)
                    )
                {
                    var Column_Value = Parser(Context, Column);
                    // The pattern matches only a nullable with a value, which is then unwrapped
                    // into the dictionary.
                    if (Column_Value is var Column_Value_HasValue and not null)
                    {
                        Result[Column_TestId] = Column_Value_HasValue.Value;
                    }
                }
            }

            return Result.ToImmutableDictionary();
        }

        // Reference-type twin of TryParseStructFields with the same matching and overwrite rules.
        // The { } pattern is what drops null parser results here.
        private ImmutableDictionary<long, TValue> TryParseClassFields<TValue>(IEnumerable<string> Columns, string Prefix, Func<DataReaderParserContext, string, TValue?> Parser)
            where TValue : class
        {
            var NormalizedPrefix = Prefix.AsText();

            var Result = new Dictionary<long, TValue>();
            var Column_TestId = default(long);

            foreach (var Column in Columns)
            {
                if (
                    NormalizedPrefix.Starts(Column) &&
                    Column.Replace(NormalizedPrefix, string.Empty).Parse().AsLong().TryGetValue(out Column_TestId)
                    )
                {
                    var Column_Value = Parser(Context, Column);
                    if (Column_Value is { } Column_Value_NotNull)
                    {
                        Result[Column_TestId] = Column_Value_NotNull;
                    }
                }
            }

            return Result.ToImmutableDictionary();
        }
    }
}
