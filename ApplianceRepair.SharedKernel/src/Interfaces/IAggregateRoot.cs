namespace ApplianceRepair.SharedKernel.Interfaces
{
    /// <summary>
    /// Marks an entity that is loaded and saved as a whole, through its own repository.
    /// </summary>
    public interface IAggregateRoot
    {
    }
}
