/*
 * Exposes a controller command interface by turning each public call into a fixed-layout byte
 * frame, pushing it onto the inherited command queue and raising the start signal. Query commands
 * also stamp an action id, hold _action_mutex, and wait for the done signal. If the properties
 * block carries the same id, they read their results from offsets that the constructors reserve
 * after the base class's slots. Setting commands return as soon as the frame is queued. Each of
 * the 71 commands has a public method that takes a per-object mutex and delegates to a public
 * wrapped_ twin, and process_command maps parsed text commands onto those public methods and
 * formats the replies. Until the inherited _initialized flag is true, every wrapped call returns
 * INTERFACE_NOT_INITIALIZED without queuing anything.
 */
namespace Qualevex.RENNETEC
{
    using Utilities = Qualevex.Utilities;
    using BitRoutines = Qualevex.Utilities.BitRoutines;

    /// <summary>
    /// Adds command ids 15 to 85 on top of SupervisorIF. The inherited state it uses includes
    /// _cmdName2Int, _offset, _properties, _cmdQ, _qsize, the start and done signals,
    /// _action_mutex, _initialized, MaxWaitMillis and IFName. It assigns only _cmdName2Int entries,
    /// _offset and _qsize, and only in its constructors; everything else is read or called.
    /// </summary>
    public class RapidFireIF : SupervisorIF, IRapidFire
    { 
        /// <summary>
        /// Each value is the command id written into bytes 2-3 of every frame, and process_command
        /// switches on it. Renumbering a member changes what the controller receives, so the
        /// numbers must stay in step with the controller's own table.
        /// </summary>
        private enum ACTIONS : int
        {
            /// <summary>
            /// The block runs without gaps from 15 to 85, 71 ids in all. Each id has exactly one
            /// name key in each constructor and one case in process_command, and ids outside the
            /// block reach the default branch there.
            /// </summary>
            IS_CONFIGURE_BENCHBOT_ENABLED = 15,
            SET_DATA_DIR_NAME = 16,
            GET_SHARED_DATA_ROOT_DIR = 17,
            GET_RAPIDFIRE_MODEL = 18,
            GET_RAPIDFIRE_SERIAL = 19,
            GET_MASS_SPEC_NAME = 20,
            GET_RUN_TEMPLATE_DIR = 21,
            GET_NUM_PLATES_COMPLETED_FOR_RUN = 22,
            GET_CURRENT_WELL = 23,
            SET_SIP_HEIGHT = 24,
            GET_SIP_HEIGHT = 25,
            SET_PRE_WASHCYCLES = 26,
            GET_PRE_WASHCYCLES = 27,
            SET_POST_WASHCYCLES = 28,
            GET_POST_WASHCYCLES = 29,
            SET_PUMPS_INITIALIZED = 30,
            SET_WBS = 31,
            GET_WBS = 32,
            SET_SYNCHRONIZE_WITH_MASSSPEC = 33,
            GET_SYNCHRONIZE_WITH_MASSSPEC = 34,
            SET_USE_TWISTER = 35,
            GET_USE_TWISTER = 36,
            SET_PLATES_BETWEEN_FLUSHES = 37,
            GET_PLATES_BETWEEN_FLUSHES = 38,
            SET_USER_SELECTED_PLATE_NAME = 39,
            GET_FLUSH_VALVE_NORMAL_POSITION = 40,
            GET_FLUSH_VALVE_FLUSH_POSITION = 41,
            GET_CYCLE_COUNT = 42,
            RESET_CYCLE_COUNT = 43,
            INCREMENT_CYCLE_COUNTS = 44,
            GET_INHIBIT_MESSAGE = 45,
            /// <summary>
            /// ADD_SEQUENCE is the only command that sends two string fields and still waits for a
            /// reply. ADD_SEQUENCE_METHOD, next to it, sends the same two leading fields and
            /// returns without waiting.
            /// </summary>
            ADD_SEQUENCE = 46,
            ADD_SEQUENCE_METHOD = 47,
            SET_STANDBY_AFTER_RUN = 48,
            GET_STANDBY_AFTER_RUN = 49,
            ADD_BATCH_PROJECT_ABI = 50,
            /// <summary>
            /// ADD_SEQUENCE_RFCONFIG carries the most fields of any command: one string followed by
            /// sixteen numbers, eleven more than SET_SEQUENCE_CYCLE_DURATION after it.
            /// </summary>
            ADD_SEQUENCE_RFCONFIG = 51,
            SET_SEQUENCE_CYCLE_DURATION = 52,
            RESET_BATCH_RUN = 53,
            PAUSE_BATCH_RUN = 54,
            STOP_BATCH_RUN = 55,
            START_BATCH_RUN = 56,
            RESTART_BATCH_RUN = 57,
            GET_BATCH_MODE = 58,
            GET_BATCH_SPEC_LOADED = 59,
            GET_BATCH_EXEC_STATUS = 60,
            GET_BATCH_PROMPT = 61,
            CLEAR_BATCH_PROMPT = 62,
            GET_ERROR_MSG = 63,
            CLEAR_ERROR_MSG = 64,
            SAVE_PERSISTENT_SETTINGS = 65,
            GET_NUMBER_OF_SIPS = 66,
            SET_MASS_SPEC_ADDRESS = 67,
            SET_PUMP_ON_OFF = 68,
            GET_PUMP_STATUS = 69,
            GET_PUMP_TYPE = 70,
            SET_PUMP_COMPOSITION = 71,
            GET_PUMP_COMPOSITION = 72,
            GET_PUMP_MIX_STATUS = 73,
            GET_PUMP_PRESSURE = 74,
            SET_PUMP_FLOW_RATE = 75,
            GET_PUMP_FLOW_RATE = 76,
            RESET_PUMP = 77,
            PUMP_OVERRIDE = 78,
            FLUSH_SIPPER = 79,
            SET_BLANK_INJ = 80,
            GET_BLANK_INJ = 81,
            /// <summary>
            /// MASTER_REQUEST is the one query whose frame carries exactly one string, placed ahead
            /// of its action id.
            /// </summary>
            MASTER_REQUEST = 82,
            GET_MS_INTEGRATION_TYPE = 83,
            GET_CURRENT_SEQUENCE = 84,
            /// <summary>
            /// A new command id needs a name key in both constructors and its own case in
            /// process_command; without the case, the id goes to the default branch and never
            /// reaches the new method.
            /// </summary>
            GET_CURRENT_METHOD = 85
        }

        /// <summary>
        /// Each field below holds a byte offset into the shared properties block where the
        /// controller leaves one result value. The offsets are assigned in the constructors, never
        /// here.
        /// </summary>
        private int _is_configure_benchbot_enabled__enabledptr;
        /// <summary>
        /// This field and the next four point at MAXSTRLEN-wide text slots that follow one another.
        /// With M for MAXSTRLEN and B for the base class's end offset, they start at B+4, B+4+M,
        /// B+4+2M, B+4+3M and B+4+4M.
        /// </summary>
        private int _get_shared_data_root_dir__dirptr;
        private int _get_rapidfire_model__modelptr;
        private int _get_rapidfire_serial__serialptr;
        private int _get_mass_spec_name__nameptr;
        private int _get_run_template_dir__dirptr;
        private int _get_num_plates_completed_for_run__platesptr;
        /// <summary>
        /// Row and column come from one reply and sit 4 bytes apart, at B+8+5M and B+12+5M.
        /// </summary>
        private int _get_current_well__rowptr;
        private int _get_current_well__colptr;
        /// <summary>
        /// The one 8-byte slot before the pump results. It spans B+16+5M to B+24+5M, so every later
        /// offset depends on its width.
        /// </summary>
        private int _get_sip_height__heightptr;
        private int _get_pre_washcycles__pwptr;
        private int _get_post_washcycles__pwptr;
        private int _get_wbs__wbsptr;
        private int _get_synchronize_with_massspec__usemsptr;
        private int _get_use_twister__use_twisterptr;
        private int _get_plates_between_flushes__vptr;
        private int _get_flush_valve_normal_position__pptr;
        private int _get_flush_valve_flush_position__pptr;
        private int _get_cycle_count__cycleCountptr;
        /// <summary>
        /// The sixth text slot, starting at B+60+5M.
        /// </summary>
        private int _get_inhibit_message__msgptr;
        /// <summary>
        /// Holds the result code the controller gives for add_sequence. The reset, pause and start
        /// result codes follow after the standby value, and each is separate from the interface
        /// code the methods return.
        /// </summary>
        private int _add_sequence__errptr;
        private int _get_standby_after_run__standbyptr;
        private int _reset_batch_run__errptr;
        private int _pause_batch_run__errptr;
        private int _start_batch_run__errptr;
        private int _get_batch_mode__modeptr;
        private int _get_batch_spec_loaded__ldptr;
        private int _get_batch_exec_status__stateptr;
        private int _get_batch_prompt__acodeptr;
        /// <summary>
        /// The seventh text slot, starting at B+96+6M.
        /// </summary>
        private int _get_error_msg__error_msgptr;
        private int _save_persistent_settings__errptr;
        private int _get_number_of_sips__num_sipsptr;
        /// <summary>
        /// Status slots run from B+104+7M to B+120+7M as four adjacent ints, one per p1 to p4.
        /// </summary>
        private int _get_pump_status__p1ptr;
        private int _get_pump_status__p2ptr;
        private int _get_pump_status__p3ptr;
        private int _get_pump_status__p4ptr;
        private int _get_pump_type__p1ptr;
        private int _get_pump_type__p2ptr;
        private int _get_pump_type__p3ptr;
        /// <summary>
        /// Nine doubles from B+132+7M up to B+204+7M, filled and read pump by pump in B, C, D
        /// order.
        /// </summary>
        private int _get_pump_composition__p1Bptr;
        private int _get_pump_composition__p1Cptr;
        private int _get_pump_composition__p1Dptr;
        private int _get_pump_composition__p2Bptr;
        private int _get_pump_composition__p2Cptr;
        private int _get_pump_composition__p2Dptr;
        private int _get_pump_composition__p3Bptr;
        private int _get_pump_composition__p3Cptr;
        private int _get_pump_composition__p3Dptr;
        /// <summary>
        /// inj_no and inj_count come from one reply and are read one after the other under the same
        /// lock.
        /// </summary>
        private int _get_pump_mix_status__inj_noptr;
        private int _get_pump_mix_status__inj_countptr;
        /// <summary>
        /// Pressure slots are 8-byte doubles, unlike the 4-byte int slots used for pump status and
        /// type.
        /// </summary>
        private int _get_pump_pressure__p1ptr;
        private int _get_pump_pressure__p2ptr;
        private int _get_pump_pressure__p3ptr;
        private int _get_pump_flow_rate__p1ptr;
        private int _get_pump_flow_rate__p2ptr;
        private int _get_pump_flow_rate__p3ptr;
        private int _get_blank_inj__numptr;
        /// <summary>
        /// The granted value written for MASTER_REQUEST, at B+264+7M.
        /// </summary>
        private int _master_request__grantedptr;
        private int _get_ms_integration_type__tpptr;
        private int _get_current_sequence__seqptr;
        /// <summary>
        /// The last slot, a string at B+276+7M. Once it is reserved, _offset stands at B+276+8M.
        /// </summary>
        private int _get_current_method__methodptr;

        /// <summary>
        /// Registers the text names for the commands, then reserves this interface's result slots
        /// in the properties block after whatever the base class has already claimed in _offset.
        /// </summary>
        public RapidFireIF () : base()
        {
            // The string keys are the names accepted as text commands. Each must map to the same
            // ACTIONS value that process_command switches on, or that command text reaches the
            // wrong handler or the base class.
            _cmdName2Int["is_configure_benchbot_enabled"] = (int)ACTIONS.IS_CONFIGURE_BENCHBOT_ENABLED;
            // Each key spells the public method's name, so a text command and the C# method it
            // reaches share one name. This constructor registers 71 keys in all.
            _cmdName2Int["set_data_dir_name"] = (int)ACTIONS.SET_DATA_DIR_NAME;
            _cmdName2Int["get_shared_data_root_dir"] = (int)ACTIONS.GET_SHARED_DATA_ROOT_DIR;
            _cmdName2Int["get_rapidfire_model"] = (int)ACTIONS.GET_RAPIDFIRE_MODEL;
            _cmdName2Int["get_rapidfire_serial"] = (int)ACTIONS.GET_RAPIDFIRE_SERIAL;
            _cmdName2Int["get_mass_spec_name"] = (int)ACTIONS.GET_MASS_SPEC_NAME;
            _cmdName2Int["get_run_template_dir"] = (int)ACTIONS.GET_RUN_TEMPLATE_DIR;
            _cmdName2Int["get_num_plates_completed_for_run"] = (int)ACTIONS.GET_NUM_PLATES_COMPLETED_FOR_RUN;
            _cmdName2Int["get_current_well"] = (int)ACTIONS.GET_CURRENT_WELL;
            _cmdName2Int["set_sip_height"] = (int)ACTIONS.SET_SIP_HEIGHT;
            _cmdName2Int["get_sip_height"] = (int)ACTIONS.GET_SIP_HEIGHT;
            _cmdName2Int["set_pre_washcycles"] = (int)ACTIONS.SET_PRE_WASHCYCLES;
            _cmdName2Int["get_pre_washcycles"] = (int)ACTIONS.GET_PRE_WASHCYCLES;
            _cmdName2Int["set_post_washcycles"] = (int)ACTIONS.SET_POST_WASHCYCLES;
            _cmdName2Int["get_post_washcycles"] = (int)ACTIONS.GET_POST_WASHCYCLES;
            _cmdName2Int["set_pumps_initialized"] = (int)ACTIONS.SET_PUMPS_INITIALIZED;
            _cmdName2Int["set_wbs"] = (int)ACTIONS.SET_WBS;
            _cmdName2Int["get_wbs"] = (int)ACTIONS.GET_WBS;
            _cmdName2Int["set_synchronize_with_massspec"] = (int)ACTIONS.SET_SYNCHRONIZE_WITH_MASSSPEC;
            _cmdName2Int["get_synchronize_with_massspec"] = (int)ACTIONS.GET_SYNCHRONIZE_WITH_MASSSPEC;
            _cmdName2Int["set_use_twister"] = (int)ACTIONS.SET_USE_TWISTER;
            _cmdName2Int["get_use_twister"] = (int)ACTIONS.GET_USE_TWISTER;
            _cmdName2Int["set_plates_between_flushes"] = (int)ACTIONS.SET_PLATES_BETWEEN_FLUSHES;
            _cmdName2Int["get_plates_between_flushes"] = (int)ACTIONS.GET_PLATES_BETWEEN_FLUSHES;
            _cmdName2Int["set_user_selected_plate_name"] = (int)ACTIONS.SET_USER_SELECTED_PLATE_NAME;
            _cmdName2Int["get_flush_valve_normal_position"] = (int)ACTIONS.GET_FLUSH_VALVE_NORMAL_POSITION;
            _cmdName2Int["get_flush_valve_flush_position"] = (int)ACTIONS.GET_FLUSH_VALVE_FLUSH_POSITION;
            _cmdName2Int["get_cycle_count"] = (int)ACTIONS.GET_CYCLE_COUNT;
            _cmdName2Int["reset_cycle_count"] = (int)ACTIONS.RESET_CYCLE_COUNT;
            _cmdName2Int["increment_cycle_counts"] = (int)ACTIONS.INCREMENT_CYCLE_COUNTS;
            _cmdName2Int["get_inhibit_message"] = (int)ACTIONS.GET_INHIBIT_MESSAGE;
            _cmdName2Int["add_sequence"] = (int)ACTIONS.ADD_SEQUENCE;
            _cmdName2Int["add_sequence_method"] = (int)ACTIONS.ADD_SEQUENCE_METHOD;
            _cmdName2Int["set_standby_after_run"] = (int)ACTIONS.SET_STANDBY_AFTER_RUN;
            _cmdName2Int["get_standby_after_run"] = (int)ACTIONS.GET_STANDBY_AFTER_RUN;
            _cmdName2Int["add_batch_project_abi"] = (int)ACTIONS.ADD_BATCH_PROJECT_ABI;
            _cmdName2Int["add_sequence_rfconfig"] = (int)ACTIONS.ADD_SEQUENCE_RFCONFIG;
            _cmdName2Int["set_sequence_cycle_duration"] = (int)ACTIONS.SET_SEQUENCE_CYCLE_DURATION;
            _cmdName2Int["reset_batch_run"] = (int)ACTIONS.RESET_BATCH_RUN;
            _cmdName2Int["pause_batch_run"] = (int)ACTIONS.PAUSE_BATCH_RUN;
            _cmdName2Int["stop_batch_run"] = (int)ACTIONS.STOP_BATCH_RUN;
            _cmdName2Int["start_batch_run"] = (int)ACTIONS.START_BATCH_RUN;
            _cmdName2Int["restart_batch_run"] = (int)ACTIONS.RESTART_BATCH_RUN;
            _cmdName2Int["get_batch_mode"] = (int)ACTIONS.GET_BATCH_MODE;
            _cmdName2Int["get_batch_spec_loaded"] = (int)ACTIONS.GET_BATCH_SPEC_LOADED;
            _cmdName2Int["get_batch_exec_status"] = (int)ACTIONS.GET_BATCH_EXEC_STATUS;
            _cmdName2Int["get_batch_prompt"] = (int)ACTIONS.GET_BATCH_PROMPT;
            _cmdName2Int["clear_batch_prompt"] = (int)ACTIONS.CLEAR_BATCH_PROMPT;
            _cmdName2Int["get_error_msg"] = (int)ACTIONS.GET_ERROR_MSG;
            _cmdName2Int["clear_error_msg"] = (int)ACTIONS.CLEAR_ERROR_MSG;
            _cmdName2Int["save_persistent_settings"] = (int)ACTIONS.SAVE_PERSISTENT_SETTINGS;
            _cmdName2Int["get_number_of_sips"] = (int)ACTIONS.GET_NUMBER_OF_SIPS;
            _cmdName2Int["set_mass_spec_address"] = (int)ACTIONS.SET_MASS_SPEC_ADDRESS;
            _cmdName2Int["set_pump_on_off"] = (int)ACTIONS.SET_PUMP_ON_OFF;
            _cmdName2Int["get_pump_status"] = (int)ACTIONS.GET_PUMP_STATUS;
            _cmdName2Int["get_pump_type"] = (int)ACTIONS.GET_PUMP_TYPE;
            _cmdName2Int["set_pump_composition"] = (int)ACTIONS.SET_PUMP_COMPOSITION;
            _cmdName2Int["get_pump_composition"] = (int)ACTIONS.GET_PUMP_COMPOSITION;
            _cmdName2Int["get_pump_mix_status"] = (int)ACTIONS.GET_PUMP_MIX_STATUS;
            _cmdName2Int["get_pump_pressure"] = (int)ACTIONS.GET_PUMP_PRESSURE;
            _cmdName2Int["set_pump_flow_rate"] = (int)ACTIONS.SET_PUMP_FLOW_RATE;
            _cmdName2Int["get_pump_flow_rate"] = (int)ACTIONS.GET_PUMP_FLOW_RATE;
            _cmdName2Int["reset_pump"] = (int)ACTIONS.RESET_PUMP;
            _cmdName2Int["pump_override"] = (int)ACTIONS.PUMP_OVERRIDE;
            _cmdName2Int["flush_sipper"] = (int)ACTIONS.FLUSH_SIPPER;
            _cmdName2Int["set_blank_inj"] = (int)ACTIONS.SET_BLANK_INJ;
            _cmdName2Int["get_blank_inj"] = (int)ACTIONS.GET_BLANK_INJ;
            _cmdName2Int["master_request"] = (int)ACTIONS.MASTER_REQUEST;
            _cmdName2Int["get_ms_integration_type"] = (int)ACTIONS.GET_MS_INTEGRATION_TYPE;
            _cmdName2Int["get_current_sequence"] = (int)ACTIONS.GET_CURRENT_SEQUENCE;
            _cmdName2Int["get_current_method"] = (int)ACTIONS.GET_CURRENT_METHOD;

            // Slots are laid out back to back in declaration order: 4 bytes for an int, 8 for a
            // double and MAXSTRLEN for a string. The controller has to write at the same offsets,
            // so reordering or resizing any line shifts every slot after it. For example, with the
            // base ending at offset B, the enabled flag sits at B and the shared data root dir
            // string at B+4.
            _is_configure_benchbot_enabled__enabledptr = _offset; _offset += 4;
            _get_shared_data_root_dir__dirptr = _offset; _offset += Utilities.ComponentInterface.MAXSTRLEN;
            _get_rapidfire_model__modelptr = _offset; _offset += Utilities.ComponentInterface.MAXSTRLEN;
            _get_rapidfire_serial__serialptr = _offset; _offset += Utilities.ComponentInterface.MAXSTRLEN;
            _get_mass_spec_name__nameptr = _offset; _offset += Utilities.ComponentInterface.MAXSTRLEN;
            _get_run_template_dir__dirptr = _offset; _offset += Utilities.ComponentInterface.MAXSTRLEN;
            // After the enabled flag and five text slots, this int lands at B+4+5M. With M = 256
            // that would be B+1284.
            _get_num_plates_completed_for_run__platesptr = _offset; _offset += 4;
            _get_current_well__rowptr = _offset; _offset += 4;
            _get_current_well__colptr = _offset; _offset += 4;
            // The sip height is read back as a double, so it takes 8 bytes rather than the 4 used
            // by the int slots around it.
            _get_sip_height__heightptr = _offset; _offset += 8;
            // pre_washcycles starts at B+24+5M, just past the 8-byte sip height. Shrinking that
            // slot to 4 bytes would pull this slot and every later one back by 4.
            _get_pre_washcycles__pwptr = _offset; _offset += 4;
            _get_post_washcycles__pwptr = _offset; _offset += 4;
            _get_wbs__wbsptr = _offset; _offset += 4;
            _get_synchronize_with_massspec__usemsptr = _offset; _offset += 4;
            _get_use_twister__use_twisterptr = _offset; _offset += 4;
            _get_plates_between_flushes__vptr = _offset; _offset += 4;
            _get_flush_valve_normal_position__pptr = _offset; _offset += 4;
            _get_flush_valve_flush_position__pptr = _offset; _offset += 4;
            _get_cycle_count__cycleCountptr = _offset; _offset += 4;
            // The sixth string slot starts at B+60+5M, after thirteen 4-byte ints and one double
            // that follow the first five strings.
            _get_inhibit_message__msgptr = _offset; _offset += Utilities.ComponentInterface.MAXSTRLEN;
            // add_sequence's err sits at B+60+6M. The reset, pause and start result codes follow
            // at B+68, B+72 and B+76 plus 6M, with standby between.
            _add_sequence__errptr = _offset; _offset += 4;
            _get_standby_after_run__standbyptr = _offset; _offset += 4;
            _reset_batch_run__errptr = _offset; _offset += 4;
            _pause_batch_run__errptr = _offset; _offset += 4;
            _start_batch_run__errptr = _offset; _offset += 4;
            _get_batch_mode__modeptr = _offset; _offset += 4;
            _get_batch_spec_loaded__ldptr = _offset; _offset += 4;
            _get_batch_exec_status__stateptr = _offset; _offset += 4;
            _get_batch_prompt__acodeptr = _offset; _offset += 4;
            // The error message string starts at B+96+6M, after nine 4-byte ints that began at
            // B+60+6M.
            _get_error_msg__error_msgptr = _offset; _offset += Utilities.ComponentInterface.MAXSTRLEN;
            _save_persistent_settings__errptr = _offset; _offset += 4;
            _get_number_of_sips__num_sipsptr = _offset; _offset += 4;
            // Four status slots, one per pump p1 to p4, start at B+104+7M; only three type slots
            // follow them.
            _get_pump_status__p1ptr = _offset; _offset += 4;
            _get_pump_status__p2ptr = _offset; _offset += 4;
            _get_pump_status__p3ptr = _offset; _offset += 4;
            _get_pump_status__p4ptr = _offset; _offset += 4;
            _get_pump_type__p1ptr = _offset; _offset += 4;
            _get_pump_type__p2ptr = _offset; _offset += 4;
            // The last type slot is at B+128+7M, which puts the first composition double at
            // B+132+7M.
            _get_pump_type__p3ptr = _offset; _offset += 4;
            // Nine consecutive 8-byte slots, three per pump in B, C, D order, take 72 bytes. The
            // getters read them in this same order.
            _get_pump_composition__p1Bptr = _offset; _offset += 8;
            _get_pump_composition__p1Cptr = _offset; _offset += 8;
            _get_pump_composition__p1Dptr = _offset; _offset += 8;
            _get_pump_composition__p2Bptr = _offset; _offset += 8;
            _get_pump_composition__p2Cptr = _offset; _offset += 8;
            _get_pump_composition__p2Dptr = _offset; _offset += 8;
            _get_pump_composition__p3Bptr = _offset; _offset += 8;
            _get_pump_composition__p3Cptr = _offset; _offset += 8;
            _get_pump_composition__p3Dptr = _offset; _offset += 8;
            // The two mix values follow the nine composition doubles, at B+204+7M and B+208+7M.
            _get_pump_mix_status__inj_noptr = _offset; _offset += 4;
            _get_pump_mix_status__inj_countptr = _offset; _offset += 4;
            // Pressure and flow rate take six consecutive 8-byte slots, pressure from B+212+7M and
            // flow rate from B+236+7M.
            _get_pump_pressure__p1ptr = _offset; _offset += 8;
            _get_pump_pressure__p2ptr = _offset; _offset += 8;
            _get_pump_pressure__p3ptr = _offset; _offset += 8;
            _get_pump_flow_rate__p1ptr = _offset; _offset += 8;
            _get_pump_flow_rate__p2ptr = _offset; _offset += 8;
            _get_pump_flow_rate__p3ptr = _offset; _offset += 8;
            // Four 4-byte ints from B+260+7M, in this order: blank injection count, granted, tp
            // and seq.
            _get_blank_inj__numptr = _offset; _offset += 4;
            _master_request__grantedptr = _offset; _offset += 4;
            _get_ms_integration_type__tpptr = _offset; _offset += 4;
            _get_current_sequence__seqptr = _offset; _offset += 4;
            // With the eighth string slot at B+276+7M, this interface claims 276 + 8M bytes: 37
            // ints, 16 doubles and 8 strings. For M = 256 that is 2324 bytes past B.
            _get_current_method__methodptr = _offset; _offset += Utilities.ComponentInterface.MAXSTRLEN;

            // This capacity is handed to the base class for the command queue. Push returns false
            // once the queue is full, and every call then reports INTERFACE_COMMAND_QUEUE_FULL.
            _qsize = 1000000;
        }

