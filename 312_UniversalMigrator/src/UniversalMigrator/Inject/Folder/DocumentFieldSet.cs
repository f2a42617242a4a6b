/*
 * Builds a flat set of text fields that describe one document and its category.
 * DocumentFieldSetFactory.Create reads the document frame, its version frames and a map of
 * categories keyed by id, and turns each value into a string. It then merges that result with a
 * defaults record through Coalesce. DocumentFieldSets.Default supplies the usual defaults, with
 * PathTemplates.Unknown in every field except the extension.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.Folder
{
    /// <summary>
    /// Every property is a required string, so each object initializer, including the two in the
    /// factory and the default, must set all thirteen.
    /// </summary>
    public record DocumentFieldSet : FieldSet
    {
        public required string Document_Id { get; init => field = value; }
        public required string Document_Row { get; init => field = value; }
        public required string Document_Status { get; init => field = value; }
        public required string Document_ReferenceCode { get; init => field = value; }
        public required string Document_Name { get; init => field = value; }
        public required string Document_Extension { get; init => field = value; }
        public required string Document_CreatedAt { get; init => field = value; }
        public required string Category_Id { get; init => field = value; }
        public required string Category_Row { get; init => field = value; }
        public required string Category_Status { get; init => field = value; }
        public required string Category_ReferenceCode { get; init => field = value; }
        public required string Category_Subject { get; init => field = value; }
        public required string Category_Description { get; init => field = value; }
    }

    class DocumentFieldSetFactory : FieldSetFactory
    {
        /// <summary>
        /// Category fields start as "?" and are replaced only when Category_Id is found in the
        /// category map; the row comes from Id_To_Row and the other values come from Id_To_Value,
        /// in separate lookups, so one can be filled while the other stays "?".
        /// </summary>
        public static DocumentFieldSet Create(Frame<DocumentFilePacket> Input, IEnumerable<Frame<DocumentFileVersionPacket>> Versions, DocumentFieldSet Defaults, Map_Id_To_Final<DocumentCategoryPacket> DocumentCategories)
        {
            var Document_Id = Input.Id;
            var Document_Row = GetRow(Input.Row);
            var Document_Status = GetStatus(Input.Final.Status);
            var Document_ReferenceCode = Input.Final.ReferenceCode;
            var Document_Name = Input.Final.File.Name;
            var Document_Extension = Input.Final.File.Extension;
            var Category_Id = Input.Final.DocumentCategory.Id;
            var Category_Row = "?";
            var Category_Status = "?";
            var Category_ReferenceCode = "?";
            var Category_Subject = "?";
            var Category_Description = "?";
            // Takes the earliest non-null creation time among the document and each of its
            // versions, formats it as ISO 8601, and falls back to "?" when none has a value; for
            // example, a document created 2021-03-01 with versions at 2020-12-05 and null gives
            // 2020-12-05.
            var Document_CreatedAt = (new List<DateTimeOffset?>
                {
                    Input.Final.Created_At_Computed(),
                    Versions.Select(x=>x.Final.Created_At_Computed())
                })
                .Where(x => x.HasValue)
                .Order()
                .FirstOrDefault()
                ?.Format()?.AsIso8601()
                ?? "?";

            if(DocumentCategories.Id_To_Row.TryGetValue(Category_Id, out var categoryRow)) Category_Row = GetRow(categoryRow);

            if (DocumentCategories.Id_To_Value.TryGetValue(Category_Id, out var category))
            {
                Category_Status = GetStatus(category.Status);
                Category_ReferenceCode = category.ReferenceCode;
                Category_Subject = category.Subject;
                Category_Description = category.Description;
            }

            // A non-blank extension gets a leading dot, so "pdf" becomes ".pdf", while a blank one
            // is left unchanged.
            if (Document_Extension.IsNotBlank()) Document_Extension = "." + Document_Extension;

            DocumentFieldSet result = new()
            {
                Document_Id = Document_Id,
                Document_Row = Document_Row,
                Document_Status = Document_Status,
                Document_ReferenceCode = Document_ReferenceCode,
                Document_Name = Document_Name,
                Document_Extension = Document_Extension,
                Document_CreatedAt = Document_CreatedAt,
                Category_Id = Category_Id,
                Category_Row = Category_Row,
                Category_Status = Category_Status,
                Category_ReferenceCode = Category_ReferenceCode,
                Category_Subject = Category_Subject,
                Category_Description = Category_Description
            };

            // The computed result is passed before Defaults, and Coalesce keeps that order for
            // every field.
            return Coalesce(
                result,
                Defaults
            );
        }

        /// <summary>
        /// Builds a new record field by field, handing the matching property from every input, in
        /// argument order, to the array's Coalesce extension.
        /// </summary>
        private static DocumentFieldSet Coalesce(params DocumentFieldSet[] Values)
        {
            return new()
            {
                Document_Id = Values.Coalesce(x => x.Document_Id),
                Document_Row = Values.Coalesce(x => x.Document_Row),
                Document_Status = Values.Coalesce(x => x.Document_Status),
                Document_ReferenceCode = Values.Coalesce(x => x.Document_ReferenceCode),
                Document_Name = Values.Coalesce(x => x.Document_Name),
                Document_Extension = Values.Coalesce(x => x.Document_Extension),
                Document_CreatedAt = Values.Coalesce(x => x.Document_CreatedAt),
                Category_Id = Values.Coalesce(x => x.Category_Id),
                Category_Row = Values.Coalesce(x => x.Category_Row),
                Category_Status = Values.Coalesce(x => x.Category_Status),
                Category_ReferenceCode = Values.Coalesce(x => x.Category_ReferenceCode),
                Category_Subject = Values.Coalesce(x => x.Category_Subject),
                Category_Description = Values.Coalesce(x => x.Category_Description)
            };
        }
    }

    public static class DocumentFieldSets
    {
        /// <summary>
        /// Created once and shared through a get-only property; Document_Extension is the only
        /// field set to an empty string instead of PathTemplates.Unknown.
        /// </summary>
        public static DocumentFieldSet Default { get; } = new()
        {
            Category_Id = PathTemplates.Unknown,
            Category_Row = PathTemplates.Unknown,
            Category_Status = PathTemplates.Unknown,
            Category_ReferenceCode = PathTemplates.Unknown,
            Category_Subject = PathTemplates.Unknown,
            Category_Description = PathTemplates.Unknown,
            Document_Id = PathTemplates.Unknown,
            Document_Row = PathTemplates.Unknown,
            Document_Status = PathTemplates.Unknown,
            Document_ReferenceCode = PathTemplates.Unknown,
            Document_Name = PathTemplates.Unknown,
            Document_Extension = "",
            Document_CreatedAt = PathTemplates.Unknown
        };
    }
}
