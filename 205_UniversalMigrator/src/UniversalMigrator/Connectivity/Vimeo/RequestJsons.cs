/*
 * Builds Vimeo request bodies. Each request record turns its fields into an ExpandoObject through
 * GetNextContent, and the RequestJsons helpers turn any object into one of these records. Create
 * is the shared entry point. AsDataRequest and AsFilterRequest return an object that already has
 * the target type; otherwise they wrap Create's result as the Content of a new record, whose
 * GetNextContent nests the inner content under a Content property.
 */
using System;
using System.Dynamic;

namespace UniversalMigrator.Connectivity.Vimeo
{
    public static class RateLimits
    {
        public static Int32 ConcurrentRequestsPerEndpoint()
        {
            return 8;
        }
    }

    public static class RequestJsons
    {
        /// <summary>
        /// Skip is Page times PageSize, so Page 0 starts at the first item; for example, Page 2
        /// with PageSize 5 gives Skip 10 and Take 5.
        /// </summary>
        public static FilterRequestJson GetPage(Int32 Page, Int32 PageSize)
        {
            return new()
            {
                Content = new PageRequestJson()
                {
                    Skip = Page * PageSize,
                    Take = PageSize
                }
            };
        }

        public static RequestJson Create(Object Request)
        {
            var Result = default(RequestJson);

            // An existing RequestJson, such as a page, data or filter record, is returned
            // unchanged instead of being wrapped again.
            if (Request is RequestJson Original)
            {
                Result = Original;
            }
            else
            {
                var DynamicContent = default(ExpandoObject);
                // Objects that supply their own content are asked for it, and any other non-null
                // object has its members merged into a new ExpandoObject.
                if(Request is ICustomContent<ExpandoObject> CustomContent)
                {
                    DynamicContent = CustomContent.GetContent<ExpandoObject>();
                }
                else if(Request is not null)
                {
                    DynamicContent = new ExpandoObject().Merge(Request);
                }
                // A null Request still gives a DynamicRequestJson, whose Content is null.
                Result = new DynamicRequestJson() { Content = DynamicContent };
            }

            return Result;
        }

        public static DataRequestJson AsDataReqest(this RequestJson This)
        {
            return AsDataRequest(This);
        }

        public static FilterRequestJson AsFilterRequest(this RequestJson This)
        {
            // The cast to Object selects the Object overload; without it the call would bind back
            // to this extension method and recurse without end.
            return AsFilterRequest((Object)This);
        }

        public static FilterRequestJson AsFilterRequest(Object Request)
        {
            var Result = default(FilterRequestJson);

            if (Request is FilterRequestJson Original)
            {
                Result = Original;
            }
            else
            {
                // Any other input, including a DataRequestJson, goes through Create and is nested
                // as Content.
                Result = new FilterRequestJson() { Content = Create(Request) };
            }

            return Result;
        }

        public static DataRequestJson AsDataRequest(Object Request)
        {
            var Result = default(DataRequestJson);

            if (Request is DataRequestJson Original)
            {
                Result = Original;
            }
            else
            {
                Result = new DataRequestJson() { Content = Create(Request) };
            }

            return Result;
        }
    }

    public record DynamicRequestJson : RequestJson
    {
        public ExpandoObject Content { get; init; }
        protected override ExpandoObject GetNextContent()
        {
            return Content;
        }
    }

    public record RequestJson : DisplayRecord, ICustomContent<ExpandoObject>
    {
        /// <summary>
        /// The default content is an empty object, for records that have no fields of their own.
        /// </summary>
        protected virtual ExpandoObject GetNextContent()
        {
            return new ExpandoObject();
        }

        /// <summary>
        /// This explicit interface implementation sends ICustomContent callers to the overridable
        /// protected method.
        /// </summary>
        Object ICustomContent<ExpandoObject>.GetNextContent()
        {
            return GetNextContent();
        }

        /// <summary>
        /// Interpolating an enum gives its member name.
        /// </summary>
        protected static String EnumConverter<T>(T Input) where T : Enum
        {
            return $"{Input}";
        }
    }

    public record DataRequestJson : RequestJson
    {
        public Object? Content { get; init; } = null;
        /// <summary>
        /// Returns null when Content is null; otherwise the content of Create(Content) goes under a
        /// property named Content, so the body reads { Content: {...} }.
        /// </summary>
        protected override ExpandoObject? GetNextContent()
        {
            var Result = default(ExpandoObject);

            var RequestJson = Content;
            if(RequestJson is not null)
            {
                var RequestContent = RequestJsons.Create(RequestJson).GetContent<ExpandoObject>();
                Result = new ExpandoObject().AddProperty(RequestContent, nameof(Content));
            }

            return Result;
        }
    }

    public static class ApiLimits
    {
        public static Int32 Take_Default { get; } = 5;
        public static Int32 Take_Max { get; } = 100;
        public static Int32 FirstPage { get; } = 1;
    }

    public record PageRequestJson : RequestJson
    {
        public required Int32 Skip { get; init; }
        public required Int32 Take { get; init; }

        /// <summary>
        /// Produces an object with Skip and Take properties, for example { Skip: 10, Take: 5 }.
        /// </summary>
        protected override ExpandoObject GetNextContent()
        {
            return new ExpandoObject().AddProperty(Skip, nameof(Skip))
                                      .AddProperty(Take, nameof(Take));
        }
    }

    public record FilterRequestJson : RequestJson
    {
        public Object? Content { get; init; } = null;
        /// <summary>
        /// Works like DataRequestJson: null when there is no Content, otherwise the content goes
        /// under a Content property.
        /// </summary>
        protected override ExpandoObject? GetNextContent()
        {
            var Result = default(ExpandoObject);

            var RequestJson = Content;
            if (RequestJson is not null)
            {
                var RequestContent = RequestJsons.Create(RequestJson).GetContent<ExpandoObject>();
                Result = new ExpandoObject().AddProperty(RequestContent, nameof(Content));
            }

            return Result;
        }
    }
}
