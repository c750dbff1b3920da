/*
 * Declares an empty internal class that has no members.
 */
namespace JALTANIX.BKEY.Util
{
    class Miscellenous
    {
    }
}
