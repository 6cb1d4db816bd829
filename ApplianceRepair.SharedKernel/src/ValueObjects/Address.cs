/*
 * Postal address value set only through its constructor. Each part is stored as given, so a null
 * or empty second street line stays null or empty. Callers build a new Address rather than change
 * one.
 */
namespace ApplianceRepair.SharedKernel.ValueObjects
{
    public class Address
    {
        public string StreetLine1 { get; private set; }
        public string StreetLine2 { get; private set; }
        public string City { get; private set; }
        public string State { get; private set; }
        public string ZipCode { get; private set; }

        public Address(string streetLine1, string streetLine2, string city, string state, string zipCode)
        {
            StreetLine1 = streetLine1;
            StreetLine2 = streetLine2;
            City = city;
            State = state;
            ZipCode = zipCode;
        }
    }
}
