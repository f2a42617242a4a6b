/*
 * Turns each activity record read from the cache into packet frames for the migration store.
 * ConvertItemAsync first picks a destination packet table from the activity's primary and
 * secondary types, then derives the shared values: packet id, invoice, user and parent ids, status
 * and calendar times. It yields at most one main packet, whose kind matches that table and whose
 * include setting accepts it. For calendar entries it can also yield related-entity and
 * participant packets keyed on the same packet id. GetItemsAsync hands the cached query back as
 * the item source.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.LollyLaw;
using UniversalMigrator.Connectivity.LollyLaw;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Common;

namespace UniversalMigrator.Extract.LollyLaw.Agents
{
  internal class ActivityAgent
  : Agent<
      ActivityJson,
      Include_Any >
  {
    /// <summary>
    /// Each required include setting gates one kind of packet yielded by ConvertItemAsync; all must
    /// be set at initialisation.
    /// </summary>
    public required Include_TimeActivity Include_TimeActivity { protected get; init; }
    public required Include_FeeActivity Include_FeeActivity { protected get; init; }
    public required Include_ExpenseActivity Include_ExpenseActivity { protected get; init; }
    public required Include_CalendarEntry Include_CalendarEntry { protected get; init; }
    public required Include_CalendarEntryRelatedMatter Include_CalendarEntryRelatedMatter { protected get; init; }
    public required Include_CalendarEntryRelatedContact Include_CalendarEntryRelatedContact { protected get; init; }
    public required Include_CalendarEntryParticipatingContact Include_CalendarEntryParticipatingContact { protected get; init; }
    public required Include_CalendarEntryParticipatingUser Include_CalendarEntryParticipatingUser { protected get; init; }
    /// <summary>
    /// Returned as-is by GetItemsAsync, so it is the sequence of activities this agent converts.
    /// </summary>
    public required ActivityApiQuery Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(ActivityJson Input, QueryExtractorInputContext InputContext, AgentContext AgentContext)
    {
      // The same id becomes the main packet's id and the parent key of every related or
      // participant packet built below.
      var packetId = AgentHelpers.GetActivityId(Input.Id);
      // Stays UnmappedEntityPacket for unrecognised primary types and for time activities whose
      // secondary type is neither null nor FixedFee; then no flag below is set and only nothing is
      // yielded.
      var packetTable = MigrationDbContextTables.UnmappedEntityPacket;

      // A plain time entry (no secondary type) maps to a time activity, while a FixedFee secondary
      // type maps to a fee activity.
      if(Input.Type == ActivityJsonType1.Time)
      {
        switch(Input.TypeSecondary)
        {
          case null:
            packetTable = MigrationDbContextTables.TimeActivityPacket;
            break;

          case ActivityJsonType2.FixedFee:
            packetTable = MigrationDbContextTables.FeeActivityPacket;
            break;
        }
      }
      else if(Input.Type == ActivityJsonType1.Event)
      {
        packetTable = MigrationDbContextTables.CalendarEntryPacket;
      }
      else if(Input.Type == ActivityJsonType1.Expense)
      {
        packetTable = MigrationDbContextTables.ExpenseActivityPacket;
      }

      var isTimeActivity = false;
      var isFeeActivity = false;
      var isExpenseActivity = false;
      var isCalendarEntry = false;

      // At most one of these flags becomes true, so each activity yields at most one main packet
      // below.
      if(packetTable == MigrationDbContextTables.TimeActivityPacket)
      {
        isTimeActivity = true;
      }
      else if(packetTable == MigrationDbContextTables.FeeActivityPacket)
      {
        isFeeActivity = true;
      }
      else if(packetTable == MigrationDbContextTables.ExpenseActivityPacket)
      {
        isExpenseActivity = true;
      }
      else if(packetTable == MigrationDbContextTables.CalendarEntryPacket)
      {
        isCalendarEntry = true;
      }

      var invoiceId = AgentHelpers.GetInvoiceId(Input.InvoiceId);

      // A billed activity with a blank invoice id gets AgentHelpers.NoInvoiceId, so the invoice
      // filters and ArInvoice.Id see it apart from unbilled activities.
      if(Input.Status == ActivityJsonStatus.Billed && invoiceId.IsBlank())
      {
        invoiceId = AgentHelpers.NoInvoiceId;
      }

      var userId = AgentHelpers.GetUserId(Input.User?.Id);
      var matterId = AgentHelpers.GetMatterId(Input.Matter?.Id);
      var contactId = AgentHelpers.GetContactId(Input.Contact?.Id);

      // Matter is tried before contact: with both present the parent is the matter, with only a
      // contact it is the contact, and with neither both values are blank.
      var (parentId, parentTable) = PolymorphicIds.FirstValidOrBlank([
        (matterId, MigrationDbContextTables.MatterPacket),
        (contactId, MigrationDbContextTables.ContactPacket),
      ]);

      var packetStatus = AgentHelpers.GetPacketStatus(Input);

      var calEntryStart = Input.StartTime;
      var calEntryEnd = Input.EndTime;
      var calEntryDuration = TimeSpan.Zero;

      // Duration is read as milliseconds, e.g. 5400000 gives 1.5 hours; when it is missing the
      // duration stays zero.
      if(Input.Duration is {} _duration)
      {
        calEntryDuration = TimeSpan.FromMilliseconds(_duration);
      }

      // Only a missing end is derived, e.g. start 09:00 with Duration 1800000 and no EndTime gives
      // an end of 09:30.
      calEntryEnd ??= calEntryStart + calEntryDuration;

      // Fee packets pass through the fee include's invoice filter and only when the type mapping
      // chose the fee table.
      if(Include_FeeActivity.Includes_Invoice(invoiceId) && isFeeActivity)
      {
        var frame = new Frame<FeeActivityPacket>();

        frame.Original.Status = packetStatus;
        frame.Original.Id = packetId;
        frame.Original.Subject = Input.Title ?? Em_Dash.Em_Dash__;
        frame.Original.Description = HtmlAgilityPack.Convert.FromHtmlToTxt(Input.Description);
        frame.Original.Date = Input.StartTime;

        // Total is preferred, Amount is the fallback, and the type's default is used when both are
        // null.
        frame.Original.Total.Override = (Input.Total ?? Input.Amount) ?? default;

        frame.Original.Parent = PolymorphicIds.From(parentId, parentTable);
        frame.Original.ArInvoice.Id = invoiceId;
        frame.Original.FeeActivityTemplate.Id = AgentHelpers.GetActivityTypeId(Input.ActivityType);
        frame.Original.User.Id = userId;

        frame.Source.Content = Serialize(Input);
        frame.Source.View_Url = GetViewUrl(Input);

        yield return frame.Create();
      }

      if(Include_TimeActivity.Includes_Invoice(invoiceId) && isTimeActivity)
      {
        var frame = new Frame<TimeActivityPacket>();

        frame.Original.Status = packetStatus;
        frame.Original.Id = packetId;
        frame.Original.Subject = Input.Title ?? Em_Dash.Em_Dash__;
        frame.Original.Description = HtmlAgilityPack.Convert.FromHtmlToTxt(Input.Description);
        frame.Original.Date = Input.StartTime;
        // Uses the millisecond-derived duration computed above, zero when the input has none.
        frame.Original.Duration = calEntryDuration;

        // A missing rate becomes the type's default rather than leaving the field unset.
        frame.Original.HourlyRate = Input.Rate.GetValueOrDefault();
        frame.Original.Total.Override = (Input.Total ?? Input.Amount) ?? default;

        frame.Original.Parent = PolymorphicIds.From(parentId, parentTable);
        frame.Original.ArInvoice.Id = invoiceId;
        frame.Original.TimeActivityTemplate.Id = AgentHelpers.GetActivityTypeId(Input.ActivityType);
        frame.Original.User.Id = userId;

        frame.Source.Content = Serialize(Input);
        frame.Source.View_Url = GetViewUrl(Input);

        yield return frame.WithMeta(Input).Create();
      }

      if(Include_ExpenseActivity.Includes_Invoice(invoiceId) && isExpenseActivity)
      {
        var frame = new Frame<ExpenseActivityPacket>();

        frame.Original.Status = packetStatus;
        frame.Original.Id = packetId;
        frame.Original.Subject = Input.Title ?? Em_Dash.Em_Dash__;
        frame.Original.Description = HtmlAgilityPack.Convert.FromHtmlToTxt(Input.Description);
        frame.Original.Date = Input.StartTime;

        frame.Original.Total.Override = (Input.Total ?? Input.Amount) ?? default;

        frame.Original.Parent = PolymorphicIds.From(parentId, parentTable);
        frame.Original.ArInvoice.Id = invoiceId;
        // Expense templates are keyed by expense category, not by the activity type used for time
        // and fee templates.
        frame.Original.ExpenseActivityTemplate.Id = AgentHelpers.GetExpenseCategoryId(Input.ExpenseCategory);
        frame.Original.User.Id = userId;

        frame.Source.Content = Serialize(Input);
        frame.Source.View_Url = GetViewUrl(Input);

        yield return frame.WithMeta(Input).Create();
      }

      // Calendar entries are not filtered by invoice; only the include's IsEnabled(false) check
      // and the type mapping decide.
      if(Include_CalendarEntry.IsEnabled(false) && isCalendarEntry)
      {
        var frame = new Frame<CalendarEntryPacket>();

        frame.Original.Status = packetStatus;
        frame.Original.Id = packetId;

        // A missing all-day flag is treated as the default, i.e. not all-day.
        frame.Original.Kind = CalendarEntryPacketKind.IsAllDay(Input.IsAllDay ?? default);
        frame.Original.Subject = Input.Title ?? Em_Dash.Em_Dash__;
        // Calendar descriptions use TextMember.FromHtmlOrText, whereas activity descriptions are
        // flattened to plain text with HtmlAgilityPack.
        frame.Original.Description = TextMember.FromHtmlOrText(Input.Description);
        frame.Original.Location = Input.Location ?? Em_Dash.Em_Dash__;

        // Till is EndTime when given, otherwise start plus duration as computed above.
        frame.Original.Date.From = calEntryStart;
        frame.Original.Date.Till = calEntryEnd;

        frame.Source.Content = Serialize(Input);
        frame.Source.View_Url = GetViewUrl(Input);

        yield return frame.WithMeta(Input).Create();
      }

      // These related entity records are built only for calendar entries, and each points at this
      // activity's packet id.
      foreach(var (relatedId, relatedTable) in new (string, string)[] {
        (AgentHelpers.GetContactId(Input.Contact?.Id), MigrationDbContextTables.ContactPacket),
        (AgentHelpers.GetMatterId(Input.Matter?.Id), MigrationDbContextTables.MatterPacket),
      })
      {
        // The loop runs for every activity but yields only for calendar entries, and a row is
        // built when either the related-contact or related-matter include accepts that row's
        // table.
        if(isCalendarEntry && (Include_CalendarEntryRelatedContact.Includes_Child(relatedTable) || Include_CalendarEntryRelatedMatter.Includes_Child(relatedTable)))
        {
          var frame = new Frame<CalendarEntryRelatedEntityPacket>();

          // Combining entry id, table and related id keeps the contact and matter rows of one
          // entry distinct.
          frame.Original.Id = Frame.AggregateId([ packetId, relatedTable, relatedId ]);

          frame.Original.CalendarEntry.Id = packetId;
          frame.Original.RelatedTo = PolymorphicIds.From(relatedId, relatedTable);

          yield return frame.CreateIfValid();
        }
      }

      // The activity's contact and user are offered as participants, each checked against both
      // participant includes by table.
      foreach(var (userOrContactId, userOrContactTable) in new (string, string)[] {
        (AgentHelpers.GetContactId(Input.Contact?.Id), MigrationDbContextTables.ContactPacket),
        (AgentHelpers.GetUserId(Input.User?.Id), MigrationDbContextTables.UserPacket),
      })
      {
        if(isCalendarEntry && (Include_CalendarEntryParticipatingContact.Includes_Child(userOrContactTable) || Include_CalendarEntryParticipatingUser.Includes_Child(userOrContactTable)))
        {
          var frame = new Frame<CalendarEntryParticipatingEntityPacket>();

          frame.Original.Id = Frame.AggregateId([ packetId, userOrContactTable, userOrContactId ]);

          frame.Original.CalendarEntry.Id = packetId;

          // The participant's type is the packet table name, which tells contact and user
          // participants apart.
          frame.Original.Participant.Type = userOrContactTable;
          frame.Original.Participant.Id = userOrContactId;

          yield return frame.CreateIfValid();
        }
      }
    }

    protected override IAsyncEnumerable<ActivityJson> GetItemsAsync(CancellationToken Token)
    {
      // The token is not used here; enumeration of the cached query supplies the items.
      return Cache;
    }
  }
}
