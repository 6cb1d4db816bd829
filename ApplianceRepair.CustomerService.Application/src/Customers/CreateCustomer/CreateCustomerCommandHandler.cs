/*
 * Handles CreateCustomerCommand by mapping it to a Customer, storing it through the injected
 * repository and returning the new customer's Id inside a CommandResult.
 */
using ApplianceRepair.CustomerService.Application.Commands.Models;
using ApplianceRepair.CustomerService.Application.Helpers.Mapping;
using ApplianceRepair.CustomerService.Application.Interfaces;
using ApplianceRepair.CustomerService.Core.Interfaces;
using ApplianceRepair.CustomerService.Core.Model.Customers;
using MediatR;

namespace ApplianceRepair.CustomerService.Application.Commands.Customers.CreateCustomer
{
    public class CreateCustomerCommandHandler 
        : RequestHandler<CreateCustomerCommand, ICommandResult>
    {
        private readonly ICustomerRepository _customerRepository;

        public CreateCustomerCommandHandler(ICustomerRepository customerRepository)
        {
            _customerRepository = customerRepository;
        }

        /// <summary>
        /// Runs synchronously, and the RequestHandler base class wraps it for MediatR's async
        /// pipeline.
        /// </summary>
        protected override ICommandResult Handle(CreateCustomerCommand request)
        {
            var customer = Mapper.Map<Customer>(request);
            // The Id is read from the object that Add returns, not from the mapped customer.
            var id = _customerRepository.Add(customer).Id;

            return new CommandResult(id);
        }
    }
}
