/*
 * Turns each legacy GL master record into up to two packets: a GL category and, unless its bank
 * type is Class, a GL bank account. Each packet is produced only while its own include switch is
 * enabled, and both share the same derived id, status, reference code and subject.
 */
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.ValmeRa.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ValmeRa.Agents;

internal class GLMasterAgent : Agent<GLMaster, Include_Any>
{
    required public Include_GlCategory Include_GlCategory { protected get; init; }
    required public Include_GlBankAccount Include_GlBankAccount { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(GLMaster Input, QueryExtractorInputContext InputContext)
    {
        string GlId = GetGLMasterId(Input.Id);
        // Inactive records are still migrated, with Editing status instead of Active.
        PacketStatus Status = Input.IsActive ? PacketStatus.Active : PacketStatus.Editing;

        // The parent category id is the record type rendered as text, so records with the same
        // record type share a parent.
        if (Include_GlCategory.IsEnabled())
            yield return new Frame<GlCategoryPacket>()
            {
                Original =
                {
                    Status = Status,
                    Id = GlId,
                    ReferenceCode = Input.ReferenceCode,
                    Subject = Input.Subject,
                    ParentGlCategory = { Id = $"{Input.RecordType}" },
                },
            }.CreateIfValid();

        // Class-type records produce only a category and never a bank account.
        if (Include_GlBankAccount.IsEnabled() && Input.GLBankType is not GLBankType.Class)
        {
            // Only Operating and Trust get specific labels; any other bank type falls back to the
            // Unknown label.
            string Kind = Input.GLBankType switch
            {
                GLBankType.Operating => ValmeRaLocalizationStrings.GLMasterAgent_GLBankType_Operating,
                GLBankType.Trust => ValmeRaLocalizationStrings.GLMasterAgent_GLBankType_Trust,
                _ => ValmeRaLocalizationStrings.GLMasterAgent_GLBankType_Unknown,
            };

            yield return new Frame<GlBankAccountPacket>()
            {
                Original =
                {
                    Status = Status,
                    Id = GlId,
                    Kind = Kind,
                    ReferenceCode = Input.ReferenceCode,
                    Subject = Input.Subject,
                },
            }.CreateIfValid();
        }
    }
}
