/*
 * Declares Define, an internal class with no members or state.
 */
namespace IXNOREX
{
    class Define
    {
    }

}
