/*
 * Models a response envelope that holds metadata and a list of errors, and serves as the base for
 * the generic variant that adds a data payload. The parameterless constructor always creates a
 * ResponseMetaJson, while Errors stays null until an initializer supplies a list. The text form,
 * equality and hashing include both members after the base DisplayRecord state.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Text;

namespace UniversalMigrator.Connectivity.ZenleVik
{
    /// <summary>Class storing the `Meta,Errors`</summary>
    public partial record ResponseJson : DisplayRecord
    {
        private readonly ResponseMetaJson _Meta;
        private readonly ImmutableList<ErrorJson> _Errors;

        /// <summary>Constructor copying</summary>
        /// <param name="original">Original to copy values from</param>
        protected ResponseJson(ResponseJson original)
            : base(original)
        {
            _Meta = original._Meta;
            // The copy refers to the same ImmutableList instance, which cannot be changed in
            // place.
            _Errors = original._Errors;
        }


        /// <summary>
        ///     @`Meta` Property
        /// </summary>
        public ResponseMetaJson Meta
        {
            get => _Meta;
            init => _Meta = value;
        }

        /// <summary>
        ///     @`Errors` Property
        /// </summary>
        public ImmutableList<ErrorJson> Errors
        {
            get => _Errors;
            init => _Errors = value;
        }

        /// <summary>
        ///     <see cref="M:System.Object.ToString" />
        /// </summary>
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append(Resources.ResponseJson__Opn);

            builder.Append(Resources.ResponseJson__Sep);
            if(PrintMembers(builder))
            {
                builder.Append(' ');
            }

            builder.Append('}');
            return builder.ToString();
        }

        /// <summary>
        ///     <see cref="M:Record.PrintMembers" />
        /// </summary>
        protected override bool PrintMembers(StringBuilder builder)
        {
            if(base.PrintMembers(builder))
            {
                builder.Append(Resources.ResponseJson__Lb);
            }
            builder.Append(Resources.ResponseJson__m_1);
            builder.Append(Meta);
            builder.Append(Resources.ResponseJson__m_2);
            // An ImmutableList is appended through its ToString, which prints the type name rather
            // than the errors, and a null list appends nothing.
            builder.Append(Errors);
            return true;
        }

        /// <summary><see cref="M:System.Object.GetHashCode" /></summary>
        public override int GetHashCode()
        {
            return ((base.GetHashCode()*-1521134295 + EqualityComparer<ResponseMetaJson>.Default.GetHashCode(_Meta))*-1521134295 + EqualityComparer<ImmutableList<ErrorJson>>.Default.GetHashCode(_Errors));
        }

        /// <summary>
        ///     <see cref="Overridable:IEquatable{T}.Equals" />
        /// </summary>
        public virtual bool Equals(ResponseJson? other)
        {
            // ImmutableList does not override Equals or GetHashCode, so Errors compare by
            // reference: two responses with equal but separate error lists are not equal and
            // usually hash differently.
            return ReferenceEquals(this, other) || base.Equals(other) && EqualityComparer<ResponseMetaJson>.Default.Equals(_Meta, other._Meta) && EqualityComparer<ImmutableList<ErrorJson>>.Default.Equals(_Errors, other._Errors);
        }

        /// <summary>
        ///     <see cref="T:ResponseJson" /> record
        /// </summary>
        public ResponseJson()
            : base()
        {
            // Meta is set here so it is present by default, unless an initializer assigns it null;
            // Errors is not set here.
            _Meta = new ResponseMetaJson();
        }
    }
}
