/*
 * Payment is a value object describing money taken for an order: a deposit, an amount due and an
 * amount paid, plus the payment method and any check or authorization number. Its constructor
 * enforces two rules before it stores anything.
 */
using System;
using ApplianceRepair.SharedKernel;
using ApplianceRepair.SharedKernel.Enums;

namespace ApplianceRepair.CustomerService.Core.Model.Jobs
{
    public class Payment : ValueObject<Payment>
    {
        public decimal Deposit { get; private set; }
        public decimal ARDue { get; private set; }
        public decimal ARPaid { get; private set; }
        public string CheckNumber { get; private set; } = "";
        public string AuthorizationNumber { get; private set; } = "";
        public PaymentMethod PaymentMethod { get; private set; } = PaymentMethod.Cash;

        public Payment(decimal deposit, decimal ardue, decimal arpaid, string checkNumber, string authorizationNumber, PaymentMethod paymentMethod)
        {
            // Only the case where all three amounts are exactly zero is rejected. For example, (0,
            // 0, 25) is accepted, and negative amounts are not checked.
            if (deposit == 0.0M && ardue == 0.0M && arpaid == 0.0M)
            {
                throw new ArgumentException("A payment Must be collected");
            }
            // A non-empty check number requires the Check method, but a Check payment with no
            // number is still accepted.
            if (!string.IsNullOrEmpty(checkNumber) && !paymentMethod.Equals(PaymentMethod.Check))
            {
                throw new ArgumentException("A check Number has been entered but the payment method is incorrect.");
            }

            Deposit = deposit;
            ARDue = ardue;
            ARPaid = arpaid;
            CheckNumber = checkNumber;
            AuthorizationNumber = authorizationNumber;
            PaymentMethod = paymentMethod;
        }
    }
}
