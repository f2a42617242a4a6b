/*
 * Simulates negotiating the handed-in lease with the landlord's opposing counsel. Counsel's markup
 * is recorded as a new version. A deferred callback then rolls the attorney's Charisma against a
 * target that drops after a failed round. Agreement locks the lease, hands it to the
 * LeaseSigningStep at OnAgreed and moves on. A first failure records a response and returns this
 * same step for another round. A second failure books a withdrawal, lowers satisfaction and goes
 * to OnImpasse.
 */
using System.Collections.Generic;
using UniversalMigrator.Extract.Simulation;
using UniversalMigrator.Extract.Simulation.Data;


namespace UniversalMigrator.Extract.Simulation.AI
{
  public class LeaseNegotiationStep : ScenarioStep
  {
      /// <summary>
      /// Must be set before Invoke, as LeaseDraftStep does; it is used without a null check.
      /// </summary>
      public DocumentFile Input_Lease { get; set; }
      public int Attempts { get; set; } = 0;
      public ScenarioStep? OnAgreed { get; set; }
      public ScenarioStep? OnImpasse { get; set; }

      public override ScenarioStepResult Invoke(Matter matter)
      {
          var landlord = matter.RoleAssignments[ContactRoles.Landlord];
          var counsel = matter.Assign(ContactRoles.Opposing_Counsel);

          var markup = matter.Schedule("cnsid_lease_mu", 10, new List<Person> { landlord, counsel });
          Input_Lease.AddVersion("lease_markup", counsel, markup);

          return Defer(matter, markup, () =>
          {
              var attorney = matter.RoleAssignments[StaffRoles.Attorney];
              // Example: with counsel's Charisma modifier at +1, the target is 11 while Attempts
              // is 0 and 7 once it is 1.
              var target = 10 - 4 * Attempts + matter.Firm.Dice.Modifier(counsel.Charisma);

              if (matter.Firm.Dice.Check(attorney.Charisma, target, attorney.Proficiency(matter.PracticeArea)))
              {
                  var resolve = matter.Schedule("anow_lease_ok", 8, new List<Person> { attorney }, null, markup.TillDate);
                  Input_Lease.AddVersion("lease_locked", attorney, resolve);
                  ScenarioStep.Hand<LeaseSigningStep>(step =>
                  {
                      step.Input_Lease = Input_Lease;
                  }, OnAgreed);
                  return At(OnAgreed, resolve.TillDate);
              }
              else
              {
                  if (Attempts == 0)
                  {
                      var decline = matter.Schedule("const_lease_stet", 6, new List<Person> { attorney }, null, markup.TillDate);
                      Input_Lease.AddVersion("anpoll_lease_nego", attorney, decline);
                      // Setting Attempts before returning this step gives the next round the lower
                      // target and sends another failure to OnImpasse.
                      Attempts = 1;
                      return At(this, decline.TillDate);
                  }
                  else
                  {
                      var withdrawal = matter.Schedule("cend_lease_fail", 3, new List<Person> { attorney, matter.Client }, null, markup.TillDate);
                      matter.ClientSatisfaction--;
                      return At(OnImpasse, withdrawal.TillDate);
                  }
              }
          });
      }


}
}
