/*
 * Carries the edited details of an existing customer through MediatR to
 * UpdateCustomerCommandHandler, which looks the customer up by Id and applies these values. The
 * request returns no result. Its data annotations give display labels, required fields and length
 * limits to whatever validates and renders it.
 */
using MediatR;
using System;
using System.ComponentModel.DataAnnotations;

namespace ApplianceRepair.CustomerService.Application.Commands.Customers.UpdateCustomer
{
    public class UpdateCustomerCommand : IRequest
    {
        /// <summary>
        /// Has no annotation, so an unbound Id stays Guid.Empty and goes to the repository lookup
        /// unchanged.
        /// </summary>
        public Guid Id { get; set; }

        [Required]
        [Display(Name = "First Name:")]
        [MaxLength(25, ErrorMessage = "The Max length is 25")]
        public string FirstName { get; set; }

        [Required]
        [Display(Name = "Last Name:")]
        [MaxLength(25, ErrorMessage = "The Max length is 25")]
        public string LastName { get; set; }

        [Required]
        [Display(Name = "Address Line 1:")]
        [MaxLength(40, ErrorMessage = "The Max length is 40")]
        public string StreetLine1 { get; set; }

        /// <summary>
        /// Optional. Unlike CreateJobCommand, these properties have no defaults, so unbound ones
        /// stay null.
        /// </summary>
        [Display(Name = "Address Line 2:")]
        [MaxLength(20, ErrorMessage = "The Max length is 20")]
        public string StreetLine2 { get; set; }

        [Required]
        [Display(Name = "City:")]
        [MaxLength(25, ErrorMessage = "The Max length is 25")]
        public string City { get; set; }

        [Display(Name = "State:")]
        [MaxLength(2, ErrorMessage = "The Max length is 2")]
        public string State { get; set; }

        [Display(Name = "Zip Code:")]
        [MaxLength(5, ErrorMessage = "The Max length is 5")]
        public string Zipcode { get; set; }

        /// <summary>
        /// No MaxLength here, so these attributes put no limit on the phone number's length.
        /// </summary>
        [Required]
        [Display(Name = "Phone Number:")]
        [DataType(DataType.PhoneNumber)]
        public string PhoneNumber { get; set; }

        [Display(Name = "Email Address:")]
        [DataType(DataType.EmailAddress)]
        public string Email { get; set; }
    }
}
