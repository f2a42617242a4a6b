/*
 * Gives each distinct key its own color from a fixed eight-color palette. ColorWheel<T> remembers
 * the color given to each key, so asking again returns the same color. A new key takes the next
 * color from one endless enumerator that belongs to that instance. The static ColorWheel builds
 * the palette and repeats it forever.
 */
using System.Collections.Generic;
using Telerik.Documents.Common.Model;

namespace Framework.Documents.Formats {
    public class ColorWheel<T> {
        readonly Dictionary<T, ThemableColor>
        ColorMap = new Dictionary<T, ThemableColor>();
        readonly IEnumerator<ThemableColor>
        Colors = ColorWheel.Infinite().GetEnumerator();
        public ThemableColor ColorFor(T Element) {
            // For example, keys A, B, A get Red, Blue, Red. The ninth distinct key wraps back to
            // Red.
            if(!ColorMap.TryGetValue(Element, out var Result))
                ColorMap[Element] = Result = Next();
            return Result;

            ThemableColor Next() {
                Colors.MoveNext();
                return Colors.Current;
            }
        }
    }
    public static class ColorWheel {
        public static LinkedList<ThemableColor> All()
            => new LinkedList<ThemableColor> {
                Theme.Red,
                Theme.Blue,
                Theme.Apple,
                Theme.RoyalPurple,
                Theme.PirateGold,
                Theme.Jaffa,
                Theme.Fiord,
                Theme.HippieGreen
            };

        public static IEnumerable<ThemableColor> Infinite() {
            var Items = All();
            while(true) foreach(var X in Items) yield return X;
        }
    }
}
