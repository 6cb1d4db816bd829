/*
 * Opens a job, and when the command carries no customer Id it first resolves the customer by last
 * name and phone number. With no matches it creates and stores a new customer, with one match it
 * reuses that customer unless it already has open jobs, and with several matches it returns the
 * candidates instead of a job. In the refused cases it returns a CommandResult with a
 * FailureMessage and adds no job. Otherwise it writes the customer Id onto the request, maps the
 * request into a Job, saves it and returns the new job's Id.
 */
using ApplianceRepair.CustomerService.Application.Commands.Models;
using ApplianceRepair.CustomerService.Application.Helpers.Mapping;
using ApplianceRepair.CustomerService.Application.Interfaces;
using ApplianceRepair.CustomerService.Application.Queries.Models;
using ApplianceRepair.CustomerService.Core.Interfaces;
using ApplianceRepair.CustomerService.Core.Model.Customers;
using ApplianceRepair.CustomerService.Core.Model.Jobs;
using ApplianceRepair.SharedKernel.ValueObjects;
using MediatR;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ApplianceRepair.CustomerService.Application.Commands.Jobs.CreateJob
{
    public class CreateJobCommandHandler : RequestHandler<CreateJobCommand, ICommandResult>
    {
        private readonly IJobRepository _jobRepository;
        private readonly ICustomerRepository _customerRepository;
        private readonly ILogger _logger;

        public CreateJobCommandHandler(IJobRepository jobRepository, ICustomerRepository customerRepository, ILogger<CreateJobCommandHandler> logger)
        {
            _jobRepository = jobRepository;
            _customerRepository = customerRepository;
            _logger = logger;
        }

        protected override ICommandResult Handle(CreateJobCommand request)
        {
            _logger.LogTrace("Starting Create Job Handler!");

            CommandResult commandResult = null;
            Customer customerForJob = null;
            Address address = null;
            ContactDetails contactDetails = null;

            // If Customer Id is not provided, then create a customer or find an existing one with LastName and PhoneNumber.
            if (request.CustomerId == Guid.Empty)
            {
                // Search for Existing
                _logger.LogTrace("CreateJobCmdHndlr - Id missing !");
                List<Customer> customersForJob = _customerRepository.GetExistingCustomer(request.LastName, request.PhoneNumber);

                //  If the Customer does not exist, create new 
                int? count = customersForJob?.Count();
                // count is null when the repository returns null; then none of the three
                // comparisons holds, no customer is resolved, and the job is created with
                // CustomerId still Guid.Empty.
                if (count > 1)
                {
                    _logger.LogTrace("CreateJobCmdHndlr - More than one customer found!");
                    // Example: two customers with the same last name and phone come back as a
                    // CustomerListDTO, and the message asks the caller to pick one. A resend that
                    // carries that customer's Id skips this whole lookup.
                    var customerListDTO = new CustomerListDTO();
                    foreach (Customer customer in customersForJob)
                    {
                        customerListDTO.Customers.Add(Mapper.Map<CustomerListModel>(customer));
                    }
                    commandResult = new CommandResult(customerListDTO);
                    commandResult.FailureMessage = "There was more than one customer with the provided Last Name or Phone Number. \n" +
                        "Please select the correct Customer";
                    return commandResult;
                }
                else if (count == 1)
                {
                    _logger.LogTrace("CreateJobCmdHndlr - Customer Already Exists in the system!");
                    customerForJob = customersForJob[0];

                    //Verify if the Customer has any Open Jobs
                    var jobs = _jobRepository.GetOpenJobsForCustomer(customerForJob.Id);
                    // Only a reused customer is checked for open jobs; a command that arrives with
                    // a CustomerId never reaches this check. A refusal returns CommandResult(0)
                    // with a failure message.
                    if (jobs.Count > 0)
                    {
                        commandResult = new CommandResult(0);
                        commandResult.FailureMessage = "This Customer already has Open Jobs!";
                        return commandResult;
                    }

                }
                else if (count <= 0)
                {
                    _logger.LogTrace("CreateJobCmdHndlr - The customer Does Not Exist, We must build him!");
                    // Address and ContactDetails are built only on this path; when one customer
                    // matches, the request's address and contact fields are not used to resolve
                    // the customer.
                    address = new Address(request.StreetLine1,
                                          request.StreetLine2,
                                          request.City,
                                          request.State,
                                          request.ZipCode);
                    contactDetails = new ContactDetails(request.PhoneNumber, request.Email);
                    customerForJob = Customer.Create(request.FirstName,
                                                     request.LastName,
                                                     address,
                                                     contactDetails);
                    _customerRepository.Add(customerForJob);
                }
            }

            if (customerForJob != null)
            {
                // Mapper.Map<Job> reads only the request, so the resolved customer's Id must be
                // written onto it first. When a CustomerId was supplied, this assignment is
                // skipped and that Id is used as given.
                request.CustomerId = customerForJob.Id;
            }

            //Create a Job
            var job = Mapper.Map<Job>(request);

            //Save that Job to the database
            var jobId = _jobRepository.Add(job).Id;

            // On success the result carries the saved job's Id, taken from the object that the
            // repository's Add returns.
            commandResult = new CommandResult(jobId);

            _logger.LogTrace("CreateJobCmdHndlr - Create Job Handler Exiting!");
            return commandResult;
        }
    }
}
