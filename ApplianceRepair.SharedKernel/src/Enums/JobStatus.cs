namespace ApplianceRepair.SharedKernel.Enums
{
    /// <summary>
    /// Stored as text with the default SQL "0", which EF uses for the value 0, so no member is 0.
    /// </summary>
    public enum JobStatus
    {
        New = 1,
        Open,
        InProgress,
        // Every status declared before Cancelled counts as open.
        Cancelled,
        Closed
    }
}
