/*
 * Describes a document to be added as an immutable record of optional fields and builds a dynamic
 * content object from them. Callers fill the init-only properties in an object initializer or a
 * with expression. Before that, the constructor gives every backing field a parameterless
 * Optional. GetNextContent overrides the base record's method: it takes the base ExpandoObject and
 * chains one add call per property onto it. Custom fields are typed by number range: strings, then
 * nullable doubles, nullable dates, nullable booleans, then strings again.
 */
namespace UniversalMigrator.Connectivity.IManageWork;

using System;
using System.Dynamic;
using System.Text.Json;

/// <summary>
/// As a record, its compiler-generated equality and with copying cover every private Optional field
/// declared here. Two commands therefore compare equal only when all 41 fields match and the base
/// record's own equality also holds.
/// </summary>
public record AddDocumentCommand : CommandBase
{
    /// <summary>
    /// The backing fields are readonly and are written only by the constructor and the init
    /// accessors below, so a built command cannot change afterward. A with expression produces a
    /// modified copy instead.
    /// </summary>
    private readonly Optional<string> _name;
    private readonly Optional<string> _extension;
    private readonly Optional<string> _class;
    private readonly Optional<string> _subClass;
    private readonly Optional<string> _author;
    private readonly Optional<string> _editor;
    private readonly Optional<string> _operator;
    /// <summary>
    /// The created and updated stamps wrap a non-nullable DateTimeOffset, unlike Custom21 to
    /// Custom24, so null cannot be the wrapped value here.
    /// </summary>
    private readonly Optional<DateTimeOffset> _createdAt;
    private readonly Optional<DateTimeOffset> _updatedAt;
    private readonly Optional<string> _custom1;
    private readonly Optional<string> _custom2;
    private readonly Optional<string> _custom3;
    private readonly Optional<string> _custom4;
    private readonly Optional<string> _custom5;
    private readonly Optional<string> _custom6;
    private readonly Optional<string> _custom7;
    private readonly Optional<string> _custom8;
    private readonly Optional<string> _custom9;
    private readonly Optional<string> _custom10;
    private readonly Optional<string> _custom11;
    private readonly Optional<string> _custom12;
    private readonly Optional<string> _custom13;
    private readonly Optional<string> _custom14;
    private readonly Optional<string> _custom15;
    private readonly Optional<string> _custom16;
    /// <summary>
    /// Custom17 to Custom20 wrap a nullable double, so the wrapped value may itself be null.
    /// </summary>
    private readonly Optional<double?> _custom17;
    private readonly Optional<double?> _custom18;
    private readonly Optional<double?> _custom19;
    private readonly Optional<double?> _custom20;
    /// <summary>
    /// Custom21 to Custom24 wrap a nullable DateTimeOffset, so the wrapped value may itself be
    /// null, unlike the created and updated stamps.
    /// </summary>
    private readonly Optional<DateTimeOffset?> _custom21;
    private readonly Optional<DateTimeOffset?> _custom22;
    private readonly Optional<DateTimeOffset?> _custom23;
    private readonly Optional<DateTimeOffset?> _custom24;
    /// <summary>
    /// Custom25 to Custom28 wrap a nullable bool, so they can hold true, false or null as the
    /// wrapped value.
    /// </summary>
    private readonly Optional<bool?> _custom25;
    private readonly Optional<bool?> _custom26;
    private readonly Optional<bool?> _custom27;
    private readonly Optional<bool?> _custom28;
    /// <summary>
    /// After the boolean block the numbering goes back to strings for Custom29 to Custom31.
    /// GetNextContent still adds these last among the custom fields.
    /// </summary>
    private readonly Optional<string> _custom29;
    private readonly Optional<string> _custom30;
    private readonly Optional<string> _custom31;
    /// <summary>
    /// A plain non-nullable bool inside the Optional, and the final property added in
    /// GetNextContent, after all the custom fields.
    /// </summary>
    private readonly Optional<bool> _allowDisabledFields;

