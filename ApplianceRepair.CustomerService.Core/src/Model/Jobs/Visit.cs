/*
 * Visit is an entity recording one technician's trip for a job: who went, notes, time spent as a
 * DateTimeRange, and a VisitStatus.
 */
using System;
using ApplianceRepair.SharedKernel;
using ApplianceRepair.SharedKernel.Enums;
using ApplianceRepair.SharedKernel.Model.Identity;

namespace ApplianceRepair.CustomerService.Core.Model.Jobs
{
    public class Visit : BaseEntity<Guid>
    {
        public JobId JobId { get; private set; }
        public TechnicianId TechnicianId { get; private set; }
        public string TechnicianName { get; private set; }
        public string Notes { get; private set; }
        public DateTimeRange TimeSpent { get; private set; }
        public VisitStatus Status { get; private set; }

        /// <summary>
        /// Every property has a private setter and this constructor assigns none of them, so they
        /// keep their default values.
        /// </summary>
        public Visit() : base()
        {
        }
    }
}
