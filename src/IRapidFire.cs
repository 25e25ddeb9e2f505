/*
 * Declares the top-level supervisor, extending ISupervisor with run folder and data paths,
 * instrument identity, sipping and wash settings, and pump control. It also covers batch sequence
 * setup and batch run control. Pump calls carry values for pumps 1 to 3 as p1 to p3, with p4 added
 * for on/off and status, and composition is split per pump into B, C and D channels as in IPump.
 * Batch runs are described by add_sequence, add_sequence_method, add_sequence_rfconfig and
 * set_sequence_cycle_duration, each keyed by plate and sequence number. Runs are then driven by
 * the start, pause, restart, stop and reset calls.
 */
namespace Qualevex.RENNETEC
{
    public interface IRapidFire : ISupervisor
    {
        int is_configure_benchbot_enabled(out int is_configure_benchbot_enabled__enabled);

        /// <summary>
        ///     Declare the name of the run folder (/User/RapidFire/Run_36488)
        /// </summary>
        /// <param name="name">Run folder name</param>
        /// <returns>1 if success, 0 if failure</returns>
        int set_data_dir_name(string name);

        /// <summary>
        ///     Get the directory where the run folder is contained under (/User/RapidFire)
        /// </summary>
        /// <param name="get_shared_data_root_dir__dir">Directory name</param>
        /// <returns>1 if success, 0 if failure</returns>
        int get_shared_data_root_dir(out string get_shared_data_root_dir__dir);

        /// <summary>
        ///     Get the RapidFire model name
        /// </summary>
        /// <param name="get_rapidfire_model__model">RapidFire model name</param>
        /// <returns>1 if success, 0 if failure</returns>
        int get_rapidfire_model(out string get_rapidfire_model__model);

        /// <summary>
        ///     Get the serial number
        /// </summary>
        /// <param name="get_rapidfire_serial__serial">RapidFire serial number</param>
        /// <returns>1 if success, 0 if failure</returns>
        int get_rapidfire_serial(out string get_rapidfire_serial__serial);

        /// <summary>
        ///     Get the name of the Mass Spec currently being used
        /// </summary>
        /// <param name="get_mass_spec_name__name">Name of the Mass Spec instrument</param>
        /// <returns>1 if success, 0 if failure</returns>
        int get_mass_spec_name(out string get_mass_spec_name__name);

        /// <summary>
        ///      Get the run templates directory path
        /// </summary>
        /// <param name="get_run_template_dir__dir">run templates directory path</param>
        int get_run_template_dir(out string get_run_template_dir__dir);


        int get_num_plates_completed_for_run(out int get_num_plates_completed_for_run__plates);

        /// <summary>
        /// The current well comes back as a row and column pair, the same shape that
        /// start_batch_run takes as start_r and start_c.
        /// </summary>
        int get_current_well(out int get_current_well__row, out int get_current_well__col);

        int set_sip_height(double height);
        int get_sip_height(out double get_sip_height__height);

        /// <summary>
        /// Pre-wash and post-wash cycle counts are separate settings, each with its own getter.
        /// </summary>
        int set_pre_washcycles(int value);
        int get_pre_washcycles(out int get_pre_washcycles__pw);

        int set_post_washcycles(int value);
        int get_post_washcycles(out int get_post_washcycles__pw);

        int set_pumps_initialized(int value);
        /// <summary>
        /// wbs is set and read as an int here, and add_sequence_rfconfig also takes a wbs value for
        /// each sequence.
        /// </summary>
        int set_wbs(int wbs);
        int get_wbs(out int get_wbs__wbs);
        int set_synchronize_with_massspec(int usems);
        int get_synchronize_with_massspec(out int get_synchronize_with_massspec__usems);
        /// <summary>
        /// IPlateHandler's prepare_for_run and prepare_for_restart also take a use_twister int.
        /// </summary>
        int set_use_twister(int use_twister);
        int get_use_twister(out int get_use_twister__use_twister);
        int set_plates_between_flushes(int v);
        int get_plates_between_flushes(out int get_plates_between_flushes__v);
        int set_user_selected_plate_name(string strPlateName);
        /// <summary>
        /// Both flush valve positions are read-only here, and no matching setters are declared.
        /// </summary>
        int get_flush_valve_normal_position(out int get_flush_valve_normal_position__p);
        int get_flush_valve_flush_position(out int get_flush_valve_flush_position__p);
        /// <summary>
        /// cycleCountKind picks the counter to read or reset, while increment_cycle_counts takes no
        /// kind argument.
        /// </summary>
        int get_cycle_count(int cycleCountKind, out int get_cycle_count__cycleCount);
        int reset_cycle_count(int cycleCountKind);
        int increment_cycle_counts();
        /// <summary>
        /// Maps an int inhibit state to message text. ISipper.get_inhibit_state and
        /// IPlateHandler.set_inhibit_state also handle inhibit states as ints.
        /// </summary>
        int get_inhibit_message(int inhibit_state, out string get_inhibit_message__msg);
        /// <summary>
        /// Registers sequence seq_num for plate plateid with its sequence text and a column. A
        /// problem is reported in add_sequence__err as well as in the return value.
        /// </summary>
        int add_sequence(string plateid, int seq_num, string seq, int column, out int add_sequence__err);
        /// <summary>
        /// Attaches a method name to the sequence keyed by the same plateid and seq_num.
        /// </summary>
        int add_sequence_method(string plateid, int seq_num, string method_name);
        int set_standby_after_run(int standby);
        int get_standby_after_run(out int get_standby_after_run__standby);
        int add_batch_project_abi(string proj_name);
        /// <summary>
        /// Configures one sequence with sh, wbs and bi, then three flow rates fr1 to fr3, then B, C
        /// and D composition for pumps 1, 2 and 3 in the same order as set_pump_composition. Here
        /// the plate key is named plate_num, but it is still a string.
        /// </summary>
        int add_sequence_rfconfig(string plate_num, int seq_num, double sh, int wbs, int bi, double fr1, double fr2, double fr3, double p1B, double p1C, double p1D, double p2B, double p2C, double p2D, double p3B, double p3C, double p3D);
        /// <summary>
        /// Sets how long one cycle state lasts for one sequence, in parallel with
        /// ISampleInterface.set_cycle_state_duration, which takes a state and a duration.
        /// </summary>
        int set_sequence_cycle_duration(string plate_num, int seq_num, int state, int duration);
        int reset_batch_run(out int reset_batch_run__err);