        /// <summary>
        /// This is the same registration and slot layout as the parameterless constructor, repeated
        /// line for line. Any change to one block of offsets has to be copied to the other, or
        /// instances built by the two constructors read results from different addresses.
        /// </summary>
        public RapidFireIF (string name) : base (name)
        {
            // Registers the same keys as the parameterless constructor. The two constructors
            // differ only in which base constructor runs first, and B is whatever value that
            // constructor leaves in _offset.
            _cmdName2Int["is_configure_benchbot_enabled"] = (int)ACTIONS.IS_CONFIGURE_BENCHBOT_ENABLED;
            _cmdName2Int["set_data_dir_name"] = (int)ACTIONS.SET_DATA_DIR_NAME;
            _cmdName2Int["get_shared_data_root_dir"] = (int)ACTIONS.GET_SHARED_DATA_ROOT_DIR;
            _cmdName2Int["get_rapidfire_model"] = (int)ACTIONS.GET_RAPIDFIRE_MODEL;
            _cmdName2Int["get_rapidfire_serial"] = (int)ACTIONS.GET_RAPIDFIRE_SERIAL;
            _cmdName2Int["get_mass_spec_name"] = (int)ACTIONS.GET_MASS_SPEC_NAME;
            _cmdName2Int["get_run_template_dir"] = (int)ACTIONS.GET_RUN_TEMPLATE_DIR;
            _cmdName2Int["get_num_plates_completed_for_run"] = (int)ACTIONS.GET_NUM_PLATES_COMPLETED_FOR_RUN;
            _cmdName2Int["get_current_well"] = (int)ACTIONS.GET_CURRENT_WELL;
            _cmdName2Int["set_sip_height"] = (int)ACTIONS.SET_SIP_HEIGHT;
            _cmdName2Int["get_sip_height"] = (int)ACTIONS.GET_SIP_HEIGHT;
            _cmdName2Int["set_pre_washcycles"] = (int)ACTIONS.SET_PRE_WASHCYCLES;
            _cmdName2Int["get_pre_washcycles"] = (int)ACTIONS.GET_PRE_WASHCYCLES;
            _cmdName2Int["set_post_washcycles"] = (int)ACTIONS.SET_POST_WASHCYCLES;
            _cmdName2Int["get_post_washcycles"] = (int)ACTIONS.GET_POST_WASHCYCLES;
            _cmdName2Int["set_pumps_initialized"] = (int)ACTIONS.SET_PUMPS_INITIALIZED;
            _cmdName2Int["set_wbs"] = (int)ACTIONS.SET_WBS;
            _cmdName2Int["get_wbs"] = (int)ACTIONS.GET_WBS;
            _cmdName2Int["set_synchronize_with_massspec"] = (int)ACTIONS.SET_SYNCHRONIZE_WITH_MASSSPEC;
            _cmdName2Int["get_synchronize_with_massspec"] = (int)ACTIONS.GET_SYNCHRONIZE_WITH_MASSSPEC;
            _cmdName2Int["set_use_twister"] = (int)ACTIONS.SET_USE_TWISTER;
            _cmdName2Int["get_use_twister"] = (int)ACTIONS.GET_USE_TWISTER;
            _cmdName2Int["set_plates_between_flushes"] = (int)ACTIONS.SET_PLATES_BETWEEN_FLUSHES;
            _cmdName2Int["get_plates_between_flushes"] = (int)ACTIONS.GET_PLATES_BETWEEN_FLUSHES;
            _cmdName2Int["set_user_selected_plate_name"] = (int)ACTIONS.SET_USER_SELECTED_PLATE_NAME;
            _cmdName2Int["get_flush_valve_normal_position"] = (int)ACTIONS.GET_FLUSH_VALVE_NORMAL_POSITION;
            _cmdName2Int["get_flush_valve_flush_position"] = (int)ACTIONS.GET_FLUSH_VALVE_FLUSH_POSITION;
            _cmdName2Int["get_cycle_count"] = (int)ACTIONS.GET_CYCLE_COUNT;
            _cmdName2Int["reset_cycle_count"] = (int)ACTIONS.RESET_CYCLE_COUNT;
            _cmdName2Int["increment_cycle_counts"] = (int)ACTIONS.INCREMENT_CYCLE_COUNTS;
            _cmdName2Int["get_inhibit_message"] = (int)ACTIONS.GET_INHIBIT_MESSAGE;
            _cmdName2Int["add_sequence"] = (int)ACTIONS.ADD_SEQUENCE;
            _cmdName2Int["add_sequence_method"] = (int)ACTIONS.ADD_SEQUENCE_METHOD;
            _cmdName2Int["set_standby_after_run"] = (int)ACTIONS.SET_STANDBY_AFTER_RUN;
            _cmdName2Int["get_standby_after_run"] = (int)ACTIONS.GET_STANDBY_AFTER_RUN;
            _cmdName2Int["add_batch_project_abi"] = (int)ACTIONS.ADD_BATCH_PROJECT_ABI;
            _cmdName2Int["add_sequence_rfconfig"] = (int)ACTIONS.ADD_SEQUENCE_RFCONFIG;
            _cmdName2Int["set_sequence_cycle_duration"] = (int)ACTIONS.SET_SEQUENCE_CYCLE_DURATION;
            _cmdName2Int["reset_batch_run"] = (int)ACTIONS.RESET_BATCH_RUN;
            _cmdName2Int["pause_batch_run"] = (int)ACTIONS.PAUSE_BATCH_RUN;
            _cmdName2Int["stop_batch_run"] = (int)ACTIONS.STOP_BATCH_RUN;
            _cmdName2Int["start_batch_run"] = (int)ACTIONS.START_BATCH_RUN;
            _cmdName2Int["restart_batch_run"] = (int)ACTIONS.RESTART_BATCH_RUN;
            _cmdName2Int["get_batch_mode"] = (int)ACTIONS.GET_BATCH_MODE;
            _cmdName2Int["get_batch_spec_loaded"] = (int)ACTIONS.GET_BATCH_SPEC_LOADED;
            _cmdName2Int["get_batch_exec_status"] = (int)ACTIONS.GET_BATCH_EXEC_STATUS;
            _cmdName2Int["get_batch_prompt"] = (int)ACTIONS.GET_BATCH_PROMPT;
            _cmdName2Int["clear_batch_prompt"] = (int)ACTIONS.CLEAR_BATCH_PROMPT;
            _cmdName2Int["get_error_msg"] = (int)ACTIONS.GET_ERROR_MSG;
            _cmdName2Int["clear_error_msg"] = (int)ACTIONS.CLEAR_ERROR_MSG;
            _cmdName2Int["save_persistent_settings"] = (int)ACTIONS.SAVE_PERSISTENT_SETTINGS;
            _cmdName2Int["get_number_of_sips"] = (int)ACTIONS.GET_NUMBER_OF_SIPS;
            _cmdName2Int["set_mass_spec_address"] = (int)ACTIONS.SET_MASS_SPEC_ADDRESS;
            _cmdName2Int["set_pump_on_off"] = (int)ACTIONS.SET_PUMP_ON_OFF;
            _cmdName2Int["get_pump_status"] = (int)ACTIONS.GET_PUMP_STATUS;
            _cmdName2Int["get_pump_type"] = (int)ACTIONS.GET_PUMP_TYPE;
            _cmdName2Int["set_pump_composition"] = (int)ACTIONS.SET_PUMP_COMPOSITION;
            _cmdName2Int["get_pump_composition"] = (int)ACTIONS.GET_PUMP_COMPOSITION;
            _cmdName2Int["get_pump_mix_status"] = (int)ACTIONS.GET_PUMP_MIX_STATUS;
            _cmdName2Int["get_pump_pressure"] = (int)ACTIONS.GET_PUMP_PRESSURE;
            _cmdName2Int["set_pump_flow_rate"] = (int)ACTIONS.SET_PUMP_FLOW_RATE;
            _cmdName2Int["get_pump_flow_rate"] = (int)ACTIONS.GET_PUMP_FLOW_RATE;
            _cmdName2Int["reset_pump"] = (int)ACTIONS.RESET_PUMP;
            _cmdName2Int["pump_override"] = (int)ACTIONS.PUMP_OVERRIDE;
            _cmdName2Int["flush_sipper"] = (int)ACTIONS.FLUSH_SIPPER;
            _cmdName2Int["set_blank_inj"] = (int)ACTIONS.SET_BLANK_INJ;
            _cmdName2Int["get_blank_inj"] = (int)ACTIONS.GET_BLANK_INJ;
            _cmdName2Int["master_request"] = (int)ACTIONS.MASTER_REQUEST;
            _cmdName2Int["get_ms_integration_type"] = (int)ACTIONS.GET_MS_INTEGRATION_TYPE;
            _cmdName2Int["get_current_sequence"] = (int)ACTIONS.GET_CURRENT_SEQUENCE;
            _cmdName2Int["get_current_method"] = (int)ACTIONS.GET_CURRENT_METHOD;

            // The order must be identical to the parameterless constructor so both agree with the
            // controller's layout.
            _is_configure_benchbot_enabled__enabledptr = _offset; _offset += 4;
            _get_shared_data_root_dir__dirptr = _offset; _offset += Utilities.ComponentInterface.MAXSTRLEN;
            _get_rapidfire_model__modelptr = _offset; _offset += Utilities.ComponentInterface.MAXSTRLEN;
            _get_rapidfire_serial__serialptr = _offset; _offset += Utilities.ComponentInterface.MAXSTRLEN;
            _get_mass_spec_name__nameptr = _offset; _offset += Utilities.ComponentInterface.MAXSTRLEN;
            _get_run_template_dir__dirptr = _offset; _offset += Utilities.ComponentInterface.MAXSTRLEN;
            _get_num_plates_completed_for_run__platesptr = _offset; _offset += 4;
            _get_current_well__rowptr = _offset; _offset += 4;
            _get_current_well__colptr = _offset; _offset += 4;
            _get_sip_height__heightptr = _offset; _offset += 8;
            _get_pre_washcycles__pwptr = _offset; _offset += 4;
            _get_post_washcycles__pwptr = _offset; _offset += 4;
            _get_wbs__wbsptr = _offset; _offset += 4;
            _get_synchronize_with_massspec__usemsptr = _offset; _offset += 4;
            _get_use_twister__use_twisterptr = _offset; _offset += 4;
            _get_plates_between_flushes__vptr = _offset; _offset += 4;
            _get_flush_valve_normal_position__pptr = _offset; _offset += 4;
            _get_flush_valve_flush_position__pptr = _offset; _offset += 4;
            _get_cycle_count__cycleCountptr = _offset; _offset += 4;
            _get_inhibit_message__msgptr = _offset; _offset += Utilities.ComponentInterface.MAXSTRLEN;
            _add_sequence__errptr = _offset; _offset += 4;
            _get_standby_after_run__standbyptr = _offset; _offset += 4;
            _reset_batch_run__errptr = _offset; _offset += 4;
            _pause_batch_run__errptr = _offset; _offset += 4;
            _start_batch_run__errptr = _offset; _offset += 4;
            _get_batch_mode__modeptr = _offset; _offset += 4;
            _get_batch_spec_loaded__ldptr = _offset; _offset += 4;
            _get_batch_exec_status__stateptr = _offset; _offset += 4;
            _get_batch_prompt__acodeptr = _offset; _offset += 4;
            _get_error_msg__error_msgptr = _offset; _offset += Utilities.ComponentInterface.MAXSTRLEN;
            _save_persistent_settings__errptr = _offset; _offset += 4;
            _get_number_of_sips__num_sipsptr = _offset; _offset += 4;
            _get_pump_status__p1ptr = _offset; _offset += 4;
            _get_pump_status__p2ptr = _offset; _offset += 4;
            _get_pump_status__p3ptr = _offset; _offset += 4;
            _get_pump_status__p4ptr = _offset; _offset += 4;
            _get_pump_type__p1ptr = _offset; _offset += 4;
            _get_pump_type__p2ptr = _offset; _offset += 4;
            _get_pump_type__p3ptr = _offset; _offset += 4;
            _get_pump_composition__p1Bptr = _offset; _offset += 8;
            _get_pump_composition__p1Cptr = _offset; _offset += 8;
            _get_pump_composition__p1Dptr = _offset; _offset += 8;
            _get_pump_composition__p2Bptr = _offset; _offset += 8;
            _get_pump_composition__p2Cptr = _offset; _offset += 8;
            _get_pump_composition__p2Dptr = _offset; _offset += 8;
            _get_pump_composition__p3Bptr = _offset; _offset += 8;
            _get_pump_composition__p3Cptr = _offset; _offset += 8;
            _get_pump_composition__p3Dptr = _offset; _offset += 8;
            _get_pump_mix_status__inj_noptr = _offset; _offset += 4;
            _get_pump_mix_status__inj_countptr = _offset; _offset += 4;
            _get_pump_pressure__p1ptr = _offset; _offset += 8;
            _get_pump_pressure__p2ptr = _offset; _offset += 8;
            _get_pump_pressure__p3ptr = _offset; _offset += 8;
            _get_pump_flow_rate__p1ptr = _offset; _offset += 8;
            _get_pump_flow_rate__p2ptr = _offset; _offset += 8;
            _get_pump_flow_rate__p3ptr = _offset; _offset += 8;
            _get_blank_inj__numptr = _offset; _offset += 4;
            _master_request__grantedptr = _offset; _offset += 4;
            _get_ms_integration_type__tpptr = _offset; _offset += 4;
            _get_current_sequence__seqptr = _offset; _offset += 4;
            // This layout also ends with _offset at B+276+8M, measured from the B that base(name)
            // left behind.
            _get_current_method__methodptr = _offset; _offset += Utilities.ComponentInterface.MAXSTRLEN;

            // Same queue capacity as the parameterless constructor.
            _qsize = 1000000;
        }
        /// <summary>
        /// Serializes the public methods so that only one wrapped call at a time builds and sends a
        /// command from this object. The separate _action_mutex covers the wait for a reply.
        /// </summary>
        private System.Threading.Mutex mutex = new System.Threading.Mutex();

        /// <summary>
        /// These readers take values straight from the properties block without any locking of
        /// their own. They are meaningful only after the matching action's done signal and
        /// action-id check have passed.
        /// </summary>
        private int get_is_configure_benchbot_enabled__enabled () { return _properties.UnsafeReadInt (_is_configure_benchbot_enabled__enabledptr); }
        /// <summary>
        /// String slots are read with their full MAXSTRLEN width, so the text can never be longer
        /// than the space reserved for it in the constructor.
        /// </summary>
        private string get_get_shared_data_root_dir__dir () { return _properties.UnsafeReadString (_get_shared_data_root_dir__dirptr, Utilities.ComponentInterface.MAXSTRLEN); }
        /// <summary>
        /// Reads M bytes from B+4+M, one string width past the shared data root dir slot.
        /// </summary>
        private string get_get_rapidfire_model__model () { return _properties.UnsafeReadString (_get_rapidfire_model__modelptr, Utilities.ComponentInterface.MAXSTRLEN); }
        private string get_get_rapidfire_serial__serial () { return _properties.UnsafeReadString (_get_rapidfire_serial__serialptr, Utilities.ComponentInterface.MAXSTRLEN); }
        private string get_get_mass_spec_name__name () { return _properties.UnsafeReadString (_get_mass_spec_name__nameptr, Utilities.ComponentInterface.MAXSTRLEN); }
        private string get_get_run_template_dir__dir () { return _properties.UnsafeReadString (_get_run_template_dir__dirptr, Utilities.ComponentInterface.MAXSTRLEN); }
        /// <summary>
        /// Int readers take 4 bytes from their offset; this one reads B+4+5M, the first int after
        /// the five leading strings.
        /// </summary>
        private int get_get_num_plates_completed_for_run__plates () { return _properties.UnsafeReadInt (_get_num_plates_completed_for_run__platesptr); }
        private int get_get_current_well__row () { return _properties.UnsafeReadInt (_get_current_well__rowptr); }
        private int get_get_current_well__col () { return _properties.UnsafeReadInt (_get_current_well__colptr); }
        /// <summary>
        /// The only double reader outside the pump group. It reads the 8-byte slot at B+16+5M.
        /// </summary>
        private double get_get_sip_height__height () { return _properties.UnsafeReadDouble (_get_sip_height__heightptr); }
        private int get_get_pre_washcycles__pw () { return _properties.UnsafeReadInt (_get_pre_washcycles__pwptr); }
        private int get_get_post_washcycles__pw () { return _properties.UnsafeReadInt (_get_post_washcycles__pwptr); }
        private int get_get_wbs__wbs () { return _properties.UnsafeReadInt (_get_wbs__wbsptr); }
        private int get_get_synchronize_with_massspec__usems () { return _properties.UnsafeReadInt (_get_synchronize_with_massspec__usemsptr); }
        private int get_get_use_twister__use_twister () { return _properties.UnsafeReadInt (_get_use_twister__use_twisterptr); }
        private int get_get_plates_between_flushes__v () { return _properties.UnsafeReadInt (_get_plates_between_flushes__vptr); }
        private int get_get_flush_valve_normal_position__p () { return _properties.UnsafeReadInt (_get_flush_valve_normal_position__pptr); }
        private int get_get_flush_valve_flush_position__p () { return _properties.UnsafeReadInt (_get_flush_valve_flush_position__pptr); }
        private int get_get_cycle_count__cycleCount () { return _properties.UnsafeReadInt (_get_cycle_count__cycleCountptr); }
        private string get_get_inhibit_message__msg () { return _properties.UnsafeReadString (_get_inhibit_message__msgptr, Utilities.ComponentInterface.MAXSTRLEN); }
        /// <summary>
        /// Holds the controller's own result for add_sequence. The interface code returned by the
        /// wrapped method says nothing about this value.
        /// </summary>
        private int get_add_sequence__err () { return _properties.UnsafeReadInt (_add_sequence__errptr); }
        private int get_get_standby_after_run__standby () { return _properties.UnsafeReadInt (_get_standby_after_run__standbyptr); }
        private int get_reset_batch_run__err () { return _properties.UnsafeReadInt (_reset_batch_run__errptr); }
        private int get_pause_batch_run__err () { return _properties.UnsafeReadInt (_pause_batch_run__errptr); }
        private int get_start_batch_run__err () { return _properties.UnsafeReadInt (_start_batch_run__errptr); }
        private int get_get_batch_mode__mode () { return _properties.UnsafeReadInt (_get_batch_mode__modeptr); }
        private int get_get_batch_spec_loaded__ld () { return _properties.UnsafeReadInt (_get_batch_spec_loaded__ldptr); }
        private int get_get_batch_exec_status__state () { return _properties.UnsafeReadInt (_get_batch_exec_status__stateptr); }
        private int get_get_batch_prompt__acode () { return _properties.UnsafeReadInt (_get_batch_prompt__acodeptr); }
        private string get_get_error_msg__error_msg () { return _properties.UnsafeReadString (_get_error_msg__error_msgptr, Utilities.ComponentInterface.MAXSTRLEN); }
        private int get_save_persistent_settings__err () { return _properties.UnsafeReadInt (_save_persistent_settings__errptr); }
        private int get_get_number_of_sips__num_sips () { return _properties.UnsafeReadInt (_get_number_of_sips__num_sipsptr); }
        /// <summary>
        /// The four status readers are called back to back inside one locked reply, never on their
        /// own.
        /// </summary>
        private int get_get_pump_status__p1 () { return _properties.UnsafeReadInt (_get_pump_status__p1ptr); }
        private int get_get_pump_status__p2 () { return _properties.UnsafeReadInt (_get_pump_status__p2ptr); }
        private int get_get_pump_status__p3 () { return _properties.UnsafeReadInt (_get_pump_status__p3ptr); }
        private int get_get_pump_status__p4 () { return _properties.UnsafeReadInt (_get_pump_status__p4ptr); }
        private int get_get_pump_type__p1 () { return _properties.UnsafeReadInt (_get_pump_type__p1ptr); }
        private int get_get_pump_type__p2 () { return _properties.UnsafeReadInt (_get_pump_type__p2ptr); }
        private int get_get_pump_type__p3 () { return _properties.UnsafeReadInt (_get_pump_type__p3ptr); }
        /// <summary>
        /// Composition readers follow the same pump 1 to 3, B/C/D order as the slots, each reading
        /// 8 bytes, 8 bytes past the previous one.
        /// </summary>
        private double get_get_pump_composition__p1B () { return _properties.UnsafeReadDouble (_get_pump_composition__p1Bptr); }
        private double get_get_pump_composition__p1C () { return _properties.UnsafeReadDouble (_get_pump_composition__p1Cptr); }
        private double get_get_pump_composition__p1D () { return _properties.UnsafeReadDouble (_get_pump_composition__p1Dptr); }
        private double get_get_pump_composition__p2B () { return _properties.UnsafeReadDouble (_get_pump_composition__p2Bptr); }
        private double get_get_pump_composition__p2C () { return _properties.UnsafeReadDouble (_get_pump_composition__p2Cptr); }
        private double get_get_pump_composition__p2D () { return _properties.UnsafeReadDouble (_get_pump_composition__p2Dptr); }
        private double get_get_pump_composition__p3B () { return _properties.UnsafeReadDouble (_get_pump_composition__p3Bptr); }
        private double get_get_pump_composition__p3C () { return _properties.UnsafeReadDouble (_get_pump_composition__p3Cptr); }
        private double get_get_pump_composition__p3D () { return _properties.UnsafeReadDouble (_get_pump_composition__p3Dptr); }
        /// <summary>
        /// inj_no is read from B+204+7M, and inj_count from 4 bytes later.
        /// </summary>
        private int get_get_pump_mix_status__inj_no () { return _properties.UnsafeReadInt (_get_pump_mix_status__inj_noptr); }
        private int get_get_pump_mix_status__inj_count () { return _properties.UnsafeReadInt (_get_pump_mix_status__inj_countptr); }
        /// <summary>
        /// Pressure readers take 8 bytes each, starting at B+212+7M.
        /// </summary>
        private double get_get_pump_pressure__p1 () { return _properties.UnsafeReadDouble (_get_pump_pressure__p1ptr); }
        private double get_get_pump_pressure__p2 () { return _properties.UnsafeReadDouble (_get_pump_pressure__p2ptr); }
        private double get_get_pump_pressure__p3 () { return _properties.UnsafeReadDouble (_get_pump_pressure__p3ptr); }
        /// <summary>
        /// Flow-rate readers start at B+236+7M, directly after the three pressure slots.
        /// </summary>
        private double get_get_pump_flow_rate__p1 () { return _properties.UnsafeReadDouble (_get_pump_flow_rate__p1ptr); }
        private double get_get_pump_flow_rate__p2 () { return _properties.UnsafeReadDouble (_get_pump_flow_rate__p2ptr); }
        private double get_get_pump_flow_rate__p3 () { return _properties.UnsafeReadDouble (_get_pump_flow_rate__p3ptr); }
        private int get_get_blank_inj__num () { return _properties.UnsafeReadInt (_get_blank_inj__numptr); }

        /// <summary>
        /// The granted value that wrapped_master_request copies out after a matching reply.
        /// </summary>
        private int get_master_request__granted () { return _properties.UnsafeReadInt (_master_request__grantedptr); }

        private int get_get_ms_integration_type__tp () { return _properties.UnsafeReadInt (_get_ms_integration_type__tpptr); }
        private int get_get_current_sequence__seq () { return _properties.UnsafeReadInt (_get_current_sequence__seqptr); }
        /// <summary>
        /// Reads the eighth and last string slot, at B+276+7M.
        /// </summary>
        private string get_get_current_method__method () { return _properties.UnsafeReadString (_get_current_method__methodptr, Utilities.ComponentInterface.MAXSTRLEN); }


        /// <summary>
        /// Public entry point. It returns -1 without touching the instrument if the object mutex is
        /// not obtained within MaxWaitMillis, leaving the out value at 0. Otherwise it returns the
        /// wrapped method's code, where 0 means OK.
        /// </summary>
        public int is_configure_benchbot_enabled (out int wpd_is_configure_benchbot_enabled__enabled)
        {
            // Set before the mutex wait because an out parameter must be assigned on every path,
            // including the -1 return after a wait timeout.
            wpd_is_configure_benchbot_enabled__enabled = 0;
            // -1 survives only when the object mutex is not obtained. Every other result comes
            // from the wrapped call.
            int ret = -1;

            // Mutex ownership is per thread and re-entrant, so a thread that already holds this
            // mutex passes the wait at once. A different thread waits at most MaxWaitMillis.
            if (mutex.WaitOne (base.MaxWaitMillis, false)) {
                // The out variable is passed straight through, so the wrapped method's zero reset
                // and its later read both land in the caller's variable.
                ret = wrapped_is_configure_benchbot_enabled (out wpd_is_configure_benchbot_enabled__enabled);
                // Released right after the wrapped call returns, so the object mutex spans the
                // whole request and reply.
                mutex.ReleaseMutex ();
            }

            return ret;
        }

        /// <summary>
        /// This is the request/reply pattern that every getter below repeats. The frame is
        /// [size:2][cmdId:2][params...][actionId:4]. The method queues the frame, signals the
        /// controller, waits for the done signal, then reads the result slot only if the controller
        /// stamped the same action id.
        /// </summary>
        public int wrapped_is_configure_benchbot_enabled (out int is_configure_benchbot_enabled__enabled)
        {
            // Zeroed first so every error return leaves 0. A caller cannot tell that from a real 0
            // reply without checking the return code.
            is_configure_benchbot_enabled__enabled = 0;

            // Nothing is built or queued until the base class has marked the interface
            // initialized.
            if (_initialized) {
                // 8 = 2 size bytes + 2 id bytes + 4 action-id bytes; this command has no
                // parameters.
                short cmdSize = 8;
                // A new byte array starts as all zeros, so any byte not written below stays 0.
                byte[] a = new byte[cmdSize];

                // The id for this command is 15, the first value of the ACTIONS block.
                short cmdId = (short)ACTIONS.IS_CONFIGURE_BENCHBOT_ENABLED;
                // The first two bytes carry the whole frame length, including this header, so the
                // reader can split frames out of the queue.
                Utilities.BitRoutines.Copy(a, 0, cmdSize);
                // Bytes 0 and 1 now hold the size 8, and the id goes into bytes 2 and 3.
                int index = 2;
                Utilities.BitRoutines.Copy(a, index, cmdId);
                // index is 4 here, the start of the parameter area. With no parameters, the action
                // id goes straight there.
                index += 2;

                // Holding _action_mutex across send and wait stops a second action from replacing
                // the done signal or the result slots before this one is read. Every early return
                // below must release it.
                if (! _action_mutex.WaitOne (base.MaxWaitMillis, false))
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_MUTEX_BEING_HELD;

                // The action id is taken only after the action mutex is held, so ids of in-flight
                // actions do not interleave. It is written last in the frame, after any
                // parameters.
                int actionId = base.GetNewActionID ();
                // For this frame the action id fills bytes 4 to 7, the last four bytes.
                Utilities.BitRoutines.Copy(a, index, actionId);
                // index now equals cmdSize, 8, which confirms the frame has been filled exactly.
                index += 4;

                while (_action_done_signal.WaitOne (0, false)) ;
                // The zero-timeout loop just above consumes any done signals still pending. A
                // stale signal from an earlier action therefore cannot end the wait below at once;
                // one that arrives later still can, and the action-id check then rejects it.
                if (! _cmdQ.Push (a)) {
                    // Every exit taken after the action mutex was acquired releases it first.
                    // Otherwise a request from another thread would wait MaxWaitMillis and report
                    // INTERFACE_ACTION_MUTEX_BEING_HELD.
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_COMMAND_QUEUE_FULL;
                }

                try
                {
                    // Wakes the controller's consumer. Release can throw, for example when a
                    // semaphore would exceed its maximum count, and that is reported as
                    // INTERFACE_ACTION_START_FAILED.
                    _action_start_signal.Release();
                }
                catch
                {
                    // The frame is already in the queue at this point. Only the mutex is given
                    // back before the failure is reported.
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_START_FAILED;
                }

                // On timeout the command may still be in the queue or executing. Its late done
                // signal is cleared by the drain loop of the next request.
                if (!_action_done_signal.WaitOne (base.MaxWaitMillis, false)) {
                    // On timeout the action mutex is given up even though the controller may still
                    // write the result slots later.
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_TIMEOUT;
                }

                // A mismatch means the properties block currently holds another action's results,
                // so the slot is not read and the out value stays 0.
                if (base.GetPropertyActionID () != actionId) {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_PROPERTY_ACTION_MISMATCH;
                }

                // Read before the action mutex is released, so no other action can overwrite the
                // slot in between.
                is_configure_benchbot_enabled__enabled = get_is_configure_benchbot_enabled__enabled ();

                // The action mutex is released only after the slot has been copied into the out
                // variable.
                _action_mutex.ReleaseMutex ();
                return (int)Utilities.ERRORS.OK;
            }
            // Reached only when _initialized is false; no lock beyond the caller's object mutex
            // was taken on this path.
            return (int)Utilities.ERRORS.INTERFACE_NOT_INITIALIZED;
        }


        /// <summary>
        /// Wrapped in the object mutex like every public method. It returns -1 if the mutex is not
        /// obtained in time.
        /// </summary>
        public int set_data_dir_name (string wpd_name)
        {
            int ret = -1;

            // This is the same object mutex the queries hold, so a setter called through this
            // wrapper waits behind a query on the same object that is still waiting for its reply.
            if (mutex.WaitOne (base.MaxWaitMillis, false)) {
                ret = wrapped_set_data_dir_name (wpd_name);
                mutex.ReleaseMutex ();
            }

            return ret;
        }

        /// <summary>
        /// This is the fire-and-forget pattern that every setter below repeats. The frame carries
        /// no action id, the method does not wait for the controller, and OK means only that the
        /// command was queued and the start signal was raised.
        /// </summary>
        public int wrapped_set_data_dir_name (string name)
        {

            // Uninitialized interfaces return at once, before any frame is built.
            if (_initialized) {
                // 4 header bytes + one MAXSTRLEN string field.
                short cmdSize = (short)(4 + Utilities.ComponentInterface.MAXSTRLEN);
                // All zeros on allocation, which supplies the padding after the copied name.
                byte[] a = new byte[cmdSize];

                // Id 16 goes into bytes 2 and 3, and the string field occupies bytes 4 to M+3.
                short cmdId = (short)ACTIONS.SET_DATA_DIR_NAME;
                Utilities.BitRoutines.Copy(a, 0, cmdSize);
                int index = 2;
                Utilities.BitRoutines.Copy(a, index, cmdId);
                index += 2;

                // At most MAXSTRLEN-1 characters are copied, which leaves at least one zero byte
                // at the end of the field. Longer names are cut off, and the unused rest of the
                // field stays zero from the array allocation.
                Utilities.BitRoutines.Copy(a, index, name, (Utilities.ComponentInterface.MAXSTRLEN)-1);
                // The index advances by the full field width whatever the string's length, so any
                // following field keeps a fixed offset.
                index += Utilities.ComponentInterface.MAXSTRLEN;

                // No action mutex is taken on this path, so a failed push returns straight away
                // without a release.
                if (!_cmdQ.Push (a)) {
                    return (int)Utilities.ERRORS.INTERFACE_COMMAND_QUEUE_FULL;
                }

                try
                {
                    // Wakes the controller for this frame without waiting for completion, so the
                    // next call may be queued before this one has run.
                    _action_start_signal.Release();
                }
                catch
                {
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_START_FAILED;
                }

                // OK is returned while the command may still be queued or running; the
                // controller's handling is never checked here.
                return (int)Utilities.ERRORS.OK;
            }
            return (int)Utilities.ERRORS.INTERFACE_NOT_INITIALIZED;
        }


        /// <summary>
        /// The outer method starts the out string at "", but once the object mutex is held the
        /// wrapped call overwrites it, with null on any failure. Callers should expect "" or null
        /// when the return code is nonzero.
        /// </summary>
        public int get_shared_data_root_dir (out string wpd_get_shared_data_root_dir__dir)
        {
            wpd_get_shared_data_root_dir__dir = "";
            int ret = -1;

            if (mutex.WaitOne (base.MaxWaitMillis, false)) {
                ret = wrapped_get_shared_data_root_dir (out wpd_get_shared_data_root_dir__dir);
                mutex.ReleaseMutex ();
            }

            return ret;
        }

