/*
 * Defines the input for creating a customer as a MediatR request answered with an ICommandResult.
 * Its data annotations carry required flags, form labels and maximum lengths for the fields, and
 * CreateCustomerCommandHandler maps its properties onto a Customer.
 */
using ApplianceRepair.CustomerService.Application.Helpers.Mapping;
using ApplianceRepair.CustomerService.Application.Interfaces;
using ApplianceRepair.CustomerService.Core.Interfaces;
using ApplianceRepair.CustomerService.Core.Model.Customers;
using FluentValidation;
using MediatR;
using System.ComponentModel.DataAnnotations;

namespace ApplianceRepair.CustomerService.Application.Commands.Customers.CreateCustomer
{
    public class CreateCustomerCommand : IRequest<ICommandResult>
    {
        /// <summary>
        /// Required works alongside MaxLength, so both an empty or missing name and one over 25
        /// characters fail the annotation checks.
        /// </summary>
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
        /// Optional here, and the validator checks only its length.
        /// </summary>
        [Display(Name = "Address Line 2:")]
        [MaxLength(20, ErrorMessage = "The Max length is 20")]
        public string StreetLine2 { get; set; }
        [Required]
        [Display(Name = "City:")]
        [MaxLength(25, ErrorMessage = "The Max length is 25")]
        public string City { get; set; }
        /// <summary>
        /// State and Zipcode have no Required attribute, so only their lengths are capped, at 2 and
        /// 5 characters.
        /// </summary>
        [Display(Name = "State:")]
        [MaxLength(2, ErrorMessage = "The Max length is 2")]
        public string State { get; set; }
        [Display(Name = "Zip Code:")]
        [MaxLength(5, ErrorMessage = "The Max length is 5")]
        public string Zipcode { get; set; }
        /// <summary>
        /// Required, but with no MaxLength attribute, so the annotations check only that a number
        /// is present.
        /// </summary>
        [Required]
        [Display(Name = "Phone Number:")]
        public string PhoneNumber { get; set; }
        [Display(Name = "Email Address:")]
        [DataType(DataType.EmailAddress)]
        public string Email { get; set; }
    }
}
