/*
 * Simulates a trademark clearance search by the paralegal. A deferred roll of the client's
 * Intelligence against 7, with no bonus, decides the result. A clear result files a search report
 * and books a short notice before moving to OnClear. Otherwise a longer notice is booked and
 * control goes to OnTaken with no report filed.
 */
using System.Collections.Generic;
using UniversalMigrator.Extract.Simulation;
using UniversalMigrator.Extract.Simulation.Data;


namespace UniversalMigrator.Extract.Simulation.AI
{
  public class TrademarkSearchStep : ScenarioStep
  {
      public ScenarioStep? OnClear { get; set; }
      public ScenarioStep? OnTaken { get; set; }

      public override ScenarioStepResult Invoke(Matter matter)
      {
          var paralegal = matter.RoleAssignments[StaffRoles.Paralegal];

          var search = matter.Schedule("const_tm_search", 8, new List<Person> { paralegal });

          return Defer(matter, search, () =>
          {
              var attorney = matter.RoleAssignments[StaffRoles.Attorney];

              // The roll uses the client's Intelligence, not the searcher's, and no proficiency
              // bonus.
              if (matter.Firm.Dice.Check((matter.Client.Intelligence), 7, 0))
              {
                  matter.AddDocument(Folders.Work_Product, DocumentCategories.Report, "tm_search_report", paralegal, search);
                  // Both notice tasks start from search.TillDate, so either branch follows the
                  // search directly.
                  var notify = matter.Schedule("anow_tm_clear", 3, new List<Person> { attorney, matter.Client }, null, search.TillDate);
                  return At(OnClear, notify.TillDate);
              }
              else
              {
                  var notify = matter.Schedule("anow_tm_taken", 5, new List<Person> { attorney, matter.Client }, null, search.TillDate);
                  return At(OnTaken, notify.TillDate);
              }

          }
          );
      }
}
}
