using ApplianceRepair.CustomerService.Application.Interfaces;

namespace ApplianceRepair.CustomerService.Application.Commands.Models
{
    /// <summary>
    /// A command's outcome: it failed when a FailureMessage is set.
    /// </summary>
    public class CommandResult : ICommandResult
    {
        public CommandResult(object result)
        {
            Result = result;
        }

        public bool IsSuccess => !IsFailure;

        public bool IsFailure => !string.IsNullOrEmpty(FailureMessage);

        public string FailureMessage { get; set; }

        public object Result { get; set; }
    }
}
