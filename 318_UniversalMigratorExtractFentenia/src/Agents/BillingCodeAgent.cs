/*
 * Turns each billing code into at most one packet: a time activity template, an expense activity
 * template or an activity tag, chosen by its type. Rows marked as a group or a separator produce
 * nothing. The subject comes from a lexicon cache looked up by the item id, and a fallback value
 * is used when no lexicon or reference code exists. Each kind of output is also gated by its own
 * include switch. The id comes from GetBillingCodeId, the same helper ActivityTimeEntryAgent uses
 * for its template and tag references.
 */
using System;
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Fentenia.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Fentenia.Agents
{
    internal class BillingCodeAgent : Agent<BillingCode, Include_Any>
    {
        public required Include_TimeActivityTemplate Include_TimeActivityTemplate { protected get; init; }
        public required Include_ExpenseActivityTemplate Include_ExpenseActivityTemplate { protected get; init; }
        public required Include_ActivityTag Include_ActivityTag { protected get; init; }

        public required BillingCodeLexiconCache Lexicons { protected get; init; }

        protected override async IAsyncEnumerable<object> ConvertItemAsync(BillingCode Input, QueryExtractorInputContext InputContext)
        {
            // All three packet kinds share this id, since a code can only produce one of them.
            string id = GetBillingCodeId(Input.Id);
            // The lookup may return null, and the subject then falls back to FallbackValue.
            BillingCodeLexicon? lexicon = Lexicons.GetByItemId(Input.Id);

            string referenceCode = Input.ReferenceCode ?? FallbackValue;
            string subject = lexicon?.Subject ?? FallbackValue;

            bool enabled = !Input.IsGroup && !Input.IsSeparator;

            // Input.Type can equal only one of these three values, so at most one flag is true.
            // Any other type yields nothing.
            bool isTimeActivityTemplate = enabled && Input.Type == BillingCodeType.ActivityCode;
            bool isExpenseActivityTemplate = enabled && Input.Type == BillingCodeType.ExpenseCode;
            bool isActivityTag = enabled && Input.Type == BillingCodeType.TaskCode;

            // If the matching include switch is off, the code is skipped even though its type
            // fits.
            if (isTimeActivityTemplate && Include_TimeActivityTemplate.IsEnabled())
            {
                Frame<TimeActivityTemplatePacket> frame = new()
                {
                    Original =
                    {
                        Id = id,
                        ReferenceCode = referenceCode,
                        Subject = subject,
                        Created = { At = Input.Created_At_Utc.FromUtcToTimeZone(TargetTimeZone.Value) },
                        Updated = { At = Input.Updated_At_Utc.FromUtcToTimeZone(TargetTimeZone.Value) }
                    }
                };

                yield return frame.Create();
            }


            if (isExpenseActivityTemplate && Include_ExpenseActivityTemplate.IsEnabled())
            {
                Frame<ExpenseActivityTemplatePacket> frame = new()
                {
                    Original =
                    {
                        Id = id,
                        ReferenceCode = referenceCode,
                        Subject = subject,
                        Created = { At = Input.Created_At_Utc.FromUtcToTimeZone(TargetTimeZone.Value) },
                        Updated = { At = Input.Updated_At_Utc.FromUtcToTimeZone(TargetTimeZone.Value) }
                    }
                };

                yield return frame.Create();
            }

            // Task codes become activity tags, which time entries link to through their task
            // billing code id.
            if (isActivityTag && Include_ActivityTag.IsEnabled())
            {
                Frame<ActivityTagPacket> frame = new()
                {
                    Original =
                    {
                        Id = id,
                        ReferenceCode = referenceCode,
                        Subject = subject,
                        Created = { At = Input.Created_At_Utc.FromUtcToTimeZone(TargetTimeZone.Value) },
                        Updated = { At = Input.Updated_At_Utc.FromUtcToTimeZone(TargetTimeZone.Value) }
                    }
                };

                // Like the other two branches, this packet uses the shared id and fallback fields,
                // with times converted from UTC to the target zone.
                yield return frame.Create();
            }

        }
    }
}
