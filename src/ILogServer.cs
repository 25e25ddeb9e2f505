/*
 * Declares a log server component that takes messages, keeps batch log directories and per-batch
 * logging, and attaches or detaches listeners by name.
 */
namespace Qualevex.RENNETEC
{
    public interface ILogServer : IComponent
    {
        int add_log_msg(string str);
        int clear_batch_dir();
        int add_batch_dir(string dir);
        int start_batch_log(string bid);
        int end_batch_log();
        /// <summary>
        /// The listener name returned here is the kind of value that detach_log_listener takes.
        /// </summary>
        int attach_new_log_listener(out string attach_new_log_listener__ifname);
        int detach_log_listener(string ifname);
    }
}
