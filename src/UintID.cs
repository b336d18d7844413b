/*
 * Immutable wrapper around a uint that is compared by value. Its hash is the value cast to int, so
 * with default unchecked arithmetic any value above int.MaxValue hashes as a negative number.
 */
using System;

namespace ElleLia.Core.Architecture.Data
{
    public readonly struct UintID : IEquatable<UintID>
    {
        private readonly uint _value;

        public UintID(uint p_value)
        {
            _value = p_value;
        }

        public bool Equals(UintID p_other) => _value == p_other._value;

        public override bool Equals(object p_other) => p_other is UintID other && Equals(other);

        public override int GetHashCode() => (int)_value;
    }
}
