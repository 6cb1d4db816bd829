using System;
using ApplianceRepair.SharedKernel.Model.Identity;

namespace ApplianceRepair.SharedKernel
{
    /// <summary>
    /// Argument checks that throw when a domain rule is broken.
    /// </summary>
    public static class Guard
    {
        public static void ForNullOrEmpty(string value, string parameterName)
        {
            if (string.IsNullOrEmpty(value))
            {
                throw new ArgumentException($"{parameterName} is required.", parameterName);
            }
        }

        public static void ForNullOrEmpty(object value, string parameterName)
        {
            ForArgumentNotNull(value, parameterName);
        }

        public static void ForArgumentNotNull(object value, string parameterName)
        {
            if (value == null)
            {
                throw new ArgumentNullException(parameterName);
            }
        }

        /// <summary>
        /// Guid.Empty is the lowest Guid, so only a missing or empty job id is refused.
        /// </summary>
        public static void ForLessEqualZero(JobId value, string parameterName)
        {
            ForArgumentNotNull(value, parameterName);
            if (value.Id.CompareTo(Guid.Empty) <= 0)
            {
                throw new ArgumentOutOfRangeException(parameterName, $"{parameterName} must be set.");
            }
        }
    }
}
