using System.Runtime.CompilerServices;
using Framework;
using Framework.Connectivity;
using Framework.Storage;
using UniversalMigrator.Connectivity.ZolaSuite;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.ZolaSuite.Agents;
using UniversalMigrator.Storage;
using StringResources = Framework.StringResources;

namespace UniversalMigrator.Extract.ZolaSuite.Agents;

/// <summary>
/// Provides an agent for extracting expense activity inputs and converting them into outputs.
/// </summary>
class ExpenseActivityAgent : Agent<ExpenseActivityJson, Include_Any>
{
  /// <summary>
  /// Gets or sets an object to manage which activities to include in the Expense Activity agent.
  /// </summary>
  public required Include_ExpenseActivity Include_ExpenseActivity { protected get; init; }

  /// <summary>
  /// Gets or sets a cache that holds pages of <see cref="ExpenseActivityJson"/> API responses in memory.
  /// </summary>
  public required ExpenseActivityApiQuery Cache { protected get; init; }

  /// <summary>
  /// Gets or sets a cache that links expense activities to their invoices.
  /// </summary>
  public required ExpenseActivityToInvoiceApiCache ActivityToInvoice { protected get; init; }

  /// <summary>
  /// Gets or sets a cache that links check activities to their invoices.
  /// </summary>
  public required CheckActivityToInvoiceApiCache CheckActivityToInvoices { protected get; init; }

  /// <inheritdoc />
  protected override IEnumerable<IAsyncInitializer> GetAsyncInitializers()
  {
    IEnumerable<IAsyncInitializer> results = base.GetAsyncInitializers();

    // When billed activities are excluded, the invoice link cache is dropped from initialization,
    // because only the billed branch reads it.
    if (!Include_ExpenseActivity.Includes_Billed())
    {
      results = results.Except(new[] { ActivityToInvoice });
    }

    return results;
  }

  /// <inheritdoc />
  protected override async IAsyncEnumerable<object> ConvertItemAsync(ExpenseActivityJson Input, AgentContext InputContext)
  {
    // Only TimeEntry cost types are expanded through the check lookup; any other cost type falls
    // through to the billed or unbilled branches below.
    if (Input.CostType?.ToUpperInvariant() == StringResources.CostTypes.TimeEntry)
    {
      if ((AgentHelpers.IsBilled(Input) && Include_ExpenseActivity.Includes_Billed())
          || (!AgentHelpers.IsBilled(Input) && Include_ExpenseActivity.Includes_Unbilled()))
      {
        CheckJson? checkJson = await InputContext.ApiClient.Check.GetAsync(Input.Id).DefaultAwait();

        // If no check is found for the activity, nothing is emitted for it, even when its billed
        // state is included.
        if (checkJson is not null)
        {
          bool isBillable = Input.Billable.AsText().Equals(StringResources.BooleanValues.True);

          // One output is produced per check line, so a check with no details produces
          // nothing for this activity.
          foreach (CheckJsonItem checkJsonItem in checkJson.Details.EmptyIfNull())
          {
            string? invoiceId = GetInvoiceId(Input, checkJsonItem, CheckActivityToInvoices);
            string? inputAsJson = Serialize(new
            {
              ExpenseActivity = Input,
              Check = checkJson,
              CheckItem = checkJsonItem
            });

            string parentKind = StringResources.Agents.Odbc.None;
            string parentId = StringResources.Agents.Odbc.None;

            // A check line with no matter id keeps the None parent kind and id rather than being
            // linked to a matter.
            if (checkJsonItem.MatterId is { } matterId)
            {
              parentKind = MigrationDbContextTables.MatterPacket;
              parentId = $"{matterId}";
            }

            var output = new Frame<ExpenseActivityPacket>
            {
              Original =
              {
                Id                  = Frame.AggregateId($"{Input.Id}", $"{checkJsonItem.Id}"),
                Kind                = AgentHelpers.IsBilled(Input) ? ExpenseActivityPacketKind.Billed : ExpenseActivityPacketKind.ExpenseActivity,
                Description         = checkJsonItem.Description ?? StringResources.Agents.Odbc.None,
                Date                = Input.Date,
                IsBillable          = isBillable,
                Unit                = { Kind = Input.CostType ?? StringResources.Agents.Odbc.None, Rate = checkJsonItem.Amount ?? 0, Count = 1 },
                Parent              = PolymorphicIds.From(parentId, parentKind),
                ArInvoice           = { Id = invoiceId },
                User                = { Id = $"{Input.UserId}" }
              },
              Source =
              {
                Content = inputAsJson
              }
            }.Create();

            yield return output;
          }
        }
      }
    }
    else if (AgentHelpers.IsBilled(Input) && Include_ExpenseActivity.Includes_Billed())
    {
      // Billed activities are passed the invoice link cache so their output can be tied to an
      // invoice; the unbilled path below omits it.
      object output = ConvertActivity(Input, InputContext, ActivityToInvoice);

      yield return output;
    }
    else if (!AgentHelpers.IsBilled(Input) && Include_ExpenseActivity.Includes_Unbilled())
    {
      object output = ConvertActivity(Input, InputContext);

      yield return output;
    }
  }

  /// <inheritdoc />
  protected override async IAsyncEnumerable<ExpenseActivityJson> GetItemsAsync(CancellationToken Token)
  {
    // The whole cache is loaded into a list before the first item is yielded.
    foreach (ExpenseActivityJson item in await Cache.ToListAsync(Token).DefaultAwait())
    {
      yield return item;
    }
  }
}
