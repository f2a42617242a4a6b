/*
 * Builds a comma-separated field selection string for a type by reflecting over its public
 * properties. ExtractTree recurses into a FieldTree, lowercasing names, unwrapping nullables,
 * treating listed scalar types as leaves and descending into class-element collections, dictionary
 * values and other types until the depth budget runs out. FieldTreeComparer sorts each level, and
 * ToFieldString writes the tree as name{child,}, text. At depth 2, a type with Id and a Matter
 * property holding Id and Name gives "id,matter{id,name,},".
 */
using System.Collections;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.Json.Serialization;
using CYNOVIA.Clio.Entities.Json;

namespace CYNOVIA.Clio.Http.Fields;

/// <summary>
/// Extractors for building field or expansion names for the specified types
/// </summary>
public class FieldExtractor : DisplayClass
{
    public static FieldExtractor Default { get; private set; } = new FieldExtractor();
    /// <summary>
    /// Levels expanded when no depth is given: top-level properties plus one level of nested
    /// objects; anything deeper appears as a bare name.
    /// </summary>
    public const int Default_Depth      = 2;

    public string Extract<T>(int? Depth = null)
    {
        return this.Extract(typeof(T), Depth);
    }

    public string Extract(Type T, int? Depth = null)
    {
        return this.ExtractTree("", T, Depth).ToFieldString();
    }

    private List<PropertyInfo> GetProperties(Type T)
    {
        // Properties marked [JsonExtensionData] are dropped, since they collect unmatched JSON
        // members rather than naming a field.
        List<PropertyInfo> Properties = T.GetProperties().Where(x => x.GetCustomAttributes<JsonExtensionDataAttribute>().IsEmpty()).ToList();

        // Remove 'Updated_At' from ClientPortalMessage as it is currently an invalid field
        if (T == typeof(ClientPortalMessageJson))
        {
            Properties = Properties.Where(x => !x.Name.AsText().Equals("Updated_At")).ToList();
        }

        return Properties;
    }

    /// <summary>
    /// Returns the ICollection&lt;T&gt; interface only when T is a class, so
    /// List&lt;ContactJson&gt; qualifies but List&lt;long&gt; does not and falls through to the
    /// later checks.
    /// </summary>
    private static Type? GetCollectionInterface(Type PropertyType)
    {
        return PropertyType.GetInterfaces().Where(PropertyInterface => PropertyInterface is { IsGenericType: true, } &&
                                                                       PropertyInterface.GetGenericTypeDefinition() ==
                                                                       typeof(ICollection<>) &&
                                                                       PropertyInterface.GenericTypeArguments[0]
                                                                          .IsClass).FirstOrDefault();
    }

    /// <summary>
    /// Matches any IDictionary&lt;K,V&gt;; the caller expands V, the value type.
    /// </summary>
    private static Type? GetDictionaryInterface(Type PropertyType)
    {
        return PropertyType.GetInterfaces().Where(PropertyInterface => PropertyInterface is { IsGenericType: true, } &&
                                                                       PropertyInterface.GetGenericTypeDefinition() ==
                                                                       typeof(IDictionary<,>)).FirstOrDefault();
    }

    /// <summary>
    /// Types written as leaf fields with no expansion; the caller unwraps nullable forms before
    /// this check.
    /// </summary>
    private static bool IsPrimitiveType(Type PropertyType)
    {
        return PropertyType == typeof(string) ||
               PropertyType == typeof(bool) ||
               PropertyType == typeof(char) ||
               PropertyType == typeof(byte) ||
               PropertyType == typeof(sbyte) ||
               PropertyType == typeof(ushort) ||
               PropertyType == typeof(short) ||
               PropertyType == typeof(uint) ||
               PropertyType == typeof(int) ||
               PropertyType == typeof(ulong) ||
               PropertyType == typeof(long) ||
               PropertyType == typeof(float) ||
               PropertyType == typeof(double) ||
               PropertyType == typeof(decimal) ||
               PropertyType == typeof(DateOnly) ||
               PropertyType == typeof(DateTime) ||
               PropertyType == typeof(DateTimeOffset);
    }

