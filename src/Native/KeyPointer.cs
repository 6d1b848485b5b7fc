/*
 * A 32-byte sequential struct whose AssignFrom copies through Module1.CopyConstructKey and does
 * nothing when the target is null.
 */
using System.Runtime.InteropServices;

namespace Native
{
    [StructLayout(LayoutKind.Sequential, Size = 32)]
    internal struct KeyPointer
    {
        private long _value;

        public static unsafe void AssignFrom(KeyPointer* target, KeyPointer* source)
        {
            if (target != null)
            {
                Module1.CopyConstructKey(target, source);
            }
        }
    }
}
