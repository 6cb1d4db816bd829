/*
 * Queries customers through the base repository's _dbContext, filtering the Customers set and
 * returning each result as a List. Every query uses AsNoTracking, so the returned entities are not
 * tracked by the context and edits to them go unnoticed by its change tracking. The lookups match
 * last name, phone number, or both exactly, while suggestions match part of a last name.
 */
using ApplianceRepair.CustomerService.Core.Model.Customers;
using ApplianceRepair.CustomerService.Core.Interfaces;
using ApplianceRepair.CustomerService.Infrastructure.Persistence;
using System.Collections.Generic;
using System.Linq;
using System;
using Microsoft.EntityFrameworkCore;

namespace ApplianceRepair.CustomerService.Infrastructure.Repositories
{
    public class CustomerRepository : EfRepository<Customer, Guid>, ICustomerRepository
    {
        public CustomerRepository(CustomerServiceDbContext context) : base(context)
        {
        }

        /// <summary>
        /// Both filters apply together, so a customer must match the last name and the phone
        /// number; with no such customer the list is empty.
        /// </summary>
        public List<Customer> GetExistingCustomer(string lastName, string phoneNumber)
        {
            return _dbContext.Customers
                .AsNoTracking()
                .Where(c => c.LastName == lastName)
                .Where(c => c.ContactDetails.PhoneNumber == phoneNumber)
                .ToList();
        }

        public List<Customer> GetCustomersByLastName(string lastName)
        {
            return _dbContext.Customers
                .AsNoTracking()
                .Where(c => c.LastName == lastName)
                .ToList();
        }

        public List<Customer> GetCustomersByPhoneNumber(string phoneNumber)
        {
            return _dbContext.Customers
                .AsNoTracking()
                .Where(c => c.ContactDetails.PhoneNumber == phoneNumber)
                .ToList();
        }

        /// <summary>
        /// Matches the term anywhere within the last name, e.g. "son" returns both "Johnson" and
        /// "Sonder".
        /// </summary>
        public List<Customer> GetCustomerSuggestions(string term)
        {
            return _dbContext.Customers
                .AsNoTracking()
                .Where(c => c.LastName.Contains(term))
                .ToList();
        }
    }
}
