/*
 * Reads the person-to-note links from dbo.person_note, one record per row. Each record is keyed by
 * the pair (PersonId, NoteId), so a person with several notes yields several records with distinct
 * keys. ListAsync passes Parser and the query to LegacyParser.ListAsync, which does the reading.
 */
namespace UniversalMigrator.Extract.ActCrm.Legacy;

using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

/// <summary>
/// Note on a person.
/// </summary>
/// <param name="PersonId">Person Id.</param>
/// <param name="NoteId">Note Id.</param>
internal record PersonNote :
    LegacyRecord<(Guid PersonId, Guid NoteId)>
{

    #region Properties

    /// <summary>
    /// The person Id.
    /// </summary>
    public required Guid PersonId
    {
        get;
        init;
    } // PersonId

    /// <summary>
    /// The note Id.
    /// </summary>
    public required Guid NoteId
    {
        get;
        init;
    } // NoteId

    #endregion

    public override DisplayBuilder GetDebuggerDisplayBuilder(
        DisplayBuilder Builder
        ) =>
        base.GetDebuggerDisplayBuilder(Builder)
        ;

    /// <summary>
    /// Both Ids are read once into locals and reused for the composite Id and the separate
    /// properties, so the key and the properties always agree.
    /// </summary>
    private static PersonNote Parser(
        DataReaderParserContext Context
        )
        {
        var PersonId = Context.PersonId("person_code");
        var NoteId = Context.NoteId("note_id");
        return
            new PersonNote
            {
                Id = (PersonId, NoteId),
                PersonId = PersonId,
                NoteId = NoteId,
                }; // new
        } // Parser

    public static IAsyncEnumerable<PersonNote>
        ListAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default
        )
    {
        // Parser reads only person_code and note_id, so any other columns that select * returns
        // are not used.
        var Command =
            // SQLCOPIER-BEGIN
            """
            select * 
            from dbo.[person_note]
            """
            // SQLCOPIER-END
            ; // String Command
        return
            LegacyParser.ListAsync(
                ConnectionString,
                ConnectionType,
                Parser,
                Command,
                Token);
    } // ListAsync

} // PersonNote