        /// <summary>
        /// Follows the same request/reply sequence as the first query, differing only in command id
        /// 17 and in reading a string slot rather than an int.
        /// </summary>
        public int wrapped_get_shared_data_root_dir (out string get_shared_data_root_dir__dir)
        {
            // Stays null on every error path, including not initialized.
            get_shared_data_root_dir__dir = null;

            if (_initialized) {
                // 8 = header + action id. The reply text comes back through the string slot, not
                // in the frame.
                short cmdSize = 8;
                byte[] a = new byte[cmdSize];

                // Id 17. The frame is 8 bytes, with the action id in bytes 4 to 7.
                short cmdId = (short)ACTIONS.GET_SHARED_DATA_ROOT_DIR;
                Utilities.BitRoutines.Copy(a, 0, cmdSize);
                int index = 2;
                Utilities.BitRoutines.Copy(a, index, cmdId);
                index += 2;

                // If another request holds the action mutex for longer than MaxWaitMillis, the
                // call ends here with nothing queued.
                if (! _action_mutex.WaitOne (base.MaxWaitMillis, false))
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_MUTEX_BEING_HELD;

                int actionId = base.GetNewActionID ();
                Utilities.BitRoutines.Copy(a, index, actionId);
                index += 4;

                while (_action_done_signal.WaitOne (0, false)) ;
                if (! _cmdQ.Push (a)) {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_COMMAND_QUEUE_FULL;
                }

                try
                {
                    _action_start_signal.Release();
                }
                catch
                {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_START_FAILED;
                }

                if (!_action_done_signal.WaitOne (base.MaxWaitMillis, false)) {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_TIMEOUT;
                }

                // On a mismatch the caller gets null, the value the out string was given at the
                // start.
                if (base.GetPropertyActionID () != actionId) {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_PROPERTY_ACTION_MISMATCH;
                }

                // The text is read with its full MAXSTRLEN width from the slot reserved in the
                // constructor.
                get_shared_data_root_dir__dir = get_get_shared_data_root_dir__dir ();

                _action_mutex.ReleaseMutex ();
                return (int)Utilities.ERRORS.OK;
            }
            return (int)Utilities.ERRORS.INTERFACE_NOT_INITIALIZED;
        }


        /// <summary>
        /// Outer wrapper for the model query. The caller gets an empty string on a mutex timeout,
        /// otherwise whatever the wrapped call left, null included.
        /// </summary>
        public int get_rapidfire_model (out string wpd_get_rapidfire_model__model)
        {
            wpd_get_rapidfire_model__model = "";
            int ret = -1;

            if (mutex.WaitOne (base.MaxWaitMillis, false)) {
                ret = wrapped_get_rapidfire_model (out wpd_get_rapidfire_model__model);
                mutex.ReleaseMutex ();
            }

            return ret;
        }

        /// <summary>
        /// Request/reply query for id 18. It reads the string slot placed one MAXSTRLEN after the
        /// shared data root dir.
        /// </summary>
        public int wrapped_get_rapidfire_model (out string get_rapidfire_model__model)
        {
            get_rapidfire_model__model = null;

            if (_initialized) {
                short cmdSize = 8;
                byte[] a = new byte[cmdSize];

                // Id 18 goes into bytes 2 and 3 of the 8-byte frame; bytes 4 to 7 receive the
                // action id once the action mutex is held.
                short cmdId = (short)ACTIONS.GET_RAPIDFIRE_MODEL;
                Utilities.BitRoutines.Copy(a, 0, cmdSize);
                int index = 2;
                Utilities.BitRoutines.Copy(a, index, cmdId);
                index += 2;

                if (! _action_mutex.WaitOne (base.MaxWaitMillis, false))
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_MUTEX_BEING_HELD;

                int actionId = base.GetNewActionID ();
                Utilities.BitRoutines.Copy(a, index, actionId);
                index += 4;

                while (_action_done_signal.WaitOne (0, false)) ;
                if (! _cmdQ.Push (a)) {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_COMMAND_QUEUE_FULL;
                }

                try
                {
                    _action_start_signal.Release();
                }
                catch
                {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_START_FAILED;
                }

                if (!_action_done_signal.WaitOne (base.MaxWaitMillis, false)) {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_TIMEOUT;
                }

                if (base.GetPropertyActionID () != actionId) {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_PROPERTY_ACTION_MISMATCH;
                }

                // Read from B+4+M while the action mutex is still held, so no other query can
                // refill the slot in between.
                get_rapidfire_model__model = get_get_rapidfire_model__model ();

                _action_mutex.ReleaseMutex ();
                return (int)Utilities.ERRORS.OK;
            }
            return (int)Utilities.ERRORS.INTERFACE_NOT_INITIALIZED;
        }


        /// <summary>
        /// Same wrapper shape as the model query: the out string starts as "" and is overwritten
        /// once the object mutex is held.
        /// </summary>
        public int get_rapidfire_serial (out string wpd_get_rapidfire_serial__serial)
        {
            wpd_get_rapidfire_serial__serial = "";
            int ret = -1;

            if (mutex.WaitOne (base.MaxWaitMillis, false)) {
                ret = wrapped_get_rapidfire_serial (out wpd_get_rapidfire_serial__serial);
                mutex.ReleaseMutex ();
            }

            return ret;
        }

        /// <summary>
        /// Query for id 19, reading the third string slot, at B+4+2M.
        /// </summary>
        public int wrapped_get_rapidfire_serial (out string get_rapidfire_serial__serial)
        {
            get_rapidfire_serial__serial = null;

            if (_initialized) {
                short cmdSize = 8;
                byte[] a = new byte[cmdSize];

                // Id 19 occupies bytes 2 and 3 of the 8-byte frame.
                short cmdId = (short)ACTIONS.GET_RAPIDFIRE_SERIAL;
                Utilities.BitRoutines.Copy(a, 0, cmdSize);
                int index = 2;
                Utilities.BitRoutines.Copy(a, index, cmdId);
                index += 2;

                if (! _action_mutex.WaitOne (base.MaxWaitMillis, false))
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_MUTEX_BEING_HELD;

                int actionId = base.GetNewActionID ();
                Utilities.BitRoutines.Copy(a, index, actionId);
                index += 4;

                while (_action_done_signal.WaitOne (0, false)) ;
                if (! _cmdQ.Push (a)) {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_COMMAND_QUEUE_FULL;
                }

                try
                {
                    _action_start_signal.Release();
                }
                catch
                {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_START_FAILED;
                }

                if (!_action_done_signal.WaitOne (base.MaxWaitMillis, false)) {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_TIMEOUT;
                }

                if (base.GetPropertyActionID () != actionId) {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_PROPERTY_ACTION_MISMATCH;
                }

                // The serial text comes from the full-width slot at B+4+2M.
                get_rapidfire_serial__serial = get_get_rapidfire_serial__serial ();

                _action_mutex.ReleaseMutex ();
                return (int)Utilities.ERRORS.OK;
            }
            return (int)Utilities.ERRORS.INTERFACE_NOT_INITIALIZED;
        }


        /// <summary>
        /// Wrapper for the mass spec name query. It returns -1 with "" if the object mutex times
        /// out.
        /// </summary>
        public int get_mass_spec_name (out string wpd_get_mass_spec_name__name)
        {
            wpd_get_mass_spec_name__name = "";
            int ret = -1;

            if (mutex.WaitOne (base.MaxWaitMillis, false)) {
                ret = wrapped_get_mass_spec_name (out wpd_get_mass_spec_name__name);
                mutex.ReleaseMutex ();
            }

            return ret;
        }

        /// <summary>
        /// Query for id 20, reading the fourth string slot, at B+4+3M.
        /// </summary>
        public int wrapped_get_mass_spec_name (out string get_mass_spec_name__name)
        {
            get_mass_spec_name__name = null;

            if (_initialized) {
                short cmdSize = 8;
                byte[] a = new byte[cmdSize];

                // Id 20 in bytes 2 and 3; no parameter bytes sit between the id and the action id.
                short cmdId = (short)ACTIONS.GET_MASS_SPEC_NAME;
                Utilities.BitRoutines.Copy(a, 0, cmdSize);
                int index = 2;
                Utilities.BitRoutines.Copy(a, index, cmdId);
                index += 2;

                if (! _action_mutex.WaitOne (base.MaxWaitMillis, false))
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_MUTEX_BEING_HELD;

                int actionId = base.GetNewActionID ();
                Utilities.BitRoutines.Copy(a, index, actionId);
                index += 4;

                while (_action_done_signal.WaitOne (0, false)) ;
                if (! _cmdQ.Push (a)) {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_COMMAND_QUEUE_FULL;
                }

                try
                {
                    _action_start_signal.Release();
                }
                catch
                {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_START_FAILED;
                }

                if (!_action_done_signal.WaitOne (base.MaxWaitMillis, false)) {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_TIMEOUT;
                }

                if (base.GetPropertyActionID () != actionId) {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_PROPERTY_ACTION_MISMATCH;
                }

                // Copied from B+4+3M before the action mutex is released.
                get_mass_spec_name__name = get_get_mass_spec_name__name ();

                _action_mutex.ReleaseMutex ();
                return (int)Utilities.ERRORS.OK;
            }
            return (int)Utilities.ERRORS.INTERFACE_NOT_INITIALIZED;
        }


        /// <summary>
        /// Wrapper for the run template dir query, with the same "" and null outcomes as the other
        /// string queries.
        /// </summary>
        public int get_run_template_dir (out string wpd_get_run_template_dir__dir)
        {
            wpd_get_run_template_dir__dir = "";
            int ret = -1;

            if (mutex.WaitOne (base.MaxWaitMillis, false)) {
                ret = wrapped_get_run_template_dir (out wpd_get_run_template_dir__dir);
                mutex.ReleaseMutex ();
            }

            return ret;
        }

        /// <summary>
        /// Query for id 21, reading the fifth string slot, at B+4+4M.
        /// </summary>
        public int wrapped_get_run_template_dir (out string get_run_template_dir__dir)
        {
            get_run_template_dir__dir = null;

            if (_initialized) {
                short cmdSize = 8;
                byte[] a = new byte[cmdSize];

                // Id 21 in bytes 2 and 3 of the plain 8-byte query frame.
                short cmdId = (short)ACTIONS.GET_RUN_TEMPLATE_DIR;
                Utilities.BitRoutines.Copy(a, 0, cmdSize);
                int index = 2;
                Utilities.BitRoutines.Copy(a, index, cmdId);
                index += 2;

                if (! _action_mutex.WaitOne (base.MaxWaitMillis, false))
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_MUTEX_BEING_HELD;

                int actionId = base.GetNewActionID ();
                Utilities.BitRoutines.Copy(a, index, actionId);
                index += 4;

                while (_action_done_signal.WaitOne (0, false)) ;
                if (! _cmdQ.Push (a)) {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_COMMAND_QUEUE_FULL;
                }

                try
                {
                    _action_start_signal.Release();
                }
                catch
                {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_START_FAILED;
                }

                if (!_action_done_signal.WaitOne (base.MaxWaitMillis, false)) {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_TIMEOUT;
                }

                if (base.GetPropertyActionID () != actionId) {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_PROPERTY_ACTION_MISMATCH;
                }

                // The fifth text slot is read at its full MAXSTRLEN width, the same width the
                // constructor reserved for it.
                get_run_template_dir__dir = get_get_run_template_dir__dir ();

                _action_mutex.ReleaseMutex ();
                return (int)Utilities.ERRORS.OK;
            }
            return (int)Utilities.ERRORS.INTERFACE_NOT_INITIALIZED;
        }


        /// <summary>
        /// Reports the count that the controller wrote for the current run. This layer adds no
        /// range checks.
        /// </summary>
        public int get_num_plates_completed_for_run (out int wpd_get_num_plates_completed_for_run__plates)
        {
            wpd_get_num_plates_completed_for_run__plates = 0;
            int ret = -1;

            if (mutex.WaitOne (base.MaxWaitMillis, false)) {
                ret = wrapped_get_num_plates_completed_for_run (out wpd_get_num_plates_completed_for_run__plates);
                mutex.ReleaseMutex ();
            }

            return ret;
        }

        /// <summary>
        /// Query for id 22, returning one int from B+4+5M.
        /// </summary>
        public int wrapped_get_num_plates_completed_for_run (out int get_num_plates_completed_for_run__plates)
        {
            get_num_plates_completed_for_run__plates = 0;

            if (_initialized) {
                short cmdSize = 8;
                byte[] a = new byte[cmdSize];

                // Bytes 0 and 1 hold 8 and bytes 2 and 3 hold 22; the action id is appended after
                // the action mutex is taken.
                short cmdId = (short)ACTIONS.GET_NUM_PLATES_COMPLETED_FOR_RUN;
                Utilities.BitRoutines.Copy(a, 0, cmdSize);
                int index = 2;
                Utilities.BitRoutines.Copy(a, index, cmdId);
                index += 2;

                if (! _action_mutex.WaitOne (base.MaxWaitMillis, false))
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_MUTEX_BEING_HELD;

                int actionId = base.GetNewActionID ();
                Utilities.BitRoutines.Copy(a, index, actionId);
                index += 4;

                while (_action_done_signal.WaitOne (0, false)) ;
                if (! _cmdQ.Push (a)) {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_COMMAND_QUEUE_FULL;
                }

                try
                {
                    _action_start_signal.Release();
                }
                catch
                {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_START_FAILED;
                }

                if (!_action_done_signal.WaitOne (base.MaxWaitMillis, false)) {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_TIMEOUT;
                }

                if (base.GetPropertyActionID () != actionId) {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_PROPERTY_ACTION_MISMATCH;
                }

                // Whatever int the controller wrote, negative ones included, is passed back
                // unchanged. In text form, if IFName were X and the controller reported 2,
                // process_command replies "X get_num_plates_completed_for_run <plates>=2".
                get_num_plates_completed_for_run__plates = get_get_num_plates_completed_for_run__plates ();

                _action_mutex.ReleaseMutex ();
                return (int)Utilities.ERRORS.OK;
            }
            return (int)Utilities.ERRORS.INTERFACE_NOT_INITIALIZED;
        }


        /// <summary>
        /// Both coordinates are reset to 0 before the call, so a failure never returns a
        /// half-updated well.
        /// </summary>
        public int get_current_well (out int wpd_get_current_well__row, out int wpd_get_current_well__col)
        {
            wpd_get_current_well__row = 0;
            wpd_get_current_well__col = 0;
            int ret = -1;

            if (mutex.WaitOne (base.MaxWaitMillis, false)) {
                // Both out variables are handed to the wrapped method, which zeroes them again
                // before doing anything else.
                ret = wrapped_get_current_well (out wpd_get_current_well__row, out wpd_get_current_well__col);
                mutex.ReleaseMutex ();
            }

            return ret;
        }

        /// <summary>
        /// Query for id 23; one reply fills two adjacent int slots.
        /// </summary>
        public int wrapped_get_current_well (out int get_current_well__row, out int get_current_well__col)
        {
            get_current_well__row = 0;
            get_current_well__col = 0;

            if (_initialized) {
                short cmdSize = 8;
                byte[] a = new byte[cmdSize];

                // Id 23, with no parameters, so the frame is the plain 8-byte query frame.
                short cmdId = (short)ACTIONS.GET_CURRENT_WELL;
                Utilities.BitRoutines.Copy(a, 0, cmdSize);
                int index = 2;
                Utilities.BitRoutines.Copy(a, index, cmdId);
                index += 2;

                if (! _action_mutex.WaitOne (base.MaxWaitMillis, false))
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_MUTEX_BEING_HELD;

                int actionId = base.GetNewActionID ();
                Utilities.BitRoutines.Copy(a, index, actionId);
                index += 4;

                while (_action_done_signal.WaitOne (0, false)) ;
                if (! _cmdQ.Push (a)) {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_COMMAND_QUEUE_FULL;
                }

                try
                {
                    _action_start_signal.Release();
                }
                catch
                {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_START_FAILED;
                }

                if (!_action_done_signal.WaitOne (base.MaxWaitMillis, false)) {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_TIMEOUT;
                }

                if (base.GetPropertyActionID () != actionId) {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_PROPERTY_ACTION_MISMATCH;
                }

                // Row and column sit in adjacent slots and are read after a single completion, so
                // they belong to the same reply.
                get_current_well__row = get_get_current_well__row ();
                // The column is read from B+12+5M, 4 bytes after the row. For example, if the
                // controller wrote row 3 and column 7, process_command prints "<row>=3 <col>=7".
                get_current_well__col = get_get_current_well__col ();

                _action_mutex.ReleaseMutex ();
                return (int)Utilities.ERRORS.OK;
            }
            return (int)Utilities.ERRORS.INTERFACE_NOT_INITIALIZED;
        }


        /// <summary>
        /// Wrapper for the fire-and-forget height setter. A -1 result means the object mutex was
        /// not obtained and nothing was sent.
        /// </summary>
        public int set_sip_height (double wpd_height)
        {
            int ret = -1;

            if (mutex.WaitOne (base.MaxWaitMillis, false)) {
                ret = wrapped_set_sip_height (wpd_height);
                mutex.ReleaseMutex ();
            }

            return ret;
        }

        /// <summary>
        /// Sends the height as an 8-byte double. The value is not range-checked here.
        /// </summary>
        public int wrapped_set_sip_height (double height)
        {

            if (_initialized) {
                // 4 header bytes + 8 for the double gives a 12-byte frame.
                short cmdSize = (short)(4 + 8);
                byte[] a = new byte[cmdSize];

                // Id 24 goes into bytes 2 and 3 of the 12-byte frame.
                short cmdId = (short)ACTIONS.SET_SIP_HEIGHT;
                Utilities.BitRoutines.Copy(a, 0, cmdSize);
                int index = 2;
                Utilities.BitRoutines.Copy(a, index, cmdId);
                index += 2;

                // The double fills bytes 4 to 11.
                Utilities.BitRoutines.Copy(a, index, height);
                // index reaches 12, equal to cmdSize.
                index += 8;

                if (!_cmdQ.Push (a)) {
                    return (int)Utilities.ERRORS.INTERFACE_COMMAND_QUEUE_FULL;
                }

                try
                {
                    _action_start_signal.Release();
                }
                catch
                {
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_START_FAILED;
                }

                // OK here only reports that the frame was queued and the start signal raised. A
                // later get_sip_height shows what value the controller holds.
                return (int)Utilities.ERRORS.OK;
            }
            return (int)Utilities.ERRORS.INTERFACE_NOT_INITIALIZED;
        }


        /// <summary>
        /// Wrapper for the height query. The literal 0 below is converted to the double 0.0 for the
        /// out value.
        /// </summary>
        public int get_sip_height (out double wpd_get_sip_height__height)
        {
            wpd_get_sip_height__height = 0;
            int ret = -1;

            if (mutex.WaitOne (base.MaxWaitMillis, false)) {
                ret = wrapped_get_sip_height (out wpd_get_sip_height__height);
                mutex.ReleaseMutex ();
            }

            return ret;
        }

        /// <summary>
        /// Query for id 25, reading the 8-byte slot at B+16+5M.
        /// </summary>
        public int wrapped_get_sip_height (out double get_sip_height__height)
        {
            get_sip_height__height = 0;

            if (_initialized) {
                short cmdSize = 8;
                byte[] a = new byte[cmdSize];

                // Id 25 in bytes 2 and 3; the reply value comes back through the properties block,
                // not in the frame.
                short cmdId = (short)ACTIONS.GET_SIP_HEIGHT;
                Utilities.BitRoutines.Copy(a, 0, cmdSize);
                int index = 2;
                Utilities.BitRoutines.Copy(a, index, cmdId);
                index += 2;

                if (! _action_mutex.WaitOne (base.MaxWaitMillis, false))
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_MUTEX_BEING_HELD;

                int actionId = base.GetNewActionID ();
                Utilities.BitRoutines.Copy(a, index, actionId);
                index += 4;

                while (_action_done_signal.WaitOne (0, false)) ;
                if (! _cmdQ.Push (a)) {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_COMMAND_QUEUE_FULL;
                }

                try
                {
                    _action_start_signal.Release();
                }
                catch
                {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_START_FAILED;
                }

                if (!_action_done_signal.WaitOne (base.MaxWaitMillis, false)) {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_TIMEOUT;
                }

                if (base.GetPropertyActionID () != actionId) {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_PROPERTY_ACTION_MISMATCH;
                }

                // The 8 bytes at B+16+5M are read as a double. process_command prints it with
                // default double-to-string conversion, which follows the current culture.
                get_sip_height__height = get_get_sip_height__height ();

                _action_mutex.ReleaseMutex ();
                return (int)Utilities.ERRORS.OK;
            }
            return (int)Utilities.ERRORS.INTERFACE_NOT_INITIALIZED;
        }


        /// <summary>
        /// Wrapper for the pre-wash count setter; the value goes out without any check here.
        /// </summary>
        public int set_pre_washcycles (int wpd_value)
        {
            int ret = -1;

            if (mutex.WaitOne (base.MaxWaitMillis, false)) {
                ret = wrapped_set_pre_washcycles (wpd_value);
                mutex.ReleaseMutex ();
            }

            return ret;
        }

        /// <summary>
        /// The int setters that follow all share this 8-byte frame: 4 header bytes + one 4-byte
        /// value, with no action id.
        /// </summary>
        public int wrapped_set_pre_washcycles (int value)
        {

            if (_initialized) {
                short cmdSize = (short)(4 + 4);
                byte[] a = new byte[cmdSize];

                // Id 26, giving the frame [size 8][id 26][value], 2 + 2 + 4 bytes.
                short cmdId = (short)ACTIONS.SET_PRE_WASHCYCLES;
                Utilities.BitRoutines.Copy(a, 0, cmdSize);
                int index = 2;
                Utilities.BitRoutines.Copy(a, index, cmdId);
                index += 2;

                // The int fills bytes 4 to 7, and no range check happens before it is sent.
                Utilities.BitRoutines.Copy(a, index, value);
                index += 4;

                if (!_cmdQ.Push (a)) {
                    return (int)Utilities.ERRORS.INTERFACE_COMMAND_QUEUE_FULL;
                }

                try
                {
                    _action_start_signal.Release();
                }
                catch
                {
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_START_FAILED;
                }

                return (int)Utilities.ERRORS.OK;
            }
            return (int)Utilities.ERRORS.INTERFACE_NOT_INITIALIZED;
        }


        /// <summary>
        /// Wrapper for the pre-wash count query; 0 is both the default and a possible real reply.
        /// </summary>
        public int get_pre_washcycles (out int wpd_get_pre_washcycles__pw)
        {
            wpd_get_pre_washcycles__pw = 0;
            int ret = -1;

            if (mutex.WaitOne (base.MaxWaitMillis, false)) {
                ret = wrapped_get_pre_washcycles (out wpd_get_pre_washcycles__pw);
                mutex.ReleaseMutex ();
            }

            return ret;
        }

        /// <summary>
        /// Query for id 27, reading the int at B+24+5M directly after the 8-byte height slot.
        /// </summary>
        public int wrapped_get_pre_washcycles (out int get_pre_washcycles__pw)
        {
            get_pre_washcycles__pw = 0;

            if (_initialized) {
                short cmdSize = 8;
                byte[] a = new byte[cmdSize];

                // Id 27 in bytes 2 and 3 of the 8-byte frame.
                short cmdId = (short)ACTIONS.GET_PRE_WASHCYCLES;
                Utilities.BitRoutines.Copy(a, 0, cmdSize);
                int index = 2;
                Utilities.BitRoutines.Copy(a, index, cmdId);
                index += 2;

                if (! _action_mutex.WaitOne (base.MaxWaitMillis, false))
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_MUTEX_BEING_HELD;

                int actionId = base.GetNewActionID ();
                Utilities.BitRoutines.Copy(a, index, actionId);
                index += 4;

                while (_action_done_signal.WaitOne (0, false)) ;
                if (! _cmdQ.Push (a)) {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_COMMAND_QUEUE_FULL;
                }

                try
                {
                    _action_start_signal.Release();
                }
                catch
                {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_START_FAILED;
                }

                if (!_action_done_signal.WaitOne (base.MaxWaitMillis, false)) {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_TIMEOUT;
                }

                if (base.GetPropertyActionID () != actionId) {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_PROPERTY_ACTION_MISMATCH;
                }

                // Read from B+24+5M while the action mutex is held.
                get_pre_washcycles__pw = get_get_pre_washcycles__pw ();

                _action_mutex.ReleaseMutex ();
                return (int)Utilities.ERRORS.OK;
            }
            return (int)Utilities.ERRORS.INTERFACE_NOT_INITIALIZED;
        }


        /// <summary>
        /// Wrapper for the post-wash count setter.
        /// </summary>
        public int set_post_washcycles (int wpd_value)
        {
            int ret = -1;

            if (mutex.WaitOne (base.MaxWaitMillis, false)) {
                ret = wrapped_set_post_washcycles (wpd_value);
                mutex.ReleaseMutex ();
            }

            return ret;
        }

        /// <summary>
        /// Same 8-byte shape as the pre-wash setter, with id 28.
        /// </summary>
        public int wrapped_set_post_washcycles (int value)
        {

            if (_initialized) {
                short cmdSize = (short)(4 + 4);
                byte[] a = new byte[cmdSize];

                // Id 28 in bytes 2 and 3; the value goes into bytes 4 to 7.
                short cmdId = (short)ACTIONS.SET_POST_WASHCYCLES;
                Utilities.BitRoutines.Copy(a, 0, cmdSize);
                int index = 2;
                Utilities.BitRoutines.Copy(a, index, cmdId);
                index += 2;

                Utilities.BitRoutines.Copy(a, index, value);
                index += 4;

                if (!_cmdQ.Push (a)) {
                    return (int)Utilities.ERRORS.INTERFACE_COMMAND_QUEUE_FULL;
                }

                try
                {
                    _action_start_signal.Release();
                }
                catch
                {
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_START_FAILED;
                }

                return (int)Utilities.ERRORS.OK;
            }
            return (int)Utilities.ERRORS.INTERFACE_NOT_INITIALIZED;
        }


        /// <summary>
        /// Wrapper for the post-wash count query.
        /// </summary>
        public int get_post_washcycles (out int wpd_get_post_washcycles__pw)
        {
            wpd_get_post_washcycles__pw = 0;
            int ret = -1;

            if (mutex.WaitOne (base.MaxWaitMillis, false)) {
                ret = wrapped_get_post_washcycles (out wpd_get_post_washcycles__pw);
                mutex.ReleaseMutex ();
            }

            return ret;
        }

        /// <summary>
        /// Query for id 29, reading the int at B+28+5M.
        /// </summary>
        public int wrapped_get_post_washcycles (out int get_post_washcycles__pw)
        {
            get_post_washcycles__pw = 0;

            if (_initialized) {
                short cmdSize = 8;
                byte[] a = new byte[cmdSize];

                // Id 29 in bytes 2 and 3 of the 8-byte frame.
                short cmdId = (short)ACTIONS.GET_POST_WASHCYCLES;
                Utilities.BitRoutines.Copy(a, 0, cmdSize);
                int index = 2;
                Utilities.BitRoutines.Copy(a, index, cmdId);
                index += 2;

                if (! _action_mutex.WaitOne (base.MaxWaitMillis, false))
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_MUTEX_BEING_HELD;

                int actionId = base.GetNewActionID ();
                Utilities.BitRoutines.Copy(a, index, actionId);
                index += 4;

                while (_action_done_signal.WaitOne (0, false)) ;
                if (! _cmdQ.Push (a)) {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_COMMAND_QUEUE_FULL;
                }

                try
                {
                    _action_start_signal.Release();
                }
                catch
                {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_START_FAILED;
                }

                if (!_action_done_signal.WaitOne (base.MaxWaitMillis, false)) {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_TIMEOUT;
                }

                if (base.GetPropertyActionID () != actionId) {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_PROPERTY_ACTION_MISMATCH;
                }

                // Read from B+28+5M, 4 bytes after the pre-wash slot.
                get_post_washcycles__pw = get_get_post_washcycles__pw ();

                _action_mutex.ReleaseMutex ();
                return (int)Utilities.ERRORS.OK;
            }
            return (int)Utilities.ERRORS.INTERFACE_NOT_INITIALIZED;
        }


        /// <summary>
        /// Wrapper for the pumps-initialized setter. This interface has no matching query for the
        /// value.
        /// </summary>
        public int set_pumps_initialized (int wpd_value)
        {
            int ret = -1;

            if (mutex.WaitOne (base.MaxWaitMillis, false)) {
                ret = wrapped_set_pumps_initialized (wpd_value);
                mutex.ReleaseMutex ();
            }

            return ret;
        }

        /// <summary>
        /// The flag is passed through as given. Any meaning of particular values is decided by the
        /// controller.
        /// </summary>
        public int wrapped_set_pumps_initialized (int value)
        {

            if (_initialized) {
                short cmdSize = (short)(4 + 4);
                byte[] a = new byte[cmdSize];

                // Id 30, giving the frame [size 8][id 30][value].
                short cmdId = (short)ACTIONS.SET_PUMPS_INITIALIZED;
                Utilities.BitRoutines.Copy(a, 0, cmdSize);
                int index = 2;
                Utilities.BitRoutines.Copy(a, index, cmdId);
                index += 2;

                Utilities.BitRoutines.Copy(a, index, value);
                index += 4;

                if (!_cmdQ.Push (a)) {
                    return (int)Utilities.ERRORS.INTERFACE_COMMAND_QUEUE_FULL;
                }

                try
                {
                    _action_start_signal.Release();
                }
                catch
                {
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_START_FAILED;
                }

                return (int)Utilities.ERRORS.OK;
            }
            return (int)Utilities.ERRORS.INTERFACE_NOT_INITIALIZED;
        }


        /// <summary>
        /// Wrapper for the wbs setter.
        /// </summary>
        public int set_wbs (int wpd_wbs)
        {
            int ret = -1;

            if (mutex.WaitOne (base.MaxWaitMillis, false)) {
                ret = wrapped_set_wbs (wpd_wbs);
                mutex.ReleaseMutex ();
            }

            return ret;
        }

