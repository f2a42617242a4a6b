/*
 * Simulates a letter of intent. The attorney drafts the letter, the client reviews it through
 * ClientReview.Of, and acceptance books rent talks with the landlord. A deferred callback then
 * rolls the attorney's Charisma against 10 plus the landlord's Charisma modifier. Success records
 * an agreed version and goes to OnAgreed. Failure books a withdrawal with the client, lowers
 * satisfaction and goes to OnWalked.
 */
using System.Collections.Generic;
using UniversalMigrator.Extract.Simulation;
using UniversalMigrator.Extract.Simulation.Data;


namespace UniversalMigrator.Extract.Simulation.AI
{
  public class LetterOfIntentStep : ScenarioStep
  {
      public ScenarioStep? OnAgreed { get; set; }
      public ScenarioStep? OnWalked { get; set; }

      public override ScenarioStepResult Invoke(Matter matter)
      {
          var attorney = matter.RoleAssignments[StaffRoles.Attorney];
          var landlord = matter.RoleAssignments[ContactRoles.Landlord];

          var send = matter.Schedule("const_loi_draft", 8, new List<Person> { attorney });
          var letter = matter.AddDocument(Folders.Correspondence, DocumentCategories.Letter, "loi_draft", attorney, send);

          return ClientReview.Of(matter, letter, attorney, send.TillDate, accepted =>
          {
              var talks = matter.Schedule("anow_loi_rent", 6, new List<Person> { attorney, landlord }, null, accepted.TillDate);
              return Defer(matter, talks, () =>
              {
                  // The attorney is read again when the callback runs; ! only suppresses the
                  // nullable warning and adds no check.
                  var attorney = matter.RoleAssignments[StaffRoles.Attorney]!;
                  if (matter.Firm.Dice.Check(attorney.Charisma, 10 + matter.Firm.Dice.Modifier(landlord.Charisma), attorney.Proficiency(matter.PracticeArea)))
                  {
                      // The agreed version is stamped with the talks task itself rather than a new
                      // task.
                      letter.AddVersion("loi_agreed", attorney, talks);
                      return At(OnAgreed, talks.TillDate);
                  }
                  else
                  {
                      var withdrawal = matter.Schedule("cend_loi_stall", 2, new List<Person> { attorney, matter.Client }, null, talks.TillDate);
                      matter.ClientSatisfaction--;
                      return At(OnWalked, withdrawal.TillDate);
                  }
              }
          );
          });

      }
}
}
