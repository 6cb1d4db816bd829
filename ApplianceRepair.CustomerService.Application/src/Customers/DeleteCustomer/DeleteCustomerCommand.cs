/*
 * Requests deletion of the customer whose Guid matches Id and returns nothing.
 */
using MediatR;
using System;

namespace ApplianceRepair.CustomerService.Application.Commands.Customers.DeleteCustomer
{
    public class DeleteCustomerCommand : IRequest
    {
        public Guid Id { get; set; }


    }
}
