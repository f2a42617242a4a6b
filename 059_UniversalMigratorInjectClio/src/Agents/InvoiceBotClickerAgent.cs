using CYNOVIA.Clio.Caching;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Http;
using CYNOVIA.Clio.Http.Data;
using CYNOVIA.Clio.Http.Operations;
using Microsoft.EntityFrameworkCore;
using System.Collections.Immutable;
using System.Runtime.InteropServices;
using System.Text.Json;
using UniversalMigrator.Agents;
using UniversalMigrator.Agents.Lookups;
using UniversalMigrator.Common.Clio.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.Clio.Agents
{
    internal class InvoiceBotClickerAgent : Agent<ArInvoicePacket, BillJson, Include_ArInvoice>
    {
        public required Activate_Unofficial_Agents Activate_Unofficial_Agents { protected get; init; }

        public required Map_ContactId_To_InvoiceId Map_ContactId_To_InvoiceId { protected get; init; }
        public required Map_MatterId_To_InvoiceId Map_MatterId_To_InvoiceId { protected get; init; }

        public required Map_Id_To_ClientContactId Map_Id_To_ClientContactId { protected get; init; }
        public required Map_Id_To_InvoiceId<TimeActivityPacket> Map_TimeActivityId_To_InvoiceId { protected get; init; }
        public required Map_Id_To_InvoiceId<ExpenseActivityPacket> Map_ExpenseActivityId_To_InvoiceId { protected get; init; }
        public required Map_Id_To_InvoiceId<FeeActivityPacket> Map_FeeActivityId_To_InvoiceId { protected get; init; }

        public required Map_Id_To_Result<ContactPacket, long> ContactResults { protected get; init; }
        public required Map_Id_To_Result<MatterPacket, long> MatterResults { protected get; init; }
        public required Map_Id_To_Result<TimeActivityPacket, long> TimeActivityResults { protected get; init; }
        public required Map_Id_To_Result<ExpenseActivityPacket, long> ExpenseActivityResults { protected get; init; }
        public required Map_Id_To_Result<FeeActivityPacket, long> FeeActivityResults { protected get; init; }

        public required ActivitySynchronizer Activities { protected get; init; }
        public required ContactSynchronizer Contacts { protected get; init; }
        public required MatterSynchronizer Matters { protected get; init; }
        public required CurrentUserApiCache CurrentUser { protected get; init; }

        protected override bool IsEnabled()
        {
            return base.IsEnabled()
                && Activate_Unofficial_Agents.IsEnabled()
                && CanUseBotClicker();
        }

        protected override int Maximum_Concurrent_Groups()
        {
            return base.Maximum_Concurrent_Groups();
        }

        protected override async Task<BillJson?> InjectItemAsync(Frame<ArInvoicePacket> Input, ConcurrentInjectorAgent9Context Context)
        {
            BillJson? Result = null;

            RequireBotClicker();

            var DefaultClient = ApiClients.DefaultClient;

            if (DefaultClient != null &&
                Input.Result.Id.IsBlank())
            {
                GetEntryIds(Map_ContactId_To_InvoiceId, Input.Id, ContactResults, out _, out var ContactEntryIdToResults, out var MissingContactEntryIds);
                GetEntryIds(Map_MatterId_To_InvoiceId, Input.Id, MatterResults, out _, out var MatterEntryIdToResults, out var MissingMatterEntryIds);
                GetEntryIds(Map_TimeActivityId_To_InvoiceId, Input.Id, TimeActivityResults, out _, out var TimeActivityEntryIdToResults, out var MissingTimeActivityEntryIds);
                GetEntryIds(Map_ExpenseActivityId_To_InvoiceId, Input.Id, ExpenseActivityResults, out _, out var ExpenseActivityEntryIdToResults, out var MissingExpenseActivityEntryIds);
                GetEntryIds(Map_FeeActivityId_To_InvoiceId, Input.Id, FeeActivityResults, out _, out var FeeActivityEntryIdToResults, out var MissingFeeActivityEntryIds);

                var MissingDependencies = new List<(string PacketType, string EntryId)>();

                foreach (var (PacketType, Ids) in new[] {
                    (MigrationDbContextTables.ContactPacket, MissingContactEntryIds),
                    (MigrationDbContextTables.MatterPacket, MissingMatterEntryIds),
                    (MigrationDbContextTables.TimeActivityPacket, MissingTimeActivityEntryIds),
                    (MigrationDbContextTables.ExpenseActivityPacket, MissingExpenseActivityEntryIds),
                    (MigrationDbContextTables.FeeActivityPacket, MissingFeeActivityEntryIds)})
                {
                    foreach (var EntryId in Ids)
                    {
                        MissingDependencies.Add((PacketType, EntryId));
                    }
                }

                var GroupContacts = new HashSet<long>();

                GroupContacts.Add(ContactEntryIdToResults.Values);

                var GroupMatters = new HashSet<long>();

                GroupMatters.Add(MatterEntryIdToResults.Values);

                foreach (var DescriptionId in MatterEntryIdToResults.Keys)
                {
                    var ClientUuid = Map_Id_To_ClientContactId.Id_To_Value.TryGetValue(DescriptionId, null);

                    if (ClientUuid != null)
                    {
                        var ContactId = ContactResults.Id_To_Value.TryGetValue(ClientUuid, null);

                        if (ContactId.HasValue)
                        {
                            GroupContacts.Add(ContactId.Value);
                        }
                        else
                        {
                            MissingDependencies.Add((MigrationDbContextTables.ContactPacket, ClientUuid));
                        }
                    }
                    else
                    {
                        MissingDependencies.Add((MigrationDbContextTables.MatterPacket, DescriptionId));
                    }
                }

                if (MissingDependencies.Any())
                {
                    var SB = new System.Text.StringBuilder();

                    SB.AppendLine($"Dependencies are missing:");

                    MissingDependencies = MissingDependencies.OrderBy(x => x.PacketType).ThenBy(x => x.EntryId).ToList();

                    foreach (var (PacketType, EntryId) in MissingDependencies)
                    {
                        SB.AppendLine($"{PacketType} - {EntryId}");
                    }

                    throw new InvalidOperationException(SB.ToString());
                }

                var TimeActivities = ImmutableDictionary<long, ActivityJson>.Empty;
                var ExpenseActivities = ImmutableDictionary<long, ActivityJson>.Empty;
                var FeeActivities = ImmutableDictionary<long, ActivityJson>.Empty;

                var CachedActivities = Activities.ApiClient?.Activities?.Cache;

                if (CachedActivities != null)
                {
                    TimeActivities = await CachedActivities.WhereJsonAsync(TimeActivityEntryIdToResults.Values);
                    ExpenseActivities = await CachedActivities.WhereJsonAsync(ExpenseActivityEntryIdToResults.Values);
                    FeeActivities = await CachedActivities.WhereJsonAsync(FeeActivityEntryIdToResults.Values);
                }

                if (TimeActivities.Count != TimeActivityEntryIdToResults.Count ||
                    ExpenseActivities.Count != ExpenseActivityEntryIdToResults.Count ||
                    FeeActivities.Count != FeeActivityEntryIdToResults.Count)
                {
                    var SB = new System.Text.StringBuilder();

                    SB.AppendLine($"BIG BAD ERRORS: {nameof(TimeActivities)}.Count != {nameof(TimeActivityEntryIdToResults)}.Count");

                    foreach (var (PacketType, ActivityEntryIdToResults, Activities) in new[] {
                        (MigrationDbContextTables.TimeActivityPacket, TimeActivityEntryIdToResults, TimeActivities),
                        (MigrationDbContextTables.ExpenseActivityPacket, ExpenseActivityEntryIdToResults, ExpenseActivities),
                        (MigrationDbContextTables.FeeActivityPacket, FeeActivityEntryIdToResults, FeeActivities)})
                    {
                        foreach (var (EntryId, ActivityId) in ActivityEntryIdToResults)
                        {
                            if (!Activities.ContainsKey(ActivityId))
                            {
                                SB.AppendLine($"[{PacketType}] {EntryId}");
                            }
                        }
                    }

                    throw new InvalidOperationException(SB.ToString());
                }

                var IssuedDate = Input.Final.Issued_At_Computed() ?? DateTimeOffsets.UnknownMin;
                var DueDate = Input.Final.Due_At_Computed() ?? DateTimeOffsets.UnknownMin;

                if (DueDate < IssuedDate) DueDate = IssuedDate;

                CreateBillCommand Command = new()
                {
                    BillInfo =
                    {
                        Issue_Date = IssuedDate,
                        Due_Date = DueDate,
                        Approved = false
                    }
                };

                Command.FromActivities(TimeActivities.Values);
                Command.FromActivities(ExpenseActivities.Values);
                Command.FromActivities(FeeActivities.Values);

                var ClientUUID = GroupContacts.FirstOrDefault();
                Command.ContactInfo.Contact_Id = ClientUUID;

                MatterJson? MatterJson = null;

                var CachedMatter = Matters.ApiClient?.Matters?.Cache;

                if (CachedMatter != null &&
                    GroupMatters.Count > 0)
                {
                    MatterJson = await CachedMatter.WhereJsonAsync(GroupMatters.FirstOrDefault());
                }

                if (MatterJson == null)
                {
                    throw new InvalidOperationException("Where should the MatterJson come from? Assume the matter is set in CreateBillCommand");
                }

                Command.MatterInfo.FromMatter(MatterJson);

                if (CurrentUser.Values.FirstOrDefault() is UserJson User)
                {
                    Command.ExpenseEntries.Add(new CreateBillCommandExpenseEntryInfo()
                    {
                        Note = "Do Not EDIT. Hacky Hacks",
                        Date = Input.Final.Due.At ?? DateTimeOffset.UtcNow,
                        Price = 0,
                        Quantity = 1,
                        User_ID = User.Id
                    });

                    var LineBalance = Input.Final.Total.Override;
                    var ClioBalance =
                        TimeActivities.Values.Sum(x => x.Total.GetValueOrDefault()) +
                        ExpenseActivities.Values.Sum(x => x.Total.GetValueOrDefault()) +
                        FeeActivities.Values.Sum(x => x.Total.GetValueOrDefault());

                    if (LineBalance != ClioBalance)
                    {
                        var HackyBalance = LineBalance - ClioBalance;

                        Command.ExpenseEntries.Add(new CreateBillCommandExpenseEntryInfo()
                        {
                            Note = "Do Not EDIT. Hacky Line Balance",
                            Date = Input.Final.Due_At_Computed() ?? DateTimeOffset.UtcNow,
                            Price = HackyBalance,
                            Quantity = 1,
                            User_ID = User.Id
                        });
                    }
                }
                else
                {
                    throw new InvalidOperationException("A USER MUST BE LOGGED IN TO CREATE A BILL AND THEN BE ADDED TO THE OUTPUT MESSAGE!");
                }

                try
                {
                    Result = await CreateBillAsync(DefaultClient, Command);
                }
                catch (Exception Exception)
                {
                    Exception.Ignore();

                    Context.Logger.Error(Exception);
                }

                try
                {
                    var IdToUpdate = Result?.Id;

                    if (IdToUpdate.HasValue)
                    {
                        var BillId = IdToUpdate.Value;

                        BillRequest BillRequest = new()
                        {
                            Number = Input.Final.ReferenceCode,
                            Subject = Input.Final.Subject,
                            Memo = Input.Final.Description
                        };

                        Result = await DefaultClient.Bills.UpdateItem.WithId(BillId, BillRequest).InvokeAsync();

                        var PositiveBalance = Result.Total - Result.Paid - Input.Final.Outstanding.Override;

                        if (PositiveBalance < 0) PositiveBalance = 0;

                        if (PositiveBalance is not 0)
                        {
                            var HasCreditMemoSupport = false;

                            var Discount = "Do Not EDIT. Hacky Injection";

                            if (HasCreditMemoSupport)
                            {
                                BillRequest = new BillRequest()
                                {
                                    Discount_Type = DiscountType.Money,
                                    Discount_Rate = PositiveBalance,
                                    Discount_Note = Discount
                                };

                                Result = await DefaultClient.Bills.UpdateItem.WithId(BillId, BillRequest).InvokeAsync();
                            }
                            else
                            {
                                var CreditDate = Input.Final.Due_At_Computed() ?? DateTimeOffsets.UnknownMin;

                                var CreditMemo = await DefaultClient.CreditMemos.AddItem.ByData(new CreditMemoRequest()
                                {
                                    Contact = Result.Client?.Id,
                                    Amount = PositiveBalance,
                                    Date = CreditDate,
                                    Description = Discount
                                }).InvokeAsync();

                                await DefaultClient.Allocations.AddItem.ByData(new AllocationRequest()
                                {
                                    Amount = PositiveBalance,
                                    Bill = Result.Id,
                                    Date = CreditDate,
                                    Matter = Result.Matters.EmptyIfNull().FirstOrDefault()?.Id,
                                    Parent_Id = CreditMemo.Id,
                                    Parent_Type = PolymorphicObjectType.CreditMemo
                                }).InvokeAsync();

                                Result = await DefaultClient.Bills.GetItem.FromWeb.WithId(BillId).InvokeAsync();
                            }
                        }

                        if (Result.Due == 0)
                        {
                            BillRequest = new()
                            {
                                State = BillState.Paid
                            };

                            Result = await DefaultClient.Bills.UpdateItem.WithId(BillId, BillRequest).InvokeAsync();
                        }
                    }
                }
                catch (Exception Exception)
                {
                    Exception.Ignore();

                    Context.Logger.Error(Exception);
                }
            }

            return Result;
        }

        private async Task<BillJson> CreateBillAsync(CachedApiClient ApiClient, CreateBillCommand Command)
        {
            BillJson? Result = null;

            var QuickBillResponse = await ApiClient
                .WithoutCaching
                .AuthenticatedSender
                .SendAsync(Command.ToHttpRequestMessageBuilder(ApiClient.WithoutCaching));

            long? QuickBillId = (await new RawApiResponse<CreateQuickBillResponseJson>(QuickBillResponse)
                .AsJsonResponseAsync()
                .AsJsonAsync())
                    ?.Id;

            if (QuickBillId.HasValue)
            {
                while (true)
                {
                    var HttpRequestMessageBuilder = ApiClient
                        .WithoutCaching
                        .AuthenticatedRequest
                        .HttpGet()
                        .Uri($"https://{ApiClient.WithoutCaching.Shard.HostName}/api/v4/bills/quick?id={QuickBillId}");

                    var QuickBillStatusResponse = await ApiClient
                        .WithoutCaching
                        .AuthenticatedSender
                        .SendAsync(HttpRequestMessageBuilder);

                    var QuickBillStatusJson = await new RawApiResponse<CheckQuickBillStatusJson>(QuickBillStatusResponse)
                        .AsJsonResponseAsync()
                        .AsJsonAsync();

                    if (QuickBillStatusJson?.Status is not (QuickBillStatus.Pending or QuickBillStatus.Working))
                    {
                        var BillId = QuickBillStatusJson?.First_Bill_Id;

                        QuickBillId = BillId;

                        break;
                    }

                    await SafeDelay.DelayAsync(TimeSpans.OneSecond);
                }

                if (QuickBillId.HasValue)
                {
                    var BillId = QuickBillId.GetValueOrDefault();

                    Result = await ApiClient.Bills.GetItem.FromWeb.WithId(BillId).InvokeAsync();
                }
            }

            return Result!;
        }

        protected void GetEntryIds(
            MapCache<string, string> Map,
            string InvoiceId,
            Map_Id_To_Result<long> Results,
            out ImmutableArray<string> AllIds,
            out ImmutableDictionary<string, long> WithResults,
            out ImmutableArray<string> MissingResults)
        {
            AllIds = ImmutableCollectionsMarshal.AsImmutableArray(Map.Value_To_Keys[InvoiceId].Order().ToArray());

            Dictionary<string, long> newWithResults = [];
            List<string> newMissingResults = [];

            foreach (var EntryId in AllIds)
            {
                if (Results.Id_To_Value.TryGetValue(EntryId, out long resultId))
                {
                    newWithResults[EntryId] = resultId;
                }
                else
                {
                    newMissingResults.Add(EntryId);
                }
            }

            WithResults = newWithResults.ToImmutableDictionary();
            MissingResults = ImmutableCollectionsMarshal.AsImmutableArray(newMissingResults.ToArray());
        }

        protected async Task<List<Frame<TPacket>>> GetFrames<TPacket>(MigrationDbContext DbContext, Map_Id_To_InvoiceId Map, string InvoiceId) where TPacket : Packet, new()
        {
            var Rows = Map.Value_To_Rows[InvoiceId].ToImmutableArray();

            return await DbContext
                .DbSet<TPacket>()
                .AsNoTracking()
                .WhereRowIn(Rows)
                .WhereStatusIsAvailable()
                .ToListAsync();
        }
    }
}
