/*
 * Builds a case file in the target system from a migrated matter and sends it through the API
 * client chosen for the matter. Ids already produced for the matter's client contact and practice
 * area are read from the in-memory result maps, while the staff user, the fallback practice area
 * and the rate group come from the API caches. When the matter has no computed reference code, the
 * next case file number is requested from the API for the client contact. The assembled case file
 * goes to GetOrAddAsync, and its result is the agent's output.
 */
using System.Collections.Immutable;
using static System.String;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Galnonix;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Inject.Galnonix.Agents;

internal class MatterAgent :
    Agent<MatterPacket, string, CaseFileJson, Include_Matter>
{
    public required UniversalMigrator.Storage.InMemory.Map_Id_To_Result<PracticeAreaPacket, string> PracticeAreas { protected get; init; }
    public required UniversalMigrator.Storage.InMemory.Map_Id_To_Result<UserPacket, string> Users { protected get; init; }
    public required UniversalMigrator.Storage.InMemory.Map_Id_To_Result<ContactPacket, string> Contacts { protected get; init; }
    public required UniversalMigrator.Storage.InMemory.Map_Id_To_Result<RateClassPacket, string> RateClasses { protected get; init; }
    public required UniversalMigrator.Common.Galnonix.Agents.PracticeAreaApiCache_Default PracticeAreaApiCache_Default { protected get; init; }
    public required UniversalMigrator.Common.Galnonix.Agents.UserApiCache_Support UserApiCache_Support { protected get; init; }
    public required UniversalMigrator.Common.Galnonix.Agents.RateClassApiCache_Standard RateClassApiCache_Standard { protected get; init; }
    
    protected override Int32 Maximum_Concurrent_Groups() => base.Maximum_Concurrent_Groups();
    
    /// <summary>
    /// Returns null when no API client is available for this input, so nothing is sent.
    /// </summary>
    protected override async Task<CaseFileJson> InjectItemAsync(
        Frame<MatterPacket> Input,
        ConcurrentInjectorAgent9Context Context)
    {
        CaseFileJson? Output = null;
        ApiClient? ApiClient = ApiClients.BestOrDefault([Input]);
        if (ApiClient == null)
            return Output;

        // The client contact must already have a migrated id in Contacts; its id is also used
        // below to request a case file number.
        string ContactId = StorageAccess.GetOrThrow(Input, Contacts, x => x.Final.ClientContact.Id);
        string PracticeAreaId = StorageAccess.GetIfPresentOrThrow(Input, PracticeAreas, x => x.Final.PracticeArea.Id);

        // Only the cached support user is a candidate, so the staff list is empty when that cache
        // has no id.
        string?[] UserIds = [UserApiCache_Support.Value?.Id];
        string? UserId = UserIds.WhereIsNotBlank().Coalesce();

        // Candidates are taken in this order: the mapped practice area, then the cached default,
        // then Keys.None. For example, a blank mapped id with a cached default "PA7" gives "PA7".
        string?[] PracticeAreaIds = [PracticeAreaId, PracticeAreaApiCache_Default.Value?.Id, Keys.None];
        PracticeAreaId = PracticeAreaIds.WhereIsNotBlank().Coalesce();

        string? RateGroupId = Empty;

        // RateGroupId is empty at this point, so the cached standard rate class id is used, or
        // empty if the cache holds none.
        if (RateGroupId.IsBlank())
            RateGroupId = RateClassApiCache_Standard.Value?.Id ?? Empty;

        string? Id = Empty;
        string? DisplayNumber = MigrationHelpers.ReferenceCode_Computed<MatterPacket>(Input.Final, Input.Id);
        // Only in this case does Id receive a value from the API; otherwise it stays empty in the
        // case file.
        if (DisplayNumber.IsBlank())
        {
            var Data = await ApiClient.CaseFile.GetNextDisplayNumberAsync(ContactId).DefaultAwait();
            DisplayNumber = Data?.CasefileNumber ?? Empty;
            Id = Data?.Id ?? Empty;
        }

        List<CaseFileStaffJson> StaffDetails = new List<CaseFileStaffJson>();

        // The single staff entry is assigned, responsible and first in billing order, with zero
        // billing and introducing credit percentages.
        if (UserId.IsNotBlank())
        {
            CaseFileStaffJson Staff = new CaseFileStaffJson
            {
                Assigned = true,
                BillingOrder = 1,
                BillingPercent = decimal.Zero,
                IntroducingCreditPercent = decimal.Zero,
                Responsible = true,
                UserId = UserId
            };

            StaffDetails.Add(Staff);
        }

        Int32 Status = 0;

        CaseFileJson Info = new CaseFileJson
        {
            Id = Id,
            CloseDate = Converters.ToLongDate(Input.Final.Date_Closed),
            InactiveDate = Converters.ToLongDate(Input.Final.Date_Pended),
            OpenDate = Converters.ToLongDate(Input.Final.Date_Opened),
            AreaOfLawId = PracticeAreaId,
            Staff = [..StaffDetails],
            CasefileNumber = DisplayNumber,
            Description = Input.Final.Description,
            ContactId = ContactId,
            ExternalId = Input.Id,
            RateGroupId = RateGroupId,
            Status = Status,
            ActivityStatus = ActivityStatus.Active,
        };

        // The case file's ExternalId is the matter's source id.
        Output = await ApiClient.CaseFile.GetOrAddAsync(Info).DefaultAwait();

        return Output;
    }
}
