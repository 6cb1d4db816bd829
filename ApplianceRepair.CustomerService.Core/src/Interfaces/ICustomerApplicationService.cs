/*
 * Defines the application-level customer operations: registering and updating customers, creating
 * and updating jobs for them, and looking them up by id, last name or phone number. Customers are
 * keyed by int here, while the repositories use Guid keys, and lookups return read-only
 * collections.
 */
using ApplianceRepair.CustomerService.Core.Model.Customers;
using ApplianceRepair.CustomerService.Core.Model.Jobs;
using System.Collections.Generic;

namespace ApplianceRepair.CustomerService.Core.Interfaces
{
    public interface ICustomerApplicationService
    {
        void CreateJobForCustomer(int customerId, Job job);
        void UpdateJobForCustomer(int customerId, Job job);
        void RegisterCustomer(string firstName, string lastName, string streetLine1, string streetLine2, string city,
                            string state, string zipcode, string phoneNumber, string email);
        void UpdateCustomer();
        IReadOnlyCollection<Customer> GetCustomersByLastName(string lastName);
        IReadOnlyCollection<Customer> GetCustomersByPhoneNumber(string phoneNumber);
        Customer GetCustomerById(int id);
    }
}
