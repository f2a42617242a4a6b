/*
 * Simulates review of a purchase agreement. It books the attorney's check, tags a rolled purchase
 * price, schedules a joint review with the client and files a reference contract. One opposed
 * Charisma roll against the seller then picks the branch. On success a counter-offer goes through
 * ClientReview.Of, whose acceptance callback records an amended version and leads to OnAmended. On
 * failure the seller's response is booked and control goes to OnAcceptedAsWritten. Each later task
 * is given the previous task's TillDate, so the entries follow one another.
 */
using System.Collections.Generic;
using UniversalMigrator.Extract.Simulation;
using UniversalMigrator.Extract.Simulation.Data;


namespace UniversalMigrator.Extract.Simulation.AI
{
  public class ContractReviewStep : ScenarioStep
  {
      public ScenarioStep? OnAmended { get; set; }
      public ScenarioStep? OnAcceptedAsWritten { get; set; }

      public override ScenarioStepResult Invoke(Matter matter)
      {
          // Attorney and Seller must already be in RoleAssignments; the agent is assigned here
          // instead.
          var attorney = matter.RoleAssignments[StaffRoles.Attorney];
          var seller = matter.RoleAssignments[ContactRoles.Seller];
          var agent = matter.Assign(ContactRoles.Real_Estate_Agent);

          var check = matter.Schedule(WorkflowStep.Name, 10, new List<Person> { attorney });

          // If Roll(16) returns 4, the price is 150000 + 25000 * 4 = 250000, computed as int and
          // then cast to decimal.
          var pp = (decimal)(150000 + 25000 * matter.Firm.Dice.Roll(16));
          matter.Tag("purchase_price", pp, check);

          var review = matter.Schedule("anow_aps_review", 5, new List<Person> { attorney, matter.Client }, OptionalPeople(matter), check.TillDate);
          matter.AddDocument(Folders.Client_Documents, DocumentCategories.Agreement, "reference_cont", matter.Client, check);

          // The attorney's Charisma plus practice-area proficiency must beat 10 plus the seller's
          // Charisma modifier.
          if (matter.Firm.Dice.Check(attorney.Charisma, 10 + matter.Firm.Dice.Modifier(seller.Charisma), attorney.Proficiency(matter.PracticeArea)))
          {
              var response = matter.Schedule("anow_seller_response", 5, new List<Person> { attorney }, null, review.TillDate);

              var counter = matter.AddDocument(Folders.Agreements, DocumentCategories.Agreement, "counter_offer", attorney, response);

              return ClientReview.Of(matter, counter, attorney, response.TillDate, accepted =>
              {
                  var amended = matter.Schedule("anow_aps_amend", 5, new List<Person> { attorney, seller }, null, accepted.TillDate);
                  counter.AddVersion("aps_amended", attorney, amended);
                  matter.ClientSatisfaction++;
                  return At(OnAmended, amended.TillDate);
              }
          );
          }
          else
          {
              var response = matter.Schedule("anow_seller_firm", 3, new List<Person> { attorney, matter.Client }, null, review.TillDate);
              return At(OnAcceptedAsWritten, response.TillDate);
          }
      }
      }
}
