/*
 * Phone and email value stored exactly as passed, so formatting such as dashes is kept.
 */
namespace ApplianceRepair.SharedKernel.ValueObjects
{
    public class ContactDetails
    {
        public string PhoneNumber { get; private set; }
        public string Email { get; private set; }

        public ContactDetails(string phoneNumber, string email)
        {
            PhoneNumber = phoneNumber;
            Email = email;
        }
    }
}
