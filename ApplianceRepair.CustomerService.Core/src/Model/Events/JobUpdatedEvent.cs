/*
 * Declares a job-updated event type that carries no data or behavior.
 */
using ApplianceRepair.SharedKernel.Model.Identity;

namespace ApplianceRepair.CustomerService.Core.Model.Events
{
    public class JobUpdatedEvent
    {
    }
}
