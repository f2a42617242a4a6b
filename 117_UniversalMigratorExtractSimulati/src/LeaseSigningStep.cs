/*
 * Simulates signing the lease handed in from negotiation. The attorney, client and landlord are
 * booked together, and the client is recorded on the final version. Satisfaction rises and control
 * moves to OnExecuted.
 */
using System.Collections.Generic;
using UniversalMigrator.Extract.Simulation;
using UniversalMigrator.Extract.Simulation.Data;


namespace UniversalMigrator.Extract.Simulation.AI
{
  public class LeaseSigningStep : ScenarioStep
  {
      /// <summary>
      /// Must be set before Invoke; it is dereferenced without a null check.
      /// </summary>
      public DocumentFile Input_Lease { get; set; }

      public ScenarioStep? OnExecuted { get; set; }

      public override ScenarioStepResult Invoke(Matter matter)
      {
          var attorney = matter.RoleAssignments[StaffRoles.Attorney];
          var landlord = matter.RoleAssignments[ContactRoles.Landlord];

          var sign = matter.Schedule("cesgn_lease", 5, new List<Person> { attorney, matter.Client, landlord });

          Input_Lease.AddVersion("lease", matter.Client, sign);
          matter.ClientSatisfaction++;

          return At(OnExecuted, sign.TillDate);
      }
  }
}
