using JetBrains.Annotations;

namespace UniversalMigrator.Extract.Simulation.AI;

/// <summary>
/// Computes the typical hourly rate for a <see cref="Staff"/>
/// </summary>
[PublicAPI]
public static class HourlyRates
{
   /// <summary>
   /// Picks an attorney or paralegal fee
   /// </summary>
   /// <param name="dice">The means by which we draw</param>
   /// <param name="role">Their job</param>
   /// <param name="specialties">What they've passed the bar in</param>
   /// <returns>A draw of the relevant hourly rate</returns>
   public static decimal For(Dice dice, PersonRole role, IReadOnlyList<PracticeArea> specialties)
   {
      if (role == StaffRoles.Attorney)
      {
         // An attorney with no specialties starts from 250; otherwise the dearest specialty sets
         // the baseline.
         var baseline = specialties.Select(x => x.HourlyRate)
                                   .DefaultIfEmpty(250m)
                                   .Max();

         // Multi-specialty attorneys command a premium
         var premium = specialties.Count > 1
                          ? 25
                          : 0;

         var junk = dice.Next(-2, 3);

         // Yields baseline −50 to +50 in steps of 25, e.g. Business Law plus a second area gives
         // 400 + 25 + 25 × (−2…2) = 375…475.
         return baseline + premium + 25 * junk; // ±50 around baseline
      }

      // Paralegals draw 100 to 200 in steps of 25; every other role bills nothing.
      return role == StaffRoles.Paralegal
                ? 25 * dice.Next(4, 9) // $100–$200
                : 0;
   }
}
