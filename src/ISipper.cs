/*
 * Declares a sipper component that moves over plates and sips from wells with wash times. It
 * stores named positions by id, tracks plate types and configurations, and reports coordinates,
 * homing and inhibit state.
 */
namespace Qualevex.RENNETEC
{
    public interface ISipper : IComponent
    {
        int get_status(out int get_status__status);

        int system_configured(out int system_configured__val);

        int home();

        int set_active_plate(string plateName);

        int set_plate_type(string plateName, int type);

        int get_plate_type(string plateName, out int get_plate_type__type);

        int set_missed_sip_tol(int tol);

        int get_missed_sip_tol(out int get_missed_sip_tol__tol);

        /// <summary>
        /// Stores a position under a name and pos_id, and goto_position and goto_position_safe then
        /// move by that pos_id.
        /// </summary>
        int set_position(string name, int pos_id, out int set_position__success);

        int goto_position(int pos_id);

        int goto_position_safe(int pos_id);

        /// <summary>
        /// Takes one control id and returns another through emergency__out_control_id.
        /// </summary>
        int emergency(int in_control_id, out int emergency__out_control_id);

        int reset_error_state();

        int get_current_positions(out double get_current_positions__x, out double get_current_positions__y, out double get_current_positions__z);

        /// <summary>
        /// x and y are ints while height is a double. aq_wash_t and org_wash_t are the same pair of
        /// values that wash takes.
        /// </summary>
        int sip(string plate, int seq_num, int x, int y, double height, int aq_wash_t, int org_wash_t);

        int stop_all_motion();

        int wash(int aq_wash_t, int org_wash_t);

        /// <summary>
        /// Returns the plate configuration name with well counts in x and y, and get_num_plate_rows
        /// and get_num_plate_cols report the counts one at a time.
        /// </summary>
        int get_plate_info(out string get_plate_info__plate_config, out int get_plate_info__wells_x, out int get_plate_info__wells_y);

        int get_all_plate_configs(out string get_all_plate_configs__plate_configs);

        int reset_run_stats();

        int at_plate_swap_position(out int at_plate_swap_position__at_position);

        int twister_arm_clear_of_stage(int clear);

        int get_num_plate_rows(out int get_num_plate_rows__rows);

        int get_num_plate_cols(out int get_num_plate_cols__cols);

        int is_homed(out int is_homed__homed);

        int get_inhibit_state(out int get_inhibit_state__value);

        int sample_interface_states_changed();

        int log_sip_sensor(int onoff);
    }
}
