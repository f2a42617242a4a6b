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

        // A null Values changes nothing. Add throws for content-only or invalid header names.
        foreach (var Header in Values.EmptyIfNull())
            This.Add(Header.Key, Header.Value);
    }
}
