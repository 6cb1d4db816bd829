/*
 * A FluentValidation validator for DeleteCustomerCommand that declares no rules, so every Id
 * passes.
 */
using FluentValidation;

namespace ApplianceRepair.CustomerService.Application.Commands.Customers.DeleteCustomer
{
    public class DeleteCustomerCommandValidator : AbstractValidator<DeleteCustomerCommand>
    {
        public DeleteCustomerCommandValidator()
        {
        }
    }
}
