/*
 * Loads a legacy category table into ContactCategory records, each with an id, a reference code
 * and seven subject strings read from the columns SUBJECT_1 through SUBJECT_7. ListAsync passes
 * the static Parser and a SELECT over the whole table to LegacyParser.ListAsync. The debugger
 * display shows the subjects after they pass through Coalesce.
 */
using System.Collections.Immutable;
using System.Runtime.InteropServices;

using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.ZalroRio.Legacy;

internal record ContactCategory : LegacyRecord<long>
{
    protected override Type EqualityContract => typeof(ContactCategory);


    public required string ReferenceCode { get; init; }
    /// <summary>
    /// Always holds exactly seven entries, in column order, as Parser builds them.
    /// </summary>
    public required ImmutableArray<string> Subjects { get; init; }
    


    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Subjects.Coalesce());

    static ContactCategory Parser(DataReaderParserContext Context)
    {
        return new ContactCategory()
        {
            Id = Context.TryParseLong(ContactCategoryMetadata.ID),
            ReferenceCode = Context.TryParseString(ContactCategoryMetadata.REFERENCECODE)!,
            Subjects = ImmutableCollectionsMarshal.AsImmutableArray([
                Context.TryParseString(ContactCategoryMetadata.SUBJECT_1)!,
                Context.TryParseString(ContactCategoryMetadata.SUBJECT_2)!,
                Context.TryParseString(ContactCategoryMetadata.SUBJECT_3)!,
                Context.TryParseString(ContactCategoryMetadata.SUBJECT_4)!,
                Context.TryParseString(ContactCategoryMetadata.SUBJECT_5)!,
                Context.TryParseString(ContactCategoryMetadata.SUBJECT_6)!,
                Context.TryParseString(ContactCategoryMetadata.SUBJECT_7)!
            ])
        };
    }
    public static IAsyncEnumerable<ContactCategory> ListAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default)
    {

        const string listCommand = $"SELECT * FROM {ContactCategoryMetadata.ContactCategory}";

        return LegacyParser.ListAsync<ContactCategory>(
            ConnectionString,
            ConnectionType,
            Parser,
            listCommand,
            Token);
    }
}
