/*
 * Adds a named, left-aligned prefix property to an aggregate builder, naming it by its position
 * and by how deeply the builder's targets nest.
 */
using System.Collections.Immutable;
using System.Linq;

namespace Framework;

public static class DelegatingLoggerBuilderExtensions
{
    private static int Size(ImmutableArray<ILogger> Loggers) => Loggers.Select(x => Size(x)).DefaultIfEmpty().Max();

    /// <summary>
    /// Counts this logger plus the deepest chain below it. E.g. an aggregate over one plain logger
    /// gives 2, while null or an empty target list gives 0.
    /// </summary>
    private static int Size(ILogger Logger)
    {
        int Count = 0;

        if(Logger is not null){
            Count++;   
        }

        if( Logger is DelegatingLoggerBase x ){
            int InnerSize = x.GetTargetsInternal().Select(x => Size(x)).DefaultIfEmpty().Max();
            Count += InnerSize;
        }
        
        return Count;
    }

    public static T WithPrefix<T>(this T This, object TypePrefix, int? PotentialWidth = null) where T:AggregateLoggerBuilder
    {
        int AlignmentWidth = PotentialWidth ?? 25;
        //+1 to convert count to index
        string Name = $"TypePrefix{This.Prefix_Values.Length + 1}_{Size(This.Targets)}";
        // E.g. the first prefix over plain targets, with the default width, yields
        // "{TypePrefix1_1,-25}: ".
        string Padding = $"{{{Name},-{AlignmentWidth}}}: ";
        var NewThis = (T)((AggregateLoggerBuilder)This with
        {
            Prefix_Template = This.Prefix_Template.Add(Padding),
            Prefix_Values = This.Prefix_Values.Add(TypePrefix),
        });
        return NewThis;
    }
}
