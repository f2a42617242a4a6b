using System.Net.Http.Headers;

namespace System.Net.Http;

public static class HttpHeadersExtensions
{
    public static void ApplyHeaders(this HttpHeaders This, IEnumerable<(string Key, string Value)>? Values, bool RemoveFirst = true)
        => This.Set(Values?.ToKeyValuePairs(), RemoveFirst);

    public static void Set(this HttpHeaders This, IEnumerable<KeyValuePair<string, string>>? Values, bool RemoveFirst = true)
    {
        // All keys are removed before any adds, so a header listed twice in Values keeps both
        // values.
        if (RemoveFirst)
            foreach (var Header in Values.EmptyIfNull())
                This.Remove(Header.Key);

        // A null Values changes nothing. Values are sent as given, also where the header's own
        // parser would refuse them (e.g. a Range that is not in bytes); Add throws for content-only
        // or invalid header names.
        foreach (var Header in Values.EmptyIfNull())
            if (!This.TryAddWithoutValidation(Header.Key, Header.Value))
                This.Add(Header.Key, Header.Value);
    }
}
