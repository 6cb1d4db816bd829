/*
 * The outcome of a command: success and failure flags, a failure message, and a result object.
 */
namespace ApplianceRepair.CustomerService.Application.Interfaces
{
   public interface ICommandResult
    {
        bool IsSuccess { get; }

        bool IsFailure { get; }

        string FailureMessage { get; set; }

        object Result { get; set; }

    }
}