        /// <summary>
        /// Sends wbs as a 4-byte int under id 31.
        /// </summary>
        public int wrapped_set_wbs (int wbs)
        {

            if (_initialized) {
                short cmdSize = (short)(4 + 4);
                byte[] a = new byte[cmdSize];

                // Id 31 in bytes 2 and 3; wbs follows in bytes 4 to 7.
                short cmdId = (short)ACTIONS.SET_WBS;
                Utilities.BitRoutines.Copy(a, 0, cmdSize);
                int index = 2;
                Utilities.BitRoutines.Copy(a, index, cmdId);
                index += 2;

                Utilities.BitRoutines.Copy(a, index, wbs);
                index += 4;

                if (!_cmdQ.Push (a)) {
                    return (int)Utilities.ERRORS.INTERFACE_COMMAND_QUEUE_FULL;
                }

                try
                {
                    _action_start_signal.Release();
                }
                catch
                {
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_START_FAILED;
                }

                return (int)Utilities.ERRORS.OK;
            }
            return (int)Utilities.ERRORS.INTERFACE_NOT_INITIALIZED;
        }


        /// <summary>
        /// Wrapper for the wbs query.
        /// </summary>
        public int get_wbs (out int wpd_get_wbs__wbs)
        {
            wpd_get_wbs__wbs = 0;
            int ret = -1;

            if (mutex.WaitOne (base.MaxWaitMillis, false)) {
                ret = wrapped_get_wbs (out wpd_get_wbs__wbs);
                mutex.ReleaseMutex ();
            }

            return ret;
        }

        public int wrapped_get_wbs (out int get_wbs__wbs)
        {
            get_wbs__wbs = 0;

            if (_initialized) {
                short cmdSize = 8;
                byte[] a = new byte[cmdSize];

                // Id 32. The reply int is read from B+32+5M.
                short cmdId = (short)ACTIONS.GET_WBS;
                Utilities.BitRoutines.Copy(a, 0, cmdSize);
                int index = 2;
                Utilities.BitRoutines.Copy(a, index, cmdId);
                index += 2;

                if (! _action_mutex.WaitOne (base.MaxWaitMillis, false))
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_MUTEX_BEING_HELD;

                int actionId = base.GetNewActionID ();
                Utilities.BitRoutines.Copy(a, index, actionId);
                index += 4;

                while (_action_done_signal.WaitOne (0, false)) ;
                if (! _cmdQ.Push (a)) {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_COMMAND_QUEUE_FULL;
                }

                try
                {
                    _action_start_signal.Release();
                }
                catch
                {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_START_FAILED;
                }

                if (!_action_done_signal.WaitOne (base.MaxWaitMillis, false)) {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_TIMEOUT;
                }

                if (base.GetPropertyActionID () != actionId) {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_PROPERTY_ACTION_MISMATCH;
                }

                // Copied from B+32+5M before the action mutex is released.
                get_wbs__wbs = get_get_wbs__wbs ();

                _action_mutex.ReleaseMutex ();
                return (int)Utilities.ERRORS.OK;
            }
            return (int)Utilities.ERRORS.INTERFACE_NOT_INITIALIZED;
        }


        /// <summary>
        /// Wrapper for the usems setter.
        /// </summary>
        public int set_synchronize_with_massspec (int wpd_usems)
        {
            int ret = -1;

            if (mutex.WaitOne (base.MaxWaitMillis, false)) {
                ret = wrapped_set_synchronize_with_massspec (wpd_usems);
                mutex.ReleaseMutex ();
            }

            return ret;
        }

        /// <summary>
        /// Sends usems under id 33 as given; no value is rejected here.
        /// </summary>
        public int wrapped_set_synchronize_with_massspec (int usems)
        {

            if (_initialized) {
                short cmdSize = (short)(4 + 4);
                byte[] a = new byte[cmdSize];

                // Id 33 in bytes 2 and 3, usems in bytes 4 to 7.
                short cmdId = (short)ACTIONS.SET_SYNCHRONIZE_WITH_MASSSPEC;
                Utilities.BitRoutines.Copy(a, 0, cmdSize);
                int index = 2;
                Utilities.BitRoutines.Copy(a, index, cmdId);
                index += 2;

                Utilities.BitRoutines.Copy(a, index, usems);
                index += 4;

                if (!_cmdQ.Push (a)) {
                    return (int)Utilities.ERRORS.INTERFACE_COMMAND_QUEUE_FULL;
                }

                try
                {
                    _action_start_signal.Release();
                }
                catch
                {
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_START_FAILED;
                }

                return (int)Utilities.ERRORS.OK;
            }
            return (int)Utilities.ERRORS.INTERFACE_NOT_INITIALIZED;
        }


        /// <summary>
        /// Wrapper for the usems query.
        /// </summary>
        public int get_synchronize_with_massspec (out int wpd_get_synchronize_with_massspec__usems)
        {
            wpd_get_synchronize_with_massspec__usems = 0;
            int ret = -1;

            if (mutex.WaitOne (base.MaxWaitMillis, false)) {
                ret = wrapped_get_synchronize_with_massspec (out wpd_get_synchronize_with_massspec__usems);
                mutex.ReleaseMutex ();
            }

            return ret;
        }

        /// <summary>
        /// Query for id 34, reading the int at B+36+5M.
        /// </summary>
        public int wrapped_get_synchronize_with_massspec (out int get_synchronize_with_massspec__usems)
        {
            get_synchronize_with_massspec__usems = 0;

            if (_initialized) {
                short cmdSize = 8;
                byte[] a = new byte[cmdSize];

                // Id 34 in bytes 2 and 3 of the 8-byte frame.
                short cmdId = (short)ACTIONS.GET_SYNCHRONIZE_WITH_MASSSPEC;
                Utilities.BitRoutines.Copy(a, 0, cmdSize);
                int index = 2;
                Utilities.BitRoutines.Copy(a, index, cmdId);
                index += 2;

                if (! _action_mutex.WaitOne (base.MaxWaitMillis, false))
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_MUTEX_BEING_HELD;

                int actionId = base.GetNewActionID ();
                Utilities.BitRoutines.Copy(a, index, actionId);
                index += 4;

                while (_action_done_signal.WaitOne (0, false)) ;
                if (! _cmdQ.Push (a)) {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_COMMAND_QUEUE_FULL;
                }

                try
                {
                    _action_start_signal.Release();
                }
                catch
                {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_START_FAILED;
                }

                if (!_action_done_signal.WaitOne (base.MaxWaitMillis, false)) {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_TIMEOUT;
                }

                if (base.GetPropertyActionID () != actionId) {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_PROPERTY_ACTION_MISMATCH;
                }

                // Read from B+36+5M.
                get_synchronize_with_massspec__usems = get_get_synchronize_with_massspec__usems ();

                _action_mutex.ReleaseMutex ();
                return (int)Utilities.ERRORS.OK;
            }
            return (int)Utilities.ERRORS.INTERFACE_NOT_INITIALIZED;
        }


        /// <summary>
        /// Wrapper for the use_twister setter.
        /// </summary>
        public int set_use_twister (int wpd_use_twister)
        {
            int ret = -1;

            if (mutex.WaitOne (base.MaxWaitMillis, false)) {
                ret = wrapped_set_use_twister (wpd_use_twister);
                mutex.ReleaseMutex ();
            }

            return ret;
        }

        /// <summary>
        /// Sends use_twister as a 4-byte int under id 35.
        /// </summary>
        public int wrapped_set_use_twister (int use_twister)
        {

            if (_initialized) {
                short cmdSize = (short)(4 + 4);
                byte[] a = new byte[cmdSize];

                // Id 35 in bytes 2 and 3, use_twister in bytes 4 to 7.
                short cmdId = (short)ACTIONS.SET_USE_TWISTER;
                Utilities.BitRoutines.Copy(a, 0, cmdSize);
                int index = 2;
                Utilities.BitRoutines.Copy(a, index, cmdId);
                index += 2;

                Utilities.BitRoutines.Copy(a, index, use_twister);
                index += 4;

                if (!_cmdQ.Push (a)) {
                    return (int)Utilities.ERRORS.INTERFACE_COMMAND_QUEUE_FULL;
                }

                try
                {
                    _action_start_signal.Release();
                }
                catch
                {
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_START_FAILED;
                }

                return (int)Utilities.ERRORS.OK;
            }
            return (int)Utilities.ERRORS.INTERFACE_NOT_INITIALIZED;
        }


        /// <summary>
        /// Wrapper for the use_twister query.
        /// </summary>
        public int get_use_twister (out int wpd_get_use_twister__use_twister)
        {
            wpd_get_use_twister__use_twister = 0;
            int ret = -1;

            if (mutex.WaitOne (base.MaxWaitMillis, false)) {
                ret = wrapped_get_use_twister (out wpd_get_use_twister__use_twister);
                mutex.ReleaseMutex ();
            }

            return ret;
        }

        /// <summary>
        /// Query for id 36, reading the int at B+40+5M.
        /// </summary>
        public int wrapped_get_use_twister (out int get_use_twister__use_twister)
        {
            get_use_twister__use_twister = 0;

            if (_initialized) {
                short cmdSize = 8;
                byte[] a = new byte[cmdSize];

                // Id 36 in bytes 2 and 3 of the 8-byte frame.
                short cmdId = (short)ACTIONS.GET_USE_TWISTER;
                Utilities.BitRoutines.Copy(a, 0, cmdSize);
                int index = 2;
                Utilities.BitRoutines.Copy(a, index, cmdId);
                index += 2;

                if (! _action_mutex.WaitOne (base.MaxWaitMillis, false))
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_MUTEX_BEING_HELD;

                int actionId = base.GetNewActionID ();
                Utilities.BitRoutines.Copy(a, index, actionId);
                index += 4;

                while (_action_done_signal.WaitOne (0, false)) ;
                if (! _cmdQ.Push (a)) {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_COMMAND_QUEUE_FULL;
                }

                try
                {
                    _action_start_signal.Release();
                }
                catch
                {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_START_FAILED;
                }

                if (!_action_done_signal.WaitOne (base.MaxWaitMillis, false)) {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_TIMEOUT;
                }

                if (base.GetPropertyActionID () != actionId) {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_PROPERTY_ACTION_MISMATCH;
                }

                // Read from B+40+5M.
                get_use_twister__use_twister = get_get_use_twister__use_twister ();

                _action_mutex.ReleaseMutex ();
                return (int)Utilities.ERRORS.OK;
            }
            return (int)Utilities.ERRORS.INTERFACE_NOT_INITIALIZED;
        }


        /// <summary>
        /// Wrapper for the plates-between-flushes setter.
        /// </summary>
        public int set_plates_between_flushes (int wpd_v)
        {
            int ret = -1;

            if (mutex.WaitOne (base.MaxWaitMillis, false)) {
                ret = wrapped_set_plates_between_flushes (wpd_v);
                mutex.ReleaseMutex ();
            }

            return ret;
        }

        /// <summary>
        /// Sends v under id 37 in the 8-byte setter frame.
        /// </summary>
        public int wrapped_set_plates_between_flushes (int v)
        {

            if (_initialized) {
                short cmdSize = (short)(4 + 4);
                byte[] a = new byte[cmdSize];

                // Id 37 in bytes 2 and 3, v in bytes 4 to 7.
                short cmdId = (short)ACTIONS.SET_PLATES_BETWEEN_FLUSHES;
                Utilities.BitRoutines.Copy(a, 0, cmdSize);
                int index = 2;
                Utilities.BitRoutines.Copy(a, index, cmdId);
                index += 2;

                Utilities.BitRoutines.Copy(a, index, v);
                index += 4;

                if (!_cmdQ.Push (a)) {
                    return (int)Utilities.ERRORS.INTERFACE_COMMAND_QUEUE_FULL;
                }

                try
                {
                    _action_start_signal.Release();
                }
                catch
                {
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_START_FAILED;
                }

                return (int)Utilities.ERRORS.OK;
            }
            return (int)Utilities.ERRORS.INTERFACE_NOT_INITIALIZED;
        }


        /// <summary>
        /// Wrapper for the plates-between-flushes query.
        /// </summary>
        public int get_plates_between_flushes (out int wpd_get_plates_between_flushes__v)
        {
            wpd_get_plates_between_flushes__v = 0;
            int ret = -1;

            if (mutex.WaitOne (base.MaxWaitMillis, false)) {
                ret = wrapped_get_plates_between_flushes (out wpd_get_plates_between_flushes__v);
                mutex.ReleaseMutex ();
            }

            return ret;
        }

        /// <summary>
        /// Query for id 38, reading the int at B+44+5M.
        /// </summary>
        public int wrapped_get_plates_between_flushes (out int get_plates_between_flushes__v)
        {
            get_plates_between_flushes__v = 0;

            if (_initialized) {
                short cmdSize = 8;
                byte[] a = new byte[cmdSize];

                // Id 38 in bytes 2 and 3 of the 8-byte frame.
                short cmdId = (short)ACTIONS.GET_PLATES_BETWEEN_FLUSHES;
                Utilities.BitRoutines.Copy(a, 0, cmdSize);
                int index = 2;
                Utilities.BitRoutines.Copy(a, index, cmdId);
                index += 2;

                if (! _action_mutex.WaitOne (base.MaxWaitMillis, false))
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_MUTEX_BEING_HELD;

                int actionId = base.GetNewActionID ();
                Utilities.BitRoutines.Copy(a, index, actionId);
                index += 4;

                while (_action_done_signal.WaitOne (0, false)) ;
                if (! _cmdQ.Push (a)) {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_COMMAND_QUEUE_FULL;
                }

                try
                {
                    _action_start_signal.Release();
                }
                catch
                {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_START_FAILED;
                }

                if (!_action_done_signal.WaitOne (base.MaxWaitMillis, false)) {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_TIMEOUT;
                }

                if (base.GetPropertyActionID () != actionId) {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_PROPERTY_ACTION_MISMATCH;
                }

                // Read from B+44+5M.
                get_plates_between_flushes__v = get_get_plates_between_flushes__v ();

                _action_mutex.ReleaseMutex ();
                return (int)Utilities.ERRORS.OK;
            }
            return (int)Utilities.ERRORS.INTERFACE_NOT_INITIALIZED;
        }


        /// <summary>
        /// Wrapper for the plate-name setter; like every setter it reports only whether the frame
        /// was queued.
        /// </summary>
        public int set_user_selected_plate_name (string wpd_strPlateName)
        {
            int ret = -1;

            if (mutex.WaitOne (base.MaxWaitMillis, false)) {
                ret = wrapped_set_user_selected_plate_name (wpd_strPlateName);
                mutex.ReleaseMutex ();
            }

            return ret;
        }

        /// <summary>
        /// Same frame shape as set_data_dir_name, 4 header bytes plus one MAXSTRLEN field, under id
        /// 39.
        /// </summary>
        public int wrapped_set_user_selected_plate_name (string strPlateName)
        {

            if (_initialized) {
                short cmdSize = (short)(4 + Utilities.ComponentInterface.MAXSTRLEN);
                byte[] a = new byte[cmdSize];

                // Id 39 in bytes 2 and 3; the name field starts at byte 4.
                short cmdId = (short)ACTIONS.SET_USER_SELECTED_PLATE_NAME;
                Utilities.BitRoutines.Copy(a, 0, cmdSize);
                int index = 2;
                Utilities.BitRoutines.Copy(a, index, cmdId);
                index += 2;

                // At most MAXSTRLEN-1 characters are written from byte 4 on. With M = 256, a
                // 300-character name would be cut to its first 255.
                Utilities.BitRoutines.Copy(a, index, strPlateName, (Utilities.ComponentInterface.MAXSTRLEN)-1);
                index += Utilities.ComponentInterface.MAXSTRLEN;

                if (!_cmdQ.Push (a)) {
                    return (int)Utilities.ERRORS.INTERFACE_COMMAND_QUEUE_FULL;
                }

                try
                {
                    _action_start_signal.Release();
                }
                catch
                {
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_START_FAILED;
                }

                return (int)Utilities.ERRORS.OK;
            }
            return (int)Utilities.ERRORS.INTERFACE_NOT_INITIALIZED;
        }


        /// <summary>
        /// Wrapper for the normal-position query.
        /// </summary>
        public int get_flush_valve_normal_position (out int wpd_get_flush_valve_normal_position__p)
        {
            wpd_get_flush_valve_normal_position__p = 0;
            int ret = -1;

            if (mutex.WaitOne (base.MaxWaitMillis, false)) {
                ret = wrapped_get_flush_valve_normal_position (out wpd_get_flush_valve_normal_position__p);
                mutex.ReleaseMutex ();
            }

            return ret;
        }

        /// <summary>
        /// Query for id 40, reading the int at B+48+5M.
        /// </summary>
        public int wrapped_get_flush_valve_normal_position (out int get_flush_valve_normal_position__p)
        {
            get_flush_valve_normal_position__p = 0;

            if (_initialized) {
                short cmdSize = 8;
                byte[] a = new byte[cmdSize];

                // Id 40 in bytes 2 and 3 of the 8-byte frame.
                short cmdId = (short)ACTIONS.GET_FLUSH_VALVE_NORMAL_POSITION;
                Utilities.BitRoutines.Copy(a, 0, cmdSize);
                int index = 2;
                Utilities.BitRoutines.Copy(a, index, cmdId);
                index += 2;

                if (! _action_mutex.WaitOne (base.MaxWaitMillis, false))
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_MUTEX_BEING_HELD;

                int actionId = base.GetNewActionID ();
                Utilities.BitRoutines.Copy(a, index, actionId);
                index += 4;

                while (_action_done_signal.WaitOne (0, false)) ;
                if (! _cmdQ.Push (a)) {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_COMMAND_QUEUE_FULL;
                }

                try
                {
                    _action_start_signal.Release();
                }
                catch
                {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_START_FAILED;
                }

                if (!_action_done_signal.WaitOne (base.MaxWaitMillis, false)) {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_TIMEOUT;
                }

                if (base.GetPropertyActionID () != actionId) {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_PROPERTY_ACTION_MISMATCH;
                }

                // Read from B+48+5M.
                get_flush_valve_normal_position__p = get_get_flush_valve_normal_position__p ();

                _action_mutex.ReleaseMutex ();
                return (int)Utilities.ERRORS.OK;
            }
            return (int)Utilities.ERRORS.INTERFACE_NOT_INITIALIZED;
        }


        /// <summary>
        /// Wrapper for the flush-position query.
        /// </summary>
        public int get_flush_valve_flush_position (out int wpd_get_flush_valve_flush_position__p)
        {
            wpd_get_flush_valve_flush_position__p = 0;
            int ret = -1;

            if (mutex.WaitOne (base.MaxWaitMillis, false)) {
                ret = wrapped_get_flush_valve_flush_position (out wpd_get_flush_valve_flush_position__p);
                mutex.ReleaseMutex ();
            }

            return ret;
        }

        /// <summary>
        /// Query for id 41, reading the int at B+52+5M, the slot directly after the normal
        /// position.
        /// </summary>
        public int wrapped_get_flush_valve_flush_position (out int get_flush_valve_flush_position__p)
        {
            get_flush_valve_flush_position__p = 0;

            if (_initialized) {
                short cmdSize = 8;
                byte[] a = new byte[cmdSize];

                // Id 41 in bytes 2 and 3 of the 8-byte frame.
                short cmdId = (short)ACTIONS.GET_FLUSH_VALVE_FLUSH_POSITION;
                Utilities.BitRoutines.Copy(a, 0, cmdSize);
                int index = 2;
                Utilities.BitRoutines.Copy(a, index, cmdId);
                index += 2;

                if (! _action_mutex.WaitOne (base.MaxWaitMillis, false))
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_MUTEX_BEING_HELD;

                int actionId = base.GetNewActionID ();
                Utilities.BitRoutines.Copy(a, index, actionId);
                index += 4;

                while (_action_done_signal.WaitOne (0, false)) ;
                if (! _cmdQ.Push (a)) {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_COMMAND_QUEUE_FULL;
                }

                try
                {
                    _action_start_signal.Release();
                }
                catch
                {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_START_FAILED;
                }

                if (!_action_done_signal.WaitOne (base.MaxWaitMillis, false)) {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_TIMEOUT;
                }

                if (base.GetPropertyActionID () != actionId) {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_PROPERTY_ACTION_MISMATCH;
                }

                // Read from B+52+5M.
                get_flush_valve_flush_position__p = get_get_flush_valve_flush_position__p ();

                _action_mutex.ReleaseMutex ();
                return (int)Utilities.ERRORS.OK;
            }
            return (int)Utilities.ERRORS.INTERFACE_NOT_INITIALIZED;
        }


        /// <summary>
        /// The kind argument picks which counter the controller reports, and it is also echoed in
        /// the text reply.
        /// </summary>
        public int get_cycle_count (int wpd_cycleCountKind, out int wpd_get_cycle_count__cycleCount)
        {
            // Zeroed before the mutex wait, like every int query.
            wpd_get_cycle_count__cycleCount = 0;
            int ret = -1;

            if (mutex.WaitOne (base.MaxWaitMillis, false)) {
                // The kind is passed by value, and the count comes back through the out variable.
                ret = wrapped_get_cycle_count (wpd_cycleCountKind, out wpd_get_cycle_count__cycleCount);
                mutex.ReleaseMutex ();
            }

            return ret;
        }

        /// <summary>
        /// A query with one int parameter: the kind comes first and the action id last, 12 bytes in
        /// all.
        /// </summary>
        public int wrapped_get_cycle_count (int cycleCountKind, out int get_cycle_count__cycleCount)
        {
            get_cycle_count__cycleCount = 0;

            if (_initialized) {
                // 12 = 4 header bytes + 4 for the kind + 4 for the action id. The kind is placed
                // before the action id.
                short cmdSize = (short)(4 + 4 + 4);
                byte[] a = new byte[cmdSize];

                // Id 42 in bytes 2 and 3.
                short cmdId = (short)ACTIONS.GET_CYCLE_COUNT;
                Utilities.BitRoutines.Copy(a, 0, cmdSize);
                int index = 2;
                Utilities.BitRoutines.Copy(a, index, cmdId);
                index += 2;

                // Written before the action mutex is taken, so the frame is complete apart from
                // the id by the time the lock is held.
                Utilities.BitRoutines.Copy(a, index, cycleCountKind);
                index += 4;

                if (! _action_mutex.WaitOne (base.MaxWaitMillis, false))
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_MUTEX_BEING_HELD;

                int actionId = base.GetNewActionID ();
                // With the kind in bytes 4 to 7, the action id lands in bytes 8 to 11.
                Utilities.BitRoutines.Copy(a, index, actionId);
                index += 4;

                while (_action_done_signal.WaitOne (0, false)) ;
                if (! _cmdQ.Push (a)) {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_COMMAND_QUEUE_FULL;
                }

                try
                {
                    _action_start_signal.Release();
                }
                catch
                {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_START_FAILED;
                }

                if (!_action_done_signal.WaitOne (base.MaxWaitMillis, false)) {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_TIMEOUT;
                }

                if (base.GetPropertyActionID () != actionId) {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_PROPERTY_ACTION_MISMATCH;
                }

                // Read from B+56+5M, the last int before the inhibit message string. Only one slot
                // exists, so each call's count overwrites the count from the previous kind.
                get_cycle_count__cycleCount = get_get_cycle_count__cycleCount ();

                _action_mutex.ReleaseMutex ();
                return (int)Utilities.ERRORS.OK;
            }
            return (int)Utilities.ERRORS.INTERFACE_NOT_INITIALIZED;
        }


        /// <summary>
        /// Wrapper for resetting the counter of the given kind.
        /// </summary>
        public int reset_cycle_count (int wpd_cycleCountKind)
        {
            int ret = -1;

            if (mutex.WaitOne (base.MaxWaitMillis, false)) {
                ret = wrapped_reset_cycle_count (wpd_cycleCountKind);
                mutex.ReleaseMutex ();
            }

            return ret;
        }

        /// <summary>
        /// Fire-and-forget counterpart of get_cycle_count with id 43. The kind uses the same 4-byte
        /// field at bytes 4 to 7, but no action id follows.
        /// </summary>
        public int wrapped_reset_cycle_count (int cycleCountKind)
        {

            if (_initialized) {
                short cmdSize = (short)(4 + 4);
                byte[] a = new byte[cmdSize];

                short cmdId = (short)ACTIONS.RESET_CYCLE_COUNT;
                Utilities.BitRoutines.Copy(a, 0, cmdSize);
                int index = 2;
                Utilities.BitRoutines.Copy(a, index, cmdId);
                index += 2;

                Utilities.BitRoutines.Copy(a, index, cycleCountKind);
                index += 4;

                if (!_cmdQ.Push (a)) {
                    return (int)Utilities.ERRORS.INTERFACE_COMMAND_QUEUE_FULL;
                }

                try
                {
                    _action_start_signal.Release();
                }
                catch
                {
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_START_FAILED;
                }

                return (int)Utilities.ERRORS.OK;
            }
            return (int)Utilities.ERRORS.INTERFACE_NOT_INITIALIZED;
        }


        /// <summary>
        /// Wrapper for the parameterless increment command.
        /// </summary>
        public int increment_cycle_counts ()
        {
            int ret = -1;

            if (mutex.WaitOne (base.MaxWaitMillis, false)) {
                ret = wrapped_increment_cycle_counts ();
                mutex.ReleaseMutex ();
            }

            return ret;
        }

        /// <summary>
        /// A 4-byte frame that holds only the size and the id. Nothing is appended after the id, so
        /// the index is not advanced.
        /// </summary>
        public int wrapped_increment_cycle_counts ()
        {

            if (_initialized) {
                short cmdSize = 4;
                byte[] a = new byte[cmdSize];

                // Id 44. The frame ends right after the id, so the size field and the array length
                // are both 4.
                short cmdId = (short)ACTIONS.INCREMENT_CYCLE_COUNTS;
                Utilities.BitRoutines.Copy(a, 0, cmdSize);
                int index = 2;
                Utilities.BitRoutines.Copy(a, index, cmdId);

                if (!_cmdQ.Push (a)) {
                    return (int)Utilities.ERRORS.INTERFACE_COMMAND_QUEUE_FULL;
                }

                try
                {
                    _action_start_signal.Release();
                }
                catch
                {
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_START_FAILED;
                }

                return (int)Utilities.ERRORS.OK;
            }
            return (int)Utilities.ERRORS.INTERFACE_NOT_INITIALIZED;
        }


        /// <summary>
        /// Wrapper for the inhibit message query; it leaves an empty string if the object mutex
        /// times out.
        /// </summary>
        public int get_inhibit_message (int wpd_inhibit_state, out string wpd_get_inhibit_message__msg)
        {
            wpd_get_inhibit_message__msg = "";
            int ret = -1;

            if (mutex.WaitOne (base.MaxWaitMillis, false)) {
                ret = wrapped_get_inhibit_message (wpd_inhibit_state, out wpd_get_inhibit_message__msg);
                mutex.ReleaseMutex ();
            }

            return ret;
        }

        /// <summary>
        /// Sends the state argument and reads the reply message from a single MAXSTRLEN slot.
        /// </summary>
        public int wrapped_get_inhibit_message (int inhibit_state, out string get_inhibit_message__msg)
        {
            get_inhibit_message__msg = null;

            if (_initialized) {
                // 12 = header + state + action id. The reply string does not travel in the frame.
                short cmdSize = (short)(4 + 4 + 4);
                byte[] a = new byte[cmdSize];

                // Id 45 in bytes 2 and 3.
                short cmdId = (short)ACTIONS.GET_INHIBIT_MESSAGE;
                Utilities.BitRoutines.Copy(a, 0, cmdSize);
                int index = 2;
                Utilities.BitRoutines.Copy(a, index, cmdId);
                index += 2;

                // inhibit_state fills bytes 4 to 7.
                Utilities.BitRoutines.Copy(a, index, inhibit_state);
                index += 4;

                if (! _action_mutex.WaitOne (base.MaxWaitMillis, false))
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_MUTEX_BEING_HELD;

                int actionId = base.GetNewActionID ();
                // The action id fills bytes 8 to 11, the end of the 12-byte frame.
                Utilities.BitRoutines.Copy(a, index, actionId);
                index += 4;

                while (_action_done_signal.WaitOne (0, false)) ;
                if (! _cmdQ.Push (a)) {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_COMMAND_QUEUE_FULL;
                }

                try
                {
                    _action_start_signal.Release();
                }
                catch
                {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_START_FAILED;
                }

                if (!_action_done_signal.WaitOne (base.MaxWaitMillis, false)) {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_TIMEOUT;
                }

                if (base.GetPropertyActionID () != actionId) {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_PROPERTY_ACTION_MISMATCH;
                }

                // The message comes from B+60+5M; process_command echoes inhibit_state next to it.
                get_inhibit_message__msg = get_get_inhibit_message__msg ();

                _action_mutex.ReleaseMutex ();
                return (int)Utilities.ERRORS.OK;
            }
            return (int)Utilities.ERRORS.INTERFACE_NOT_INITIALIZED;
        }


        /// <summary>
        /// Wrapper that zeroes the controller err value and returns -1 if the object mutex is not
        /// obtained.
        /// </summary>
        public int add_sequence (string wpd_plateid, int wpd_seq_num, string wpd_seq, int wpd_column, out int wpd_add_sequence__err)
        {
            wpd_add_sequence__err = 0;
            int ret = -1;

            if (mutex.WaitOne (base.MaxWaitMillis, false)) {
                ret = wrapped_add_sequence (wpd_plateid, wpd_seq_num, wpd_seq, wpd_column, out wpd_add_sequence__err);
                mutex.ReleaseMutex ();
            }

            return ret;
        }

