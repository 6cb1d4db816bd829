using System;

namespace ApplianceRepair.SharedKernel.Model.Identity
{
    /// <summary>
    /// Refers to a customer by its Guid key.
    /// </summary>
    public class CustomerId
    {
        public Guid Id { get; private set; }

        public CustomerId(Guid id)
        {
            Id = id;
        }
    }
}
