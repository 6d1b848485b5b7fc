/*
 * Opaque 16-byte native value with static helpers that copy into or destroy one through Module1
 * routines; only the destination is checked for null before copying.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Native
{
    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    internal struct exception_ptr
    {
        private long data;

        public static unsafe void CopyFrom(exception_ptr* destination, exception_ptr* source)
        {
            if (destination != null)
            {
                Module1.__ExceptionPtrCopy((void*)destination, (void*)source);
            }
        }

        public static unsafe void Destroy(exception_ptr* value)
        {
            Module1.__ExceptionPtrDestroy((void*)value);
        }
    }
}
