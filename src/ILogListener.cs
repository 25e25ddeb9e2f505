/*
 * Declares one method that accepts a single log message string and returns an int.
 */
namespace Qualevex.RENNETEC
{
    public interface ILogListener
    {
        int add_log_message(string message);
    }
}
