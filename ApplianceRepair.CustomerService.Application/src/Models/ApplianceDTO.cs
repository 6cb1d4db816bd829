/*
 * Appliance data as a job command carries it. Unlike the Appliance value object, it also holds an
 * Age, as a string.
 */
using ApplianceRepair.SharedKernel.Enums;

namespace ApplianceRepair.CustomerService.Application.Models
{
    public class ApplianceDTO
    {
        public ApplianceType ApplianceType { get; set; }
        public string Age { get; set; }
        public string Manufacturer { get; set; }
        public string Model { get; set; }
        public string Serial { get; set; }
    }
}
