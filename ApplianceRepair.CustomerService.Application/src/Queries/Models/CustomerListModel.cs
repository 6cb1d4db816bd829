using System;

namespace ApplianceRepair.CustomerService.Application.Queries.Models
{
    /// <summary>
    /// What a caller needs to tell customers apart and pick one by Id.
    /// </summary>
    public class CustomerListModel
    {
        public Guid Id { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string StreetLine1 { get; set; }
        public string City { get; set; }
        public string PhoneNumber { get; set; }
        public string Email { get; set; }
    }
}
