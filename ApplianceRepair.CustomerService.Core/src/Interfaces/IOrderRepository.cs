/*
 * Generic Guid-keyed repository for Order, plus GetOrderForJob, which takes no arguments.
 */
using ApplianceRepair.CustomerService.Core.Model.Jobs;
using System;

namespace ApplianceRepair.CustomerService.Core.Interfaces
{
    public interface IOrderRepository : IRepository<Order, Guid>
    {
        Order GetOrderForJob();
    }
}