    /// <summary>
    /// Each property below only exposes its backing field. The init accessor lets a caller set it
    /// in an object initializer or a with expression and nowhere else, for example new
    /// AddDocumentCommand { Name = n } for some Optional&lt;string&gt; n.
    /// </summary>
    public Optional<string> Name
    {
        get
        {
            return _name;
        }
        init
        {
            _name = value;
        }
    }

    public Optional<string> Extension
    {
        get
        {
            return _extension;
        }
        init
        {
            _extension = value;
        }
    }

    public Optional<string> Class
    {
        get
        {
            return _class;
        }
        init
        {
            _class = value;
        }
    }

    public Optional<string> SubClass
    {
        get
        {
            return _subClass;
        }
        init
        {
            _subClass = value;
        }
    }

    public Optional<string> Author
    {
        get
        {
            return _author;
        }
        init
        {
            _author = value;
        }
    }

    public Optional<string> Editor
    {
        get
        {
            return _editor;
        }
        init
        {
            _editor = value;
        }
    }

    public Optional<string> Operator
    {
        get
        {
            return _operator;
        }
        init
        {
            _operator = value;
        }
    }

    /// <summary>
    /// The property name uses underscores and its field does not. Initializers and the
    /// GetNextContent chain refer to the property name, so renaming it changes every place that
    /// sets or reads it.
    /// </summary>
    public Optional<DateTimeOffset> Created_At
    {
        get
        {
            return _createdAt;
        }
        init
        {
            _createdAt = value;
        }
    }

    public Optional<DateTimeOffset> Updated_At
    {
        get
        {
            return _updatedAt;
        }
        init
        {
            _updatedAt = value;
        }
    }

    /// <summary>
    /// Custom1 through Custom16 all wrap string and follow the same get and init pattern. A new
    /// custom property needs a field, a constructor line and an entry in GetNextContent, otherwise
    /// GetNextContent will not add it.
    /// </summary>
    public Optional<string> Custom1
    {
        get
        {
            return _custom1;
        }
        init
        {
            _custom1 = value;
        }
    }

    public Optional<string> Custom2
    {
        get
        {
            return _custom2;
        }
        init
        {
            _custom2 = value;
        }
    }

    public Optional<string> Custom3
    {
        get
        {
            return _custom3;
        }
        init
        {
            _custom3 = value;
        }
    }

    public Optional<string> Custom4
    {
        get
        {
            return _custom4;
        }
        init
        {
            _custom4 = value;
        }
    }

    public Optional<string> Custom5
    {
        get
        {
            return _custom5;
        }
        init
        {
            _custom5 = value;
        }
    }

    public Optional<string> Custom6
    {
        get
        {
            return _custom6;
        }
        init
        {
            _custom6 = value;
        }
    }

    public Optional<string> Custom7
    {
        get
        {
            return _custom7;
        }
        init
        {
            _custom7 = value;
        }
    }

    public Optional<string> Custom8
    {
        get
        {
            return _custom8;
        }
        init
        {
            _custom8 = value;
        }
    }

    public Optional<string> Custom9
    {
        get
        {
            return _custom9;
        }
        init
        {
            _custom9 = value;
        }
    }

    public Optional<string> Custom10
    {
        get
        {
            return _custom10;
        }
        init
        {
            _custom10 = value;
        }
    }

    public Optional<string> Custom11
    {
        get
        {
            return _custom11;
        }
        init
        {
            _custom11 = value;
        }
    }

    public Optional<string> Custom12
    {
        get
        {
            return _custom12;
        }
        init
        {
            _custom12 = value;
        }
    }

    public Optional<string> Custom13
    {
        get
        {
            return _custom13;
        }
        init
        {
            _custom13 = value;
        }
    }

    public Optional<string> Custom14
    {
        get
        {
            return _custom14;
        }
        init
        {
            _custom14 = value;
        }
    }

    public Optional<string> Custom15
    {
        get
        {
            return _custom15;
        }
        init
        {
            _custom15 = value;
        }
    }

    public Optional<string> Custom16
    {
        get
        {
            return _custom16;
        }
        init
        {
            _custom16 = value;
        }
    }

    public Optional<double?> Custom17
    {
        get
        {
            return _custom17;
        }
        init
        {
            _custom17 = value;
        }
    }

