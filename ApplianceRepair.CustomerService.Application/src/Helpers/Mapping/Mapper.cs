/*
 * Builds one AutoMapper configuration at type initialization and exposes it through two static Map
 * calls. A create-customer command becomes a new customer through Customer.Create. An update
 * command changes an existing customer in place and returns that same instance. A customer
 * flattens to a list row by pulling street, city, phone and email out of its address and contact
 * details. A create-job command builds its job through Job.Create, and the customer and technician
 * ids are ignored afterwards so the identity objects Job.Create set are not overwritten by the
 * command's raw Guid members of the same name.
 */
using ApplianceRepair.CustomerService.Application.Commands.Customers.CreateCustomer;
using ApplianceRepair.CustomerService.Application.Commands.Customers.UpdateCustomer;
using ApplianceRepair.CustomerService.Application.Commands.Jobs.CreateJob;
using ApplianceRepair.CustomerService.Application.Models;
using ApplianceRepair.CustomerService.Application.Queries.Models;
using ApplianceRepair.CustomerService.Core.Model.Customers;
using ApplianceRepair.CustomerService.Core.Model.Jobs;
using ApplianceRepair.SharedKernel.Model.Identity;
using ApplianceRepair.SharedKernel.ValueObjects;
using AutoMapper;

namespace ApplianceRepair.CustomerService.Application.Helpers.Mapping
{
    /// <summary>
    /// Static access to the AutoMapper maps the handlers use. Entities are built and changed
    /// through their own Create and Update methods.
    /// </summary>
    public static class Mapper
    {
        /// <summary>
        /// The field is built once, the first time the class is used, so an error in any map shows
        /// up as a type initialization exception on that first Map call.
        /// </summary>
        private static readonly IMapper _mapper = new MapperConfiguration(cfg =>
        {
            // ConvertUsing replaces the whole mapping, so no Customer member is filled by name.
            // The command's Zipcode goes into the Address zipCode argument.
            cfg.CreateMap<CreateCustomerCommand, Customer>()
                .ConvertUsing(src => Customer.Create(src.FirstName, src.LastName,
                    new Address(src.StreetLine1, src.StreetLine2, src.City, src.State, src.Zipcode),
                    new ContactDetails(src.PhoneNumber, src.Email)));

            // This map changes and returns dest, so it needs an existing customer passed as the
            // destination through the two-argument Map.
            cfg.CreateMap<UpdateCustomerCommand, Customer>()
                .ConvertUsing((src, dest) =>
                {
                    dest.UpdateName(src.FirstName, src.LastName);
                    dest.UpdateAddress(new Address(src.StreetLine1, src.StreetLine2, src.City, src.State, src.Zipcode));
                    dest.UpdateContactDetails(new ContactDetails(src.PhoneNumber, src.Email));
                    return dest;
                });

            // Only the four members held in the nested value objects are configured here. Members
            // such as LastName match Customer by name.
            cfg.CreateMap<Customer, CustomerListModel>()
                .ForMember(d => d.StreetLine1, o => o.MapFrom(s => s.Address.StreetLine1))
                .ForMember(d => d.City, o => o.MapFrom(s => s.Address.City))
                .ForMember(d => d.PhoneNumber, o => o.MapFrom(s => s.ContactDetails.PhoneNumber))
                .ForMember(d => d.Email, o => o.MapFrom(s => s.ContactDetails.Email));

            // No options are set, so AutoMapper's default conventions pair the DTO's members with
            // the appliance's constructor arguments.
            cfg.CreateMap<ApplianceDTO, Appliance>();

            // Job.Create sets the customer, technician, address, contact and tenant fields; Type,
            // Status and Appliances are then mapped by name.
            cfg.CreateMap<CreateJobCommand, Job>()
                .ConstructUsing(src => Job.Create(new CustomerId(src.CustomerId), new TechnicianId(src.TechnicianId), null,
                    new Address(src.StreetLine1, src.StreetLine2, src.City, src.State, src.ZipCode),
                    new ContactDetails(src.PhoneNumber, src.Email), src.IsForTenant,
                    src.TenantFirstName, src.TenantLastName, src.ReasonForService, src.Notes))
                .ForMember(d => d.CustomerId, o => o.Ignore())
                .ForMember(d => d.TechnicianId, o => o.Ignore());
        }).CreateMapper();

        /// <summary>
        /// The runtime type of source chooses the map. A pair with no configured map throws.
        /// </summary>
        public static TDestination Map<TDestination>(object source)
        {
            return _mapper.Map<TDestination>(source);
        }

        /// <summary>
        /// Returns whatever the map returns. For the update-customer map, that is the destination
        /// instance itself, changed in place.
        /// </summary>
        public static TDestination Map<TSource, TDestination>(TSource source, TDestination destination)
        {
            return _mapper.Map(source, destination);
        }
    }
}
