using System;

namespace ApplianceRepair.SharedKernel.Model.Identity
{
    /// <summary>
    /// Refers to a order by its Guid key.
    /// </summary>
    public class OrderId
    {
        public Guid Id { get; private set; }

        public OrderId(Guid id)
        {
            Id = id;
        }
    }
}
