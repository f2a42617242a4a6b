/*
 * Collects a note's fields as Optional values and turns them into an ExpandoObject for the request
 * content: text, source and timestamp under their own names, and the three ids under links paths.
 */
using System;
using System.Dynamic;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Web;
using UniversalMigrator.Extensions;
using UniversalMigrator.Connectivity.Extensions;

namespace CYNOVIA.FenviRex
{
    public class NoteRequest : RequestBase
    {
        /// <summary>
        /// Each property starts as a new Optional rather than null.
        /// </summary>
        public Optional<string> Text { get; set; } = new Optional<string>();
        public Optional<string> Source { get; set; } = new Optional<string>();
        public Optional<DateTimeOffset?> NoteTimestamp { get; set; } = new Optional<DateTimeOffset?>();
        public Optional<long?> Action_Id { get; set; } = new Optional<long?>();
        public Optional<long?> Document_Id { get; set; } = new Optional<long?>();
        public Optional<long?> Participant_Id { get; set; } = new Optional<long?>();
        protected override object GetNextContent()
        {
            // The three id calls pass StringValue and true as extra arguments, which the plain
            // fields omit.
            return new ExpandoObject()
                .AddProperty(Text, "text")
                .AddProperty(Source, "source")
                .AddProperty(NoteTimestamp, "noteTimestamp")
                .AddProperty(Action_Id, "links.action", StringValue, true)
                .AddProperty(Document_Id, "links.document", StringValue, true)
                .AddProperty(Participant_Id, "links.participant", StringValue, true);
        }
    }


}
