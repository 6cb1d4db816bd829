/*
 * Extends the generic Guid-keyed repository for Customer with queries by last name, by phone
 * number, by both together, and by a free search term for suggestions.
 */
using System;
using System.Collections.Generic;
using ApplianceRepair.CustomerService.Core.Model.Customers;

namespace ApplianceRepair.CustomerService.Core.Interfaces
{
    public interface ICustomerRepository : IRepository<Customer, Guid>
    {
        List<Customer> GetExistingCustomer(string lastName, string phoneNumber);
        List<Customer> GetCustomersByLastName(string lastName);
        List<Customer> GetCustomersByPhoneNumber(string phoneNumber);
        List<Customer> GetCustomerSuggestions(string term);
    }
}
