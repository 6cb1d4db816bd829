/*
 * Deletes a customer by Id through the repository. It looks the record up first, so a missing
 * customer surfaces as a NotFoundException instead of reaching Delete.
 */
using ApplianceRepair.CustomerService.Application.Exceptions;
using ApplianceRepair.CustomerService.Core.Interfaces;
using ApplianceRepair.CustomerService.Core.Model.Customers;
using MediatR;

namespace ApplianceRepair.CustomerService.Application.Commands.Customers.DeleteCustomer
{
    public class DeleteCustomerCommandHandler
        : RequestHandler<DeleteCustomerCommand>
    {

        private readonly ICustomerRepository _customerRepository;

        public DeleteCustomerCommandHandler(ICustomerRepository customerRepository)
        {
            _customerRepository = customerRepository;
        }

        protected override void Handle(DeleteCustomerCommand request)
        {
            var entity = _customerRepository.GetById(request.Id);
            
            // A null lookup stops here and reports the type name "Customer" with the requested Id,
            // so Delete only ever receives a loaded entity.
            if (entity == null)
            {
                throw new NotFoundException(nameof(Customer), request.Id);
            }

            _customerRepository.Delete(entity);
        }
    }
}
