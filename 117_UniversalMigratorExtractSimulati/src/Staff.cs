using System;
using System.Collections.Generic;
using d;

namespace UniversalMigrator.Extract.Simulation.AI;

/// <summary>A Firm employee, assigned to an office and paid an hourly rate.</summary>
public class Staff : Person
{
    /// <summary>How the Firm employs this person: Attorney, Paralegal, Receptionist, or Billing_Manager.</summary>
    public required PersonRole Role { get; init; }

    public decimal HourlyRate { get; set; }

    /// <summary>The yearly salary, rounded to the nearest hundred dollars.</summary>
    public decimal Salary
    {
        get;
        // Stored in whole hundreds, with halves rounded away from zero: 12,350 becomes 12,400 and
        // 12,349.99 becomes 12,300.
        set => field = Math.Round(value / 100m, 0, MidpointRounding.AwayFromZero) * 100m;
    }

    public Location Location { get; set; }

    /// <summary>The work address, assigned by a generator.</summary>
    public EmailAddress Email { get; private set; }

    /// <summary>The first-day walkthrough of the office.</summary>
    public CalendarEvent Orientation { get; set; }

    /// <summary>The first day of work, or null before someone has scheduled the walkthrough.</summary>
    public DateTime? StartsOn => Orientation?.FromDate;

    /// <summary>Whether the first day of work has arrived yet.</summary>
    public bool HasStarted(DateTime now) => StartsOn is not { } Day || Day <= now;

    /// <summary>The open files that determine how busy this person is.</summary>
    public int OpenFiles { get; set; }

    /// <summary>The day this person stops keeping time, or null while on the payroll.</summary>
    public DateTime? LeftOn { get; set; }

    /// <summary>Gets the experience earned so far.</summary>
    public int Experience { get; private set; }

    /// <summary>The bonus added to every proficiency check, from two at first up to six at the end.</summary>
    public int ProficiencyBonus => Level switch
    {
        >= 17 => 6,
        >= 13 => 5,
        >= 9 => 4,
        >= 5 => 3,
        _ => 2,
    };

    /// <inheritdoc/>
    public override int Proficiency(PracticeArea practiceArea) =>
        !Specialties.Contains(practiceArea) ? 0 : ProficiencyBonus;

    /// <summary>Gets the experience a run of work earns: half the tenths (at least one) from one that goes well, twice the tenths from one that does not, otherwise the tenths.</summary>
    public static int ExperienceFor(int tenths, bool? wentWell) => tenths switch
    {
        <= 0 => 0,
        _ when wentWell == true => Math.Max(1, tenths / 2),
        _ when wentWell == false => tenths * 2,
        _ => tenths,
    };

    /// <summary>Adds experience, raising the level whenever a threshold is met, improving an ability score at levels 4, 8, 12, 16 and 19.</summary>
    public void Gain(int experience)
    {
        // Level 20 is the cap, so experience stops piling up once it is reached.
        if (experience <= 0 || Level >= 20)
        {
            return;
        }

        Experience += experience;
        // The loop lets one large gain climb several levels: 3,000 experience from level 1 passes
        // 300, 900 and 2,700 and ends at level 4.
        while (Level < 20 && Experience >= Threshold(Level + 1))
        {
            var Before = ProficiencyBonus;
            Level++;
            // Improve runs once for each level crossed, so a multi-level jump can raise an ability
            // more than once.
            if (Level is 4 or 8 or 12 or 16 or 19)
            {
                Improve();
            }

            // A higher bonus raises the hourly rate and the salary to match.
            if (ProficiencyBonus > Before && HourlyRate > 0)
            {
                // An attorney gains 50 an hour and others gain 25 for each point the bonus goes
                // up.
                var Increase = (Role == StaffRoles.Attorney ? 50 : 25) * (ProficiencyBonus - Before);
                HourlyRate += Increase;
                Salary += Firm.AnnualSalaryFor(Role, Increase);
            }
        }
    }

    /// <summary>Gets the experience a level requires.</summary>
    public static int Threshold(int level) => level switch
    {
        <= 1 => 0,
        2 => 300,
        3 => 900,
        4 => 2700,
        5 => 6500,
        6 => 14000,
        7 => 23000,
        8 => 34000,
        9 => 48000,
        10 => 64000,
        11 => 85000,
        12 => 100000,
        13 => 120000,
        14 => 140000,
        15 => 165000,
        16 => 195000,
        17 => 225000,
        18 => 265000,
        19 => 305000,
        _ => 355000,
    };

    /// <summary>
    /// Each role raises only its own ability and stops at 20. A role outside the four raises
    /// nothing.
    /// </summary>
    private void Improve()
    {
        if (Role == StaffRoles.Attorney && Intelligence < 20) { Intelligence++; }
        else if (Role == StaffRoles.Paralegal && Dexterity < 20) { Dexterity++; }
        else if (Role == StaffRoles.Receptionist && Charisma < 20) { Charisma++; }
        else if (Role == StaffRoles.Billing_Manager && Wisdom < 20) { Wisdom++; }
    }

    public override string ToString() => $"{FullName} the {Role.Name}";

    public void AssignWorkEmail(WorkEmailAddressGenerator generator) => Email = generator.Generate(this);

    /// <summary>The practice areas this employee is qualified to work.</summary>
    public List<PracticeArea> Specialties { get; init; } = [];

    public bool IsActive { get; set; } = true;

    /// <summary>This employee's level, from one at first to twenty at the end.</summary>
    public int Level { get; private set; } = 1;
}