        /// <summary>
        /// The command with the most fields that still waits for a reply. The frame is
        /// [hdr:4][plateid:M][seq_num:4][seq:M][column:4][actionId:4], where M is MAXSTRLEN.
        /// </summary>
        public int wrapped_add_sequence (string plateid, int seq_num, string seq, int column, out int add_sequence__err)
        {
            add_sequence__err = 0;

            if (_initialized) {
                // The size is 2*M + 16. For example, an M of 256 would give 528 bytes. The cast to
                // short caps a frame at 32767 bytes, so M has to stay below about 16375 for this
                // frame.
                short cmdSize = (short)(4 + Utilities.ComponentInterface.MAXSTRLEN + 4 + Utilities.ComponentInterface.MAXSTRLEN + 4
                 + 4);
                byte[] a = new byte[cmdSize];

                // Id 46 in bytes 2 and 3.
                short cmdId = (short)ACTIONS.ADD_SEQUENCE;
                Utilities.BitRoutines.Copy(a, 0, cmdSize);
                int index = 2;
                Utilities.BitRoutines.Copy(a, index, cmdId);
                index += 2;

                // Both strings are limited to M-1 characters, so each keeps a zero terminator
                // inside its fixed field.
                Utilities.BitRoutines.Copy(a, index, plateid, (Utilities.ComponentInterface.MAXSTRLEN)-1);
                // The plate id field spans bytes 4 to M+3, whatever the string's length.
                index += Utilities.ComponentInterface.MAXSTRLEN;

                // seq_num starts at byte M+4.
                Utilities.BitRoutines.Copy(a, index, seq_num);
                index += 4;

                // The seq field starts at byte M+8 and is also M bytes wide.
                Utilities.BitRoutines.Copy(a, index, seq, (Utilities.ComponentInterface.MAXSTRLEN)-1);
                index += Utilities.ComponentInterface.MAXSTRLEN;

                // column lands at byte 2M+8; for M = 256 that is byte 520.
                Utilities.BitRoutines.Copy(a, index, column);
                index += 4;

                if (! _action_mutex.WaitOne (base.MaxWaitMillis, false))
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_MUTEX_BEING_HELD;

                int actionId = base.GetNewActionID ();
                // The action id fills the last four bytes from 2M+12. For M = 256 those are bytes
                // 524 to 527 of the 528-byte frame.
                Utilities.BitRoutines.Copy(a, index, actionId);
                index += 4;

                while (_action_done_signal.WaitOne (0, false)) ;
                if (! _cmdQ.Push (a)) {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_COMMAND_QUEUE_FULL;
                }

                try
                {
                    _action_start_signal.Release();
                }
                catch
                {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_START_FAILED;
                }

                if (!_action_done_signal.WaitOne (base.MaxWaitMillis, false)) {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_TIMEOUT;
                }

                if (base.GetPropertyActionID () != actionId) {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_PROPERTY_ACTION_MISMATCH;
                }

                // The err value is the controller's own result code for adding the sequence. It is
                // separate from the interface code this method returns.
                add_sequence__err = get_add_sequence__err ();

                // The action mutex is released only after err has been copied out.
                _action_mutex.ReleaseMutex ();
                return (int)Utilities.ERRORS.OK;
            }
            return (int)Utilities.ERRORS.INTERFACE_NOT_INITIALIZED;
        }


        /// <summary>
        /// Wrapper for the method assignment. It has no out value and reports only the queuing
        /// result.
        /// </summary>
        public int add_sequence_method (string wpd_plateid, int wpd_seq_num, string wpd_method_name)
        {
            int ret = -1;

            if (mutex.WaitOne (base.MaxWaitMillis, false)) {
                ret = wrapped_add_sequence_method (wpd_plateid, wpd_seq_num, wpd_method_name);
                mutex.ReleaseMutex ();
            }

            return ret;
        }

        /// <summary>
        /// Same string layout as add_sequence, but without the column and action-id fields and
        /// without a reply.
        /// </summary>
        public int wrapped_add_sequence_method (string plateid, int seq_num, string method_name)
        {

            if (_initialized) {
                // Size is 2*M + 8.
                short cmdSize = (short)(4 + Utilities.ComponentInterface.MAXSTRLEN + 4 + Utilities.ComponentInterface.MAXSTRLEN);
                byte[] a = new byte[cmdSize];

                // Id 47 in bytes 2 and 3.
                short cmdId = (short)ACTIONS.ADD_SEQUENCE_METHOD;
                Utilities.BitRoutines.Copy(a, 0, cmdSize);
                int index = 2;
                Utilities.BitRoutines.Copy(a, index, cmdId);
                index += 2;

                // The plate id is at bytes 4 to M+3, seq_num at M+4 and the method name from M+8,
                // the same offsets add_sequence uses for its first three fields.
                Utilities.BitRoutines.Copy(a, index, plateid, (Utilities.ComponentInterface.MAXSTRLEN)-1);
                index += Utilities.ComponentInterface.MAXSTRLEN;

                Utilities.BitRoutines.Copy(a, index, seq_num);
                index += 4;

                Utilities.BitRoutines.Copy(a, index, method_name, (Utilities.ComponentInterface.MAXSTRLEN)-1);
                index += Utilities.ComponentInterface.MAXSTRLEN;

                // The frame ends at 2M+8 with no action id, so no reply is ever matched to this
                // command.
                if (!_cmdQ.Push (a)) {
                    return (int)Utilities.ERRORS.INTERFACE_COMMAND_QUEUE_FULL;
                }

                try
                {
                    _action_start_signal.Release();
                }
                catch
                {
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_START_FAILED;
                }

                return (int)Utilities.ERRORS.OK;
            }
            return (int)Utilities.ERRORS.INTERFACE_NOT_INITIALIZED;
        }


        /// <summary>
        /// Wrapper for the standby setter.
        /// </summary>
        public int set_standby_after_run (int wpd_standby)
        {
            int ret = -1;

            if (mutex.WaitOne (base.MaxWaitMillis, false)) {
                ret = wrapped_set_standby_after_run (wpd_standby);
                mutex.ReleaseMutex ();
            }

            return ret;
        }

        /// <summary>
        /// Sends standby as a 4-byte int under id 48.
        /// </summary>
        public int wrapped_set_standby_after_run (int standby)
        {

            if (_initialized) {
                short cmdSize = (short)(4 + 4);
                byte[] a = new byte[cmdSize];

                // Id 48 in bytes 2 and 3, standby in bytes 4 to 7.
                short cmdId = (short)ACTIONS.SET_STANDBY_AFTER_RUN;
                Utilities.BitRoutines.Copy(a, 0, cmdSize);
                int index = 2;
                Utilities.BitRoutines.Copy(a, index, cmdId);
                index += 2;

                Utilities.BitRoutines.Copy(a, index, standby);
                index += 4;

                if (!_cmdQ.Push (a)) {
                    return (int)Utilities.ERRORS.INTERFACE_COMMAND_QUEUE_FULL;
                }

                try
                {
                    _action_start_signal.Release();
                }
                catch
                {
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_START_FAILED;
                }

                return (int)Utilities.ERRORS.OK;
            }
            return (int)Utilities.ERRORS.INTERFACE_NOT_INITIALIZED;
        }


        /// <summary>
        /// Wrapper for the standby query.
        /// </summary>
        public int get_standby_after_run (out int wpd_get_standby_after_run__standby)
        {
            wpd_get_standby_after_run__standby = 0;
            int ret = -1;

            if (mutex.WaitOne (base.MaxWaitMillis, false)) {
                ret = wrapped_get_standby_after_run (out wpd_get_standby_after_run__standby);
                mutex.ReleaseMutex ();
            }

            return ret;
        }

        /// <summary>
        /// Query for id 49, reading the int at B+64+6M, which sits after the inhibit message and
        /// add_sequence's err.
        /// </summary>
        public int wrapped_get_standby_after_run (out int get_standby_after_run__standby)
        {
            get_standby_after_run__standby = 0;

            if (_initialized) {
                short cmdSize = 8;
                byte[] a = new byte[cmdSize];

                // Id 49 in bytes 2 and 3 of the 8-byte frame.
                short cmdId = (short)ACTIONS.GET_STANDBY_AFTER_RUN;
                Utilities.BitRoutines.Copy(a, 0, cmdSize);
                int index = 2;
                Utilities.BitRoutines.Copy(a, index, cmdId);
                index += 2;

                if (! _action_mutex.WaitOne (base.MaxWaitMillis, false))
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_MUTEX_BEING_HELD;

                int actionId = base.GetNewActionID ();
                Utilities.BitRoutines.Copy(a, index, actionId);
                index += 4;

                while (_action_done_signal.WaitOne (0, false)) ;
                if (! _cmdQ.Push (a)) {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_COMMAND_QUEUE_FULL;
                }

                try
                {
                    _action_start_signal.Release();
                }
                catch
                {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_START_FAILED;
                }

                if (!_action_done_signal.WaitOne (base.MaxWaitMillis, false)) {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_TIMEOUT;
                }

                if (base.GetPropertyActionID () != actionId) {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_PROPERTY_ACTION_MISMATCH;
                }

                // Read from B+64+6M.
                get_standby_after_run__standby = get_get_standby_after_run__standby ();

                _action_mutex.ReleaseMutex ();
                return (int)Utilities.ERRORS.OK;
            }
            return (int)Utilities.ERRORS.INTERFACE_NOT_INITIALIZED;
        }


        /// <summary>
        /// Wrapper for the project-name command; the name is sent and the call returns without a
        /// reply.
        /// </summary>
        public int add_batch_project_abi (string wpd_proj_name)
        {
            int ret = -1;

            if (mutex.WaitOne (base.MaxWaitMillis, false)) {
                ret = wrapped_add_batch_project_abi (wpd_proj_name);
                mutex.ReleaseMutex ();
            }

            return ret;
        }

        /// <summary>
        /// One string field under id 50, M+4 bytes in all.
        /// </summary>
        public int wrapped_add_batch_project_abi (string proj_name)
        {

            if (_initialized) {
                short cmdSize = (short)(4 + Utilities.ComponentInterface.MAXSTRLEN);
                byte[] a = new byte[cmdSize];

                // Id 50 in bytes 2 and 3, the name from byte 4.
                short cmdId = (short)ACTIONS.ADD_BATCH_PROJECT_ABI;
                Utilities.BitRoutines.Copy(a, 0, cmdSize);
                int index = 2;
                Utilities.BitRoutines.Copy(a, index, cmdId);
                index += 2;

                // Cut to MAXSTRLEN-1 characters like every string field, so at least one zero byte
                // ends the field.
                Utilities.BitRoutines.Copy(a, index, proj_name, (Utilities.ComponentInterface.MAXSTRLEN)-1);
                index += Utilities.ComponentInterface.MAXSTRLEN;

                if (!_cmdQ.Push (a)) {
                    return (int)Utilities.ERRORS.INTERFACE_COMMAND_QUEUE_FULL;
                }

                try
                {
                    _action_start_signal.Release();
                }
                catch
                {
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_START_FAILED;
                }

                return (int)Utilities.ERRORS.OK;
            }
            return (int)Utilities.ERRORS.INTERFACE_NOT_INITIALIZED;
        }


        /// <summary>
        /// Wrapper for the seventeen-argument configuration command; every argument is handed on in
        /// the same order.
        /// </summary>
        public int add_sequence_rfconfig (string wpd_plate_num, int wpd_seq_num, double wpd_sh, int wpd_wbs, int wpd_bi, double wpd_fr1, double wpd_fr2, double wpd_fr3,
         double wpd_p1B, double wpd_p1C, double wpd_p1D, double wpd_p2B, double wpd_p2C, double wpd_p2D, double wpd_p3B, double wpd_p3C, double wpd_p3D)
        {
            int ret = -1;

            if (mutex.WaitOne (base.MaxWaitMillis, false)) {
                ret = wrapped_add_sequence_rfconfig (wpd_plate_num, wpd_seq_num, wpd_sh, wpd_wbs, wpd_bi, wpd_fr1, wpd_fr2, wpd_fr3, wpd_p1B, wpd_p1C, wpd_p1D, wpd_p2B, wpd_p2C, wpd_p2D,
                 wpd_p3B, wpd_p3C, wpd_p3D);
                mutex.ReleaseMutex ();
            }

            return ret;
        }

        /// <summary>
        /// The largest frame: a plate string, then int, double, int, int, three flow rates and nine
        /// composition values. Each argument is written in exactly the order of the parameter list.
        /// </summary>
        public int wrapped_add_sequence_rfconfig (string plate_num, int seq_num, double sh, int wbs, int bi, double fr1, double fr2, double fr3, double p1B, double p1C, double p1D,
         double p2B, double p2C, double p2D, double p3B, double p3C, double p3D)
        {

            if (_initialized) {
                // Size = 4 + M + 4 + 8 + 4 + 4 + 12*8 = M + 120. For example, M = 256 gives 376
                // bytes.
                short cmdSize = (short)(4 + Utilities.ComponentInterface.MAXSTRLEN + 4 + 8
                 + 4 + 4 + 8 + 8 + 8 + 8 + 8 + 8 + 8 + 8 + 8 + 8 + 8 + 8);
                byte[] a = new byte[cmdSize];

                // Id 51 in bytes 2 and 3.
                short cmdId = (short)ACTIONS.ADD_SEQUENCE_RFCONFIG;
                Utilities.BitRoutines.Copy(a, 0, cmdSize);
                int index = 2;
                Utilities.BitRoutines.Copy(a, index, cmdId);
                index += 2;

                // The plate string occupies bytes 4 to M+3.
                Utilities.BitRoutines.Copy(a, index, plate_num, (Utilities.ComponentInterface.MAXSTRLEN)-1);
                index += Utilities.ComponentInterface.MAXSTRLEN;

                // seq_num at M+4 to M+7.
                Utilities.BitRoutines.Copy(a, index, seq_num);
                index += 4;

                // sh is a double at M+8 to M+15.
                Utilities.BitRoutines.Copy(a, index, sh);
                index += 8;

                // wbs at M+16 to M+19.
                Utilities.BitRoutines.Copy(a, index, wbs);
                index += 4;

                // bi at M+20 to M+23.
                Utilities.BitRoutines.Copy(a, index, bi);
                index += 4;

                // The three flow rates fill M+24 to M+47, 8 bytes each.
                Utilities.BitRoutines.Copy(a, index, fr1);
                index += 8;

                Utilities.BitRoutines.Copy(a, index, fr2);
                index += 8;

                // fr3 ends at M+47, and the composition block starts at M+48.
                Utilities.BitRoutines.Copy(a, index, fr3);
                index += 8;

                // The composition doubles follow the same pump 1 to 3, B/C/D order as
                // set_pump_composition and the composition result slots.
                Utilities.BitRoutines.Copy(a, index, p1B);
                index += 8;

                Utilities.BitRoutines.Copy(a, index, p1C);
                index += 8;

                Utilities.BitRoutines.Copy(a, index, p1D);
                index += 8;

                Utilities.BitRoutines.Copy(a, index, p2B);
                index += 8;

                Utilities.BitRoutines.Copy(a, index, p2C);
                index += 8;

                Utilities.BitRoutines.Copy(a, index, p2D);
                index += 8;

                Utilities.BitRoutines.Copy(a, index, p3B);
                index += 8;

                Utilities.BitRoutines.Copy(a, index, p3C);
                index += 8;

                // p3D is the last value, at M+112 to M+119.
                Utilities.BitRoutines.Copy(a, index, p3D);
                // index ends at M+120, equal to cmdSize.
                index += 8;

                if (!_cmdQ.Push (a)) {
                    return (int)Utilities.ERRORS.INTERFACE_COMMAND_QUEUE_FULL;
                }

                try
                {
                    _action_start_signal.Release();
                }
                catch
                {
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_START_FAILED;
                }

                return (int)Utilities.ERRORS.OK;
            }
            return (int)Utilities.ERRORS.INTERFACE_NOT_INITIALIZED;
        }


        /// <summary>
        /// Wrapper for the cycle-duration setter.
        /// </summary>
        public int set_sequence_cycle_duration (string wpd_plate_num, int wpd_seq_num, int wpd_state, int wpd_duration)
        {
            int ret = -1;

            if (mutex.WaitOne (base.MaxWaitMillis, false)) {
                ret = wrapped_set_sequence_cycle_duration (wpd_plate_num, wpd_seq_num, wpd_state, wpd_duration);
                mutex.ReleaseMutex ();
            }

            return ret;
        }

        /// <summary>
        /// Size = 4 + M + 12, with the three ints written after the plate string.
        /// </summary>
        public int wrapped_set_sequence_cycle_duration (string plate_num, int seq_num, int state, int duration)
        {

            if (_initialized) {
                short cmdSize = (short)(4 + Utilities.ComponentInterface.MAXSTRLEN + 4 + 4
                 + 4);
                byte[] a = new byte[cmdSize];

                // Id 52 in bytes 2 and 3, the plate string from byte 4.
                short cmdId = (short)ACTIONS.SET_SEQUENCE_CYCLE_DURATION;
                Utilities.BitRoutines.Copy(a, 0, cmdSize);
                int index = 2;
                Utilities.BitRoutines.Copy(a, index, cmdId);
                index += 2;

                Utilities.BitRoutines.Copy(a, index, plate_num, (Utilities.ComponentInterface.MAXSTRLEN)-1);
                index += Utilities.ComponentInterface.MAXSTRLEN;

                // seq_num is at M+4, state at M+8 and duration at M+12, so the frame ends at M+16.
                Utilities.BitRoutines.Copy(a, index, seq_num);
                index += 4;

                Utilities.BitRoutines.Copy(a, index, state);
                index += 4;

                Utilities.BitRoutines.Copy(a, index, duration);
                index += 4;

                if (!_cmdQ.Push (a)) {
                    return (int)Utilities.ERRORS.INTERFACE_COMMAND_QUEUE_FULL;
                }

                try
                {
                    _action_start_signal.Release();
                }
                catch
                {
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_START_FAILED;
                }

                return (int)Utilities.ERRORS.OK;
            }
            return (int)Utilities.ERRORS.INTERFACE_NOT_INITIALIZED;
        }


        /// <summary>
        /// Wrapper for reset. err carries the controller's own result only when the return code is
        /// 0.
        /// </summary>
        public int reset_batch_run (out int wpd_reset_batch_run__err)
        {
            wpd_reset_batch_run__err = 0;
            int ret = -1;

            if (mutex.WaitOne (base.MaxWaitMillis, false)) {
                ret = wrapped_reset_batch_run (out wpd_reset_batch_run__err);
                mutex.ReleaseMutex ();
            }

            return ret;
        }

        /// <summary>
        /// A command with the query shape under id 53: it waits for the reply and reads an err code
        /// rather than a setting.
        /// </summary>
        public int wrapped_reset_batch_run (out int reset_batch_run__err)
        {
            reset_batch_run__err = 0;

            if (_initialized) {
                short cmdSize = 8;
                byte[] a = new byte[cmdSize];

                // Id 53 in bytes 2 and 3 of the 8-byte frame.
                short cmdId = (short)ACTIONS.RESET_BATCH_RUN;
                Utilities.BitRoutines.Copy(a, 0, cmdSize);
                int index = 2;
                Utilities.BitRoutines.Copy(a, index, cmdId);
                index += 2;

                if (! _action_mutex.WaitOne (base.MaxWaitMillis, false))
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_MUTEX_BEING_HELD;

                int actionId = base.GetNewActionID ();
                Utilities.BitRoutines.Copy(a, index, actionId);
                index += 4;

                while (_action_done_signal.WaitOne (0, false)) ;
                if (! _cmdQ.Push (a)) {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_COMMAND_QUEUE_FULL;
                }

                try
                {
                    _action_start_signal.Release();
                }
                catch
                {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_START_FAILED;
                }

                if (!_action_done_signal.WaitOne (base.MaxWaitMillis, false)) {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_TIMEOUT;
                }

                if (base.GetPropertyActionID () != actionId) {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_PROPERTY_ACTION_MISMATCH;
                }

                // err comes from B+68+6M.
                reset_batch_run__err = get_reset_batch_run__err ();

                _action_mutex.ReleaseMutex ();
                return (int)Utilities.ERRORS.OK;
            }
            return (int)Utilities.ERRORS.INTERFACE_NOT_INITIALIZED;
        }


        /// <summary>
        /// Wrapper for pause, with the same err handling as reset_batch_run.
        /// </summary>
        public int pause_batch_run (out int wpd_pause_batch_run__err)
        {
            wpd_pause_batch_run__err = 0;
            int ret = -1;

            if (mutex.WaitOne (base.MaxWaitMillis, false)) {
                ret = wrapped_pause_batch_run (out wpd_pause_batch_run__err);
                mutex.ReleaseMutex ();
            }

            return ret;
        }

        /// <summary>
        /// Query-shaped command for id 54; it reads its err from B+72+6M.
        /// </summary>
        public int wrapped_pause_batch_run (out int pause_batch_run__err)
        {
            pause_batch_run__err = 0;

            if (_initialized) {
                short cmdSize = 8;
                byte[] a = new byte[cmdSize];

                // Id 54 in bytes 2 and 3 of the 8-byte frame.
                short cmdId = (short)ACTIONS.PAUSE_BATCH_RUN;
                Utilities.BitRoutines.Copy(a, 0, cmdSize);
                int index = 2;
                Utilities.BitRoutines.Copy(a, index, cmdId);
                index += 2;

                if (! _action_mutex.WaitOne (base.MaxWaitMillis, false))
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_MUTEX_BEING_HELD;

                int actionId = base.GetNewActionID ();
                Utilities.BitRoutines.Copy(a, index, actionId);
                index += 4;

                while (_action_done_signal.WaitOne (0, false)) ;
                if (! _cmdQ.Push (a)) {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_COMMAND_QUEUE_FULL;
                }

                try
                {
                    _action_start_signal.Release();
                }
                catch
                {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_START_FAILED;
                }

                if (!_action_done_signal.WaitOne (base.MaxWaitMillis, false)) {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_TIMEOUT;
                }

                if (base.GetPropertyActionID () != actionId) {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_PROPERTY_ACTION_MISMATCH;
                }

                // err comes from B+72+6M.
                pause_batch_run__err = get_pause_batch_run__err ();

                _action_mutex.ReleaseMutex ();
                return (int)Utilities.ERRORS.OK;
            }
            return (int)Utilities.ERRORS.INTERFACE_NOT_INITIALIZED;
        }


        /// <summary>
        /// Wrapper for stop; the controller's handling of the stop is not waited for.
        /// </summary>
        public int stop_batch_run (int wpd_abnormal, string wpd_err_msg)
        {
            int ret = -1;

            if (mutex.WaitOne (base.MaxWaitMillis, false)) {
                ret = wrapped_stop_batch_run (wpd_abnormal, wpd_err_msg);
                mutex.ReleaseMutex ();
            }

            return ret;
        }

        /// <summary>
        /// The string is written after the int, so the layout is [hdr][abnormal:4][msg:M].
        /// </summary>
        public int wrapped_stop_batch_run (int abnormal, string err_msg)
        {

            if (_initialized) {
                short cmdSize = (short)(4 + 4 + Utilities.ComponentInterface.MAXSTRLEN);
                byte[] a = new byte[cmdSize];

                // Id 55 in bytes 2 and 3.
                short cmdId = (short)ACTIONS.STOP_BATCH_RUN;
                Utilities.BitRoutines.Copy(a, 0, cmdSize);
                int index = 2;
                Utilities.BitRoutines.Copy(a, index, cmdId);
                index += 2;

                // abnormal fills bytes 4 to 7.
                Utilities.BitRoutines.Copy(a, index, abnormal);
                index += 4;

                // err_msg starts at byte 8 and runs M bytes, so the frame is M+8 long.
                Utilities.BitRoutines.Copy(a, index, err_msg, (Utilities.ComponentInterface.MAXSTRLEN)-1);
                index += Utilities.ComponentInterface.MAXSTRLEN;

                if (!_cmdQ.Push (a)) {
                    return (int)Utilities.ERRORS.INTERFACE_COMMAND_QUEUE_FULL;
                }

                try
                {
                    _action_start_signal.Release();
                }
                catch
                {
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_START_FAILED;
                }

                return (int)Utilities.ERRORS.OK;
            }
            return (int)Utilities.ERRORS.INTERFACE_NOT_INITIALIZED;
        }


        /// <summary>
        /// Wrapper for start. err is 0 on every failure path and may also be 0 from the controller,
        /// so the return code decides which case applies.
        /// </summary>
        public int start_batch_run (int wpd_mode, int wpd_start_r, int wpd_start_c, out int wpd_start_batch_run__err)
        {
            wpd_start_batch_run__err = 0;
            int ret = -1;

            if (mutex.WaitOne (base.MaxWaitMillis, false)) {
                ret = wrapped_start_batch_run (wpd_mode, wpd_start_r, wpd_start_c, out wpd_start_batch_run__err);
                mutex.ReleaseMutex ();
            }

            return ret;
        }

        /// <summary>
        /// Start row and column go in as given. The controller's reply code comes back in err.
        /// </summary>
        public int wrapped_start_batch_run (int mode, int start_r, int start_c, out int start_batch_run__err)
        {
            start_batch_run__err = 0;

            if (_initialized) {
                // 20 = 4 header bytes + mode, start row and start column (12) + 4 for the action
                // id.
                short cmdSize = (short)(4 + 4 + 4 + 4 + 4);
                byte[] a = new byte[cmdSize];

                // Id 56 in bytes 2 and 3.
                short cmdId = (short)ACTIONS.START_BATCH_RUN;
                Utilities.BitRoutines.Copy(a, 0, cmdSize);
                int index = 2;
                Utilities.BitRoutines.Copy(a, index, cmdId);
                index += 2;

                // mode fills bytes 4 to 7.
                Utilities.BitRoutines.Copy(a, index, mode);
                index += 4;

                // start_r fills bytes 8 to 11.
                Utilities.BitRoutines.Copy(a, index, start_r);
                index += 4;

                // start_c fills bytes 12 to 15, so the frame is complete except for the action id
                // before the action mutex is taken.
                Utilities.BitRoutines.Copy(a, index, start_c);
                index += 4;

                if (! _action_mutex.WaitOne (base.MaxWaitMillis, false))
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_MUTEX_BEING_HELD;

                int actionId = base.GetNewActionID ();
                // The action id fills bytes 16 to 19.
                Utilities.BitRoutines.Copy(a, index, actionId);
                index += 4;

                while (_action_done_signal.WaitOne (0, false)) ;
                if (! _cmdQ.Push (a)) {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_COMMAND_QUEUE_FULL;
                }

                try
                {
                    _action_start_signal.Release();
                }
                catch
                {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_START_FAILED;
                }

                if (!_action_done_signal.WaitOne (base.MaxWaitMillis, false)) {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_TIMEOUT;
                }

                if (base.GetPropertyActionID () != actionId) {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_PROPERTY_ACTION_MISMATCH;
                }

                // err comes from B+76+6M.
                start_batch_run__err = get_start_batch_run__err ();

                _action_mutex.ReleaseMutex ();
                return (int)Utilities.ERRORS.OK;
            }
            return (int)Utilities.ERRORS.INTERFACE_NOT_INITIALIZED;
        }


        /// <summary>
        /// Wrapper for restart; nothing comes back beyond the queuing result.
        /// </summary>
        public int restart_batch_run ()
        {
            int ret = -1;

            if (mutex.WaitOne (base.MaxWaitMillis, false)) {
                ret = wrapped_restart_batch_run ();
                mutex.ReleaseMutex ();
            }

            return ret;
        }

        /// <summary>
        /// A 4-byte frame with no parameters and no reply, the same shape as
        /// increment_cycle_counts.
        /// </summary>
        public int wrapped_restart_batch_run ()
        {

            if (_initialized) {
                short cmdSize = 4;
                byte[] a = new byte[cmdSize];

                // Id 57 in bytes 2 and 3 of the 4-byte frame.
                short cmdId = (short)ACTIONS.RESTART_BATCH_RUN;
                Utilities.BitRoutines.Copy(a, 0, cmdSize);
                int index = 2;
                Utilities.BitRoutines.Copy(a, index, cmdId);

                if (!_cmdQ.Push (a)) {
                    return (int)Utilities.ERRORS.INTERFACE_COMMAND_QUEUE_FULL;
                }

                try
                {
                    _action_start_signal.Release();
                }
                catch
                {
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_START_FAILED;
                }

                return (int)Utilities.ERRORS.OK;
            }
            return (int)Utilities.ERRORS.INTERFACE_NOT_INITIALIZED;
        }


        /// <summary>
        /// Wrapper for the batch mode query.
        /// </summary>
        public int get_batch_mode (out int wpd_get_batch_mode__mode)
        {
            wpd_get_batch_mode__mode = 0;
            int ret = -1;

            if (mutex.WaitOne (base.MaxWaitMillis, false)) {
                ret = wrapped_get_batch_mode (out wpd_get_batch_mode__mode);
                mutex.ReleaseMutex ();
            }

            return ret;
        }

        /// <summary>
        /// Query for id 58, reading the int at B+80+6M.
        /// </summary>
        public int wrapped_get_batch_mode (out int get_batch_mode__mode)
        {
            get_batch_mode__mode = 0;

            if (_initialized) {
                short cmdSize = 8;
                byte[] a = new byte[cmdSize];

                // Id 58 in bytes 2 and 3 of the 8-byte frame.
                short cmdId = (short)ACTIONS.GET_BATCH_MODE;
                Utilities.BitRoutines.Copy(a, 0, cmdSize);
                int index = 2;
                Utilities.BitRoutines.Copy(a, index, cmdId);
                index += 2;

                if (! _action_mutex.WaitOne (base.MaxWaitMillis, false))
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_MUTEX_BEING_HELD;

                int actionId = base.GetNewActionID ();
                Utilities.BitRoutines.Copy(a, index, actionId);
                index += 4;

                while (_action_done_signal.WaitOne (0, false)) ;
                if (! _cmdQ.Push (a)) {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_COMMAND_QUEUE_FULL;
                }

                try
                {
                    _action_start_signal.Release();
                }
                catch
                {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_START_FAILED;
                }

                if (!_action_done_signal.WaitOne (base.MaxWaitMillis, false)) {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_TIMEOUT;
                }

                if (base.GetPropertyActionID () != actionId) {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_PROPERTY_ACTION_MISMATCH;
                }

                // Read from B+80+6M.
                get_batch_mode__mode = get_get_batch_mode__mode ();

                _action_mutex.ReleaseMutex ();
                return (int)Utilities.ERRORS.OK;
            }
            return (int)Utilities.ERRORS.INTERFACE_NOT_INITIALIZED;
        }


