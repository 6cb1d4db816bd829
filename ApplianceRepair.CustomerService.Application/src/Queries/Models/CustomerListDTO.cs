/*
 * Holds customer rows and starts with an empty list, so a new instance has no null list.
 */
using System.Collections.Generic;

namespace ApplianceRepair.CustomerService.Application.Queries.Models
{
    public class CustomerListDTO
    {
        public List<CustomerListModel> Customers { get; set; } = new List<CustomerListModel>();
    }
}
