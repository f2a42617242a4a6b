/*
 * Builds a full name: the first and middle names come from sets chosen by gender, and the last
 * name from one set shared by both, each drawn by its own dice.Pick call.
 */
using System.Runtime.CompilerServices;

namespace UniversalMigrator.Extract.Simulation.AI;

public static class PersonNameGenerator
{
	public static (String First, String Middle, String Last) Generate(Dice dice, Gender gender)
	{
		(FrozenSet<String> first, FrozenSet<String> middle) = gender switch
		{
			Gender.Female => (PersonNames.Name1_F, PersonNames.Name2_F),
			Gender.Male => (PersonNames.Name1_M, PersonNames.Name2_M),
			var unknown => throw new SwitchExpressionException(unknown),
		};

		return (dice.Pick(first), dice.Pick(middle), dice.Pick(PersonNames.Name3));
	}
}
