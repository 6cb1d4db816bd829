/*
 * Holds a customer's name, address, contact details and the IDs of their jobs. Create and each
 * Update method pass every argument through a Guard check before assigning it, so an object built
 * that way keeps those values set. Job IDs sit in a private list that only AddToJobs changes, and
 * callers read it through a read-only view.
 */
using ApplianceRepair.SharedKernel;
using ApplianceRepair.SharedKernel.Interfaces;
using ApplianceRepair.SharedKernel.Model.Identity;
using ApplianceRepair.SharedKernel.ValueObjects;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ApplianceRepair.CustomerService.Core.Model.Customers
{
    /// <summary>
    /// Aggregate root for a customer. Jobs are held by JobId only, not as Job objects.
    /// </summary>
    public class Customer : BaseEntity<Guid>, IAggregateRoot
    {
        public string FirstName { get; private set; }
        public string LastName { get; private set; }
        public Address Address { get; private set; }
        public ContactDetails ContactDetails { get; private set; }
        /// <summary>
        /// Only AddToJobs writes this list, so the duplicate check cannot be bypassed through Jobs.
        /// </summary>
        private List<JobId> _jobs = new List<JobId>();
        public IEnumerable<JobId> Jobs => _jobs.AsReadOnly() ;


        /// <summary>
        /// Sets only the Id. Names, address and contact details stay null, and no Guard check runs.
        /// </summary>
        public Customer(Guid id) : base(id)
        {
        }

        /// <summary>
        /// Used by Create, which then overwrites Id with another new Guid.
        /// </summary>
        private Customer() : base(Guid.NewGuid())
        {

        }

        /// <summary>
        /// All four guards run before construction, so bad input throws before any Customer exists.
        /// </summary>
        public static Customer Create(string firstName, string lastName, Address address, ContactDetails contactDetails)
        {
            Guard.ForNullOrEmpty(firstName, nameof(firstName));
            Guard.ForNullOrEmpty(lastName, nameof(lastName));
            Guard.ForNullOrEmpty(address, nameof(address));
            Guard.ForNullOrEmpty(contactDetails, nameof(contactDetails));

            return new Customer
            {
                Id = Guid.NewGuid(),
                FirstName = firstName, 
                LastName = lastName, 
                Address = address,
                ContactDetails = contactDetails
            };
        }

        /// <summary>
        /// Both names are checked before either is assigned, so an empty lastName leaves FirstName
        /// unchanged as well.
        /// </summary>
        public void UpdateName(string firstName, string lastName)
        {
            Guard.ForNullOrEmpty(firstName, nameof(firstName));
            Guard.ForNullOrEmpty(lastName, nameof(lastName));

            FirstName = firstName;
            LastName = lastName;
        }

        public void UpdateAddress(Address address)
        {
            Guard.ForNullOrEmpty(address, nameof(address));

            Address = address;
        }

        public void UpdateContactDetails(ContactDetails contactDetails)
        {
            Guard.ForNullOrEmpty(contactDetails, nameof(contactDetails));

            ContactDetails = contactDetails;
        }

        /// <summary>
        /// Duplicate job IDs are rejected, so each JobId appears at most once in Jobs.
        /// </summary>
        public void AddToJobs(JobId job)
        {
            Guard.ForArgumentNotNull(job, nameof(job));
            // Matches on Id, not on the object, so two separate JobId instances with the same Id
            // count as a duplicate.
            if (_jobs.Any(j => j.Id == job.Id))
                throw new ArgumentException($"Customer already contains a job with this ID", nameof(job));

            _jobs.Add(job);
        }
    }
}
