using ApplianceRepair.SharedKernel.Enums;

namespace ApplianceRepair.SharedKernel.ValueObjects
{
    /// <summary>
    /// Appliance value set once through its constructor: type, manufacturer, model and serial. It
    /// has no member for age, so an ApplianceDTO's Age has nowhere to go here.
    /// </summary>
    public class Appliance
    {
        public ApplianceType ApplianceType { get; private set; }
        public string Manufacturer { get; private set; }
        public string Model { get; private set; }
        public string Serial { get; private set; }

        public Appliance(ApplianceType applianceType, string manufacturer, string model, string serial)
        {
            ApplianceType = applianceType;
            Manufacturer = manufacturer;
            Model = model;
            Serial = serial;
        }
    }
}