        /// <summary>
        ///     Pause the currently executing batch run.
        /// </summary>
        /// <param name="pause_batch_run__err">Success = 1 else 0 on failure</param>
        /// <returns>Error code</returns>
        int pause_batch_run(out int pause_batch_run__err);

        /// <summary>
        /// Takes an abnormal int and an error message string along with the stop.
        /// </summary>
        int stop_batch_run(int abnormal, string err_msg);
        /// <summary>
        /// start_r and start_c give a starting row and column, and the result is also reported
        /// through start_batch_run__err.
        /// </summary>
        int start_batch_run(int mode, int start_r, int start_c, out int start_batch_run__err);
        int restart_batch_run();
        int get_batch_mode(out int get_batch_mode__mode);
        int get_batch_spec_loaded(out int get_batch_spec_loaded__ld);
        /// <summary>
        /// BATCHSTATUS below numbers the batch states READY 0, PAUSED 1, RUNNING 2 and MALF 3.
        /// </summary>
        int get_batch_exec_status(out int get_batch_exec_status__state);
        /// <summary>
        /// A prompt code read here stays available until clear_batch_prompt is called, as the error
        /// message does with clear_error_msg.
        /// </summary>
        int get_batch_prompt(out int get_batch_prompt__acode);
        int clear_batch_prompt();
        int get_error_msg(out string get_error_msg__error_msg);
        int clear_error_msg();
        int save_persistent_settings(out int save_persistent_settings__err);
        int get_number_of_sips(out int get_number_of_sips__num_sips);
        int set_mass_spec_address(string ipaddr, int port);
        /// <summary>
        /// Switches four pumps in one call, and get_pump_status reports four, while type,
        /// composition, pressure and flow calls cover three.
        /// </summary>
        int set_pump_on_off(int p1, int p2, int p3, int p4);
        int get_pump_status(out int get_pump_status__p1, out int get_pump_status__p2, out int get_pump_status__p3, out int get_pump_status__p4);
        int get_pump_type(out int get_pump_type__p1, out int get_pump_type__p2, out int get_pump_type__p3);
        /// <summary>
        /// Takes nine values: B, C, D for pump 1, then pump 2, then pump 3. get_pump_composition
        /// returns them in the same order.
        /// </summary>
        int set_pump_composition(double p1B, double p1C, double p1D, double p2B, double p2C, double p2D, double p3B, double p3C, double p3D);
        int get_pump_composition(out double get_pump_composition__p1B, out double get_pump_composition__p1C, out double get_pump_composition__p1D, out double get_pump_composition__p2B, out double get_pump_composition__p2C, out double get_pump_composition__p2D, out double get_pump_composition__p3B, out double get_pump_composition__p3C, out double get_pump_composition__p3D);
        /// <summary>
        /// Mix status comes back as an injection number and an injection count.
        /// </summary>
        int get_pump_mix_status(out int get_pump_mix_status__inj_no, out int get_pump_mix_status__inj_count);
        int get_pump_pressure(out double get_pump_pressure__p1, out double get_pump_pressure__p2, out double get_pump_pressure__p3);
        int set_pump_flow_rate(double p1, double p2, double p3);
        int get_pump_flow_rate(out double get_pump_flow_rate__p1, out double get_pump_flow_rate__p2, out double get_pump_flow_rate__p3);
        /// <summary>
        /// pid picks which pump to reset, whereas IPump.reset_pump takes no argument.
        /// </summary>
        int reset_pump(int pid);
        int pump_override(int onoff);
        int flush_sipper();
        int set_blank_inj(int num);
        int get_blank_inj(out int get_blank_inj__num);
        /// <summary>
        /// Asks for master control for the given IP address, with the outcome returned in
        /// master_request__granted.
        /// </summary>
        int master_request(string ipaddr, out int master_request__granted);
        int get_ms_integration_type(out int get_ms_integration_type__tp);
        int get_current_sequence(out int get_current_sequence__seq);
        int get_current_method(out string get_current_method__method);
    }

    namespace IRapidFire_ENUMS
    {
        /// <summary>
        /// The values are explicit, so READY is 0, PAUSED 1, RUNNING 2 and MALF 3.
        /// </summary>
        public enum BATCHSTATUS { READY = 0, PAUSED = 1, RUNNING = 2, MALF = 3 };
    }
}
