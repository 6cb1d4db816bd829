/*
 * Payment means; tests show a check number is accepted only with Check.
 */
namespace ApplianceRepair.SharedKernel.Enums
{
    public enum PaymentMethod
    {
        Cash,
        Check
    }
}
