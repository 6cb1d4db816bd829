using ApplianceRepair.CustomerService.Core.Model.Jobs;
using ApplianceRepair.CustomerService.Core.Interfaces;
using ApplianceRepair.CustomerService.Infrastructure.Persistence;
using System.Collections.Generic;
using System.Linq;
using System;
using ApplianceRepair.SharedKernel.Enums;

namespace ApplianceRepair.CustomerService.Infrastructure.Repositories
{
    public class JobRepository : EfRepository<Job, Guid>, IJobRepository
    {
        public JobRepository(CustomerServiceDbContext context) : base(context)
        {
        }

        /// <summary>
        /// Unlike the customer queries, these results are tracked, so changes to returned jobs are
        /// saved by the context.
        /// </summary>
        public List<Job> GetJobsByStatus(JobStatus status)
        {
            return _dbContext.Jobs
                .Where(j => j.Status == status)
                .ToList();
        }

        public List<Job> GetJobsByType(JobType type)
        {
            return _dbContext.Jobs
                .Where(j => j.Type == type)
                .ToList();
        }

        /// <summary>
        /// Relies on enum order: every status declared below Cancelled counts as open, so any new
        /// status must be placed on the correct side of Cancelled. The status is stored as its
        /// name, so the open statuses are listed here rather than compared in the database.
        /// </summary>
        public List<Job> GetOpenJobsForCustomer(Guid customerId)
        {
            var openStatuses = Enum.GetValues<JobStatus>().Where(s => s < JobStatus.Cancelled).ToList();
            return _dbContext.Jobs
                .Where(j => j.CustomerId.Id == customerId && openStatuses.Contains(j.Status))
                .ToList();
        }
    }
}
