/*
 * Simulates a trademark publication period. After the paralegal's publication task, a deferred
 * callback rolls the attorney's Charisma against 14. Passing goes straight to registration.
 * Failing books an opposition response 30 days after publication, files it, and defers an
 * Intelligence roll against 10 plus the examiner's modifier. Losing that roll files a notice,
 * books an abandonment, lowers satisfaction and goes to OnAbandoned. Both winning paths share the
 * local Registered function.
 */
using System.Collections.Generic;
using UniversalMigrator.Extract.Simulation;
using UniversalMigrator.Extract.Simulation.Data;


namespace UniversalMigrator.Extract.Simulation.AI
{

  public class TrademarkRegistrationStep : ScenarioStep
  {
      public ScenarioStep? OnRegistered { get; set; }
      public ScenarioStep? OnAbandoned { get; set; }

      public override ScenarioStepResult Invoke(Matter matter)
      {
          var paralegal = matter.RoleAssignments[StaffRoles.Paralegal];
          var examiner = matter.RoleAssignments[ContactRoles.Examining_Attorney];

          var publication = matter.Schedule("const_tm_publish", 2, new List<Person> { paralegal });

          return Defer(matter, publication, () =>
          {
              var attorney = matter.RoleAssignments[StaffRoles.Attorney];

              // Passing this first roll skips the opposition branch entirely.
              if (!matter.Firm.Dice.Check(attorney.Charisma, 14, attorney.Proficiency(matter.PracticeArea)))
              {
                  var response = matter.Schedule("anow_tm_oppose", 15, new List<Person> { attorney }, null, publication.TillDate.AddDays(30));
                  matter.AddDocument(Folders.Pleadings, DocumentCategories.Administration, "tm_opposition_filed", attorney, response);
                  return Defer(matter, response, () =>
                  {
                      var paralegal = matter.RoleAssignments[StaffRoles.Attorney];
                      if (!matter.Firm.Dice.Check(paralegal.Intelligence, 10 + matter.Firm.Dice.Modifier(examiner.Intelligence), paralegal.Proficiency(matter.PracticeArea)))
                      {
                          matter.AddDocument(Folders.Correspondence, DocumentCategories.Notice, "tm_soq_issued", paralegal, response);
                          var abandoned = matter.Schedule("cabndn_tm", 3, new List<Person> { paralegal, matter.Client }, null, response.TillDate);
                          matter.ClientSatisfaction--;
                          return At(OnAbandoned, abandoned.TillDate);
                      }
                      // Reached when the second roll passes; the certificate date still counts
                      // from publication, not from the response.
                      return Registered();
                  });
              }
              return Registered();

              // Declared after its calls, which C# permits for local functions. It captures
              // matter, publication, examiner and the outer paralegal.
              ScenarioStepResult Registered()
              {
                  // Example: the certificate task is set 45 days after publication, past the
                  // 30-day opposition date, then notification follows the certificate's TillDate.
                  var certificate = matter.Schedule("const_tm_certify", 2, new List<Person> { examiner }, null, publication.TillDate.AddDays(45));
                  matter.AddDocument(Folders.Instruments, DocumentCategories.Certificate, "tm_certificated", examiner, certificate);

                  var notify = matter.Schedule("anow_cert_notify", 2, new List<Person> { paralegal, matter.Client }, null, certificate.TillDate);
                  matter.ClientSatisfaction++;
                  return At(OnRegistered, notify.TillDate);
              }
          }
          );
      }

  }

}
