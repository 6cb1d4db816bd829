/*
 * Holds the FluentValidation rules for a create-customer request: name, street, city and phone
 * must be non-empty, address parts have length caps, phone must match a US-style pattern, and
 * email is format-checked only when present. All rules are registered in the constructor, so each
 * new instance carries the full set.
 */
using ApplianceRepair.CustomerService.Application.Interfaces;
using FluentValidation;
using FluentValidation.Validators;
using MediatR;

namespace ApplianceRepair.CustomerService.Application.Commands.Customers.CreateCustomer
{
    public class CreateCustomerCommandValidator : AbstractValidator<CreateCustomerCommand>
    {
        public CreateCustomerCommandValidator()
        {
            // Both checks run on every value, so an empty name fails only NotEmpty, since an empty
            // string passes MaximumLength, while a 26-letter name fails only the length check.
            RuleFor(x => x.FirstName)
                .MaximumLength(25).WithMessage("First Name must be less than 25 letters.")
                .NotEmpty().WithMessage("First Name is Required");
            RuleFor(x => x.LastName)
                .MaximumLength(25).WithMessage("Last Name must be less than 25 letters.")
                .NotEmpty().WithMessage("Last Name is Required");
            RuleFor(x => x.StreetLine1)
                .MaximumLength(40).WithMessage("Must be fewer than 40 letters.")
                .NotEmpty().WithMessage("The Address is Required.");
            // Line 2 is optional, as the command marks it; only its length is checked.
            RuleFor(x => x.StreetLine2)
                .MaximumLength(20).WithMessage("must be fewer than 20 letters.");
            // NotEmpty here has no custom message, so FluentValidation's default text is reported.
            RuleFor(x => x.City)
                .NotEmpty()
                .MaximumLength(30).WithMessage("must be fewer than 30 letters.");
            // State has no NotEmpty rule, so null or empty passes; "MA" passes and "Mass" fails.
            RuleFor(x => x.State)
                .MaximumLength(2).WithMessage("Please use your state abbreviation, i.e MA");
            // A nine-digit "12345-6789" is 10 characters and fails this check.
            RuleFor(x => x.Zipcode)  
                .MaximumLength(5).WithMessage("Only first 5 digits required.");
            // The pattern allows up to 14 characters, as in "(555) 123-4567".
            RuleFor(x => x.PhoneNumber)
                .NotEmpty().WithMessage("The Phone Number is Required.")
                .Matches("^\\(?([0-9]{3})\\)?[-. ]?([0-9]{3})[-. ]?([0-9]{4})$").WithMessage("The Phone Number is not Valid.")
                .MaximumLength(14).WithMessage("The Phone Number is to long.");
            // No NotEmpty rule, so a null or empty email is accepted and only a non-empty one is
            // format-checked.
            RuleFor(x => x.Email)
                .EmailAddress().WithMessage("Email Address is not Valid.")
                .When(x => !string.IsNullOrEmpty(x.Email));    
        }
    }
}