        /// <summary>
        /// Wrapper for the ld query.
        /// </summary>
        public int get_batch_spec_loaded (out int wpd_get_batch_spec_loaded__ld)
        {
            wpd_get_batch_spec_loaded__ld = 0;
            int ret = -1;

            if (mutex.WaitOne (base.MaxWaitMillis, false)) {
                ret = wrapped_get_batch_spec_loaded (out wpd_get_batch_spec_loaded__ld);
                mutex.ReleaseMutex ();
            }

            return ret;
        }

        /// <summary>
        /// Query for id 59, reading the int at B+84+6M.
        /// </summary>
        public int wrapped_get_batch_spec_loaded (out int get_batch_spec_loaded__ld)
        {
            get_batch_spec_loaded__ld = 0;

            if (_initialized) {
                short cmdSize = 8;
                byte[] a = new byte[cmdSize];

                // Id 59 in bytes 2 and 3 of the 8-byte frame.
                short cmdId = (short)ACTIONS.GET_BATCH_SPEC_LOADED;
                Utilities.BitRoutines.Copy(a, 0, cmdSize);
                int index = 2;
                Utilities.BitRoutines.Copy(a, index, cmdId);
                index += 2;

                if (! _action_mutex.WaitOne (base.MaxWaitMillis, false))
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_MUTEX_BEING_HELD;

                int actionId = base.GetNewActionID ();
                Utilities.BitRoutines.Copy(a, index, actionId);
                index += 4;

                while (_action_done_signal.WaitOne (0, false)) ;
                if (! _cmdQ.Push (a)) {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_COMMAND_QUEUE_FULL;
                }

                try
                {
                    _action_start_signal.Release();
                }
                catch
                {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_START_FAILED;
                }

                if (!_action_done_signal.WaitOne (base.MaxWaitMillis, false)) {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_TIMEOUT;
                }

                if (base.GetPropertyActionID () != actionId) {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_PROPERTY_ACTION_MISMATCH;
                }

                // Read from B+84+6M.
                get_batch_spec_loaded__ld = get_get_batch_spec_loaded__ld ();

                _action_mutex.ReleaseMutex ();
                return (int)Utilities.ERRORS.OK;
            }
            return (int)Utilities.ERRORS.INTERFACE_NOT_INITIALIZED;
        }


        /// <summary>
        /// Wrapper for the execution state query.
        /// </summary>
        public int get_batch_exec_status (out int wpd_get_batch_exec_status__state)
        {
            wpd_get_batch_exec_status__state = 0;
            int ret = -1;

            if (mutex.WaitOne (base.MaxWaitMillis, false)) {
                ret = wrapped_get_batch_exec_status (out wpd_get_batch_exec_status__state);
                mutex.ReleaseMutex ();
            }

            return ret;
        }

        /// <summary>
        /// Query for id 60, reading the int at B+88+6M.
        /// </summary>
        public int wrapped_get_batch_exec_status (out int get_batch_exec_status__state)
        {
            get_batch_exec_status__state = 0;

            if (_initialized) {
                short cmdSize = 8;
                byte[] a = new byte[cmdSize];

                // Id 60 in bytes 2 and 3 of the 8-byte frame.
                short cmdId = (short)ACTIONS.GET_BATCH_EXEC_STATUS;
                Utilities.BitRoutines.Copy(a, 0, cmdSize);
                int index = 2;
                Utilities.BitRoutines.Copy(a, index, cmdId);
                index += 2;

                if (! _action_mutex.WaitOne (base.MaxWaitMillis, false))
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_MUTEX_BEING_HELD;

                int actionId = base.GetNewActionID ();
                Utilities.BitRoutines.Copy(a, index, actionId);
                index += 4;

                while (_action_done_signal.WaitOne (0, false)) ;
                if (! _cmdQ.Push (a)) {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_COMMAND_QUEUE_FULL;
                }

                try
                {
                    _action_start_signal.Release();
                }
                catch
                {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_START_FAILED;
                }

                if (!_action_done_signal.WaitOne (base.MaxWaitMillis, false)) {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_TIMEOUT;
                }

                if (base.GetPropertyActionID () != actionId) {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_PROPERTY_ACTION_MISMATCH;
                }

                // Read from B+88+6M.
                get_batch_exec_status__state = get_get_batch_exec_status__state ();

                _action_mutex.ReleaseMutex ();
                return (int)Utilities.ERRORS.OK;
            }
            return (int)Utilities.ERRORS.INTERFACE_NOT_INITIALIZED;
        }


        /// <summary>
        /// Returns only the prompt's int code. Clearing it is a separate fire-and-forget command.
        /// </summary>
        public int get_batch_prompt (out int wpd_get_batch_prompt__acode)
        {
            wpd_get_batch_prompt__acode = 0;
            int ret = -1;

            if (mutex.WaitOne (base.MaxWaitMillis, false)) {
                ret = wrapped_get_batch_prompt (out wpd_get_batch_prompt__acode);
                mutex.ReleaseMutex ();
            }

            return ret;
        }

        /// <summary>
        /// Query for id 61, reading acode from B+92+6M, the last int before the error message
        /// string.
        /// </summary>
        public int wrapped_get_batch_prompt (out int get_batch_prompt__acode)
        {
            get_batch_prompt__acode = 0;

            if (_initialized) {
                short cmdSize = 8;
                byte[] a = new byte[cmdSize];

                // Id 61 in bytes 2 and 3 of the 8-byte frame.
                short cmdId = (short)ACTIONS.GET_BATCH_PROMPT;
                Utilities.BitRoutines.Copy(a, 0, cmdSize);
                int index = 2;
                Utilities.BitRoutines.Copy(a, index, cmdId);
                index += 2;

                if (! _action_mutex.WaitOne (base.MaxWaitMillis, false))
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_MUTEX_BEING_HELD;

                int actionId = base.GetNewActionID ();
                Utilities.BitRoutines.Copy(a, index, actionId);
                index += 4;

                while (_action_done_signal.WaitOne (0, false)) ;
                if (! _cmdQ.Push (a)) {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_COMMAND_QUEUE_FULL;
                }

                try
                {
                    _action_start_signal.Release();
                }
                catch
                {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_START_FAILED;
                }

                if (!_action_done_signal.WaitOne (base.MaxWaitMillis, false)) {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_TIMEOUT;
                }

                if (base.GetPropertyActionID () != actionId) {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_PROPERTY_ACTION_MISMATCH;
                }

                // Read from B+92+6M. Reading does not clear the prompt; clear_batch_prompt is a
                // separate frame.
                get_batch_prompt__acode = get_get_batch_prompt__acode ();

                _action_mutex.ReleaseMutex ();
                return (int)Utilities.ERRORS.OK;
            }
            return (int)Utilities.ERRORS.INTERFACE_NOT_INITIALIZED;
        }


        /// <summary>
        /// Wrapper for clearing the prompt; it returns as soon as the 4-byte frame is queued.
        /// </summary>
        public int clear_batch_prompt ()
        {
            int ret = -1;

            if (mutex.WaitOne (base.MaxWaitMillis, false)) {
                ret = wrapped_clear_batch_prompt ();
                mutex.ReleaseMutex ();
            }

            return ret;
        }

        /// <summary>
        /// Parameterless fire-and-forget command under id 62.
        /// </summary>
        public int wrapped_clear_batch_prompt ()
        {

            if (_initialized) {
                short cmdSize = 4;
                byte[] a = new byte[cmdSize];

                // Id 62 in bytes 2 and 3; the frame ends there.
                short cmdId = (short)ACTIONS.CLEAR_BATCH_PROMPT;
                Utilities.BitRoutines.Copy(a, 0, cmdSize);
                int index = 2;
                Utilities.BitRoutines.Copy(a, index, cmdId);

                if (!_cmdQ.Push (a)) {
                    return (int)Utilities.ERRORS.INTERFACE_COMMAND_QUEUE_FULL;
                }

                try
                {
                    _action_start_signal.Release();
                }
                catch
                {
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_START_FAILED;
                }

                return (int)Utilities.ERRORS.OK;
            }
            return (int)Utilities.ERRORS.INTERFACE_NOT_INITIALIZED;
        }


        /// <summary>
        /// Wrapper for the error message query; "" on a mutex timeout, null on wrapped failures.
        /// </summary>
        public int get_error_msg (out string wpd_get_error_msg__error_msg)
        {
            wpd_get_error_msg__error_msg = "";
            int ret = -1;

            if (mutex.WaitOne (base.MaxWaitMillis, false)) {
                ret = wrapped_get_error_msg (out wpd_get_error_msg__error_msg);
                mutex.ReleaseMutex ();
            }

            return ret;
        }

        /// <summary>
        /// Query for id 63, reading the seventh string slot, at B+96+6M.
        /// </summary>
        public int wrapped_get_error_msg (out string get_error_msg__error_msg)
        {
            get_error_msg__error_msg = null;

            if (_initialized) {
                short cmdSize = 8;
                byte[] a = new byte[cmdSize];

                // Id 63 in bytes 2 and 3 of the 8-byte frame.
                short cmdId = (short)ACTIONS.GET_ERROR_MSG;
                Utilities.BitRoutines.Copy(a, 0, cmdSize);
                int index = 2;
                Utilities.BitRoutines.Copy(a, index, cmdId);
                index += 2;

                if (! _action_mutex.WaitOne (base.MaxWaitMillis, false))
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_MUTEX_BEING_HELD;

                int actionId = base.GetNewActionID ();
                Utilities.BitRoutines.Copy(a, index, actionId);
                index += 4;

                while (_action_done_signal.WaitOne (0, false)) ;
                if (! _cmdQ.Push (a)) {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_COMMAND_QUEUE_FULL;
                }

                try
                {
                    _action_start_signal.Release();
                }
                catch
                {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_START_FAILED;
                }

                if (!_action_done_signal.WaitOne (base.MaxWaitMillis, false)) {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_TIMEOUT;
                }

                if (base.GetPropertyActionID () != actionId) {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_PROPERTY_ACTION_MISMATCH;
                }

                // The message is read at full MAXSTRLEN width from B+96+6M. Reading it does not
                // clear it; clear_error_msg does that as a separate frame.
                get_error_msg__error_msg = get_get_error_msg__error_msg ();

                _action_mutex.ReleaseMutex ();
                return (int)Utilities.ERRORS.OK;
            }
            return (int)Utilities.ERRORS.INTERFACE_NOT_INITIALIZED;
        }


        /// <summary>
        /// Wrapper for clearing the error message.
        /// </summary>
        public int clear_error_msg ()
        {
            int ret = -1;

            if (mutex.WaitOne (base.MaxWaitMillis, false)) {
                ret = wrapped_clear_error_msg ();
                mutex.ReleaseMutex ();
            }

            return ret;
        }

        /// <summary>
        /// Parameterless fire-and-forget command under id 64.
        /// </summary>
        public int wrapped_clear_error_msg ()
        {

            if (_initialized) {
                short cmdSize = 4;
                byte[] a = new byte[cmdSize];

                // Id 64 in bytes 2 and 3 of the 4-byte frame.
                short cmdId = (short)ACTIONS.CLEAR_ERROR_MSG;
                Utilities.BitRoutines.Copy(a, 0, cmdSize);
                int index = 2;
                Utilities.BitRoutines.Copy(a, index, cmdId);

                if (!_cmdQ.Push (a)) {
                    return (int)Utilities.ERRORS.INTERFACE_COMMAND_QUEUE_FULL;
                }

                try
                {
                    _action_start_signal.Release();
                }
                catch
                {
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_START_FAILED;
                }

                return (int)Utilities.ERRORS.OK;
            }
            return (int)Utilities.ERRORS.INTERFACE_NOT_INITIALIZED;
        }


        /// <summary>
        /// Wrapper for the save command; err is 0 unless a matching reply supplied another value.
        /// </summary>
        public int save_persistent_settings (out int wpd_save_persistent_settings__err)
        {
            wpd_save_persistent_settings__err = 0;
            int ret = -1;

            if (mutex.WaitOne (base.MaxWaitMillis, false)) {
                ret = wrapped_save_persistent_settings (out wpd_save_persistent_settings__err);
                mutex.ReleaseMutex ();
            }

            return ret;
        }

        /// <summary>
        /// The err value is the controller's result of saving settings. The interface code only
        /// reports whether that result was delivered.
        /// </summary>
        public int wrapped_save_persistent_settings (out int save_persistent_settings__err)
        {
            save_persistent_settings__err = 0;

            if (_initialized) {
                short cmdSize = 8;
                byte[] a = new byte[cmdSize];

                // Id 65 in bytes 2 and 3; the reply's err comes from B+96+7M.
                short cmdId = (short)ACTIONS.SAVE_PERSISTENT_SETTINGS;
                Utilities.BitRoutines.Copy(a, 0, cmdSize);
                int index = 2;
                Utilities.BitRoutines.Copy(a, index, cmdId);
                index += 2;

                if (! _action_mutex.WaitOne (base.MaxWaitMillis, false))
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_MUTEX_BEING_HELD;

                int actionId = base.GetNewActionID ();
                Utilities.BitRoutines.Copy(a, index, actionId);
                index += 4;

                while (_action_done_signal.WaitOne (0, false)) ;
                if (! _cmdQ.Push (a)) {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_COMMAND_QUEUE_FULL;
                }

                try
                {
                    _action_start_signal.Release();
                }
                catch
                {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_START_FAILED;
                }

                if (!_action_done_signal.WaitOne (base.MaxWaitMillis, false)) {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_TIMEOUT;
                }

                if (base.GetPropertyActionID () != actionId) {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_PROPERTY_ACTION_MISMATCH;
                }

                // Read from B+96+7M, the first int after the error message string.
                save_persistent_settings__err = get_save_persistent_settings__err ();

                _action_mutex.ReleaseMutex ();
                return (int)Utilities.ERRORS.OK;
            }
            return (int)Utilities.ERRORS.INTERFACE_NOT_INITIALIZED;
        }


        /// <summary>
        /// Wrapper for the num_sips query.
        /// </summary>
        public int get_number_of_sips (out int wpd_get_number_of_sips__num_sips)
        {
            wpd_get_number_of_sips__num_sips = 0;
            int ret = -1;

            if (mutex.WaitOne (base.MaxWaitMillis, false)) {
                ret = wrapped_get_number_of_sips (out wpd_get_number_of_sips__num_sips);
                mutex.ReleaseMutex ();
            }

            return ret;
        }

        /// <summary>
        /// Query for id 66, reading the int at B+100+7M.
        /// </summary>
        public int wrapped_get_number_of_sips (out int get_number_of_sips__num_sips)
        {
            get_number_of_sips__num_sips = 0;

            if (_initialized) {
                short cmdSize = 8;
                byte[] a = new byte[cmdSize];

                // Id 66 in bytes 2 and 3 of the 8-byte frame.
                short cmdId = (short)ACTIONS.GET_NUMBER_OF_SIPS;
                Utilities.BitRoutines.Copy(a, 0, cmdSize);
                int index = 2;
                Utilities.BitRoutines.Copy(a, index, cmdId);
                index += 2;

                if (! _action_mutex.WaitOne (base.MaxWaitMillis, false))
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_MUTEX_BEING_HELD;

                int actionId = base.GetNewActionID ();
                Utilities.BitRoutines.Copy(a, index, actionId);
                index += 4;

                while (_action_done_signal.WaitOne (0, false)) ;
                if (! _cmdQ.Push (a)) {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_COMMAND_QUEUE_FULL;
                }

                try
                {
                    _action_start_signal.Release();
                }
                catch
                {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_START_FAILED;
                }

                if (!_action_done_signal.WaitOne (base.MaxWaitMillis, false)) {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_TIMEOUT;
                }

                if (base.GetPropertyActionID () != actionId) {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_PROPERTY_ACTION_MISMATCH;
                }

                // Read from B+100+7M.
                get_number_of_sips__num_sips = get_get_number_of_sips__num_sips ();

                _action_mutex.ReleaseMutex ();
                return (int)Utilities.ERRORS.OK;
            }
            return (int)Utilities.ERRORS.INTERFACE_NOT_INITIALIZED;
        }


        /// <summary>
        /// Wrapper for the address setter; it returns before the controller has handled the
        /// address.
        /// </summary>
        public int set_mass_spec_address (string wpd_ipaddr, int wpd_port)
        {
            int ret = -1;

            if (mutex.WaitOne (base.MaxWaitMillis, false)) {
                ret = wrapped_set_mass_spec_address (wpd_ipaddr, wpd_port);
                mutex.ReleaseMutex ();
            }

            return ret;
        }

        /// <summary>
        /// Layout is [hdr][ipaddr:M][port:4]. The address text is cut to M-1 characters like the
        /// other strings.
        /// </summary>
        public int wrapped_set_mass_spec_address (string ipaddr, int port)
        {

            if (_initialized) {
                short cmdSize = (short)(4 + Utilities.ComponentInterface.MAXSTRLEN + 4);
                byte[] a = new byte[cmdSize];

                // Id 67 in bytes 2 and 3, the address text from byte 4.
                short cmdId = (short)ACTIONS.SET_MASS_SPEC_ADDRESS;
                Utilities.BitRoutines.Copy(a, 0, cmdSize);
                int index = 2;
                Utilities.BitRoutines.Copy(a, index, cmdId);
                index += 2;

                // The address field spans bytes 4 to M+3.
                Utilities.BitRoutines.Copy(a, index, ipaddr, (Utilities.ComponentInterface.MAXSTRLEN)-1);
                index += Utilities.ComponentInterface.MAXSTRLEN;

                // port follows at M+4 to M+7, ending the frame at M+8.
                Utilities.BitRoutines.Copy(a, index, port);
                index += 4;

                if (!_cmdQ.Push (a)) {
                    return (int)Utilities.ERRORS.INTERFACE_COMMAND_QUEUE_FULL;
                }

                try
                {
                    _action_start_signal.Release();
                }
                catch
                {
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_START_FAILED;
                }

                return (int)Utilities.ERRORS.OK;
            }
            return (int)Utilities.ERRORS.INTERFACE_NOT_INITIALIZED;
        }


        /// <summary>
        /// Wrapper for switching the four pumps; all four values travel in one frame.
        /// </summary>
        public int set_pump_on_off (int wpd_p1, int wpd_p2, int wpd_p3, int wpd_p4)
        {
            int ret = -1;

            if (mutex.WaitOne (base.MaxWaitMillis, false)) {
                ret = wrapped_set_pump_on_off (wpd_p1, wpd_p2, wpd_p3, wpd_p4);
                mutex.ReleaseMutex ();
            }

            return ret;
        }

        /// <summary>
        /// Four on/off values, one per pump, in pump order. The size is 4 + 16 = 20 bytes.
        /// </summary>
        public int wrapped_set_pump_on_off (int p1, int p2, int p3, int p4)
        {

            if (_initialized) {
                short cmdSize = (short)(4 + 4 + 4 + 4
                 + 4);
                byte[] a = new byte[cmdSize];

                // Id 68 in bytes 2 and 3.
                short cmdId = (short)ACTIONS.SET_PUMP_ON_OFF;
                Utilities.BitRoutines.Copy(a, 0, cmdSize);
                int index = 2;
                Utilities.BitRoutines.Copy(a, index, cmdId);
                index += 2;

                // p1 at bytes 4 to 7; p2, p3 and p4 follow at 8, 12 and 16.
                Utilities.BitRoutines.Copy(a, index, p1);
                index += 4;

                Utilities.BitRoutines.Copy(a, index, p2);
                index += 4;

                Utilities.BitRoutines.Copy(a, index, p3);
                index += 4;

                // p4 fills bytes 16 to 19, the end of the 20-byte frame.
                Utilities.BitRoutines.Copy(a, index, p4);
                index += 4;

                if (!_cmdQ.Push (a)) {
                    return (int)Utilities.ERRORS.INTERFACE_COMMAND_QUEUE_FULL;
                }

                try
                {
                    _action_start_signal.Release();
                }
                catch
                {
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_START_FAILED;
                }

                return (int)Utilities.ERRORS.OK;
            }
            return (int)Utilities.ERRORS.INTERFACE_NOT_INITIALIZED;
        }


        /// <summary>
        /// Wrapper for the four-value status query; all four outs start at 0.
        /// </summary>
        public int get_pump_status (out int wpd_get_pump_status__p1, out int wpd_get_pump_status__p2, out int wpd_get_pump_status__p3, out int wpd_get_pump_status__p4)
        {
            wpd_get_pump_status__p1 = 0;
            wpd_get_pump_status__p2 = 0;
            wpd_get_pump_status__p3 = 0;
            wpd_get_pump_status__p4 = 0;
            int ret = -1;

            if (mutex.WaitOne (base.MaxWaitMillis, false)) {
                // All four out variables are passed through, so the wrapped method zeroes and then
                // fills the caller's variables directly.
                ret = wrapped_get_pump_status (out wpd_get_pump_status__p1, out wpd_get_pump_status__p2, out wpd_get_pump_status__p3, out wpd_get_pump_status__p4);
                mutex.ReleaseMutex ();
            }

            return ret;
        }

        /// <summary>
        /// Reads four status slots but only three for the type, composition, pressure and flow-rate
        /// queries. This matches the number of slots reserved for each in the constructor.
        /// </summary>
        public int wrapped_get_pump_status (out int get_pump_status__p1, out int get_pump_status__p2, out int get_pump_status__p3, out int get_pump_status__p4)
        {
            get_pump_status__p1 = 0;
            get_pump_status__p2 = 0;
            get_pump_status__p3 = 0;
            get_pump_status__p4 = 0;

            if (_initialized) {
                short cmdSize = 8;
                byte[] a = new byte[cmdSize];

                // Id 69 in bytes 2 and 3 of the 8-byte frame.
                short cmdId = (short)ACTIONS.GET_PUMP_STATUS;
                Utilities.BitRoutines.Copy(a, 0, cmdSize);
                int index = 2;
                Utilities.BitRoutines.Copy(a, index, cmdId);
                index += 2;

                if (! _action_mutex.WaitOne (base.MaxWaitMillis, false))
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_MUTEX_BEING_HELD;

                int actionId = base.GetNewActionID ();
                Utilities.BitRoutines.Copy(a, index, actionId);
                index += 4;

                while (_action_done_signal.WaitOne (0, false)) ;
                if (! _cmdQ.Push (a)) {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_COMMAND_QUEUE_FULL;
                }

                try
                {
                    _action_start_signal.Release();
                }
                catch
                {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_START_FAILED;
                }

                if (!_action_done_signal.WaitOne (base.MaxWaitMillis, false)) {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_TIMEOUT;
                }

                if (base.GetPropertyActionID () != actionId) {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_PROPERTY_ACTION_MISMATCH;
                }

                // All four values come from one completed action, so together they form a single
                // snapshot.
                get_pump_status__p1 = get_get_pump_status__p1 ();
                get_pump_status__p2 = get_get_pump_status__p2 ();
                get_pump_status__p3 = get_get_pump_status__p3 ();
                // p4 comes from B+116+7M, the last of the four adjacent status slots.
                get_pump_status__p4 = get_get_pump_status__p4 ();

                _action_mutex.ReleaseMutex ();
                return (int)Utilities.ERRORS.OK;
            }
            return (int)Utilities.ERRORS.INTERFACE_NOT_INITIALIZED;
        }


        /// <summary>
        /// Wrapper for the three-value pump type query.
        /// </summary>
        public int get_pump_type (out int wpd_get_pump_type__p1, out int wpd_get_pump_type__p2, out int wpd_get_pump_type__p3)
        {
            wpd_get_pump_type__p1 = 0;
            wpd_get_pump_type__p2 = 0;
            wpd_get_pump_type__p3 = 0;
            int ret = -1;

            if (mutex.WaitOne (base.MaxWaitMillis, false)) {
                ret = wrapped_get_pump_type (out wpd_get_pump_type__p1, out wpd_get_pump_type__p2, out wpd_get_pump_type__p3);
                mutex.ReleaseMutex ();
            }

            return ret;
        }

        /// <summary>
        /// Query for id 70, reading three ints from B+120+7M.
        /// </summary>
        public int wrapped_get_pump_type (out int get_pump_type__p1, out int get_pump_type__p2, out int get_pump_type__p3)
        {
            get_pump_type__p1 = 0;
            get_pump_type__p2 = 0;
            get_pump_type__p3 = 0;

            if (_initialized) {
                short cmdSize = 8;
                byte[] a = new byte[cmdSize];

                // Id 70 in bytes 2 and 3 of the 8-byte frame.
                short cmdId = (short)ACTIONS.GET_PUMP_TYPE;
                Utilities.BitRoutines.Copy(a, 0, cmdSize);
                int index = 2;
                Utilities.BitRoutines.Copy(a, index, cmdId);
                index += 2;

                if (! _action_mutex.WaitOne (base.MaxWaitMillis, false))
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_MUTEX_BEING_HELD;

                int actionId = base.GetNewActionID ();
                Utilities.BitRoutines.Copy(a, index, actionId);
                index += 4;

                while (_action_done_signal.WaitOne (0, false)) ;
                if (! _cmdQ.Push (a)) {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_COMMAND_QUEUE_FULL;
                }

                try
                {
                    _action_start_signal.Release();
                }
                catch
                {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_START_FAILED;
                }

                if (!_action_done_signal.WaitOne (base.MaxWaitMillis, false)) {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_TIMEOUT;
                }

                if (base.GetPropertyActionID () != actionId) {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_PROPERTY_ACTION_MISMATCH;
                }

                // p1 from B+120+7M; p2 and p3 follow at 4-byte steps.
                get_pump_type__p1 = get_get_pump_type__p1 ();
                get_pump_type__p2 = get_get_pump_type__p2 ();
                get_pump_type__p3 = get_get_pump_type__p3 ();

                _action_mutex.ReleaseMutex ();
                return (int)Utilities.ERRORS.OK;
            }
            return (int)Utilities.ERRORS.INTERFACE_NOT_INITIALIZED;
        }


        /// <summary>
        /// Wrapper for the nine-value composition setter; the argument order is pump 1 to 3, each
        /// B, C, D.
        /// </summary>
        public int set_pump_composition (double wpd_p1B, double wpd_p1C, double wpd_p1D, double wpd_p2B, double wpd_p2C, double wpd_p2D, double wpd_p3B, double wpd_p3C,
         double wpd_p3D)
        {
            int ret = -1;

            if (mutex.WaitOne (base.MaxWaitMillis, false)) {
                ret = wrapped_set_pump_composition (wpd_p1B, wpd_p1C, wpd_p1D, wpd_p2B, wpd_p2C, wpd_p2D, wpd_p3B, wpd_p3C, wpd_p3D);
                mutex.ReleaseMutex ();
            }

            return ret;
        }

        /// <summary>
        /// Nine doubles, three per pump in B, C, D order. The size is 4 + 72 = 76 bytes.
        /// </summary>
        public int wrapped_set_pump_composition (double p1B, double p1C, double p1D, double p2B, double p2C, double p2D, double p3B, double p3C, double p3D)
        {

            if (_initialized) {
                short cmdSize = (short)(4 + 8 + 8 + 8
                 + 8 + 8 + 8 + 8 + 8 + 8);
                byte[] a = new byte[cmdSize];

                // Id 71 in bytes 2 and 3.
                short cmdId = (short)ACTIONS.SET_PUMP_COMPOSITION;
                Utilities.BitRoutines.Copy(a, 0, cmdSize);
                int index = 2;
                Utilities.BitRoutines.Copy(a, index, cmdId);
                index += 2;

                // p1B fills bytes 4 to 11, and each later value starts 8 bytes on.
                Utilities.BitRoutines.Copy(a, index, p1B);
                index += 8;

                Utilities.BitRoutines.Copy(a, index, p1C);
                index += 8;

                Utilities.BitRoutines.Copy(a, index, p1D);
                index += 8;

                Utilities.BitRoutines.Copy(a, index, p2B);
                index += 8;

                Utilities.BitRoutines.Copy(a, index, p2C);
                index += 8;

                Utilities.BitRoutines.Copy(a, index, p2D);
                index += 8;

                Utilities.BitRoutines.Copy(a, index, p3B);
                index += 8;

                Utilities.BitRoutines.Copy(a, index, p3C);
                index += 8;

                // p3D fills bytes 68 to 75.
                Utilities.BitRoutines.Copy(a, index, p3D);
                // index ends at 76, equal to cmdSize.
                index += 8;

                if (!_cmdQ.Push (a)) {
                    return (int)Utilities.ERRORS.INTERFACE_COMMAND_QUEUE_FULL;
                }

                try
                {
                    _action_start_signal.Release();
                }
                catch
                {
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_START_FAILED;
                }

                return (int)Utilities.ERRORS.OK;
            }
            return (int)Utilities.ERRORS.INTERFACE_NOT_INITIALIZED;
        }


