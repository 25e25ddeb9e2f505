/*
 * Declares a valve component with reset, an int status, and integer position get and set. STATUS
 * gives OK as 0 and ERR as 1.
 */
namespace Qualevex.RENNETEC
{
    public interface IValve : IComponent
    {
        int reset_valve();

        int get_status(out int get_status__s);

        int set_position(int p);

        int get_position(out int get_position__p);
    }

    namespace IValve_ENUMS
    {
        public enum STATUS { OK = 0, ERR = 1 };
    }
}
