/*
 * Extension methods that tell, for either attribute definition record, whether it uses a lookup
 * list, whether it is a child lookup and which Linked ID is its parent, and that map a cabinet
 * definition's type text to an AttributeDefinitionType. ParentLookupId builds on IsChildLookup, so
 * the two record types differ only in how a child is detected.
 */
namespace UniversalMigrator.Connectivity.NetDocuments;

public static class AttributeDefinitionJsonExtensions {

    #region AttributeDefinitionJson
    
    public static Boolean IsLookup(this AttributeDefinitionJson This) {
        return This.UseLookup;
    }

    /// <summary>
    /// Any Linked value other than 1000 and 0 counts as a child, including 1001; an unlinked
    /// attribute (Linked is 0) is not reported as a child.
    /// </summary>
    public static Boolean IsChildLookup(this AttributeDefinitionJson This) {
        return (This.Linked != 1000 && This.Linked != 0);
    }

    /// <summary>
    /// Returns Linked only when IsChildLookup holds, else null; for example Linked 1000 yields
    /// null, and a null record also yields null.
    /// </summary>
    public static Int64? ParentLookupId(this AttributeDefinitionJson This) {
        Int64? Result = null;
        if (This is not null) {
            var C = This;
            if (C.IsChildLookup()) {
                Result = C.Linked;
            }
        }
        return Result;
    }

    #endregion
    #region CabinetAttributeDefinitionJson

    public static Boolean IsLookup(this CabinetAttributeDefinitionJson This) {
        return This.UseLookup;
    }

    public static Boolean IsChildLookup(this CabinetAttributeDefinitionJson This) {
        // Any Linked value counts here, including 1000 or 0, unlike the other overload.
        return This.Linked.HasValue;
    }

    public static Int64? ParentLookupId(this CabinetAttributeDefinitionJson This) {
        Int64? Result = null;
        if (This is not null) {
            var C = This;
            if (C.IsChildLookup()) {
                Result = This.Linked;
            }
        }
        return Result;
    }

    public static AttributeDefinitionType GetAttributeDefinitionType(this CabinetAttributeDefinitionJson This) {
        var Result = AttributeDefinitionType.Unknown;

        var TypeText = This.Type.AsText();

        if (TypeText.Equals(["NDText"])) {
            Result = AttributeDefinitionType.Text;
        } else if (TypeText.Equals(["NDNote"])) {
            Result = AttributeDefinitionType.Note;
        }

        return Result;
    }

    #endregion

}
