/*
 * Holds everything needed to open a job: the customer's identity and address, an optional tenant,
 * the reason for service and the appliances. It is sent through MediatR and answered with an
 * ICommandResult by CreateJobCommandHandler. CreateJobCommandValidator supplies the length and
 * format rules that these attributes only partly express.
 */
using ApplianceRepair.CustomerService.Application.Interfaces;
using ApplianceRepair.CustomerService.Application.Models;
using ApplianceRepair.SharedKernel.Enums;
using MediatR;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace ApplianceRepair.CustomerService.Application.Commands.Jobs.CreateJob
{
    public class CreateJobCommand : IRequest<ICommandResult>
    {
        /// <summary>
        /// Left as Guid.Empty, this tells the handler to find or create the customer from the name,
        /// phone and address fields; the handler then writes the resolved customer's Id back here.
        /// </summary>
        [Display(Name = "Customer ID:")]
        public Guid CustomerId { get; set; }
        [Display(Name = "Technician ID:")]
        public Guid TechnicianId { get; set; }
        /// <summary>
        /// Strings default to empty rather than null, so an unbound field reaches the validator's
        /// NotEmpty and MaximumLength rules as an empty string.
        /// </summary>
        [Required]
        [Display(Name = "First Name:")]
        public string FirstName { get; set; } = "";
        [Required]
        [Display(Name = "Last Name:")]
        public string LastName { get; set; } = "";
        [Required]
        [Display(Name = "Address Line 1:")]
        public string StreetLine1 { get; set; } = "";
        [Display(Name = "Address Line 2:")]
        public string StreetLine2 { get; set; } = "";
        [Required]
        [Display(Name = "City:")]
        public string City { get; set; } = "";
        [Display(Name = "State:")]
        public string State { get; set; } = "";
        [Display(Name = "Zip code:")]
        public string ZipCode { get; set; } = "";
        [Required]
        [Display(Name = "Phone Number:")]
        [Phone]
        public string PhoneNumber { get; set; } = "";
        [Display(Name = "Email Address:")]
        [DataType(DataType.EmailAddress)]
        public string Email { get; set; } = "";
        [Display(Name = "For Tenant?")]
        public bool IsForTenant { get; set; } = false;
        [Display(Name = "Tenant First Name:")]
        public string TenantFirstName { get; set; } = "";
        [Display(Name = "Tenant Last Name:")]
        public string TenantLastName { get; set; } = "";
        [Required]
        [Display(Name = "Reason for Service:")]
        public string ReasonForService { get; set; } = "";
        [Display(Name = "Notes:")]
        public string Notes { get; set; } = "";
        [Display(Name = "Job Type:")]
        public JobType Type { get; set; } = JobType.CashJob;
        [Display(Name = "Job Status:")]
        public JobStatus Status { get; set; } = JobStatus.Open;
        /// <summary>
        /// Defaults to an empty list, so when no appliances are sent the validator's count check
        /// fails rather than meeting a null list.
        /// </summary>
        [Required]
        [Display(Name = "Appliances for this Job:")]
        public IList<ApplianceDTO> Appliances { get; set; } = new List<ApplianceDTO>();
    }
}
