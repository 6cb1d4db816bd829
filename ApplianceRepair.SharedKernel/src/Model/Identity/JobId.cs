using System;

namespace ApplianceRepair.SharedKernel.Model.Identity
{
    /// <summary>
    /// Refers to a job by its Guid key.
    /// </summary>
    public class JobId
    {
        public Guid Id { get; private set; }

        public JobId(Guid id)
        {
            Id = id;
        }
    }
}
