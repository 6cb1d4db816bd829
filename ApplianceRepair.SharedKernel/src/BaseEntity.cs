using System;

namespace ApplianceRepair.SharedKernel
{
    /// <summary>
    /// Base of every entity: its key, when it was made and the row version used for concurrency.
    /// </summary>
    public abstract class BaseEntity<TKey>
    {
        public TKey Id { get; protected set; }

        /// <summary>
        /// Set when the object is made, so an insert never leaves it to the database default.
        /// </summary>
        public DateTimeOffset CreatedOn { get; protected set; } = DateTimeOffset.UtcNow;

        public byte[] Timestamp { get; protected set; }

        protected BaseEntity()
        {
        }

        protected BaseEntity(TKey id)
        {
            Id = id;
        }
    }
}
