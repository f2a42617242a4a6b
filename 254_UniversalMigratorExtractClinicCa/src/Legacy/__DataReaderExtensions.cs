/*
 * Extension methods on DataReaderParserContext that read one column as text and decode it into an
 * immutable collection. The formats are JSON dictionaries, PHP-serialized values, comma lists and
 * URL-encoded paths. The JSON and PHP decoders catch every exception and return an empty
 * collection, so a malformed cell never stops the row from being parsed. Only the journal-comment
 * decoder uses the shared DefaultOptions.
 */
using System.Text.Json;
using System.Web;
using PhpSerializerNET;

namespace UniversalMigrator.Extract.ClinicCases.Legacy;

#nullable enable

internal static class __DataReaderExtensions
{
    private static PhpDeserializationOptions DefaultOptions { get; }

    /// <summary>
    /// Built once per type, so every journal-comment call shares one options instance with
    /// case-insensitive property matching.
    /// </summary>
    static __DataReaderExtensions()
    {
        DefaultOptions = new() {
            CaseSensitiveProperties = false
        };
    }

    extension(DataReaderParserContext This)
    {
        // This method does not check for blank text before parsing. An exception from the
        // deserializer yields the empty dictionary, and a null result is replaced by it.
        public ImmutableDictionary<string, string> TryParseJsonDictionary(string Column)
        {
            var
            data = ImmutableDictionary<string, string>.Empty;

            var
            text = This.TryParseString(Column);

            try
            {
                data = ConfiguredJsonSerializers.Default.Deserialize<ImmutableDictionary<string, string>>(text) ?? data;
            }
            catch (Exception e)
            {
                e.Ignore();
            }

            return data;
        }


        // Gets a result only when the text deserializes to a PhpObjectDictionary. It keeps the
        // keys whose value reads as "agent": with Ann mapped to "agent" and Bob mapped to
        // "client", the result is ["Ann"]. Duplicate keys and blank keys are removed.
        public ImmutableArray<string> TryParsePhpAverseParties(string Column)
        {
            var
            parties = ImmutableArray<string>.Empty;

            var
            text = This.TryParseString(Column);

            if (text.IsNotBlank())
            {
                try
                {
                    if (PhpSerialization.Deserialize(text) is PhpObjectDictionary dict)
                    {
                        parties = dict
                           .Select(
                                x => new {
                                    x.Key, Value = $"{x.Value}"
                                }
                            )
                           .Where(
                                x => x.Value.AsText().Equals("agent")
                            )
                           .Select(
                                x => x.Key
                            )
                           .Distinct()
                           .WhereIsNotBlank()
                           .ToImmutableArray();
                    }
                }
                catch (Exception e)
                {
                    e.Ignore();
                }
            }

            return parties;
        }


        // A typed deserialization of the whole list. If any element fails, the whole list is
        // thrown away and the result is empty.
        public ImmutableArray<JournalPhpComment> TryParseJournalPhpComments(string Column)
        {
            var
            comments = ImmutableArray<JournalPhpComment>.Empty;

            var
            text = This.TryParseString(Column);

            if (text.IsNotBlank())
            {
                try
                {
                    var
                    data = PhpSerialization.Deserialize<List<JournalPhpComment>>(text, DefaultOptions);
                    comments = data.ToImmutableArray();
                }
                catch (Exception e)
                {
                    e.Ignore();
                }
            }

            return comments;
        }


        // Key and value are swapped in the output. An entry mapping "city" to "Leeds" becomes the
        // pair ("Leeds", "city"), and output order follows the dictionary's enumeration.
        public ImmutableArray<KeyValuePair<string, string>> TryParsePhpAddress(string Column)
        {
            List<KeyValuePair<string, string>>? pairs = [];

            var
            text = This.TryParseString(Column);

            if (text.IsNotBlank())
            {
                try
                {
                    if (PhpSerialization.Deserialize(text) is PhpObjectDictionary dict)
                    {
                        foreach (var (key, value) in dict)
                        {
                            var
                            entry = KeyValuePair.Create($"{value}", key);

                            pairs.Add(entry);
                        }
                    }
                }
                catch (Exception e)
                {
                    e.Ignore();
                }
            }

            var
            result = pairs.ToImmutableArray();

            return result;
        }


        // There is no try block here, so any failure from reading or splitting reaches the caller.
        // "a,,b,a" gives ["a","b"] because empty entries are dropped and duplicates removed.
        public ImmutableArray<string> TryParseCsv(string Column)
        {
            return This
                .TryParseString(Column)
                .SplitComma(StringSplitOptions.RemoveEmptyEntries)
                .WhereIsNotBlank()
                .Distinct()
                .ToImmutableArray();
        }


        // Only the dictionary keys are used, and only keys that are strings. A PHP list with
        // integer keys, such as i:0, therefore gives an empty result.
        public ImmutableArray<string> TryParsePhpParticipatingUsers(string Column)
        {
            var
            usernames = ImmutableArray<string>.Empty;

            var
            text = This.TryParseString(Column);

            if (text.IsNotBlank())
            {
                try
                {
                    if (PhpSerialization.Deserialize(text) is IDictionary<object, object> dict)
                    {
                        usernames = dict.Keys
                           .OfType<string>()
                           .Distinct()
                           .WhereIsNotBlank()
                           .ToImmutableArray();
                    }
                }
                catch (Exception e)
                {
                    e.Ignore();
                }
            }

            return usernames;
        }


        // Decoding happens before splitting, so encoded separators also become split points, and
        // UrlDecode turns "+" into a space. Empty segments are dropped.
        public ImmutableArray<string> TryParseHtmlPathParts(string Column)
        {
            var
            text = HttpUtility.UrlDecode(This.TryParseString(Column));

            var
            pathParts = text
                .SplitPath(StringSplitOptions.RemoveEmptyEntries)
                .ToImmutableArray();

            return pathParts;
        }
    }
}

#nullable disable
