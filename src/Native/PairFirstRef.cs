/*
 * AssignFrom accepts target and source pointers and changes neither of them.
 */
namespace Native
{
    internal struct PairFirstRef
    {
        public static unsafe void AssignFrom(PairFirstRef* target, PairFirstRef* source)
        {
        }
    }
}
