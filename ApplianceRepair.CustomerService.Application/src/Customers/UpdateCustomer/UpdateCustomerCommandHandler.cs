/*
 * Applies an UpdateCustomerCommand to a stored customer. It loads the customer by the command's Id
 * and throws NotFoundException when none exists. Otherwise it hands the request and the loaded
 * instance to Mapper.Map, then saves that same instance through the repository.
 */
using ApplianceRepair.CustomerService.Application.Exceptions;
using ApplianceRepair.CustomerService.Application.Helpers.Mapping;
using ApplianceRepair.CustomerService.Core.Interfaces;
using ApplianceRepair.CustomerService.Core.Model.Customers;
using MediatR;

namespace ApplianceRepair.CustomerService.Application.Commands.Customers.UpdateCustomer
{
    public class UpdateCustomerCommandHandler : RequestHandler<UpdateCustomerCommand>
    {
        private readonly ICustomerRepository _customerRepository;

        public UpdateCustomerCommandHandler(ICustomerRepository customerRepository)
        {
            _customerRepository = customerRepository;
        }

        protected override void Handle(UpdateCustomerCommand request)
        {
            var customer = _customerRepository.GetById(request.Id);

            // A missing customer stops the handler here, so neither Map nor Update runs.
            if(customer == null)
            {
                throw new NotFoundException(nameof(Customer), request.Id);
            }
            Mapper.Map(request, customer);
            _customerRepository.Update(customer);
        }
    }
}
