using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace ApplianceRepair.SharedKernel
{
    /// <summary>
    /// Two value objects are equal when they are of the same type and all their public properties
    /// are equal.
    /// </summary>
    public abstract class ValueObject<T> : IEquatable<T> where T : ValueObject<T>
    {
        public bool Equals(T other)
        {
            return other != null && GetType() == other.GetType() && Values().SequenceEqual(other.Values());
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as T);
        }

        public override int GetHashCode()
        {
            return Values().Aggregate(17, (hash, value) => hash * 31 + (value?.GetHashCode() ?? 0));
        }

        private IEnumerable<object> Values()
        {
            return GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public).Select(p => p.GetValue(this));
        }
    }
}
