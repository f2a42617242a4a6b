/*
 * Simulates asking the seller to cure a title problem within a week, then decides the outcome with
 * a deferred Constitution roll against 9. Success files a deed document, records it arriving by
 * email, books an attorney review and moves to OnCured. Failure increments Attempts. From the
 * second failure, if OnAbandoned is set, the matter is abandoned with a tagged reason and lower
 * client satisfaction. Otherwise a cost warning email goes to the seller and control moves to
 * OnUncured.
 */
using System.Collections.Generic;
using UniversalMigrator.Extract.Simulation;
using UniversalMigrator.Extract.Simulation.Data;


namespace UniversalMigrator.Extract.Simulation.AI
{
  public class CureTitleStep : ScenarioStep
  {
      public ScenarioStep? OnCured { get; set; }
      public ScenarioStep? OnUncured { get; set; }
      public ScenarioStep? OnAbandoned { get; set; }

      /// <summary>
      /// Counts failed cure rolls across invocations of the same instance; nothing here resets it.
      /// </summary>
      public int Attempts { get; set; } = 0;

      public override ScenarioStepResult Invoke(Matter matter)
      {
          var attorney = matter.RoleAssignments[StaffRoles.Attorney];
          var paralegal = matter.RoleAssignments[StaffRoles.Paralegal];
          var seller = matter.RoleAssignments[ContactRoles.Seller];

          // The due date is seven days from the firm clock's current time, not chained to an
          // earlier task.
          var outcome = matter.Schedule("anow_cure_seller", 10, new List<Person> { seller }, null, matter.Firm.Clock.Now.AddDays(7));

          return Defer(matter, outcome, () =>
          {
              if (!matter.Firm.Dice.Check((seller.Constitution), 9, 0))
              {
                  Attempts++;

                  // Example: the first failure makes Attempts 1 and goes to OnUncured; the second
                  // makes it 2 and abandons. If OnAbandoned is null, every failure ends with the
                  // warning.
                  if (Attempts >= 2 && OnAbandoned != null)
                  {
                      var abandon = matter.Schedule("const_cure_decl", 3, new List<Person> { attorney, matter.Client }, null, outcome.TillDate);
                      matter.Tag("reason", "covenant_nonfulfillment", abandon);
                      matter.ClientSatisfaction--;
                      return At(OnAbandoned, abandon.TillDate);
                  }
                  else
                  {
                      var block = matter.SendEmail(paralegal, seller, "anow_cost_warn", 2, outcome.TillDate);
                      return At(OnUncured, block.TillDate);
                  }
              }
              else
              {
                  var release = matter.AddDocument(Folders.Instruments, DocumentCategories.Deed, "aoos_covenant_prod", seller, outcome);
                  // The received email is given the release document, linking the two.
                  var received = matter.ReceiveEmail(seller, paralegal, "aoos_covenant_land", outcome.TillDate, release);
                  var resolve = matter.Schedule("cesgn_cure_review", 5, new List<Person> { attorney }, null, received.TillDate);
                  return At(OnCured, resolve.TillDate);
              }

          }
          );
      }

}
}
