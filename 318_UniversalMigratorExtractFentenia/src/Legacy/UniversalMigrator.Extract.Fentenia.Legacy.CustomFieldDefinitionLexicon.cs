/*
 * Loads the localized texts attached to custom field definitions: a subject, a description and a
 * default value for each lexicon entry. The query starts from lexicon rows of type 2 or 8. It
 * left-joins their subject labels, the owning custom field, and a locale taken from the resource
 * hash tables. Because of the left joins, a lexicon row with no label or locale still comes back,
 * with nulls in those columns. ListAsync passes this query and Parser to the shared ListAsync
 * extension to stream the records.
 */
using UniversalMigrator.Storage;
namespace UniversalMigrator.Extract.Fentenia.Legacy;

internal record CustomFieldDefinitionLexicon : LexiconBase {
    public required String Description { get; init; }
    public required String DefaultValue { get; init; }
    
    public required DateTime? Created_At_Utc { get; init; }
    public required DateTime? Updated_At_Utc { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(this.Subject);
    
    private static CustomFieldDefinitionLexicon Parser(DataReaderParserContext Context) => new CustomFieldDefinitionLexicon {
        Id = Context.Id(),
        ForItemId = Context.TryParseLong(_ParentID),
        LexiconId = Context.LexiconId(),
        Subject = Context.Label(),
        Description = Context.ToolTip(),
        DefaultValue = Context.TryParseString(_DefaultValue, true),
        
        Created_At_Utc = Context.Created_At_Utc(),
        Updated_At_Utc = Context.Updated_At_Utc()
    };

    public static IAsyncEnumerable<CustomFieldDefinitionLexicon> ListAsync(String ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default) {
        const string value = /*lang=t-sql,strict*/ @"SELECT lsl.*, rhi.locale AS Label_locale, ci.id AS custom_field_id
FROM lexicon lx
         LEFT JOIN lexiconsubjectlabel lsl ON lsl.lexiconid = lx.id
         LEFT JOIN customfield ci ON ci.id = lx.parentid AND (lx.lexicontype = 2 OR lx.lexicontype = 8)
         LEFT JOIN resourcehash rh
                   ON rh.recordid = lsl.id AND rh.tableid = (SELECT tableid FROM TokenLookup t WHERE t.name = 'LexiconSubjectLabel')
         LEFT JOIN resourcehash_item rhi ON rhi.resourcehashid = rh.id AND rhi.unlocalizedfield = @LanguageFieldID
WHERE lx.lexicontype = 2 OR lx.lexicontype = 8;";
        
        return ConnectionString.ListAsync<CustomFieldDefinitionLexicon>(ConnectionType, Parser, value, Token);
    }
}
