/*
 * Converts each Office into one OfficeFrame. The id comes from GetOfficeId, and a null name
 * becomes FallbackToUndefined. Nothing is yielded when Include_Office is disabled.
 */
namespace UniversalMigrator.Extract.Docketwise.Agents;

class OfficeAgent : Agent<Office, Include_Any>
{
    public required Include_Office Include_Office { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(Office Input, QueryExtractorInputContext InputContext)
    {
        string id = GetOfficeId(Input.Id);

        if (Include_Office.IsEnabled())
        {
            // Only the EIN is serialized as source content, wrapped in an anonymous object with
            // that single member.
            OfficeFrame frame = new()
            {
                Original =
                {
                    Id = id,
                    Subject = Input.Name ?? FallbackToUndefined,
                    Created = { At = Input.Created_At },
                    Updated = { At = Input.Updated_At },
                },

                Source =
                {
                    Content = SerializeToString(new { Input.EIN }),
                },
            };

            yield return frame.Create();
        }
    }
}
