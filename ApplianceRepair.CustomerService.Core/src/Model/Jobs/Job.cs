/*
 * Job is the aggregate root for a repair job. It holds the customer, technician and order
 * identifiers, the service address and contact details, tenant information, appliances and visits,
 * and moves through a fixed status sequence. Instances come from Create, which guards the required
 * inputs, or from the Guid constructor. After that, each Update method checks its argument and
 * then replaces one value. Status only advances from Open to InProgress to Closed, one step per
 * call.
 */
using ApplianceRepair.SharedKernel;
using ApplianceRepair.SharedKernel.Enums;
using ApplianceRepair.SharedKernel.Interfaces;
using ApplianceRepair.SharedKernel.Model.Identity;
using ApplianceRepair.SharedKernel.ValueObjects;
using System;
using System.Collections.Generic;

namespace ApplianceRepair.CustomerService.Core.Model.Jobs
{
    public class Job : BaseEntity<Guid>, IAggregateRoot
    {
        public bool IsForTenant { get; private set; } = false;
        public string TenantFirstName { get; private set; } = "";
        public string TenantLastName { get; private set; } = "";
        public string ReasonForService { get; private set; } = "";
        public string Notes { get; private set; } = "";
        /// <summary>
        /// New jobs start as an unpaid HomeService job in Open status, and Create does not change
        /// these values.
        /// </summary>
        public JobType Type { get; private set; } = JobType.HomeService;
        public JobStatus Status { get; private set; } = JobStatus.Open;
        public bool IsPaid { get; private set; } = false;
        public Address Address { get; private set; }
        public ContactDetails ContactDetails { get; private set; }
        public CustomerId CustomerId { get; private set; }
        public TechnicianId TechnicianId { get; private set; }
        public OrderId OrderId { get; private set; }
        public List<Appliance> Appliances { get; private set; } = new List<Appliance>();
        /// <summary>
        /// Visits exposes this list through a read-only wrapper, so callers can read visits but
        /// cannot add or remove them through that property.
        /// </summary>
        private readonly List<Visit> _visits = new List<Visit>();
        public IEnumerable<Visit> Visits => _visits.AsReadOnly();

        public Job(Guid id) : base(id)
        {
        }

        /// <summary>
        /// Create uses this private constructor, which gives each new Job a fresh random Guid.
        /// </summary>
        private Job() : base(Guid.NewGuid())
        {

        }

        public static Job Create(CustomerId customerId, TechnicianId technicianId, OrderId orderId, 
                                Address address, ContactDetails contactDetails, bool isForTenant, 
                                string tenantFirstName, string tenantLastName, string reasonForService, string notes)
        {
            // Only these four arguments are guarded. Technician, order, tenant names and notes are
            // stored as passed, so the tenant names may be empty even when isForTenant is true.
            Guard.ForNullOrEmpty(customerId, nameof(customerId));
            Guard.ForNullOrEmpty(address, nameof(address));
            Guard.ForNullOrEmpty(contactDetails, nameof(contactDetails));
            Guard.ForNullOrEmpty(reasonForService, nameof(reasonForService));

            return new Job()
            {
                CustomerId = customerId,
                TechnicianId = technicianId,
                OrderId = orderId,
                Address = address,
                ContactDetails = contactDetails,
                IsForTenant = isForTenant,
                TenantFirstName = tenantFirstName,
                TenantLastName = tenantLastName,
                ReasonForService = reasonForService,
                Notes = notes
            };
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
        /// This method appends to Appliances rather than replacing an entry, so calling it twice
        /// with the same appliance stores that appliance twice.
        /// </summary>
        public void UpdateAppliance(Appliance appliance)
        {
            Guard.ForNullOrEmpty(appliance, nameof(appliance));

            Appliances.Add(appliance);
        }

        public void UpdateNotes(string notes)
        {
            // Create accepts any notes value, but this setter passes notes through the guard
            // first.
            Guard.ForNullOrEmpty(notes, nameof(notes));

            Notes = notes;
        }

        public void UpdateReasonForService(string reasonForService)
        {
            Guard.ForNullOrEmpty(reasonForService, nameof(reasonForService));

            ReasonForService = reasonForService;
        }

        /// <summary>
        /// Moves an Open job to InProgress. From any other status the call does nothing, so calling
        /// it on a Closed job leaves the job Closed.
        /// </summary>
        public void MarkJobStarted()
        {
            if (Status == JobStatus.Open)
            {
                Status = JobStatus.InProgress;
            }
        }
        /// <summary>
        /// Closes only a job that is already InProgress. On an Open job it has no effect, so
        /// MarkJobStarted must be called first.
        /// </summary>
        public void MarkJobCompleted()
        {
            if (Status == JobStatus.InProgress)
            {
                Status = JobStatus.Closed;
            }
        }
    }
}
