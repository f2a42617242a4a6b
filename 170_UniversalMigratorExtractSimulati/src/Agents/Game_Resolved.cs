/*
 * Builds an AI.Game from the seed held by Include_Seed, runs it, and returns the game as this
 * agent's value.
 */
using System.Threading.Tasks;
using AI = UniversalMigrator.Extract.Simulation.AI;

namespace UniversalMigrator.Extract.Simulation.Agents
{
   
	internal class Game_Resolved
        : AsyncValue<AI.Game>
    {
		public required Include_Seed Include_Seed { protected get; init; }

		protected override async Task<AI.Game> GetValueAsync()
		{
			var game = new AI.Game(Include_Seed.Value);
			
            // Run is called before returning, so callers receive the game only after its run has
            // finished.
            game.Run();
            
            return game;
		}
	}
}
