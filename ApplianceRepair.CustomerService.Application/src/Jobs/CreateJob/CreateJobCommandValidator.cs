using ApplianceRepair.CustomerService.Core.Interfaces;
using FluentValidation;

namespace ApplianceRepair.CustomerService.Application.Commands.Jobs.CreateJob
{
    public class CreateJobCommandValidator : AbstractValidator<CreateJobCommand>
    {
        private readonly ICustomerRepository _customerRepository;

        public CreateJobCommandValidator(ICustomerRepository customerRepository)
        {
            _customerRepository = customerRepository;

            RuleFor(x => x.FirstName)
                .NotEmpty().WithMessage("First Name is Required")
                .MaximumLength(25).WithMessage("First Name must be less than 25 letters.");
            // Unlike FirstName, this length rule has no custom message, so FluentValidation's
            // default text is reported.
            RuleFor(x => x.LastName)
                .NotEmpty().WithMessage("Last Name is Required")
                .MaximumLength(25);
            RuleFor(x => x.StreetLine1)
                .NotEmpty().WithMessage("The Address is Required.")
                .MaximumLength(40).WithMessage("must be fewer than 40 letters.");
            // Address Line 2 is optional, as the command marks only Address Line 1 as Required.
            RuleFor(x => x.StreetLine2)
                .MaximumLength(20).WithMessage("must be fewer than 20 letters.");
            RuleFor(x => x.City)
                .NotEmpty().WithMessage("The City is Required")
                .MaximumLength(30).WithMessage("must be fewer than 30 letters.");
            // State and ZipCode have only length caps, so an empty value passes and a 5-character
            // zip code is not checked for digits.
            RuleFor(x => x.State)
                .MaximumLength(2).WithMessage("Please use your state abbreviation, i.e MA");
            RuleFor(x => x.ZipCode)
                .MaximumLength(5).WithMessage("Only first 5 digits required.");
            // The pattern allows up to 14 characters, as in "(555) 123-4567".
            RuleFor(x => x.PhoneNumber)
                .NotEmpty().WithMessage("The Phone Number is Required.")
                .MaximumLength(14).WithMessage("The Phone Number is to long.")
                .Matches(@"^\(?([0-9]{3})\)?[-. ]?([0-9]{3})[-. ]?([0-9]{4})$")
                    .WithMessage("The Phone Number is not Valid.");
            // The When condition skips the email check for null or empty values, so an omitted
            // email is accepted.
            RuleFor(x => x.Email).EmailAddress().WithMessage("Email Address is not Valid.")
                .When(x => !string.IsNullOrEmpty(x.Email));
            // Example: a 101-character reason fails MaximumLength(100), while an empty one fails
            // NotEmpty with the required message.
            RuleFor(x => x.ReasonForService).NotEmpty().WithMessage("Reason for Service is Required.")
                .MaximumLength(100)
                .WithMessage("must be fewer than 100 characters");
            RuleFor(x => x.Notes)
                .MaximumLength(255)
                .WithMessage("must be fewer than 255 characters");
            // Throws rather than fails if Appliances is null; each item is passed to
            // AppliancesValidator.
            RuleFor(x => x.Appliances)
                .Must(a => a.Count >= 1);
            // Each appliance is checked against AppliancesValidator's rules, and any error is
            // reported under that list entry.
            RuleForEach(x => x.Appliances).SetValidator(new AppliancesValidator());
        }
    }
}
