/*
 * Simulates drafting a long-form lease. The paralegal drafts it and the attorney reviews it. A
 * failed Intelligence roll against 8 adds a correction pass and a tentative version. After
 * ClientReview.Of accepts, the lease is handed to the LeaseNegotiationStep at OnDrafted and
 * control moves there.
 */
using System.Collections.Generic;
using UniversalMigrator.Extract.Simulation;
using UniversalMigrator.Extract.Simulation.Data;


namespace UniversalMigrator.Extract.Simulation.AI
{
  public class LeaseDraftStep : ScenarioStep
  {
      public ScenarioStep? OnDrafted { get; set; }

      public override ScenarioStepResult Invoke(Matter matter)
      {
          var attorney = matter.RoleAssignments[StaffRoles.Attorney];
          var paralegal = matter.RoleAssignments[StaffRoles.Paralegal];

          var init = matter.Schedule("lease_draft", 24, new List<Person> { paralegal });
          var lease = matter.AddDocument(Folders.Agreements, DocumentCategories.Agreement, "long_form_cre_lease", paralegal, init);
          var review = matter.Schedule("anow_lease_partn", 8, new List<Person> { attorney }, null, init.TillDate);

          if (!matter.Firm.Dice.Check(paralegal.Intelligence, 8, 0))
          {
              // Reassigning review makes the client review start after the correction task instead
              // of the attorney review.
              review = matter.Schedule("anow_lease_errors", 8, new List<Person> { paralegal }, null, review.TillDate);
              lease.AddVersion("lease_tentative", paralegal, review);
          }

          return ClientReview.Of(matter, lease, paralegal, review.TillDate, accepted =>
          {
              // This lambda sets Input_Lease, which LeaseNegotiationStep dereferences without a
              // null check.
              ScenarioStep.Hand<LeaseNegotiationStep>(step =>
              {
                  step.Input_Lease = lease;
              }, OnDrafted);
              return At(OnDrafted, accepted.TillDate);
          });

      }
  }
}
