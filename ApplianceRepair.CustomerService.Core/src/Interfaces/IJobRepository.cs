/*
 * Adds job queries to the generic Guid-keyed repository: filtering by JobStatus or JobType, and
 * fetching one customer's open jobs by that customer's Guid.
 */
using ApplianceRepair.CustomerService.Core.Model.Jobs;
using ApplianceRepair.SharedKernel;
using ApplianceRepair.SharedKernel.Enums;
using System;
using System.Collections.Generic;

namespace ApplianceRepair.CustomerService.Core.Interfaces
{
    public interface IJobRepository : IRepository<Job, Guid>
    {
        List<Job> GetJobsByStatus(JobStatus status);
        List<Job> GetJobsByType(JobType type);
        List<Job> GetOpenJobsForCustomer(Guid customerId);
    }
}
