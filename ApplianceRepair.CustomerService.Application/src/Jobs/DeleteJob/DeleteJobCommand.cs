using MediatR;
using System;

namespace ApplianceRepair.CustomerService.Application.Commands.Jobs.DeleteJob
{
    public class DeleteJobCommand : IRequest
    {
        /// <summary>
        /// Key of the job to remove.
        /// </summary>
        public Guid Id { get; set; }
    }
}
