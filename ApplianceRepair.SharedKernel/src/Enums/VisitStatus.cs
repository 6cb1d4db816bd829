namespace ApplianceRepair.SharedKernel.Enums
{
    /// <summary>
    /// No code names a visit status yet, so it has no members.
    /// </summary>
    public enum VisitStatus
    {
    }
}
