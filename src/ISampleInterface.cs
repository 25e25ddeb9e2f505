/*
 * Declares a sample interface component that starts and stops sipping for a plate well and runs a
 * cycle of numbered states with names and durations. It drives numbered valves with load, inject
 * and tolerance step counts and homing. It also records sample timing to files and reports vacuum
 * readings.
 */
namespace Qualevex.RENNETEC
{
    public interface ISampleInterface : IComponent
    {
        /// <summary>
        /// row and col locate the well for plate and sequence seq_num, and good_sip is passed as an
        /// int with each start.
        /// </summary>
        int start_sipping(string plate, int seq_num, int row, int col, int good_sip);

        int get_timing_file(int fileNo, out string get_timing_file__fpath);

        /// <summary>
        /// Returns one sample's timing at once: barcode, injection and sequence numbers, sip time
        /// as a double, and a sipsensor int.
        /// </summary>
        int get_sample_timing(out string get_sample_timing__barcode, out int get_sample_timing__injection, out int get_sample_timing__sequence, out double get_sample_timing__siptime, out int get_sample_timing__sipsensor);

        int stop_sipping();

        int cycle_state(out int cycle_state__state);

        int set_cycle_state_name(int state, string name);

        int get_cycle_state_name(int state, out string get_cycle_state_name__name);

        /// <summary>
        /// Durations are set and read per state index, and get_num_cycle_states reports the number
        /// of states.
        /// </summary>
        int set_cycle_state_duration(int state, int duration);

        int get_cycle_state_duration(int state, out int get_cycle_state_duration__duration);

        int get_num_cycle_states(out int get_num_cycle_states__num_states);

        int command_valve(int valve, int command);

        /// <summary>
        /// Commands three valves in one call, one value for each.
        /// </summary>
        int command_all_valves(int v1, int v2, int v3);

        int get_valve_pos(int valve, out int get_valve_pos__steps);

        int get_valves_status_code(out int get_valves_status_code__valve_status_code);

        int get_status_bitmask(out int get_status_bitmask__status_bitmask);

        int get_valve_steps_load(int valve, out int get_valve_steps_load__steps);

        /// <summary>
        /// Load, inject and tolerance step counts are each kept per valve number, and each has a
        /// get and set pair.
        /// </summary>
        int set_valve_steps_load(int valve, int steps);

        int get_valve_steps_inject(int valve, out int get_valve_steps_inject__steps);

        int set_valve_steps_inject(int valve, int steps);

        int get_valve_steps_tol(int valve, out int get_valve_steps_tol__steps);

        int set_valve_steps_tol(int valve, int steps);

        int get_error_code(out int get_error_code__ccode);

        int clear_error_code();

        int exercise_valve(int valve);

        int set_valve_to_home(int valveNum);

        /// <summary>
        /// Besides the valve number, homing takes a direction, an hspresent int and a resetpos int.
        /// </summary>
        int home_valve_using_index(int valve, int direction, int hspresent, int resetpos);

        int get_valve_homed(int valve, out int get_valve_homed__homed);

        int set_valve_homed(int valve, int homed);

        int init_valve(int valveNum);

        int new_timing_file(string filename, out int new_timing_file__success);

        int new_tof_map_file(string filename, out int new_tof_map_file__success);

        int record_timing_start(int reset);

        int record_timing_end();

        int zero_valve_pos(int valve);

        int task_thread_busy(out int task_thread_busy__i);

        int reset_sample_count();

        /// <summary>
        /// The vacuum reading and threshold are in kPa and the check delay is in seconds, as the
        /// out parameter names state.
        /// </summary>
        int get_vacuum(out double get_vacuum__kPa);

        int vacuum_sensor_present(out int vacuum_sensor_present__i);

        int vacuum_threshold(out double vacuum_threshold__kPa);

        int vacuum_check_delay(out double vacuum_check_delay__sec);
    }
}
