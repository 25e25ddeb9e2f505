/*
 * Defines the contract that the other component interfaces here extend: lifecycle commands, name
 * and state, configuration files kept under a path, logging and version. Each call returns an int,
 * and data comes back through out parameters named after the method.
 */
namespace Qualevex.RENNETEC
{
    public interface IComponent
    {
        int run();
        int stop();
        int reset();
        int kill();
        int get_name(out string get_name__name);
        int get_state(out int get_state__st);
        int save_config(string path, out int save_config__success);
        int delete_config(string path, out int delete_config__success);
        int load_config(string path, out int load_config__success);
        int log_msg(string str, int level);
        int get_component_version(out string get_component_version__version);
        int get_cfg_dir(out string get_cfg_dir__path);
    }

    namespace IComponent_ENUMS
    {
        /// <summary>
        /// With default numbering, INITIAL is 0, READY 1, RUNNING 2 and MALF 3.
        /// </summary>
        public enum COMPONENT_STATE { INITIAL, READY, RUNNING, MALF };
        /// <summary>
        /// With default numbering, LOG_NORMAL is 0, LOG_VERBOSE1 is 1 and LOG_VERBOSE2 is 2.
        /// </summary>
        public enum LOG_LEVEL { LOG_NORMAL, LOG_VERBOSE1, LOG_VERBOSE2 };
    }
}
