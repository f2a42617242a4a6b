/*
 * Carries the values of a Task as an immutable record derived from CommandBase, with each property
 * set only through an object initializer or with-expression.
 */
namespace UniversalMigrator.Connectivity.SalesForceBase.Json
{
    public record TaskCommand : CommandBase
    {
        /// <summary>
        /// The null! default lets these non-nullable strings compile without a value, but each is
        /// still null at run time until an initializer sets it.
        /// </summary>
        public string OwnerId { get; init; } = null!;
        public string WhoId { get; init; } = null!;
        public string WhatId { get; init; } = null!;
        public string Type { get; init; } = null!;
        public string TaskSubType { get; init; } = null!;
        public DateTimeOffset? CompletedDateTime { get; init; }
        public DateTimeOffset? ActivityDate { get; init; }
        public string Email { get; init; } = null!;
        public string Phone { get; init; } = null!;
        public string Status { get; init; } = null!;
        public string Priority { get; init; } = null!;
        public string Subject { get; init; } = null!;
        public string Description { get; init; } = null!;
    }
}
