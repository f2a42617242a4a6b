/*
 * Turns each legacy CommonTemplate record into zero, one or two packets, a time-activity template
 * and an expense-activity template, depending on which injected include switches are enabled. Both
 * packets carry the same id, status and text fields from the input.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.ValmeRa.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ValmeRa.Agents;

internal class CommonTemplateAgent : Agent<CommonTemplate, Include_Any>
{
    public required Include_TimeActivityTemplate Include_TimeActivityTemplate { protected get; init; }
    public required Include_ExpenseActivityTemplate Include_ExpenseActivityTemplate { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(CommonTemplate Input, QueryExtractorInputContext InputContext)
	{
		// The id is computed once, so both packet kinds made from one input share it.
		string id = GetCommonTemplateId(Input.Id);
        if (Include_TimeActivityTemplate.IsEnabled())
        {
            // Inactive inputs become Archived packets rather than being dropped.
            PacketStatus status = Input.IsActive ? PacketStatus.Active : PacketStatus.Archived;
            Frame<TimeActivityTemplatePacket> frame = new()
            {
                Original =
                {
                    Status = status,
                    Id = id,
                    ReferenceCode = Input.ReferenceCode,
                    Subject = Input.Subject,
                    Description = Input.Description,
                }
            };
            // A frame that fails validation yields nothing, so this packet kind is skipped for the
            // input without an error.
            if (frame.CreateIfValid() is { } bundle)
            {
                yield return bundle;
            }
        }
        if (Include_ExpenseActivityTemplate.IsEnabled())
        {
            PacketStatus status = Input.IsActive ? PacketStatus.Active : PacketStatus.Archived;
            Frame<ExpenseActivityTemplatePacket> frame = new()
            {
                Original =
                {
                    Status = status,
                    Id = id,
                    ReferenceCode = Input.ReferenceCode,
                    Subject = Input.Subject,
                    Description = Input.Description,
                }
            };
            // This check is independent of the time packet's, so one kind can be emitted while the
            // other is skipped.
            if (frame.CreateIfValid() is { } bundle)
            {
                yield return bundle;
            }
        }
    }
}
