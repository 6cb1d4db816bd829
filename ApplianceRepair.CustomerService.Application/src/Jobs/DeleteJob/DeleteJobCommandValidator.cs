/*
 * Declares no rules, so every DeleteJobCommand passes this validator.
 */
using FluentValidation;

namespace ApplianceRepair.CustomerService.Application.Commands.Jobs.DeleteJob
{
    public class DeleteJobCommandValidator : AbstractValidator<DeleteJobCommand>
    {
        public DeleteJobCommandValidator()
        {
        }
    }
}
