/*
 * Order states; Open is 0, so it is the default value.
 */
namespace ApplianceRepair.SharedKernel.Enums
{
    public enum OrderStatus
    {
        Open,
        Closed
    }
}
