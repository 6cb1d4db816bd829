using System;

namespace ApplianceRepair.SharedKernel.Model.Identity
{
    /// <summary>
    /// Refers to a technician by its Guid key.
    /// </summary>
    public class TechnicianId
    {
        public Guid Id { get; private set; }

        public TechnicianId(Guid id)
        {
            Id = id;
        }
    }
}