    public Optional<double?> Custom18
    {
        get
        {
            return _custom18;
        }
        init
        {
            _custom18 = value;
        }
    }

    public Optional<double?> Custom19
    {
        get
        {
            return _custom19;
        }
        init
        {
            _custom19 = value;
        }
    }

    public Optional<double?> Custom20
    {
        get
        {
            return _custom20;
        }
        init
        {
            _custom20 = value;
        }
    }

    public Optional<DateTimeOffset?> Custom21
    {
        get
        {
            return _custom21;
        }
        init
        {
            _custom21 = value;
        }
    }

    public Optional<DateTimeOffset?> Custom22
    {
        get
        {
            return _custom22;
        }
        init
        {
            _custom22 = value;
        }
    }

    public Optional<DateTimeOffset?> Custom23
    {
        get
        {
            return _custom23;
        }
        init
        {
            _custom23 = value;
        }
    }

    public Optional<DateTimeOffset?> Custom24
    {
        get
        {
            return _custom24;
        }
        init
        {
            _custom24 = value;
        }
    }

    public Optional<bool?> Custom25
    {
        get
        {
            return _custom25;
        }
        init
        {
            _custom25 = value;
        }
    }

    public Optional<bool?> Custom26
    {
        get
        {
            return _custom26;
        }
        init
        {
            _custom26 = value;
        }
    }

    public Optional<bool?> Custom27
    {
        get
        {
            return _custom27;
        }
        init
        {
            _custom27 = value;
        }
    }

    public Optional<bool?> Custom28
    {
        get
        {
            return _custom28;
        }
        init
        {
            _custom28 = value;
        }
    }

    public Optional<string> Custom29
    {
        get
        {
            return _custom29;
        }
        init
        {
            _custom29 = value;
        }
    }

    public Optional<string> Custom30
    {
        get
        {
            return _custom30;
        }
        init
        {
            _custom30 = value;
        }
    }

    public Optional<string> Custom31
    {
        get
        {
            return _custom31;
        }
        init
        {
            _custom31 = value;
        }
    }

    public Optional<bool> Allow_Disabled_Fields
    {
        get
        {
            return _allowDisabledFields;
        }
        init
        {
            _allowDisabledFields = value;
        }
    }

    /// <summary>
    /// Starts from the base record's content object and chains one call per property onto it, then
    /// returns the end of the chain. Class, SubClass, Author, Editor and Operator go through
    /// AddIfNotBlank, and every other property goes through AddProperty. When a property is added
    /// or moved, pick the helper on purpose, because the two are separate methods.
    /// </summary>
    protected override ExpandoObject GetNextContent()
    {
        // The calls run top to bottom, so properties reach the content object in this order.
        // AddProperty and AddIfNotBlank must each return something the next call can chain on, and
        // the value from the last call is what the method returns.
        return base.GetNextContent()
            .AddProperty(Name, a.di.bpf())
            .AddProperty(Extension, a.di.bpg())
            .AddIfNotBlank(Class, a.di.bph())
            .AddIfNotBlank(SubClass, a.di.bpi())
            .AddIfNotBlank(Author, a.di.bpj())
            .AddIfNotBlank(Editor, a.di.bpk())
            .AddIfNotBlank(Operator, a.di.bpl())
            .AddProperty(Created_At, a.di.bpm())
            .AddProperty(Updated_At, a.di.bpn())
            .AddProperty(Created_At, a.di.bpo())
            .AddProperty(Updated_At, a.di.bpp())
            .AddProperty(Updated_At, a.di.bpq())
            .AddProperty(Custom1, a.di.bpr())
            .AddProperty(Custom2, a.di.bps())
            .AddProperty(Custom3, a.di.bpt())
            .AddProperty(Custom4, a.di.bpu())
            .AddProperty(Custom5, a.di.bpv())
            .AddProperty(Custom6, a.di.bpw())
            .AddProperty(Custom7, a.di.bpx())
            .AddProperty(Custom8, a.di.bpy())
            .AddProperty(Custom9, a.di.bpz())
            .AddProperty(Custom10, a.di.bqa())
            .AddProperty(Custom11, a.di.bqb())
            .AddProperty(Custom12, a.di.bqc())
            .AddProperty(Custom13, a.di.bqd())
            .AddProperty(Custom14, a.di.bqe())
            .AddProperty(Custom15, a.di.bqf())
            .AddProperty(Custom16, a.di.bqg())
            .AddProperty(Custom17, a.di.bqh())
            .AddProperty(Custom18, a.di.bqi())
            .AddProperty(Custom19, a.di.bqj())
            .AddProperty(Custom20, a.di.bqk())
            .AddProperty(Custom21, a.di.bql())
            .AddProperty(Custom22, a.di.bqm())
            .AddProperty(Custom23, a.di.bqn())
            .AddProperty(Custom24, a.di.bqo())
            .AddProperty(Custom25, a.di.bqp())
            .AddProperty(Custom26, a.di.bqq())
            .AddProperty(Custom27, a.di.bqr())
            .AddProperty(Custom28, a.di.bqs())
            .AddProperty(Custom29, a.di.bqt())
            .AddProperty(Custom30, a.di.bqu())
            .AddProperty(Custom31, a.di.bqv())
            .AddProperty(Allow_Disabled_Fields, a.di.bot());
    }