        /// <summary>
        /// Wrapper for the nine-value composition query; every out is 0 until a matching reply is
        /// read.
        /// </summary>
        public int get_pump_composition (out double wpd_get_pump_composition__p1B, out double wpd_get_pump_composition__p1C, out double wpd_get_pump_composition__p1D, out double wpd_get_pump_composition__p2B, out double wpd_get_pump_composition__p2C, out double wpd_get_pump_composition__p2D, out double wpd_get_pump_composition__p3B, out double wpd_get_pump_composition__p3C, out double wpd_get_pump_composition__p3D)
        {
            wpd_get_pump_composition__p1B = 0;
            wpd_get_pump_composition__p1C = 0;
            wpd_get_pump_composition__p1D = 0;
            wpd_get_pump_composition__p2B = 0;
            wpd_get_pump_composition__p2C = 0;
            wpd_get_pump_composition__p2D = 0;
            wpd_get_pump_composition__p3B = 0;
            wpd_get_pump_composition__p3C = 0;
            wpd_get_pump_composition__p3D = 0;
            int ret = -1;

            if (mutex.WaitOne (base.MaxWaitMillis, false)) {
                // The nine out variables are passed through in the same B, C, D order per pump.
                ret = wrapped_get_pump_composition (out wpd_get_pump_composition__p1B, out wpd_get_pump_composition__p1C, out wpd_get_pump_composition__p1D, out wpd_get_pump_composition__p2B, out wpd_get_pump_composition__p2C, out wpd_get_pump_composition__p2D, out wpd_get_pump_composition__p3B, out wpd_get_pump_composition__p3C, out wpd_get_pump_composition__p3D);
                mutex.ReleaseMutex ();
            }

            return ret;
        }

        /// <summary>
        /// All nine outputs are zeroed first, so any failure returns zeros rather than earlier
        /// values.
        /// </summary>
        public int wrapped_get_pump_composition (out double get_pump_composition__p1B, out double get_pump_composition__p1C, out double get_pump_composition__p1D, out double get_pump_composition__p2B, out double get_pump_composition__p2C, out double get_pump_composition__p2D, out double get_pump_composition__p3B, out double get_pump_composition__p3C, out double get_pump_composition__p3D)
        {
            get_pump_composition__p1B = 0;
            get_pump_composition__p1C = 0;
            get_pump_composition__p1D = 0;
            get_pump_composition__p2B = 0;
            get_pump_composition__p2C = 0;
            get_pump_composition__p2D = 0;
            get_pump_composition__p3B = 0;
            get_pump_composition__p3C = 0;
            get_pump_composition__p3D = 0;

            if (_initialized) {
                short cmdSize = 8;
                byte[] a = new byte[cmdSize];

                // Id 72 in bytes 2 and 3 of the 8-byte frame.
                short cmdId = (short)ACTIONS.GET_PUMP_COMPOSITION;
                Utilities.BitRoutines.Copy(a, 0, cmdSize);
                int index = 2;
                Utilities.BitRoutines.Copy(a, index, cmdId);
                index += 2;

                if (! _action_mutex.WaitOne (base.MaxWaitMillis, false))
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_MUTEX_BEING_HELD;

                int actionId = base.GetNewActionID ();
                Utilities.BitRoutines.Copy(a, index, actionId);
                index += 4;

                while (_action_done_signal.WaitOne (0, false)) ;
                if (! _cmdQ.Push (a)) {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_COMMAND_QUEUE_FULL;
                }

                try
                {
                    _action_start_signal.Release();
                }
                catch
                {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_START_FAILED;
                }

                if (!_action_done_signal.WaitOne (base.MaxWaitMillis, false)) {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_TIMEOUT;
                }

                if (base.GetPropertyActionID () != actionId) {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_PROPERTY_ACTION_MISMATCH;
                }

                // Reads start at B+132+7M, matching the layout in the constructors.
                get_pump_composition__p1B = get_get_pump_composition__p1B ();
                get_pump_composition__p1C = get_get_pump_composition__p1C ();
                get_pump_composition__p1D = get_get_pump_composition__p1D ();
                get_pump_composition__p2B = get_get_pump_composition__p2B ();
                get_pump_composition__p2C = get_get_pump_composition__p2C ();
                get_pump_composition__p2D = get_get_pump_composition__p2D ();
                get_pump_composition__p3B = get_get_pump_composition__p3B ();
                get_pump_composition__p3C = get_get_pump_composition__p3C ();
                // The ninth value comes from B+196+7M, 64 bytes after the first.
                get_pump_composition__p3D = get_get_pump_composition__p3D ();

                _action_mutex.ReleaseMutex ();
                return (int)Utilities.ERRORS.OK;
            }
            return (int)Utilities.ERRORS.INTERFACE_NOT_INITIALIZED;
        }


        /// <summary>
        /// Wrapper for the two-value mix status query.
        /// </summary>
        public int get_pump_mix_status (out int wpd_get_pump_mix_status__inj_no, out int wpd_get_pump_mix_status__inj_count)
        {
            wpd_get_pump_mix_status__inj_no = 0;
            wpd_get_pump_mix_status__inj_count = 0;
            int ret = -1;

            if (mutex.WaitOne (base.MaxWaitMillis, false)) {
                ret = wrapped_get_pump_mix_status (out wpd_get_pump_mix_status__inj_no, out wpd_get_pump_mix_status__inj_count);
                mutex.ReleaseMutex ();
            }

            return ret;
        }

        /// <summary>
        /// Query for id 73; both values come from the same reply.
        /// </summary>
        public int wrapped_get_pump_mix_status (out int get_pump_mix_status__inj_no, out int get_pump_mix_status__inj_count)
        {
            get_pump_mix_status__inj_no = 0;
            get_pump_mix_status__inj_count = 0;

            if (_initialized) {
                short cmdSize = 8;
                byte[] a = new byte[cmdSize];

                // Id 73 in bytes 2 and 3 of the 8-byte frame.
                short cmdId = (short)ACTIONS.GET_PUMP_MIX_STATUS;
                Utilities.BitRoutines.Copy(a, 0, cmdSize);
                int index = 2;
                Utilities.BitRoutines.Copy(a, index, cmdId);
                index += 2;

                if (! _action_mutex.WaitOne (base.MaxWaitMillis, false))
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_MUTEX_BEING_HELD;

                int actionId = base.GetNewActionID ();
                Utilities.BitRoutines.Copy(a, index, actionId);
                index += 4;

                while (_action_done_signal.WaitOne (0, false)) ;
                if (! _cmdQ.Push (a)) {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_COMMAND_QUEUE_FULL;
                }

                try
                {
                    _action_start_signal.Release();
                }
                catch
                {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_START_FAILED;
                }

                if (!_action_done_signal.WaitOne (base.MaxWaitMillis, false)) {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_TIMEOUT;
                }

                if (base.GetPropertyActionID () != actionId) {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_PROPERTY_ACTION_MISMATCH;
                }

                // inj_no from B+204+7M and inj_count from B+208+7M.
                get_pump_mix_status__inj_no = get_get_pump_mix_status__inj_no ();
                get_pump_mix_status__inj_count = get_get_pump_mix_status__inj_count ();

                _action_mutex.ReleaseMutex ();
                return (int)Utilities.ERRORS.OK;
            }
            return (int)Utilities.ERRORS.INTERFACE_NOT_INITIALIZED;
        }


        /// <summary>
        /// Wrapper for the three-value pressure query.
        /// </summary>
        public int get_pump_pressure (out double wpd_get_pump_pressure__p1, out double wpd_get_pump_pressure__p2, out double wpd_get_pump_pressure__p3)
        {
            wpd_get_pump_pressure__p1 = 0;
            wpd_get_pump_pressure__p2 = 0;
            wpd_get_pump_pressure__p3 = 0;
            int ret = -1;

            if (mutex.WaitOne (base.MaxWaitMillis, false)) {
                ret = wrapped_get_pump_pressure (out wpd_get_pump_pressure__p1, out wpd_get_pump_pressure__p2, out wpd_get_pump_pressure__p3);
                mutex.ReleaseMutex ();
            }

            return ret;
        }

        /// <summary>
        /// Query for id 74, reading three doubles from B+212+7M.
        /// </summary>
        public int wrapped_get_pump_pressure (out double get_pump_pressure__p1, out double get_pump_pressure__p2, out double get_pump_pressure__p3)
        {
            get_pump_pressure__p1 = 0;
            get_pump_pressure__p2 = 0;
            get_pump_pressure__p3 = 0;

            if (_initialized) {
                short cmdSize = 8;
                byte[] a = new byte[cmdSize];

                // Id 74 in bytes 2 and 3 of the 8-byte frame.
                short cmdId = (short)ACTIONS.GET_PUMP_PRESSURE;
                Utilities.BitRoutines.Copy(a, 0, cmdSize);
                int index = 2;
                Utilities.BitRoutines.Copy(a, index, cmdId);
                index += 2;

                if (! _action_mutex.WaitOne (base.MaxWaitMillis, false))
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_MUTEX_BEING_HELD;

                int actionId = base.GetNewActionID ();
                Utilities.BitRoutines.Copy(a, index, actionId);
                index += 4;

                while (_action_done_signal.WaitOne (0, false)) ;
                if (! _cmdQ.Push (a)) {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_COMMAND_QUEUE_FULL;
                }

                try
                {
                    _action_start_signal.Release();
                }
                catch
                {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_START_FAILED;
                }

                if (!_action_done_signal.WaitOne (base.MaxWaitMillis, false)) {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_TIMEOUT;
                }

                if (base.GetPropertyActionID () != actionId) {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_PROPERTY_ACTION_MISMATCH;
                }

                // Read at 8-byte steps from B+212+7M.
                get_pump_pressure__p1 = get_get_pump_pressure__p1 ();
                get_pump_pressure__p2 = get_get_pump_pressure__p2 ();
                get_pump_pressure__p3 = get_get_pump_pressure__p3 ();

                _action_mutex.ReleaseMutex ();
                return (int)Utilities.ERRORS.OK;
            }
            return (int)Utilities.ERRORS.INTERFACE_NOT_INITIALIZED;
        }


        /// <summary>
        /// Wrapper for the three-value flow-rate setter.
        /// </summary>
        public int set_pump_flow_rate (double wpd_p1, double wpd_p2, double wpd_p3)
        {
            int ret = -1;

            if (mutex.WaitOne (base.MaxWaitMillis, false)) {
                ret = wrapped_set_pump_flow_rate (wpd_p1, wpd_p2, wpd_p3);
                mutex.ReleaseMutex ();
            }

            return ret;
        }

        /// <summary>
        /// One double per pump, in pump order. The size is 4 + 24 = 28 bytes.
        /// </summary>
        public int wrapped_set_pump_flow_rate (double p1, double p2, double p3)
        {

            if (_initialized) {
                short cmdSize = (short)(4 + 8 + 8 + 8);
                byte[] a = new byte[cmdSize];

                // Id 75 in bytes 2 and 3.
                short cmdId = (short)ACTIONS.SET_PUMP_FLOW_RATE;
                Utilities.BitRoutines.Copy(a, 0, cmdSize);
                int index = 2;
                Utilities.BitRoutines.Copy(a, index, cmdId);
                index += 2;

                // p1 fills bytes 4 to 11, p2 bytes 12 to 19, and p3 bytes 20 to 27.
                Utilities.BitRoutines.Copy(a, index, p1);
                index += 8;

                Utilities.BitRoutines.Copy(a, index, p2);
                index += 8;

                // p3 is the last field; index ends at 28.
                Utilities.BitRoutines.Copy(a, index, p3);
                index += 8;

                if (!_cmdQ.Push (a)) {
                    return (int)Utilities.ERRORS.INTERFACE_COMMAND_QUEUE_FULL;
                }

                try
                {
                    _action_start_signal.Release();
                }
                catch
                {
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_START_FAILED;
                }

                return (int)Utilities.ERRORS.OK;
            }
            return (int)Utilities.ERRORS.INTERFACE_NOT_INITIALIZED;
        }


        /// <summary>
        /// Wrapper for the three-value flow-rate query.
        /// </summary>
        public int get_pump_flow_rate (out double wpd_get_pump_flow_rate__p1, out double wpd_get_pump_flow_rate__p2, out double wpd_get_pump_flow_rate__p3)
        {
            wpd_get_pump_flow_rate__p1 = 0;
            wpd_get_pump_flow_rate__p2 = 0;
            wpd_get_pump_flow_rate__p3 = 0;
            int ret = -1;

            if (mutex.WaitOne (base.MaxWaitMillis, false)) {
                ret = wrapped_get_pump_flow_rate (out wpd_get_pump_flow_rate__p1, out wpd_get_pump_flow_rate__p2, out wpd_get_pump_flow_rate__p3);
                mutex.ReleaseMutex ();
            }

            return ret;
        }

        /// <summary>
        /// Query for id 76, reading three doubles from B+236+7M.
        /// </summary>
        public int wrapped_get_pump_flow_rate (out double get_pump_flow_rate__p1, out double get_pump_flow_rate__p2, out double get_pump_flow_rate__p3)
        {
            get_pump_flow_rate__p1 = 0;
            get_pump_flow_rate__p2 = 0;
            get_pump_flow_rate__p3 = 0;

            if (_initialized) {
                short cmdSize = 8;
                byte[] a = new byte[cmdSize];

                // Id 76 in bytes 2 and 3 of the 8-byte frame.
                short cmdId = (short)ACTIONS.GET_PUMP_FLOW_RATE;
                Utilities.BitRoutines.Copy(a, 0, cmdSize);
                int index = 2;
                Utilities.BitRoutines.Copy(a, index, cmdId);
                index += 2;

                if (! _action_mutex.WaitOne (base.MaxWaitMillis, false))
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_MUTEX_BEING_HELD;

                int actionId = base.GetNewActionID ();
                Utilities.BitRoutines.Copy(a, index, actionId);
                index += 4;

                while (_action_done_signal.WaitOne (0, false)) ;
                if (! _cmdQ.Push (a)) {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_COMMAND_QUEUE_FULL;
                }

                try
                {
                    _action_start_signal.Release();
                }
                catch
                {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_START_FAILED;
                }

                if (!_action_done_signal.WaitOne (base.MaxWaitMillis, false)) {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_TIMEOUT;
                }

                if (base.GetPropertyActionID () != actionId) {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_PROPERTY_ACTION_MISMATCH;
                }

                // Read at 8-byte steps from B+236+7M.
                get_pump_flow_rate__p1 = get_get_pump_flow_rate__p1 ();
                get_pump_flow_rate__p2 = get_get_pump_flow_rate__p2 ();
                get_pump_flow_rate__p3 = get_get_pump_flow_rate__p3 ();

                _action_mutex.ReleaseMutex ();
                return (int)Utilities.ERRORS.OK;
            }
            return (int)Utilities.ERRORS.INTERFACE_NOT_INITIALIZED;
        }


        /// <summary>
        /// Wrapper for resetting one pump by id.
        /// </summary>
        public int reset_pump (int wpd_pid)
        {
            int ret = -1;

            if (mutex.WaitOne (base.MaxWaitMillis, false)) {
                ret = wrapped_reset_pump (wpd_pid);
                mutex.ReleaseMutex ();
            }

            return ret;
        }

        /// <summary>
        /// The pump id is passed through without being checked against the number of pumps.
        /// </summary>
        public int wrapped_reset_pump (int pid)
        {

            if (_initialized) {
                short cmdSize = (short)(4 + 4);
                byte[] a = new byte[cmdSize];

                // Id 77 in bytes 2 and 3.
                short cmdId = (short)ACTIONS.RESET_PUMP;
                Utilities.BitRoutines.Copy(a, 0, cmdSize);
                int index = 2;
                Utilities.BitRoutines.Copy(a, index, cmdId);
                index += 2;

                // pid fills bytes 4 to 7.
                Utilities.BitRoutines.Copy(a, index, pid);
                index += 4;

                if (!_cmdQ.Push (a)) {
                    return (int)Utilities.ERRORS.INTERFACE_COMMAND_QUEUE_FULL;
                }

                try
                {
                    _action_start_signal.Release();
                }
                catch
                {
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_START_FAILED;
                }

                return (int)Utilities.ERRORS.OK;
            }
            return (int)Utilities.ERRORS.INTERFACE_NOT_INITIALIZED;
        }


        /// <summary>
        /// Wrapper for the override switch.
        /// </summary>
        public int pump_override (int wpd_onoff)
        {
            int ret = -1;

            if (mutex.WaitOne (base.MaxWaitMillis, false)) {
                ret = wrapped_pump_override (wpd_onoff);
                mutex.ReleaseMutex ();
            }

            return ret;
        }

        /// <summary>
        /// Sends onoff as a 4-byte int under id 78; no value is rejected here.
        /// </summary>
        public int wrapped_pump_override (int onoff)
        {

            if (_initialized) {
                short cmdSize = (short)(4 + 4);
                byte[] a = new byte[cmdSize];

                // Id 78 in bytes 2 and 3, onoff in bytes 4 to 7.
                short cmdId = (short)ACTIONS.PUMP_OVERRIDE;
                Utilities.BitRoutines.Copy(a, 0, cmdSize);
                int index = 2;
                Utilities.BitRoutines.Copy(a, index, cmdId);
                index += 2;

                Utilities.BitRoutines.Copy(a, index, onoff);
                index += 4;

                if (!_cmdQ.Push (a)) {
                    return (int)Utilities.ERRORS.INTERFACE_COMMAND_QUEUE_FULL;
                }

                try
                {
                    _action_start_signal.Release();
                }
                catch
                {
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_START_FAILED;
                }

                return (int)Utilities.ERRORS.OK;
            }
            return (int)Utilities.ERRORS.INTERFACE_NOT_INITIALIZED;
        }


        /// <summary>
        /// Wrapper for the flush command; it returns once the 4-byte frame is queued.
        /// </summary>
        public int flush_sipper ()
        {
            int ret = -1;

            if (mutex.WaitOne (base.MaxWaitMillis, false)) {
                ret = wrapped_flush_sipper ();
                mutex.ReleaseMutex ();
            }

            return ret;
        }

        /// <summary>
        /// Parameterless fire-and-forget command under id 79.
        /// </summary>
        public int wrapped_flush_sipper ()
        {

            if (_initialized) {
                short cmdSize = 4;
                byte[] a = new byte[cmdSize];

                // Id 79 in bytes 2 and 3; the frame ends there.
                short cmdId = (short)ACTIONS.FLUSH_SIPPER;
                Utilities.BitRoutines.Copy(a, 0, cmdSize);
                int index = 2;
                Utilities.BitRoutines.Copy(a, index, cmdId);

                if (!_cmdQ.Push (a)) {
                    return (int)Utilities.ERRORS.INTERFACE_COMMAND_QUEUE_FULL;
                }

                try
                {
                    _action_start_signal.Release();
                }
                catch
                {
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_START_FAILED;
                }

                return (int)Utilities.ERRORS.OK;
            }
            return (int)Utilities.ERRORS.INTERFACE_NOT_INITIALIZED;
        }


        /// <summary>
        /// Wrapper for the blank injection setter.
        /// </summary>
        public int set_blank_inj (int wpd_num)
        {
            int ret = -1;

            if (mutex.WaitOne (base.MaxWaitMillis, false)) {
                ret = wrapped_set_blank_inj (wpd_num);
                mutex.ReleaseMutex ();
            }

            return ret;
        }

        /// <summary>
        /// Sends num as a 4-byte int under id 80.
        /// </summary>
        public int wrapped_set_blank_inj (int num)
        {

            if (_initialized) {
                short cmdSize = (short)(4 + 4);
                byte[] a = new byte[cmdSize];

                // Id 80 in bytes 2 and 3, num in bytes 4 to 7.
                short cmdId = (short)ACTIONS.SET_BLANK_INJ;
                Utilities.BitRoutines.Copy(a, 0, cmdSize);
                int index = 2;
                Utilities.BitRoutines.Copy(a, index, cmdId);
                index += 2;

                Utilities.BitRoutines.Copy(a, index, num);
                index += 4;

                if (!_cmdQ.Push (a)) {
                    return (int)Utilities.ERRORS.INTERFACE_COMMAND_QUEUE_FULL;
                }

                try
                {
                    _action_start_signal.Release();
                }
                catch
                {
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_START_FAILED;
                }

                return (int)Utilities.ERRORS.OK;
            }
            return (int)Utilities.ERRORS.INTERFACE_NOT_INITIALIZED;
        }


        /// <summary>
        /// Wrapper for the blank injection query.
        /// </summary>
        public int get_blank_inj (out int wpd_get_blank_inj__num)
        {
            wpd_get_blank_inj__num = 0;
            int ret = -1;

            if (mutex.WaitOne (base.MaxWaitMillis, false)) {
                ret = wrapped_get_blank_inj (out wpd_get_blank_inj__num);
                mutex.ReleaseMutex ();
            }

            return ret;
        }

        /// <summary>
        /// Query for id 81, reading the int at B+260+7M.
        /// </summary>
        public int wrapped_get_blank_inj (out int get_blank_inj__num)
        {
            get_blank_inj__num = 0;

            if (_initialized) {
                short cmdSize = 8;
                byte[] a = new byte[cmdSize];

                // Id 81 in bytes 2 and 3 of the 8-byte frame.
                short cmdId = (short)ACTIONS.GET_BLANK_INJ;
                Utilities.BitRoutines.Copy(a, 0, cmdSize);
                int index = 2;
                Utilities.BitRoutines.Copy(a, index, cmdId);
                index += 2;

                if (! _action_mutex.WaitOne (base.MaxWaitMillis, false))
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_MUTEX_BEING_HELD;

                int actionId = base.GetNewActionID ();
                Utilities.BitRoutines.Copy(a, index, actionId);
                index += 4;

                while (_action_done_signal.WaitOne (0, false)) ;
                if (! _cmdQ.Push (a)) {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_COMMAND_QUEUE_FULL;
                }

                try
                {
                    _action_start_signal.Release();
                }
                catch
                {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_START_FAILED;
                }

                if (!_action_done_signal.WaitOne (base.MaxWaitMillis, false)) {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_TIMEOUT;
                }

                if (base.GetPropertyActionID () != actionId) {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_PROPERTY_ACTION_MISMATCH;
                }

                // Read from B+260+7M.
                get_blank_inj__num = get_get_blank_inj__num ();

                _action_mutex.ReleaseMutex ();
                return (int)Utilities.ERRORS.OK;
            }
            return (int)Utilities.ERRORS.INTERFACE_NOT_INITIALIZED;
        }


        /// <summary>
        /// Wrapper for the master request; granted stays 0 unless a matching reply supplies another
        /// value.
        /// </summary>
        public int master_request (string wpd_ipaddr, out int wpd_master_request__granted)
        {
            wpd_master_request__granted = 0;
            int ret = -1;

            if (mutex.WaitOne (base.MaxWaitMillis, false)) {
                ret = wrapped_master_request (wpd_ipaddr, out wpd_master_request__granted);
                mutex.ReleaseMutex ();
            }

            return ret;
        }

        /// <summary>
        /// A request/reply command with a string parameter. The layout is
        /// [hdr][ipaddr:M][actionId:4], so the size is M + 8.
        /// </summary>
        public int wrapped_master_request (string ipaddr, out int master_request__granted)
        {
            master_request__granted = 0;

            if (_initialized) {
                short cmdSize = (short)(4 + Utilities.ComponentInterface.MAXSTRLEN + 4);
                byte[] a = new byte[cmdSize];

                // Id 82 in bytes 2 and 3.
                short cmdId = (short)ACTIONS.MASTER_REQUEST;
                Utilities.BitRoutines.Copy(a, 0, cmdSize);
                int index = 2;
                Utilities.BitRoutines.Copy(a, index, cmdId);
                index += 2;

                // The address text spans bytes 4 to M+3.
                Utilities.BitRoutines.Copy(a, index, ipaddr, (Utilities.ComponentInterface.MAXSTRLEN)-1);
                index += Utilities.ComponentInterface.MAXSTRLEN;

                // Taken after the address has been copied into the frame and before the id is
                // assigned, the same as in the other commands that carry parameters.
                if (! _action_mutex.WaitOne (base.MaxWaitMillis, false))
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_MUTEX_BEING_HELD;

                int actionId = base.GetNewActionID ();
                // The action id fills M+4 to M+7, the last four bytes.
                Utilities.BitRoutines.Copy(a, index, actionId);
                index += 4;

                while (_action_done_signal.WaitOne (0, false)) ;
                if (! _cmdQ.Push (a)) {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_COMMAND_QUEUE_FULL;
                }

                try
                {
                    _action_start_signal.Release();
                }
                catch
                {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_START_FAILED;
                }

                if (!_action_done_signal.WaitOne (base.MaxWaitMillis, false)) {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_TIMEOUT;
                }

                if (base.GetPropertyActionID () != actionId) {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_PROPERTY_ACTION_MISMATCH;
                }

                // The granted flag is reported as the controller wrote it, with 0 also serving as
                // the default on every failure path.
                master_request__granted = get_master_request__granted ();

                _action_mutex.ReleaseMutex ();
                return (int)Utilities.ERRORS.OK;
            }
            return (int)Utilities.ERRORS.INTERFACE_NOT_INITIALIZED;
        }


        /// <summary>
        /// Wrapper for the tp query.
        /// </summary>
        public int get_ms_integration_type (out int wpd_get_ms_integration_type__tp)
        {
            wpd_get_ms_integration_type__tp = 0;
            int ret = -1;

            if (mutex.WaitOne (base.MaxWaitMillis, false)) {
                ret = wrapped_get_ms_integration_type (out wpd_get_ms_integration_type__tp);
                mutex.ReleaseMutex ();
            }

            return ret;
        }

        /// <summary>
        /// Query for id 83, reading the int at B+268+7M.
        /// </summary>
        public int wrapped_get_ms_integration_type (out int get_ms_integration_type__tp)
        {
            get_ms_integration_type__tp = 0;

            if (_initialized) {
                short cmdSize = 8;
                byte[] a = new byte[cmdSize];

                // Id 83 in bytes 2 and 3 of the 8-byte frame.
                short cmdId = (short)ACTIONS.GET_MS_INTEGRATION_TYPE;
                Utilities.BitRoutines.Copy(a, 0, cmdSize);
                int index = 2;
                Utilities.BitRoutines.Copy(a, index, cmdId);
                index += 2;

                if (! _action_mutex.WaitOne (base.MaxWaitMillis, false))
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_MUTEX_BEING_HELD;

                int actionId = base.GetNewActionID ();
                Utilities.BitRoutines.Copy(a, index, actionId);
                index += 4;

                while (_action_done_signal.WaitOne (0, false)) ;
                if (! _cmdQ.Push (a)) {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_COMMAND_QUEUE_FULL;
                }

                try
                {
                    _action_start_signal.Release();
                }
                catch
                {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_START_FAILED;
                }

                if (!_action_done_signal.WaitOne (base.MaxWaitMillis, false)) {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_TIMEOUT;
                }

                if (base.GetPropertyActionID () != actionId) {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_PROPERTY_ACTION_MISMATCH;
                }

                // Read from B+268+7M.
                get_ms_integration_type__tp = get_get_ms_integration_type__tp ();

                _action_mutex.ReleaseMutex ();
                return (int)Utilities.ERRORS.OK;
            }
            return (int)Utilities.ERRORS.INTERFACE_NOT_INITIALIZED;
        }


        /// <summary>
        /// Wrapper for the current sequence query.
        /// </summary>
        public int get_current_sequence (out int wpd_get_current_sequence__seq)
        {
            wpd_get_current_sequence__seq = 0;
            int ret = -1;

            if (mutex.WaitOne (base.MaxWaitMillis, false)) {
                ret = wrapped_get_current_sequence (out wpd_get_current_sequence__seq);
                mutex.ReleaseMutex ();
            }

            return ret;
        }

        /// <summary>
        /// Query for id 84, reading the int at B+272+7M.
        /// </summary>
        public int wrapped_get_current_sequence (out int get_current_sequence__seq)
        {
            get_current_sequence__seq = 0;

            if (_initialized) {
                short cmdSize = 8;
                byte[] a = new byte[cmdSize];

                // Id 84 in bytes 2 and 3 of the 8-byte frame.
                short cmdId = (short)ACTIONS.GET_CURRENT_SEQUENCE;
                Utilities.BitRoutines.Copy(a, 0, cmdSize);
                int index = 2;
                Utilities.BitRoutines.Copy(a, index, cmdId);
                index += 2;

                if (! _action_mutex.WaitOne (base.MaxWaitMillis, false))
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_MUTEX_BEING_HELD;

                int actionId = base.GetNewActionID ();
                Utilities.BitRoutines.Copy(a, index, actionId);
                index += 4;

                while (_action_done_signal.WaitOne (0, false)) ;
                if (! _cmdQ.Push (a)) {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_COMMAND_QUEUE_FULL;
                }

                try
                {
                    _action_start_signal.Release();
                }
                catch
                {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_START_FAILED;
                }

                if (!_action_done_signal.WaitOne (base.MaxWaitMillis, false)) {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_TIMEOUT;
                }

                if (base.GetPropertyActionID () != actionId) {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_PROPERTY_ACTION_MISMATCH;
                }

                // Read from B+272+7M.
                get_current_sequence__seq = get_get_current_sequence__seq ();

                _action_mutex.ReleaseMutex ();
                return (int)Utilities.ERRORS.OK;
            }
            return (int)Utilities.ERRORS.INTERFACE_NOT_INITIALIZED;
        }


        /// <summary>
        /// Wrapper for the current method query; "" on a mutex timeout, null on wrapped failures.
        /// </summary>
        public int get_current_method (out string wpd_get_current_method__method)
        {
            wpd_get_current_method__method = "";
            int ret = -1;

            if (mutex.WaitOne (base.MaxWaitMillis, false)) {
                ret = wrapped_get_current_method (out wpd_get_current_method__method);
                mutex.ReleaseMutex ();
            }

            return ret;
        }