    /// <summary>
    /// Returns a node named Name whose children are T's properties; at depth 0 or below the node
    /// has no children, so a nested object at the limit is listed by name only.
    /// </summary>
    public FieldTree ExtractTree(string Name, Type T, int? Depth = null)
    {
        List<FieldTree> Children = new List<FieldTree>();

        int DepthValue = Depth ?? Default_Depth;
        if (DepthValue > 0)
        {
            foreach (PropertyInfo Property in this.GetProperties(T))
            {
                // Property names are lowercased, so Created_At becomes created_at.
                string ChildName = Property.Name.ToLowerInvariant();

                //Use Underlying Type for further processing
                Type PropertyType          = Property.PropertyType;
                // int? becomes int here so it is recognised as a leaf.
                Type? PropertyUnderlyingType = Nullable.GetUnderlyingType(PropertyType);
                if (PropertyUnderlyingType != null)
                {
                    PropertyType = PropertyUnderlyingType;
                }

                FieldTree? ChildNode = null;
                if (FieldExtractor.IsPrimitiveType(PropertyType))
                {
                    ChildNode = FieldTree.Create(ChildName);
                }
                else
                {
                    Type? CollectionInterface = FieldExtractor.GetCollectionInterface(PropertyType);
                    if (CollectionInterface != null)
                    {
                        //Collection, let's get the collection type and extract sub-items
                        Type? GenericType = CollectionInterface.GenericTypeArguments[0];
                        if (GenericType != null)
                            ChildNode = this.ExtractTree(ChildName, GenericType, DepthValue - 1);
                    }
                    else
                    {
                        Type? DictionaryInterface = FieldExtractor.GetDictionaryInterface(PropertyType);
                        if (DictionaryInterface != null)
                        {
                            // For a dictionary only the value type is expanded; keys add no
                            // fields.
                            Type? GenericType = DictionaryInterface.GenericTypeArguments[1];
                            if (GenericType != null)
                                ChildNode = this.ExtractTree(ChildName, GenericType, DepthValue - 1);
                        }
                        else
                        {
                            // Any other type, an enum included, is walked for its own properties;
                            // an enum has none, so it ends up as a bare name.
                            Type? GenericType = PropertyType;
                            if (GenericType != null)
                                ChildNode = this.ExtractTree(ChildName, GenericType, DepthValue - 1);
                        }
                    }
                }

                if (ChildNode != null)
                {
                    Children.Add(ChildNode);
                }
            }
        }

        Children = Children.OrderBy(x => x, FieldTreeComparer.Instance).ToList();
        return FieldTree.Create(Name, Children);
    }
}

/// <summary>
/// Immutable node of the field selection; only the root's descendants are written, never the root's
/// own name.
/// </summary>
public record FieldTree : DisplayRecord
{
    public static FieldTree Create(string Name = null, IEnumerable<FieldTree> Children = null)
    {
        return new FieldTree(Name ?? "", Children);
    }

    public string Name { get; init; } = "";

    public ImmutableList<FieldTree> Children { get; init; } = ImmutableList.Create<FieldTree>();

    public FieldTree(string Name, IEnumerable<FieldTree> Children)
    {
        this.Name     = Name;
        this.Children = Children.EmptyIfNull().ToImmutableList();
    }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder).Id.Add(this.Name).Data.Add(this.ToFieldString());
    }

    public string ToFieldString()
    {
        StringBuilder SB = new StringBuilder();
        FieldTree.ToString(this.Children, SB);

        return SB.ToString();
    }

    /// <summary>
    /// Depth-first: each child writes its name, its children in braces if it has any, then a comma,
    /// so every entry, including the last inside a brace, ends with ','.
    /// </summary>
    private static void ToString(IEnumerable<FieldTree> Children, StringBuilder SB)
    {
        foreach (FieldTree Child in Children)
        {
            SB.Append(Child.Name);
            if (Child.Children.Count > 0)
            {
                SB.Append('{');
                FieldTree.ToString(Child.Children, SB);
                SB.Append('}');
            }

            SB.Append(',');
        }
    }
}

/// <summary>
/// Orders siblings: names in the fixed list first in list order, then leaf fields before nested
/// ones, then case-insensitive alphabetical.
/// </summary>
public class FieldTreeComparer : IComparer<FieldTree>
{
    public static FieldTreeComparer Instance { get; } = new FieldTreeComparer();

    /// <summary>
    /// The name's position in the fixed list, or long.MaxValue when it is absent so unlisted names
    /// sort after listed ones; a null node counts as 0.
    /// </summary>
    private static long FieldIndex(FieldTree? Input)
    {
        long Value = 0;
        if (Input is not null)
        {
            string[] field_ordering = new string[] { "id", "type", "kind", "etag", "redacted", "created_at", "updated_at", "deleted_at" };
            Value = field_ordering.WithIndexes().Where(x => x.Item.AsText().Equals(Input.Name)).Select(x => (int?)x.Index).FirstOrDefault() ?? long.MaxValue;
        }

        return Value;
    }

    //Order results so that we sort based on 'field_ordering' order first, then children present, then alphabetically
    public int Compare(FieldTree? x, FieldTree? y)
    {
        // The value returned is the forward comparison CompareInternal(x, y).
        int IsLess    = CompareInternal(x, y);
        int IsGreater = CompareInternal(y, x);

        if (IsLess == -1 && IsGreater != 1)
            return IsLess;

        if (IsLess == 1 && IsGreater != -1)
            return IsLess;

        return IsLess;
    }

    private static int CompareInternal(FieldTree? x, FieldTree? y)
    {
        int Direction = 0;

        long FieldX = FieldTreeComparer.FieldIndex(x);
        long FieldY = FieldTreeComparer.FieldIndex(y);

        if (FieldX == FieldY) //Field index order don't assign order preferences, so check children
        {
            // Leaves score 0 and nested nodes 1, so "name" sorts before "matter{...}"; "id"
            // against "created_at" has already been decided as 0 against 5.
            FieldX = (x?.Children?.Count ?? 0) != 0 ? 1 : 0;
            FieldY = (y?.Children?.Count ?? 0) != 0 ? 1 : 0;
        }

        if (FieldX == FieldY) //No order preferences or children, just fallback to alphabetical sorting
        {
            Direction = string.Compare(x?.Name, y?.Name, StringComparison.InvariantCultureIgnoreCase);
        }
        else if (FieldX < FieldY)
        {
            Direction = -1;
        }
        else if (FieldX > FieldY)
        {
            Direction = 1;
        }

        return Direction;
    }
}
