/*
 * FluentValidation rules for one ApplianceDTO. CreateJobCommandValidator applies them to every
 * entry in a job's Appliances list, so one failing appliance fails the whole command.
 */
using ApplianceRepair.CustomerService.Application.Models;
using FluentValidation;

namespace ApplianceRepair.CustomerService.Application.Commands.Jobs.CreateJob
{
    public class AppliancesValidator : AbstractValidator<ApplianceDTO>
    {
        public AppliancesValidator()
        {
            // Matches takes one or two digits, so "7", "07" and "99" pass; MaximumLength(2) adds
            // nothing beyond that.
            RuleFor(x => x.Age)
                .MaximumLength(2).WithMessage("must be fewer than 2 characters")
                .Matches("^[0-9]{1,2}$").WithMessage("Must be a Number");

            // None of these three rules requires a value; they only cap lengths, so an empty
            // Manufacturer, Model or Serial passes.
            RuleFor(x => x.Manufacturer)
                .MaximumLength(30).WithMessage("must be fewer than 30 characters");

            RuleFor(x => x.Model)
                .MaximumLength(40).WithMessage("must be fewer than 40 characters");

            RuleFor(x => x.Serial)
                .MaximumLength(40).WithMessage("must be fewer than 40 characters");

        }
    }
}
