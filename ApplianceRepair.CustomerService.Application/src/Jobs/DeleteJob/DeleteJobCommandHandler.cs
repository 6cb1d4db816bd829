/*
 * Deletes a job by Id. It loads the job and throws NotFoundException, naming the Job type and the
 * Id, when the lookup returns null; otherwise it passes the loaded job to the repository's Delete.
 */
using ApplianceRepair.CustomerService.Application.Exceptions;
using ApplianceRepair.CustomerService.Core.Interfaces;
using MediatR;

namespace ApplianceRepair.CustomerService.Application.Commands.Jobs.DeleteJob
{
    public class DeleteJobCommandHandler : RequestHandler<DeleteJobCommand>
    {
        private readonly IJobRepository _jobRepository;

        public DeleteJobCommandHandler(IJobRepository jobRepository)
        {
            _jobRepository = jobRepository;
        }

        protected override void Handle(DeleteJobCommand request)
        {
            var job = _jobRepository.GetById(request.Id);

            if (job == null)
            {
                throw new NotFoundException(nameof(Core.Model.Jobs.Job), request.Id);
            }

            _jobRepository.Delete(job);
        }
    }
}
