/*
 * Declares two empty internal classes with no members, state or behavior.
 */
namespace vc.cppcli.modopts.d
{
    class IsChar16_t
    {
    }

    class IsChar32_t
    {
    }
}