    /// <summary>
    /// Runs before any init accessor. Object initializers and with expressions apply their values
    /// afterward and replace what is assigned here.
    /// </summary>
    public AddDocumentCommand()
    {
        // For every property a caller leaves unset, these parameterless Optionals are the values
        // that GetNextContent later passes along.
        _name = new Optional<string>();
        _extension = new Optional<string>();
        _class = new Optional<string>();
        _subClass = new Optional<string>();
        _author = new Optional<string>();
        _editor = new Optional<string>();
        _operator = new Optional<string>();
        _createdAt = new Optional<DateTimeOffset>();
        _updatedAt = new Optional<DateTimeOffset>();
        _custom1 = new Optional<string>();
        _custom2 = new Optional<string>();
        _custom3 = new Optional<string>();
        _custom4 = new Optional<string>();
        _custom5 = new Optional<string>();
        _custom6 = new Optional<string>();
        _custom7 = new Optional<string>();
        _custom8 = new Optional<string>();
        _custom9 = new Optional<string>();
        _custom10 = new Optional<string>();
        _custom11 = new Optional<string>();
        _custom12 = new Optional<string>();
        _custom13 = new Optional<string>();
        _custom14 = new Optional<string>();
        _custom15 = new Optional<string>();
        _custom16 = new Optional<string>();
        _custom17 = new Optional<double?>();
        _custom18 = new Optional<double?>();
        _custom19 = new Optional<double?>();
        _custom20 = new Optional<double?>();
        _custom21 = new Optional<DateTimeOffset?>();
        _custom22 = new Optional<DateTimeOffset?>();
        _custom23 = new Optional<DateTimeOffset?>();
        _custom24 = new Optional<DateTimeOffset?>();
        _custom25 = new Optional<bool?>();
        _custom26 = new Optional<bool?>();
        _custom27 = new Optional<bool?>();
        _custom28 = new Optional<bool?>();
        _custom29 = new Optional<string>();
        _custom30 = new Optional<string>();
        _custom31 = new Optional<string>();
        // Allow_Disabled_Fields starts out like the others. A caller has to set it explicitly for
        // anything other than the parameterless Optional to reach GetNextContent.
        _allowDisabledFields = new Optional<bool>();
    }

    /// <summary>
    /// Nested inside the record, so code outside it refers to the enum as
    /// AddDocumentCommand.SupervisedMode.
    /// </summary>
    public enum SupervisedMode
    {
        /// <summary>
        /// Unknown is 0, so default(SupervisedMode) and an unassigned field of this type both equal
        /// Unknown.
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// The values are fixed explicitly, so reordering the members leaves their numbers
        /// unchanged. Any numeric use of these values depends on 1, 2 and 3 staying as written.
        /// </summary>
        Create = 1,
        Overwrite = 2,
        Specify = 3
    }
}
