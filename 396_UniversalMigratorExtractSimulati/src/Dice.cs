namespace UniversalMigrator.Extract.Simulation.AI;

/// <summary>
/// Stateful, seeded dice roller for simulation rolls: d20 ability checks,
/// single dice, and random picks. A fixed <see cref="Seed"/> plus the same
/// call sequence yields the same draws, so a run reproduces exactly.
/// </summary>
public class Dice {
    /// <summary>
    /// The only source of draws; every member below consumes it, so adding, removing or reordering
    /// a call shifts all later draws for the same seed.
    /// </summary>
    private readonly Random _random;

    public int Seed { get; }

    public Dice(int seed) {
        Seed = seed;
        _random = new Random(seed);
    }

    /// <summary>Rolls a single die with the given number of sides (1 to <paramref name="sides"/>).</summary>
    public int Roll(int sides) => _random.Next(1, sides + 1);

    /// <summary>Returns a non-negative random integer strictly below <paramref name="maxValue"/>.</summary>
    public int Next(int maxValue) => _random.Next(maxValue);

    /// <summary>Returns a random integer within <c>[minValue, maxValue)</c>.</summary>
    public int Next(int minValue, int maxValue) => _random.Next(minValue, maxValue);

    /// <summary>Returns a random double in <c>[0, 1)</c>.</summary>
    public double NextDouble() => _random.NextDouble();

    /// <summary>
    /// Rolls a classic ability score: four d6 summed with the lowest die dropped.
    /// </summary>
    public int AbilityScore() {
        int[] rolls = [Roll(6), Roll(6), Roll(6), Roll(6)];
        // Dropping the lowest of four d6 gives a range of 3 to 18; e.g. rolls 6, 4, 3, 1 give 14 -
        // 1 = 13.
        return rolls.Sum() - rolls.Min();
    }

    /// <summary>
    /// Computes the standard modifier for an ability score: floors
    /// <c>(score - 10) / 2</c>, so scores 8 to 9 yield -1, 10 to 11 yield 0, 12 to 13 yield +1, and so on.
    /// </summary>
    public int Modifier(int score) => (int)Math.Floor((score - 10) / 2.0);

    /// <summary>
    /// Rolls a d20 against a difficulty, returning whether the total met or beat it. A check that
    /// names no difficulty is made against 10, the difficulty the scenario steps start from.
    /// </summary>
    public bool Check(int score, int difficulty = 10, int bonus = 0) => CheckMargin(score, difficulty, bonus) >= 0;

    /// <summary>Rolls a d20 plus the score modifier plus a bonus against a difficulty, returning the margin over or under it (non-negative on success).</summary>
    public int CheckMargin(int score, int difficulty, int bonus = 0) => Roll(20) + Modifier(score) + bonus - difficulty;

    /// <summary>Picks a uniformly random item from the given non-empty collection.</summary>
    public T Pick<T>(IReadOnlyCollection<T> items) {
        // Next(0) returns 0, so an empty collection reaches the foreach with no match and throws
        // below.
        int index = _random.Next(items.Count);
        // Lists index directly; other collections are walked up to the drawn position, costing
        // O(n).
        if (items is IReadOnlyList<T> list) {
            return list[index];
        }

        int i = 0;
        foreach (T item in items) {
            if (i == index) {
                return item;
            }

            i++;
        }

        throw new InvalidOperationException("Index out of range while picking from sequence.");
    }

    /// <summary>
    /// Picks a weighted item from the given non-empty list: every item is
    /// drawn proportional to its computed weight. The total weight must be positive.
    /// </summary>
    public T Pick<T>(IReadOnlyList<T> items, Func<T, double> weight) {
        // Weight is evaluated again per item in the loop, so it must return the same value on both
        // passes.
        double roll = NextDouble() * items.Sum(weight);
        foreach (T item in items) {
            // Example: weights 1, 3 and a roll of 2.5 leave 1.5 after the first item, then -1.5,
            // so the second is picked.
            roll -= weight(item);
            if (roll < 0) {
                return item;
            }
        }

        // Covers rounding leaving the roll at or just above zero after the last subtraction.
        return items[^1];
    }

    /// <summary>Returns up to <paramref name="count"/> random distinct items of the given list via a Fisher-Yates shuffle.</summary>
    public List<T> PickSome<T>(IReadOnlyList<T> items, int count) {
        // Shuffles a copy, so the caller's list keeps its order.
        T[] arr = items.ToArray();
        for (
            int i = arr.Length - 1;
            i > 0;
            i--
        ) {
            // j ranges over 0..i inclusive, so an item may stay in place, which keeps every order
            // equally likely.
            int j = _random.Next(i + 1);
            (arr[i], arr[j]) = (arr[j], arr[i]);
        }

        // A count above the list length returns all items shuffled.
        return arr.Take(count).ToList();
    }
}
