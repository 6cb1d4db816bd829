/*
 * Checks UpdateCustomerCommand with FluentValidation: the names, first street line, city and phone
 * are required, every text field except email has a length cap, the phone must match a pattern,
 * and the email format is checked only when one is given.
 */
using FluentValidation;

namespace ApplianceRepair.CustomerService.Application.Commands.Customers.UpdateCustomer
{
    /// <summary>
    /// Field rules mirror CreateCustomerCommandValidator.
    /// </summary>
    public class UpdateCustomerCommandValidator : AbstractValidator<UpdateCustomerCommand>
    {
        public UpdateCustomerCommandValidator()
        {
            // Under the default cascade each chained check runs on its own, so a null name passes
            // MaximumLength but fails NotEmpty, while a 26-character name fails only
            // MaximumLength.
            RuleFor(x => x.FirstName)
                .MaximumLength(25).WithMessage("First Name must be less than 25 letters.")
                .NotEmpty().WithMessage("First Name is Required");
            RuleFor(x => x.LastName)
                .MaximumLength(25)
                .NotEmpty();
            RuleFor(x => x.StreetLine1)
                .MaximumLength(40).WithMessage("must be fewer than 40 letters.")
                .NotEmpty().WithMessage("The Address is Required.");
            // Line 2 is optional, as in the CreateCustomerCommand attributes.
            RuleFor(x => x.StreetLine2)
                .MaximumLength(20).WithMessage("must be fewer than 20 letters.");
            RuleFor(x => x.City)
                .NotEmpty()
                .MaximumLength(30).WithMessage("must be fewer than 30 letters.");
            // State and Zipcode are optional, so an empty string passes, and Zipcode's content is
            // not checked, so "ab" is accepted.
            RuleFor(x => x.State)
                .MaximumLength(2).WithMessage("Please use your state abbreviation, i.e MA");
            RuleFor(x => x.Zipcode)
                .MaximumLength(5).WithMessage("Only first 5 digits required.");
            // The pattern accepts 10 digits with optional separators, e.g. "(555) 123-4567" is 14
            // characters, which this cap lets through.
            RuleFor(x => x.PhoneNumber)
                .NotEmpty().WithMessage("The Phone Number is Required.")
                .Matches("^\\(?([0-9]{3})\\)?[-. ]?([0-9]{3})[-. ]?([0-9]{4})$").WithMessage("The Phone Number is not Valid.")
                .MaximumLength(14).WithMessage("The Phone Number is to long.");
            // The When condition skips the format check for null or empty input, so Email may be
            // left blank.
            RuleFor(x => x.Email)
                .EmailAddress().WithMessage("Email Address is not Valid.")
                .When(x => !string.IsNullOrEmpty(x.Email));
        }
    }
}
