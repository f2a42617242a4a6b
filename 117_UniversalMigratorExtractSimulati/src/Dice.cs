using System.Collections.Immutable;

namespace UniversalMigrator.Extract.Simulation.AI;

/// <summary>
/// Seeded dice. Same seed → same rolls.
/// </summary>
public class Dice
{
    /// <summary>
    /// The single source for every draw. Results repeat only when the seed and the order of calls
    /// are the same.
    /// </summary>
    readonly Random _random;

    public int Seed { get; }

    public Dice(int seed)
    {
        Seed = seed;
        // System.Random with a fixed seed replays the same sequence on a given runtime.
        _random = new Random(seed);
    }

    /// <summary>Roll a die with the given number of sides. Returns 1–sides.</summary>
    public int Roll(int sides) => _random.Next(1, sides + 1);

    /// <summary>Return a random non-negative int less than <paramref name="maxValue"/>.</summary>
    public int Next(int maxValue) => _random.Next(maxValue);

    /// <summary>Return a random int between <paramref name="minValue"/> and <paramref name="maxValue"/>.</summary>
    public int Next(int minValue, int maxValue) => _random.Next(minValue, maxValue);

    /// <summary>Return a random double between 0.0 and 1.0.</summary>
    public double NextDouble() => _random.NextDouble();

    /// <summary>Standard 4d6-drop-lowest ability score generation.</summary>
    public int AbilityScore()
    {
        // Four separate d6 rolls. Removing the lowest gives 3–18; for example 6,4,3,1 gives 13.
        int[] rolls = [Roll(6), Roll(6), Roll(6), Roll(6)];
        // Removing the minimum drops only one die, even if the lowest value is tied.
        return rolls.Sum() - rolls.Min();
    }

    /// <summary>D&amp;D-style attribute modifier, floored. Score 10–11 → 0; score 12–13 → +1; 8–9 → −1.</summary>
    public int Modifier(int score) => (int)Math.Floor((score - 10) / 2.0);

    /// <summary>Roll a 20-sided die plus attribute modifier plus optional bonus; return true if total ≥ difficulty.</summary>
    public bool Check(int score, int difficulty, int bonus = 0) =>
        CheckMargin(score, difficulty, bonus) >= 0;

    /// <summary>Roll a 20-sided die plus attribute modifier plus optional bonus; return how far over (or under) difficulty the result is.</summary>
    public int CheckMargin(int score, int difficulty, int bonus = 0) =>
        Roll(20) + Modifier(score) + bonus - difficulty;

    /// <summary>Pick a uniformly random item from a list.</summary>
    public T Pick<T>(IReadOnlyList<T> items) => items[_random.Next(items.Count)];

    /// <summary>Pick one item using weighted selection.</summary>
    public T Pick<T>(IReadOnlyList<T> items, Func<T, double> weight)
    {
        // Throws for an empty list (via items[^1]). Items with weight zero are never chosen by the
        // loop.
        double total = items.Sum(weight);
        // roll is in [0, total), so the loop stops within the list unless floating-point rounding
        // leaves a small remainder.
        double roll = NextDouble() * total;
        foreach (T item in items)
        {
            // weight is called again here, so it must return the same value each time or the odds
            // change.
            roll -= weight(item);
            if (roll < 0) return item;
        }
        // Reached only when rounding leaves roll at or above zero after the last item; the last
        // item is returned then.
        return items[^1];
    }

    /// <summary>Pick <paramref name="count"/> distinct random items. Returns a shorter list if the pool is smaller.</summary>
    public List<T> PickSome<T>(IReadOnlyList<T> items, int count)
    {
        // The copy keeps the caller's list unchanged.
        T[] copy = items.ToArray();
        // Fisher–Yates shuffle: every order is equally likely, and the number of draws depends on
        // the pool size, not on count.
        for (int i = copy.Length - 1; i > 0; i--)
        {
            // j can equal i, so an item may stay where it is; without that case the shuffle would
            // be biased.
            int j = _random.Next(i + 1);
            (copy[i], copy[j]) = (copy[j], copy[i]);
        }
        // Take stops at the end, so a count above the pool size returns the whole shuffled pool. A
        // count of zero or less returns an empty list.
        return copy.Take(count).ToList();
    }
}
