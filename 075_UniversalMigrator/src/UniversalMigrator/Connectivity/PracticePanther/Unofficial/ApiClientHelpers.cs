/*
 * Helpers that turn a string key/value set into a form-url-encoded request body, as the login post
 * in Authenticator needs.
 */
using HtmlAgilityPack;
using System.Net.Http;

namespace UniversalMigrator.Connectivity.PracticePanther.Unofficial
{
    internal static class ApiClientHelpers
    {
      /// <summary>
      /// Widens the value type so a non-nullable dictionary can feed FormUrlEncodedContent; being
      /// an iterator, it yields pairs lazily as the content reads them.
      /// </summary>
      public static IEnumerable<KeyValuePair<string, string?>> AsNullable(this IEnumerable<KeyValuePair<string, string>> This)
      {
        foreach (var Value in This)
          yield return new KeyValuePair<string, string?>(Value.Key, Value.Value);
      }

      public static FormUrlEncodedContent AsFormUrlEncodedContent(this IEnumerable<KeyValuePair<string, string?>> This) => new(This);
    }
}
