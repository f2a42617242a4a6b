/*
 * Adds eight required user fields of type TField to FieldSet; object initializers must set each of
 * them.
 */
namespace UniversalMigrator.Connectivity.CenterBase;


public record UserFieldSet<TField, TOption> : FieldSet<TField, TOption> {
    public required TField CellPhone {
        get;
        init;
    }

    public required TField WorkPhone {
        get;
        init;
    }

    public required TField WorkEmail {
        get;
        init;
    }

    public required TField DefaultRate {
        get;
        init;
    }

    /// <summary>
    /// The full name and its parts are independent fields, none computed from another.
    /// </summary>
    public required TField Name_Full {
        get;
        init;
    }

    public required TField Name_First {
        get;
        init;
    }

    public required TField Name_Middle {
        get;
        init;
    }

    public required TField Name_Last {
        get;
        init;
    }
}