        /// <summary>
        /// Query for id 85, reading the last string slot, at B+276+7M.
        /// </summary>
        public int wrapped_get_current_method (out string get_current_method__method)
        {
            get_current_method__method = null;

            if (_initialized) {
                short cmdSize = 8;
                byte[] a = new byte[cmdSize];

                // Id 85 in bytes 2 and 3 of the 8-byte frame.
                short cmdId = (short)ACTIONS.GET_CURRENT_METHOD;
                Utilities.BitRoutines.Copy(a, 0, cmdSize);
                int index = 2;
                Utilities.BitRoutines.Copy(a, index, cmdId);
                index += 2;

                if (! _action_mutex.WaitOne (base.MaxWaitMillis, false))
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_MUTEX_BEING_HELD;

                int actionId = base.GetNewActionID ();
                Utilities.BitRoutines.Copy(a, index, actionId);
                index += 4;

                while (_action_done_signal.WaitOne (0, false)) ;
                if (! _cmdQ.Push (a)) {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_COMMAND_QUEUE_FULL;
                }

                try
                {
                    _action_start_signal.Release();
                }
                catch
                {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_START_FAILED;
                }

                if (!_action_done_signal.WaitOne (base.MaxWaitMillis, false)) {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_ACTION_TIMEOUT;
                }

                if (base.GetPropertyActionID () != actionId) {
                    _action_mutex.ReleaseMutex ();
                    return (int)Utilities.ERRORS.INTERFACE_PROPERTY_ACTION_MISMATCH;
                }

                // The method name is read at full MAXSTRLEN width from B+276+7M.
                get_current_method__method = get_get_current_method__method ();

                _action_mutex.ReleaseMutex ();
                return (int)Utilities.ERRORS.OK;
            }
            return (int)Utilities.ERRORS.INTERFACE_NOT_INITIALIZED;
        }


        /// <summary>
        /// Turns a parsed text command into a call. On success a getter reply reads "&lt;IFName&gt;
        /// &lt;command&gt; &lt;name&gt;=value ...", with string values in double quotes. Setters,
        /// and any call with a nonzero result, leave an empty string.
        /// </summary>
        public override string process_command (Utilities.Command cmd)
        {
            // Stays empty unless a case assigns it, so setters and failed queries both return "".
            string ret_string = "";

            // Declared once and left unread afterwards, so a failure shows to the caller only as
            // an empty reply.
            int ret_val;
            // Each local is written only through an out argument in its own case. Those out calls
            // make each one definitely assigned before the reply text reads it.
            int wpd_is_configure_benchbot_enabled__enabled;
            string wpd_get_shared_data_root_dir__dir;
            string wpd_get_rapidfire_model__model;
            string wpd_get_rapidfire_serial__serial;
            string wpd_get_mass_spec_name__name;
            string wpd_get_run_template_dir__dir;
            int wpd_get_num_plates_completed_for_run__plates;
            int wpd_get_current_well__row;
            int wpd_get_current_well__col;
            double wpd_get_sip_height__height;
            int wpd_get_pre_washcycles__pw;
            int wpd_get_post_washcycles__pw;
            int wpd_get_wbs__wbs;
            int wpd_get_synchronize_with_massspec__usems;
            int wpd_get_use_twister__use_twister;
            int wpd_get_plates_between_flushes__v;
            int wpd_get_flush_valve_normal_position__p;
            int wpd_get_flush_valve_flush_position__p;
            int wpd_get_cycle_count__cycleCount;
            string wpd_get_inhibit_message__msg;
            int wpd_add_sequence__err;
            int wpd_get_standby_after_run__standby;
            int wpd_reset_batch_run__err;
            int wpd_pause_batch_run__err;
            int wpd_start_batch_run__err;
            int wpd_get_batch_mode__mode;
            int wpd_get_batch_spec_loaded__ld;
            int wpd_get_batch_exec_status__state;
            int wpd_get_batch_prompt__acode;
            string wpd_get_error_msg__error_msg;
            int wpd_save_persistent_settings__err;
            int wpd_get_number_of_sips__num_sips;
            int wpd_get_pump_status__p1;
            int wpd_get_pump_status__p2;
            int wpd_get_pump_status__p3;
            int wpd_get_pump_status__p4;
            int wpd_get_pump_type__p1;
            int wpd_get_pump_type__p2;
            int wpd_get_pump_type__p3;
            double wpd_get_pump_composition__p1B;
            double wpd_get_pump_composition__p1C;
            double wpd_get_pump_composition__p1D;
            double wpd_get_pump_composition__p2B;
            double wpd_get_pump_composition__p2C;
            double wpd_get_pump_composition__p2D;
            double wpd_get_pump_composition__p3B;
            double wpd_get_pump_composition__p3C;
            double wpd_get_pump_composition__p3D;
            int wpd_get_pump_mix_status__inj_no;
            int wpd_get_pump_mix_status__inj_count;
            double wpd_get_pump_pressure__p1;
            double wpd_get_pump_pressure__p2;
            double wpd_get_pump_pressure__p3;
            double wpd_get_pump_flow_rate__p1;
            double wpd_get_pump_flow_rate__p2;
            double wpd_get_pump_flow_rate__p3;
            int wpd_get_blank_inj__num;
            int wpd_master_request__granted;
            int wpd_get_ms_integration_type__tp;
            int wpd_get_current_sequence__seq;
            string wpd_get_current_method__method;
            // Ids not handled here are passed to the base class, which handles its own
            // lower-numbered commands.
            int id = cmd.CmdId;
            // Each case calls the public wrapper, so text commands take the object mutex the same
            // way direct callers do.
            switch (id) {
                case (int)ACTIONS.IS_CONFIGURE_BENCHBOT_ENABLED:
                  // For example, if IFName were X and the controller wrote 1, the reply is "X
                  // is_configure_benchbot_enabled <enabled>=1".
                  ret_val = is_configure_benchbot_enabled (out wpd_is_configure_benchbot_enabled__enabled);
                  if (ret_val == 0)
                    ret_string = base.IFName + " is_configure_benchbot_enabled " + "<enabled>=" + wpd_is_configure_benchbot_enabled__enabled;
                  break;
                case (int)ACTIONS.SET_DATA_DIR_NAME:
                  // Params are read by position. Their number and types must match the command's
                  // argument order, or indexing fails before the call is made.
                  ret_val = set_data_dir_name (cmd.Params[0].Str);
                  break;
                case (int)ACTIONS.GET_SHARED_DATA_ROOT_DIR:
                  // String values are wrapped in double quotes in the reply; ints and doubles are
                  // not.
                  ret_val = get_shared_data_root_dir (out wpd_get_shared_data_root_dir__dir);
                  if (ret_val == 0)
                    ret_string = base.IFName + " get_shared_data_root_dir " + "<dir>=\"" + wpd_get_shared_data_root_dir__dir + "\"";
                  break;
                case (int)ACTIONS.GET_RAPIDFIRE_MODEL:
                  ret_val = get_rapidfire_model (out wpd_get_rapidfire_model__model);
                  if (ret_val == 0)
                    ret_string = base.IFName + " get_rapidfire_model " + "<model>=\"" + wpd_get_rapidfire_model__model + "\"";
                  break;
                case (int)ACTIONS.GET_RAPIDFIRE_SERIAL:
                  ret_val = get_rapidfire_serial (out wpd_get_rapidfire_serial__serial);
                  if (ret_val == 0)
                    ret_string = base.IFName + " get_rapidfire_serial " + "<serial>=\"" + wpd_get_rapidfire_serial__serial + "\"";
                  break;
                case (int)ACTIONS.GET_MASS_SPEC_NAME:
                  ret_val = get_mass_spec_name (out wpd_get_mass_spec_name__name);
                  if (ret_val == 0)
                    ret_string = base.IFName + " get_mass_spec_name " + "<name>=\"" + wpd_get_mass_spec_name__name + "\"";
                  break;
                case (int)ACTIONS.GET_RUN_TEMPLATE_DIR:
                  ret_val = get_run_template_dir (out wpd_get_run_template_dir__dir);
                  if (ret_val == 0)
                    ret_string = base.IFName + " get_run_template_dir " + "<dir>=\"" + wpd_get_run_template_dir__dir + "\"";
                  break;
                case (int)ACTIONS.GET_NUM_PLATES_COMPLETED_FOR_RUN:
                  ret_val = get_num_plates_completed_for_run (out wpd_get_num_plates_completed_for_run__plates);
                  if (ret_val == 0)
                    ret_string = base.IFName + " get_num_plates_completed_for_run " + "<plates>=" + wpd_get_num_plates_completed_for_run__plates;
                  break;
                case (int)ACTIONS.GET_CURRENT_WELL:
                  // Both coordinates come back from one reply and are printed as "<row>=r
                  // <col>=c".
                  ret_val = get_current_well (out wpd_get_current_well__row, out wpd_get_current_well__col);
                  if (ret_val == 0)
                    ret_string = base.IFName + " get_current_well " + "<row>=" + wpd_get_current_well__row + " " + "<col>=" + wpd_get_current_well__col;
                  break;
                case (int)ACTIONS.SET_SIP_HEIGHT:
                  // Real reads the first parameter as a double for the 8-byte height field.
                  ret_val = set_sip_height (cmd.Params[0].Real);
                  break;
                case (int)ACTIONS.GET_SIP_HEIGHT:
                  // Because the height is printed through default double conversion, the text of a
                  // fractional value depends on the current culture.
                  ret_val = get_sip_height (out wpd_get_sip_height__height);
                  if (ret_val == 0)
                    ret_string = base.IFName + " get_sip_height " + "<height>=" + wpd_get_sip_height__height;
                  break;
                case (int)ACTIONS.SET_PRE_WASHCYCLES:
                  // Int reads the first parameter as an int; a wrong type or a missing parameter
                  // fails before any frame is built.
                  ret_val = set_pre_washcycles (cmd.Params[0].Int);
                  break;
                case (int)ACTIONS.GET_PRE_WASHCYCLES:
                  ret_val = get_pre_washcycles (out wpd_get_pre_washcycles__pw);
                  if (ret_val == 0)
                    ret_string = base.IFName + " get_pre_washcycles " + "<pw>=" + wpd_get_pre_washcycles__pw;
                  break;
                case (int)ACTIONS.SET_POST_WASHCYCLES:
                  ret_val = set_post_washcycles (cmd.Params[0].Int);
                  break;
                case (int)ACTIONS.GET_POST_WASHCYCLES:
                  ret_val = get_post_washcycles (out wpd_get_post_washcycles__pw);
                  if (ret_val == 0)
                    ret_string = base.IFName + " get_post_washcycles " + "<pw>=" + wpd_get_post_washcycles__pw;
                  break;
                case (int)ACTIONS.SET_PUMPS_INITIALIZED:
                  ret_val = set_pumps_initialized (cmd.Params[0].Int);
                  break;
                case (int)ACTIONS.SET_WBS:
                  ret_val = set_wbs (cmd.Params[0].Int);
                  break;
                case (int)ACTIONS.GET_WBS:
                  ret_val = get_wbs (out wpd_get_wbs__wbs);
                  if (ret_val == 0)
                    ret_string = base.IFName + " get_wbs " + "<wbs>=" + wpd_get_wbs__wbs;
                  break;
                case (int)ACTIONS.SET_SYNCHRONIZE_WITH_MASSSPEC:
                  ret_val = set_synchronize_with_massspec (cmd.Params[0].Int);
                  break;
                case (int)ACTIONS.GET_SYNCHRONIZE_WITH_MASSSPEC:
                  ret_val = get_synchronize_with_massspec (out wpd_get_synchronize_with_massspec__usems);
                  if (ret_val == 0)
                    ret_string = base.IFName + " get_synchronize_with_massspec " + "<usems>=" + wpd_get_synchronize_with_massspec__usems;
                  break;
                case (int)ACTIONS.SET_USE_TWISTER:
                  ret_val = set_use_twister (cmd.Params[0].Int);
                  break;
                case (int)ACTIONS.GET_USE_TWISTER:
                  ret_val = get_use_twister (out wpd_get_use_twister__use_twister);
                  if (ret_val == 0)
                    ret_string = base.IFName + " get_use_twister " + "<use_twister>=" + wpd_get_use_twister__use_twister;
                  break;
                case (int)ACTIONS.SET_PLATES_BETWEEN_FLUSHES:
                  ret_val = set_plates_between_flushes (cmd.Params[0].Int);
                  break;
                case (int)ACTIONS.GET_PLATES_BETWEEN_FLUSHES:
                  ret_val = get_plates_between_flushes (out wpd_get_plates_between_flushes__v);
                  if (ret_val == 0)
                    ret_string = base.IFName + " get_plates_between_flushes " + "<v>=" + wpd_get_plates_between_flushes__v;
                  break;
                case (int)ACTIONS.SET_USER_SELECTED_PLATE_NAME:
                  // Str supplies the plate name, which the wrapped setter cuts to MAXSTRLEN-1
                  // characters.
                  ret_val = set_user_selected_plate_name (cmd.Params[0].Str);
                  break;
                case (int)ACTIONS.GET_FLUSH_VALVE_NORMAL_POSITION:
                  ret_val = get_flush_valve_normal_position (out wpd_get_flush_valve_normal_position__p);
                  if (ret_val == 0)
                    ret_string = base.IFName + " get_flush_valve_normal_position " + "<p>=" + wpd_get_flush_valve_normal_position__p;
                  break;
                case (int)ACTIONS.GET_FLUSH_VALVE_FLUSH_POSITION:
                  ret_val = get_flush_valve_flush_position (out wpd_get_flush_valve_flush_position__p);
                  if (ret_val == 0)
                    ret_string = base.IFName + " get_flush_valve_flush_position " + "<p>=" + wpd_get_flush_valve_flush_position__p;
                  break;
                case (int)ACTIONS.GET_CYCLE_COUNT:
                  // Params[0] is read once for the call and again for the echo below, so the reply
                  // shows the same kind that was sent.
                  ret_val = get_cycle_count (cmd.Params[0].Int, out wpd_get_cycle_count__cycleCount);
                  // The reply echoes the input kind, so the caller can tell which counter it
                  // received.
                  if (ret_val == 0)
                    ret_string = base.IFName + " get_cycle_count " + "<cycleCountKind>=" + cmd.Params[0].Int + " " + "<cycleCount>=" + wpd_get_cycle_count__cycleCount;
                  break;
                case (int)ACTIONS.RESET_CYCLE_COUNT:
                  ret_val = reset_cycle_count (cmd.Params[0].Int);
                  break;
                case (int)ACTIONS.INCREMENT_CYCLE_COUNTS:
                  // The only parameterless case before the batch commands; it reads no Params.
                  ret_val = increment_cycle_counts ();
                  break;
                case (int)ACTIONS.GET_INHIBIT_MESSAGE:
                  // The state parameter is sent in the frame and repeated in the reply, followed
                  // by the quoted message.
                  ret_val = get_inhibit_message (cmd.Params[0].Int, out wpd_get_inhibit_message__msg);
                  if (ret_val == 0)
                    ret_string = base.IFName + " get_inhibit_message " + "<inhibit_state>=" + cmd.Params[0].Int + " " + "<msg>=\"" + wpd_get_inhibit_message__msg + "\"";
                  break;
                case (int)ACTIONS.ADD_SEQUENCE:
                  // The reply repeats all four inputs, strings quoted, before the controller's
                  // err.
                  ret_val = add_sequence (cmd.Params[0].Str, cmd.Params[1].Int, cmd.Params[2].Str, cmd.Params[3].Int, out wpd_add_sequence__err);
                  if (ret_val == 0)
                    ret_string = base.IFName + " add_sequence " + "<plateid>=\"" + cmd.Params[0].Str + "\"" + " " + "<seq_num>=" + cmd.Params[1].Int + " " + "<seq>=\"" + cmd.Params[2].Str + "\"" + " " + "<column>=" + cmd.Params[3].Int + " " + "<err>=" + wpd_add_sequence__err;
                  break;
                case (int)ACTIONS.ADD_SEQUENCE_METHOD:
                  // Three positional parameters: string, int and string, in the order the frame
                  // stores them.
                  ret_val = add_sequence_method (cmd.Params[0].Str, cmd.Params[1].Int, cmd.Params[2].Str);
                  break;
                case (int)ACTIONS.SET_STANDBY_AFTER_RUN:
                  ret_val = set_standby_after_run (cmd.Params[0].Int);
                  break;
                case (int)ACTIONS.GET_STANDBY_AFTER_RUN:
                  ret_val = get_standby_after_run (out wpd_get_standby_after_run__standby);
                  if (ret_val == 0)
                    ret_string = base.IFName + " get_standby_after_run " + "<standby>=" + wpd_get_standby_after_run__standby;
                  break;
                case (int)ACTIONS.ADD_BATCH_PROJECT_ABI:
                  // One string parameter; the reply stays empty even on success.
                  ret_val = add_batch_project_abi (cmd.Params[0].Str);
                  break;
                case (int)ACTIONS.ADD_SEQUENCE_RFCONFIG:
                  // Seventeen positional parameters in the order of add_sequence_rfconfig's
                  // parameter list. Params[2] and [5] onward are read as Real, while [3] and [4]
                  // are Int.
                  ret_val = add_sequence_rfconfig (cmd.Params[0].Str, cmd.Params[1].Int, cmd.Params[2].Real, cmd.Params[3].Int, cmd.Params[4].Int, cmd.Params[5].Real, cmd.Params[6].Real,
                   cmd.Params[7].Real, cmd.Params[8].Real, cmd.Params[9].Real, cmd.Params[10].Real, cmd.Params[11].Real, cmd.Params[12].Real, cmd.Params[13].Real, cmd.Params[14].Real,
                   cmd.Params[15].Real, cmd.Params[16].Real);
                  break;
                case (int)ACTIONS.SET_SEQUENCE_CYCLE_DURATION:
                  // The plate string first, then three ints, matching the wrapped method's field
                  // order.
                  ret_val = set_sequence_cycle_duration (cmd.Params[0].Str, cmd.Params[1].Int, cmd.Params[2].Int, cmd.Params[3].Int);
                  break;
                case (int)ACTIONS.RESET_BATCH_RUN:
                  // Only the controller's err is printed; the reset takes no inputs.
                  ret_val = reset_batch_run (out wpd_reset_batch_run__err);
                  if (ret_val == 0)
                    ret_string = base.IFName + " reset_batch_run " + "<err>=" + wpd_reset_batch_run__err;
                  break;
                case (int)ACTIONS.PAUSE_BATCH_RUN:
                  ret_val = pause_batch_run (out wpd_pause_batch_run__err);
                  if (ret_val == 0)
                    ret_string = base.IFName + " pause_batch_run " + "<err>=" + wpd_pause_batch_run__err;
                  break;
                case (int)ACTIONS.STOP_BATCH_RUN:
                  // The int comes before the string here, the reverse of set_mass_spec_address.
                  ret_val = stop_batch_run (cmd.Params[0].Int, cmd.Params[1].Str);
                  break;
                case (int)ACTIONS.START_BATCH_RUN:
                  // Three int parameters give mode, start row and start column.
                  ret_val = start_batch_run (cmd.Params[0].Int, cmd.Params[1].Int, cmd.Params[2].Int, out wpd_start_batch_run__err);
                  // Echoes the three start arguments ahead of the controller's err code.
                  if (ret_val == 0)
                    ret_string = base.IFName + " start_batch_run " + "<mode>=" + cmd.Params[0].Int + " " + "<start_r>=" + cmd.Params[1].Int + " " + "<start_c>=" + cmd.Params[2].Int + " " + "<err>="
                     + wpd_start_batch_run__err;
                  break;
                case (int)ACTIONS.RESTART_BATCH_RUN:
                  // Restart takes no parameters and produces no reply text.
                  ret_val = restart_batch_run ();
                  break;
                case (int)ACTIONS.GET_BATCH_MODE:
                  ret_val = get_batch_mode (out wpd_get_batch_mode__mode);
                  if (ret_val == 0)
                    ret_string = base.IFName + " get_batch_mode " + "<mode>=" + wpd_get_batch_mode__mode;
                  break;
                case (int)ACTIONS.GET_BATCH_SPEC_LOADED:
                  ret_val = get_batch_spec_loaded (out wpd_get_batch_spec_loaded__ld);
                  if (ret_val == 0)
                    ret_string = base.IFName + " get_batch_spec_loaded " + "<ld>=" + wpd_get_batch_spec_loaded__ld;
                  break;
                case (int)ACTIONS.GET_BATCH_EXEC_STATUS:
                  ret_val = get_batch_exec_status (out wpd_get_batch_exec_status__state);
                  if (ret_val == 0)
                    ret_string = base.IFName + " get_batch_exec_status " + "<state>=" + wpd_get_batch_exec_status__state;
                  break;
                case (int)ACTIONS.GET_BATCH_PROMPT:
                  ret_val = get_batch_prompt (out wpd_get_batch_prompt__acode);
                  if (ret_val == 0)
                    ret_string = base.IFName + " get_batch_prompt " + "<acode>=" + wpd_get_batch_prompt__acode;
                  break;
                case (int)ACTIONS.CLEAR_BATCH_PROMPT:
                  // No parameters and no reply text, like restart and flush_sipper.
                  ret_val = clear_batch_prompt ();
                  break;
                case (int)ACTIONS.GET_ERROR_MSG:
                  // The error message is quoted in the reply.
                  ret_val = get_error_msg (out wpd_get_error_msg__error_msg);
                  if (ret_val == 0)
                    ret_string = base.IFName + " get_error_msg " + "<error_msg>=\"" + wpd_get_error_msg__error_msg + "\"";
                  break;
                case (int)ACTIONS.CLEAR_ERROR_MSG:
                  ret_val = clear_error_msg ();
                  break;
                case (int)ACTIONS.SAVE_PERSISTENT_SETTINGS:
                  ret_val = save_persistent_settings (out wpd_save_persistent_settings__err);
                  if (ret_val == 0)
                    ret_string = base.IFName + " save_persistent_settings " + "<err>=" + wpd_save_persistent_settings__err;
                  break;
                case (int)ACTIONS.GET_NUMBER_OF_SIPS:
                  ret_val = get_number_of_sips (out wpd_get_number_of_sips__num_sips);
                  if (ret_val == 0)
                    ret_string = base.IFName + " get_number_of_sips " + "<num_sips>=" + wpd_get_number_of_sips__num_sips;
                  break;
                case (int)ACTIONS.SET_MASS_SPEC_ADDRESS:
                  // The address string then the port, the order the frame also uses.
                  ret_val = set_mass_spec_address (cmd.Params[0].Str, cmd.Params[1].Int);
                  break;
                case (int)ACTIONS.SET_PUMP_ON_OFF:
                  // Four ints, one per pump, in pump order.
                  ret_val = set_pump_on_off (cmd.Params[0].Int, cmd.Params[1].Int, cmd.Params[2].Int, cmd.Params[3].Int);
                  break;
                case (int)ACTIONS.GET_PUMP_STATUS:
                  // A success prints all four status values on one line, "<p1>=" through "<p4>=".
                  ret_val = get_pump_status (out wpd_get_pump_status__p1, out wpd_get_pump_status__p2, out wpd_get_pump_status__p3, out wpd_get_pump_status__p4);
                  if (ret_val == 0)
                    ret_string = base.IFName + " get_pump_status " + "<p1>=" + wpd_get_pump_status__p1 + " " + "<p2>=" + wpd_get_pump_status__p2 + " " + "<p3>=" + wpd_get_pump_status__p3 + " "
                     + "<p4>=" + wpd_get_pump_status__p4;
                  break;
                case (int)ACTIONS.GET_PUMP_TYPE:
                  ret_val = get_pump_type (out wpd_get_pump_type__p1, out wpd_get_pump_type__p2, out wpd_get_pump_type__p3);
                  if (ret_val == 0)
                    ret_string = base.IFName + " get_pump_type " + "<p1>=" + wpd_get_pump_type__p1 + " " + "<p2>=" + wpd_get_pump_type__p2 + " " + "<p3>=" + wpd_get_pump_type__p3;
                  break;
                case (int)ACTIONS.SET_PUMP_COMPOSITION:
                  // Nine Reals in pump 1 to 3, B/C/D order, matching the frame and the result
                  // slots.
                  ret_val = set_pump_composition (cmd.Params[0].Real, cmd.Params[1].Real, cmd.Params[2].Real, cmd.Params[3].Real, cmd.Params[4].Real, cmd.Params[5].Real, cmd.Params[6].Real,
                   cmd.Params[7].Real, cmd.Params[8].Real);
                  break;
                case (int)ACTIONS.GET_PUMP_COMPOSITION:
                  // The nine out variables are filled in the same order as the nine reply fields
                  // printed below.
                  ret_val = get_pump_composition (out wpd_get_pump_composition__p1B, out wpd_get_pump_composition__p1C, out wpd_get_pump_composition__p1D, out wpd_get_pump_composition__p2B,
                   out wpd_get_pump_composition__p2C, out wpd_get_pump_composition__p2D, out wpd_get_pump_composition__p3B, out wpd_get_pump_composition__p3C, out wpd_get_pump_composition__p3D);
                  if (ret_val == 0)
                    ret_string = base.IFName + " get_pump_composition " + "<p1B>=" + wpd_get_pump_composition__p1B + " " + "<p1C>=" + wpd_get_pump_composition__p1C + " " + "<p1D>=" +
                     wpd_get_pump_composition__p1D + " " + "<p2B>=" + wpd_get_pump_composition__p2B + " " + "<p2C>=" + wpd_get_pump_composition__p2C + " " + "<p2D>=" + wpd_get_pump_composition__p2D
                     + " " + "<p3B>=" + wpd_get_pump_composition__p3B + " " + "<p3C>=" + wpd_get_pump_composition__p3C + " " + "<p3D>=" + wpd_get_pump_composition__p3D;
                  break;
                case (int)ACTIONS.GET_PUMP_MIX_STATUS:
                  // Two ints from one reply, printed as "<inj_no>=" and "<inj_count>=".
                  ret_val = get_pump_mix_status (out wpd_get_pump_mix_status__inj_no, out wpd_get_pump_mix_status__inj_count);
                  if (ret_val == 0)
                    ret_string = base.IFName + " get_pump_mix_status " + "<inj_no>=" + wpd_get_pump_mix_status__inj_no + " " + "<inj_count>=" + wpd_get_pump_mix_status__inj_count;
                  break;
                case (int)ACTIONS.GET_PUMP_PRESSURE:
                  ret_val = get_pump_pressure (out wpd_get_pump_pressure__p1, out wpd_get_pump_pressure__p2, out wpd_get_pump_pressure__p3);
                  if (ret_val == 0)
                    ret_string = base.IFName + " get_pump_pressure " + "<p1>=" + wpd_get_pump_pressure__p1 + " " + "<p2>=" + wpd_get_pump_pressure__p2 + " " + "<p3>=" + wpd_get_pump_pressure__p3;
                  break;
                case (int)ACTIONS.SET_PUMP_FLOW_RATE:
                  // Three Reals, one per pump.
                  ret_val = set_pump_flow_rate (cmd.Params[0].Real, cmd.Params[1].Real, cmd.Params[2].Real);
                  break;
                case (int)ACTIONS.GET_PUMP_FLOW_RATE:
                  ret_val = get_pump_flow_rate (out wpd_get_pump_flow_rate__p1, out wpd_get_pump_flow_rate__p2, out wpd_get_pump_flow_rate__p3);
                  if (ret_val == 0)
                    ret_string = base.IFName + " get_pump_flow_rate " + "<p1>=" + wpd_get_pump_flow_rate__p1 + " " + "<p2>=" + wpd_get_pump_flow_rate__p2 + " " + "<p3>=" + wpd_get_pump_flow_rate__p3;
                  break;
                case (int)ACTIONS.RESET_PUMP:
                  // One int giving the pump id; no check against the number of pumps happens here.
                  ret_val = reset_pump (cmd.Params[0].Int);
                  break;
                case (int)ACTIONS.PUMP_OVERRIDE:
                  ret_val = pump_override (cmd.Params[0].Int);
                  break;
                case (int)ACTIONS.FLUSH_SIPPER:
                  // No parameters; success leaves the reply empty.
                  ret_val = flush_sipper ();
                  break;
                case (int)ACTIONS.SET_BLANK_INJ:
                  ret_val = set_blank_inj (cmd.Params[0].Int);
                  break;
                case (int)ACTIONS.GET_BLANK_INJ:
                  ret_val = get_blank_inj (out wpd_get_blank_inj__num);
                  if (ret_val == 0)
                    ret_string = base.IFName + " get_blank_inj " + "<num>=" + wpd_get_blank_inj__num;
                  break;
                case (int)ACTIONS.MASTER_REQUEST:
                  // The address is echoed in quotes ahead of the granted value.
                  ret_val = master_request (cmd.Params[0].Str, out wpd_master_request__granted);
                  if (ret_val == 0)
                    ret_string = base.IFName + " master_request " + "<ipaddr>=\"" + cmd.Params[0].Str + "\"" + " " + "<granted>=" + wpd_master_request__granted;
                  break;
                case (int)ACTIONS.GET_MS_INTEGRATION_TYPE:
                  ret_val = get_ms_integration_type (out wpd_get_ms_integration_type__tp);
                  if (ret_val == 0)
                    ret_string = base.IFName + " get_ms_integration_type " + "<tp>=" + wpd_get_ms_integration_type__tp;
                  break;
                case (int)ACTIONS.GET_CURRENT_SEQUENCE:
                  ret_val = get_current_sequence (out wpd_get_current_sequence__seq);
                  if (ret_val == 0)
                    ret_string = base.IFName + " get_current_sequence " + "<seq>=" + wpd_get_current_sequence__seq;
                  break;
                case (int)ACTIONS.GET_CURRENT_METHOD:
                  ret_val = get_current_method (out wpd_get_current_method__method);
                  if (ret_val == 0)
                    ret_string = base.IFName + " get_current_method " + "<method>=\"" + wpd_get_current_method__method + "\"";
                  break;
                // Reached for any id outside 15 to 85.
                default:
                  // The base result is returned as it stands.
                  ret_string = base.process_command (cmd);
                  break;
            }
            // Returns either the reply text for a successful query, "" for setters and failures,
            // or whatever the base class produced.
            return ret_string;
        }
    }
}
