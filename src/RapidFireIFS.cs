using System;
using Qualevex.Utilities;

namespace Qualevex.RENNETEC
{
	/// <summary>
	/// Routes the instrument controller's commands from two paths, binary messages and text
	/// commands, to the IRapidFire component. Command ids from 15 upward are handled here, and
	/// every other id goes to SupervisorIFS.
	/// </summary>
	public class RapidFireIFS : SupervisorIFS
	{
		/// <summary>
		/// The member values must stay equal to the ids in _cmdName2Int and to the case labels in
		/// both dispatchers. Members follow on from 15, so the last one, GET_CURRENT_METHOD, is 85.
		/// Adding a member in the middle shifts every later id.
		/// </summary>
		private enum ACTIONS
		{
			IS_CONFIGURE_BENCHBOT_ENABLED = 15,
			SET_DATA_DIR_NAME,
			GET_SHARED_DATA_ROOT_DIR,
			GET_RAPIDFIRE_MODEL,
			GET_RAPIDFIRE_SERIAL,
			GET_MASS_SPEC_NAME,
			GET_RUN_TEMPLATE_DIR,
			GET_NUM_PLATES_COMPLETED_FOR_RUN,
			GET_CURRENT_WELL,
			SET_SIP_HEIGHT,
			GET_SIP_HEIGHT,
			SET_PRE_WASHCYCLES,
			GET_PRE_WASHCYCLES,
			SET_POST_WASHCYCLES,
			GET_POST_WASHCYCLES,
			SET_PUMPS_INITIALIZED,
			SET_WBS,
			GET_WBS,
			SET_SYNCHRONIZE_WITH_MASSSPEC,
			GET_SYNCHRONIZE_WITH_MASSSPEC,
			SET_USE_TWISTER,
			GET_USE_TWISTER,
			SET_PLATES_BETWEEN_FLUSHES,
			GET_PLATES_BETWEEN_FLUSHES,
			SET_USER_SELECTED_PLATE_NAME,
			GET_FLUSH_VALVE_NORMAL_POSITION,
			GET_FLUSH_VALVE_FLUSH_POSITION,
			GET_CYCLE_COUNT,
			RESET_CYCLE_COUNT,
			INCREMENT_CYCLE_COUNTS,
			GET_INHIBIT_MESSAGE,
			ADD_SEQUENCE,
			ADD_SEQUENCE_METHOD,
			SET_STANDBY_AFTER_RUN,
			GET_STANDBY_AFTER_RUN,
			ADD_BATCH_PROJECT_ABI,
			ADD_SEQUENCE_RFCONFIG,
			SET_SEQUENCE_CYCLE_DURATION,
			RESET_BATCH_RUN,
			PAUSE_BATCH_RUN,
			STOP_BATCH_RUN,
			START_BATCH_RUN,
			RESTART_BATCH_RUN,
			GET_BATCH_MODE,
			GET_BATCH_SPEC_LOADED,
			GET_BATCH_EXEC_STATUS,
			GET_BATCH_PROMPT,
			CLEAR_BATCH_PROMPT,
			GET_ERROR_MSG,
			CLEAR_ERROR_MSG,
			SAVE_PERSISTENT_SETTINGS,
			GET_NUMBER_OF_SIPS,
			SET_MASS_SPEC_ADDRESS,
			SET_PUMP_ON_OFF,
			GET_PUMP_STATUS,
			GET_PUMP_TYPE,
			SET_PUMP_COMPOSITION,
			GET_PUMP_COMPOSITION,
			GET_PUMP_MIX_STATUS,
			GET_PUMP_PRESSURE,
			SET_PUMP_FLOW_RATE,
			GET_PUMP_FLOW_RATE,
			RESET_PUMP,
			PUMP_OVERRIDE,
			FLUSH_SIPPER,
			SET_BLANK_INJ,
			GET_BLANK_INJ,
			MASTER_REQUEST,
			GET_MS_INTEGRATION_TYPE,
			GET_CURRENT_SEQUENCE,
			GET_CURRENT_METHOD
		}

		/// <summary>
		/// Each ...ptr field is a byte offset into the shared property block where the binary path
		/// writes one query result. The offsets are handed out once, in the constructor.
		/// </summary>
		private int _is_configure_benchbot_enabled__enabledptr;

		private int _get_shared_data_root_dir__dirptr;

		private int _get_rapidfire_model__modelptr;

		private int _get_rapidfire_serial__serialptr;

		private int _get_mass_spec_name__nameptr;

		private int _get_run_template_dir__dirptr;

		private int _get_num_plates_completed_for_run__platesptr;

		private int _get_current_well__rowptr;

		private int _get_current_well__colptr;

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

		private int _get_inhibit_message__msgptr;

		private int _add_sequence__errptr;

		private int _get_standby_after_run__standbyptr;

		private int _reset_batch_run__errptr;

		private int _pause_batch_run__errptr;

		private int _start_batch_run__errptr;

		private int _get_batch_mode__modeptr;

		private int _get_batch_spec_loaded__ldptr;

		private int _get_batch_exec_status__stateptr;

		private int _get_batch_prompt__acodeptr;

		private int _get_error_msg__error_msgptr;

		private int _save_persistent_settings__errptr;

		private int _get_number_of_sips__num_sipsptr;

		private int _get_pump_status__p1ptr;

		private int _get_pump_status__p2ptr;

		private int _get_pump_status__p3ptr;

		private int _get_pump_status__p4ptr;

		private int _get_pump_type__p1ptr;

		private int _get_pump_type__p2ptr;

		private int _get_pump_type__p3ptr;

		private int _get_pump_composition__p1Bptr;

		private int _get_pump_composition__p1Cptr;

		private int _get_pump_composition__p1Dptr;

		private int _get_pump_composition__p2Bptr;

		private int _get_pump_composition__p2Cptr;

		private int _get_pump_composition__p2Dptr;

		private int _get_pump_composition__p3Bptr;

		private int _get_pump_composition__p3Cptr;

		private int _get_pump_composition__p3Dptr;

		private int _get_pump_mix_status__inj_noptr;

		private int _get_pump_mix_status__inj_countptr;

		private int _get_pump_pressure__p1ptr;

		private int _get_pump_pressure__p2ptr;

		private int _get_pump_pressure__p3ptr;

		private int _get_pump_flow_rate__p1ptr;

		private int _get_pump_flow_rate__p2ptr;

		private int _get_pump_flow_rate__p3ptr;

		private int _get_blank_inj__numptr;

		private int _master_request__grantedptr;

		private int _get_ms_integration_type__tpptr;

		private int _get_current_sequence__seqptr;

		private int _get_current_method__methodptr;

		/// <summary>
		/// Kept as IRapidFire so the rapid-fire calls can be made without casting what the base
		/// class holds.
		/// </summary>
		private IRapidFire _comp;

		public RapidFireIFS(string name, IRapidFire comp)
			: base(name, comp)
		{
			// These text command names map to the same ids as the ACTIONS members and the case
			// labels below. A name whose number disagrees would run a different command on the
			// text path.
			_cmdName2Int["is_configure_benchbot_enabled"] = 15;
			_cmdName2Int["set_data_dir_name"] = 16;
			_cmdName2Int["get_shared_data_root_dir"] = 17;
			_cmdName2Int["get_rapidfire_model"] = 18;
			_cmdName2Int["get_rapidfire_serial"] = 19;
			_cmdName2Int["get_mass_spec_name"] = 20;
			_cmdName2Int["get_run_template_dir"] = 21;
			_cmdName2Int["get_num_plates_completed_for_run"] = 22;
			_cmdName2Int["get_current_well"] = 23;
			_cmdName2Int["set_sip_height"] = 24;
			_cmdName2Int["get_sip_height"] = 25;
			_cmdName2Int["set_pre_washcycles"] = 26;
			_cmdName2Int["get_pre_washcycles"] = 27;
			_cmdName2Int["set_post_washcycles"] = 28;
			_cmdName2Int["get_post_washcycles"] = 29;
			_cmdName2Int["set_pumps_initialized"] = 30;
			_cmdName2Int["set_wbs"] = 31;
			_cmdName2Int["get_wbs"] = 32;
			_cmdName2Int["set_synchronize_with_massspec"] = 33;
			_cmdName2Int["get_synchronize_with_massspec"] = 34;
			_cmdName2Int["set_use_twister"] = 35;
			_cmdName2Int["get_use_twister"] = 36;
			_cmdName2Int["set_plates_between_flushes"] = 37;
			_cmdName2Int["get_plates_between_flushes"] = 38;
			_cmdName2Int["set_user_selected_plate_name"] = 39;
			_cmdName2Int["get_flush_valve_normal_position"] = 40;
			_cmdName2Int["get_flush_valve_flush_position"] = 41;
			_cmdName2Int["get_cycle_count"] = 42;
			_cmdName2Int["reset_cycle_count"] = 43;
			_cmdName2Int["increment_cycle_counts"] = 44;
			_cmdName2Int["get_inhibit_message"] = 45;
			_cmdName2Int["add_sequence"] = 46;
			_cmdName2Int["add_sequence_method"] = 47;
			_cmdName2Int["set_standby_after_run"] = 48;
			_cmdName2Int["get_standby_after_run"] = 49;
			_cmdName2Int["add_batch_project_abi"] = 50;
			_cmdName2Int["add_sequence_rfconfig"] = 51;
			_cmdName2Int["set_sequence_cycle_duration"] = 52;
			_cmdName2Int["reset_batch_run"] = 53;
			_cmdName2Int["pause_batch_run"] = 54;
			_cmdName2Int["stop_batch_run"] = 55;
			_cmdName2Int["start_batch_run"] = 56;
			_cmdName2Int["restart_batch_run"] = 57;
			_cmdName2Int["get_batch_mode"] = 58;
			_cmdName2Int["get_batch_spec_loaded"] = 59;
			_cmdName2Int["get_batch_exec_status"] = 60;
			_cmdName2Int["get_batch_prompt"] = 61;
			_cmdName2Int["clear_batch_prompt"] = 62;
			_cmdName2Int["get_error_msg"] = 63;
			_cmdName2Int["clear_error_msg"] = 64;
			_cmdName2Int["save_persistent_settings"] = 65;
			_cmdName2Int["get_number_of_sips"] = 66;
			_cmdName2Int["set_mass_spec_address"] = 67;
			_cmdName2Int["set_pump_on_off"] = 68;
			_cmdName2Int["get_pump_status"] = 69;
			_cmdName2Int["get_pump_type"] = 70;
			_cmdName2Int["set_pump_composition"] = 71;
			_cmdName2Int["get_pump_composition"] = 72;
			_cmdName2Int["get_pump_mix_status"] = 73;
			_cmdName2Int["get_pump_pressure"] = 74;
			_cmdName2Int["set_pump_flow_rate"] = 75;
			_cmdName2Int["get_pump_flow_rate"] = 76;
			_cmdName2Int["reset_pump"] = 77;
			_cmdName2Int["pump_override"] = 78;
			_cmdName2Int["flush_sipper"] = 79;
			_cmdName2Int["set_blank_inj"] = 80;
			_cmdName2Int["get_blank_inj"] = 81;
			_cmdName2Int["master_request"] = 82;
			_cmdName2Int["get_ms_integration_type"] = 83;
			_cmdName2Int["get_current_sequence"] = 84;
			_cmdName2Int["get_current_method"] = 85;
			// Result slots are laid out one after another starting from the base class's _offset.
			// Each field takes the current _offset, and _offset then moves on by that slot's size.
			// Slot sizes are 4 for int results, 8 for double results and MAXSTRLEN for strings. A
			// reader of the block must use this same order and these same sizes, so inserting,
			// removing or resizing a slot moves every later slot.
			_is_configure_benchbot_enabled__enabledptr = _offset;
			_offset += 4;
			_get_shared_data_root_dir__dirptr = _offset;
			// A string slot takes MAXSTRLEN bytes whatever the length of the value written into
			// it.
			_offset += global::Qualevex.Utilities.ComponentInterface.MAXSTRLEN;
			_get_rapidfire_model__modelptr = _offset;
			_offset += global::Qualevex.Utilities.ComponentInterface.MAXSTRLEN;
			_get_rapidfire_serial__serialptr = _offset;
			_offset += global::Qualevex.Utilities.ComponentInterface.MAXSTRLEN;
			_get_mass_spec_name__nameptr = _offset;
			_offset += global::Qualevex.Utilities.ComponentInterface.MAXSTRLEN;
			_get_run_template_dir__dirptr = _offset;
			_offset += global::Qualevex.Utilities.ComponentInterface.MAXSTRLEN;
			_get_num_plates_completed_for_run__platesptr = _offset;
			_offset += 4;
			_get_current_well__rowptr = _offset;
			_offset += 4;
			_get_current_well__colptr = _offset;
			_offset += 4;
			_get_sip_height__heightptr = _offset;
			// The sip height is a double, so it gets 8 bytes.
			_offset += 8;
			_get_pre_washcycles__pwptr = _offset;
			_offset += 4;
			_get_post_washcycles__pwptr = _offset;
			_offset += 4;
			_get_wbs__wbsptr = _offset;
			_offset += 4;
			_get_synchronize_with_massspec__usemsptr = _offset;
			_offset += 4;
			_get_use_twister__use_twisterptr = _offset;
			_offset += 4;
			_get_plates_between_flushes__vptr = _offset;
			_offset += 4;
			_get_flush_valve_normal_position__pptr = _offset;
			_offset += 4;
			_get_flush_valve_flush_position__pptr = _offset;
			_offset += 4;
			_get_cycle_count__cycleCountptr = _offset;
			_offset += 4;
			_get_inhibit_message__msgptr = _offset;
			_offset += global::Qualevex.Utilities.ComponentInterface.MAXSTRLEN;
			_add_sequence__errptr = _offset;
			_offset += 4;
			_get_standby_after_run__standbyptr = _offset;
			_offset += 4;
			_reset_batch_run__errptr = _offset;
			_offset += 4;
			_pause_batch_run__errptr = _offset;
			_offset += 4;
			_start_batch_run__errptr = _offset;
			_offset += 4;
			_get_batch_mode__modeptr = _offset;
			_offset += 4;
			_get_batch_spec_loaded__ldptr = _offset;
			_offset += 4;
			_get_batch_exec_status__stateptr = _offset;
			_offset += 4;
			_get_batch_prompt__acodeptr = _offset;
			_offset += 4;
			_get_error_msg__error_msgptr = _offset;
			_offset += global::Qualevex.Utilities.ComponentInterface.MAXSTRLEN;
			_save_persistent_settings__errptr = _offset;
			_offset += 4;
			_get_number_of_sips__num_sipsptr = _offset;
			_offset += 4;
			_get_pump_status__p1ptr = _offset;
			_offset += 4;
			_get_pump_status__p2ptr = _offset;
			_offset += 4;
			_get_pump_status__p3ptr = _offset;
			_offset += 4;
			_get_pump_status__p4ptr = _offset;
			_offset += 4;
			_get_pump_type__p1ptr = _offset;
			_offset += 4;
			_get_pump_type__p2ptr = _offset;
			_offset += 4;
			_get_pump_type__p3ptr = _offset;
			_offset += 4;
			// Nine 8-byte slots follow, one per pump and channel, taking 72 bytes after the pump
			// type slots.
			_get_pump_composition__p1Bptr = _offset;
			_offset += 8;
			_get_pump_composition__p1Cptr = _offset;
			_offset += 8;
			_get_pump_composition__p1Dptr = _offset;
			_offset += 8;
			_get_pump_composition__p2Bptr = _offset;
			_offset += 8;
			_get_pump_composition__p2Cptr = _offset;
			_offset += 8;
			_get_pump_composition__p2Dptr = _offset;
			_offset += 8;
			_get_pump_composition__p3Bptr = _offset;
			_offset += 8;
			_get_pump_composition__p3Cptr = _offset;
			_offset += 8;
			_get_pump_composition__p3Dptr = _offset;
			_offset += 8;
			_get_pump_mix_status__inj_noptr = _offset;
			_offset += 4;
			_get_pump_mix_status__inj_countptr = _offset;
			_offset += 4;
			_get_pump_pressure__p1ptr = _offset;
			_offset += 8;
			_get_pump_pressure__p2ptr = _offset;
			_offset += 8;
			_get_pump_pressure__p3ptr = _offset;
			_offset += 8;
			_get_pump_flow_rate__p1ptr = _offset;
			_offset += 8;
			_get_pump_flow_rate__p2ptr = _offset;
			_offset += 8;
			_get_pump_flow_rate__p3ptr = _offset;
			_offset += 8;
			_get_blank_inj__numptr = _offset;
			_offset += 4;
			_master_request__grantedptr = _offset;
			_offset += 4;
			_get_ms_integration_type__tpptr = _offset;
			_offset += 4;
			_get_current_sequence__seqptr = _offset;
			_offset += 4;
			// The last slot is a string. After this, _offset marks the end of the block used by
			// this class.
			_get_current_method__methodptr = _offset;
			_offset += global::Qualevex.Utilities.ComponentInterface.MAXSTRLEN;
			_comp = comp;
			// Sets the base class queue size. This value is read only by base class code.
			_qsize = 1000000;
		}

		/// <summary>
		/// Each set_... helper writes one result into its slot in the property block. It does not
		/// signal anyone. The command handler publishes the action id and releases the signal only
		/// after all of a command's results are written.
		/// </summary>
		protected void set_is_configure_benchbot_enabled__enabled(int is_configure_benchbot_enabled__enabled)
		{
			_properties.Write(_is_configure_benchbot_enabled__enabledptr, BitConverter.GetBytes(is_configure_benchbot_enabled__enabled));
		}

		protected void set_get_shared_data_root_dir__dir(string get_shared_data_root_dir__dir)
		{
			// Strings go through BitRoutines.GetBytes, not BitConverter, because BitConverter has
			// no string overload. The slot stays MAXSTRLEN bytes wide whatever the string's
			// length.
			_properties.Write(_get_shared_data_root_dir__dirptr, BitRoutines.GetBytes(get_shared_data_root_dir__dir));
		}

		protected void set_get_rapidfire_model__model(string get_rapidfire_model__model)
		{
			_properties.Write(_get_rapidfire_model__modelptr, BitRoutines.GetBytes(get_rapidfire_model__model));
		}

		protected void set_get_rapidfire_serial__serial(string get_rapidfire_serial__serial)
		{
			_properties.Write(_get_rapidfire_serial__serialptr, BitRoutines.GetBytes(get_rapidfire_serial__serial));
		}

		protected void set_get_mass_spec_name__name(string get_mass_spec_name__name)
		{
			_properties.Write(_get_mass_spec_name__nameptr, BitRoutines.GetBytes(get_mass_spec_name__name));
		}

		protected void set_get_run_template_dir__dir(string get_run_template_dir__dir)
		{
			_properties.Write(_get_run_template_dir__dirptr, BitRoutines.GetBytes(get_run_template_dir__dir));
		}

		protected void set_get_num_plates_completed_for_run__plates(int get_num_plates_completed_for_run__plates)
		{
			_properties.Write(_get_num_plates_completed_for_run__platesptr, BitConverter.GetBytes(get_num_plates_completed_for_run__plates));
		}

		/// <summary>
		/// The row and column values are taken as int, so BitConverter produces 4 bytes for each.
		/// </summary>
		protected void set_get_current_well__row(int get_current_well__row)
		{
			_properties.Write(_get_current_well__rowptr, BitConverter.GetBytes(get_current_well__row));
		}

		protected void set_get_current_well__col(int get_current_well__col)
		{
			_properties.Write(_get_current_well__colptr, BitConverter.GetBytes(get_current_well__col));
		}

		protected void set_get_sip_height__height(double get_sip_height__height)
		{
			_properties.Write(_get_sip_height__heightptr, BitConverter.GetBytes(get_sip_height__height));
		}

		protected void set_get_pre_washcycles__pw(int get_pre_washcycles__pw)
		{
			_properties.Write(_get_pre_washcycles__pwptr, BitConverter.GetBytes(get_pre_washcycles__pw));
		}

		protected void set_get_post_washcycles__pw(int get_post_washcycles__pw)
		{
			_properties.Write(_get_post_washcycles__pwptr, BitConverter.GetBytes(get_post_washcycles__pw));
		}

		protected void set_get_wbs__wbs(int get_wbs__wbs)
		{
			_properties.Write(_get_wbs__wbsptr, BitConverter.GetBytes(get_wbs__wbs));
		}

		protected void set_get_synchronize_with_massspec__usems(int get_synchronize_with_massspec__usems)
		{
			_properties.Write(_get_synchronize_with_massspec__usemsptr, BitConverter.GetBytes(get_synchronize_with_massspec__usems));
		}

		protected void set_get_use_twister__use_twister(int get_use_twister__use_twister)
		{
			_properties.Write(_get_use_twister__use_twisterptr, BitConverter.GetBytes(get_use_twister__use_twister));
		}

		protected void set_get_plates_between_flushes__v(int get_plates_between_flushes__v)
		{
			_properties.Write(_get_plates_between_flushes__vptr, BitConverter.GetBytes(get_plates_between_flushes__v));
		}

		protected void set_get_flush_valve_normal_position__p(int get_flush_valve_normal_position__p)
		{
			_properties.Write(_get_flush_valve_normal_position__pptr, BitConverter.GetBytes(get_flush_valve_normal_position__p));
		}

		protected void set_get_flush_valve_flush_position__p(int get_flush_valve_flush_position__p)
		{
			_properties.Write(_get_flush_valve_flush_position__pptr, BitConverter.GetBytes(get_flush_valve_flush_position__p));
		}

		protected void set_get_cycle_count__cycleCount(int get_cycle_count__cycleCount)
		{
			_properties.Write(_get_cycle_count__cycleCountptr, BitConverter.GetBytes(get_cycle_count__cycleCount));
		}

		protected void set_get_inhibit_message__msg(string get_inhibit_message__msg)
		{
			_properties.Write(_get_inhibit_message__msgptr, BitRoutines.GetBytes(get_inhibit_message__msg));
		}

		protected void set_add_sequence__err(int add_sequence__err)
		{
			_properties.Write(_add_sequence__errptr, BitConverter.GetBytes(add_sequence__err));
		}

		protected void set_get_standby_after_run__standby(int get_standby_after_run__standby)
		{
			_properties.Write(_get_standby_after_run__standbyptr, BitConverter.GetBytes(get_standby_after_run__standby));
		}

		protected void set_reset_batch_run__err(int reset_batch_run__err)
		{
			_properties.Write(_reset_batch_run__errptr, BitConverter.GetBytes(reset_batch_run__err));
		}

		protected void set_pause_batch_run__err(int pause_batch_run__err)
		{
			_properties.Write(_pause_batch_run__errptr, BitConverter.GetBytes(pause_batch_run__err));
		}

		protected void set_start_batch_run__err(int start_batch_run__err)
		{
			_properties.Write(_start_batch_run__errptr, BitConverter.GetBytes(start_batch_run__err));
		}

		protected void set_get_batch_mode__mode(int get_batch_mode__mode)
		{
			_properties.Write(_get_batch_mode__modeptr, BitConverter.GetBytes(get_batch_mode__mode));
		}

		protected void set_get_batch_spec_loaded__ld(int get_batch_spec_loaded__ld)
		{
			_properties.Write(_get_batch_spec_loaded__ldptr, BitConverter.GetBytes(get_batch_spec_loaded__ld));
		}

		protected void set_get_batch_exec_status__state(int get_batch_exec_status__state)
		{
			_properties.Write(_get_batch_exec_status__stateptr, BitConverter.GetBytes(get_batch_exec_status__state));
		}

		protected void set_get_batch_prompt__acode(int get_batch_prompt__acode)
		{
			_properties.Write(_get_batch_prompt__acodeptr, BitConverter.GetBytes(get_batch_prompt__acode));
		}

		protected void set_get_error_msg__error_msg(string get_error_msg__error_msg)
		{
			_properties.Write(_get_error_msg__error_msgptr, BitRoutines.GetBytes(get_error_msg__error_msg));
		}

		protected void set_save_persistent_settings__err(int save_persistent_settings__err)
		{
			_properties.Write(_save_persistent_settings__errptr, BitConverter.GetBytes(save_persistent_settings__err));
		}

		protected void set_get_number_of_sips__num_sips(int get_number_of_sips__num_sips)
		{
			_properties.Write(_get_number_of_sips__num_sipsptr, BitConverter.GetBytes(get_number_of_sips__num_sips));
		}

		protected void set_get_pump_status__p1(int get_pump_status__p1)
		{
			_properties.Write(_get_pump_status__p1ptr, BitConverter.GetBytes(get_pump_status__p1));
		}

		protected void set_get_pump_status__p2(int get_pump_status__p2)
		{
			_properties.Write(_get_pump_status__p2ptr, BitConverter.GetBytes(get_pump_status__p2));
		}

		protected void set_get_pump_status__p3(int get_pump_status__p3)
		{
			_properties.Write(_get_pump_status__p3ptr, BitConverter.GetBytes(get_pump_status__p3));
		}

		protected void set_get_pump_status__p4(int get_pump_status__p4)
		{
			_properties.Write(_get_pump_status__p4ptr, BitConverter.GetBytes(get_pump_status__p4));
		}

		protected void set_get_pump_type__p1(int get_pump_type__p1)
		{
			_properties.Write(_get_pump_type__p1ptr, BitConverter.GetBytes(get_pump_type__p1));
		}

		protected void set_get_pump_type__p2(int get_pump_type__p2)
		{
			_properties.Write(_get_pump_type__p2ptr, BitConverter.GetBytes(get_pump_type__p2));
		}

		protected void set_get_pump_type__p3(int get_pump_type__p3)
		{
			_properties.Write(_get_pump_type__p3ptr, BitConverter.GetBytes(get_pump_type__p3));
		}

		protected void set_get_pump_composition__p1B(double get_pump_composition__p1B)
		{
			_properties.Write(_get_pump_composition__p1Bptr, BitConverter.GetBytes(get_pump_composition__p1B));
		}

		protected void set_get_pump_composition__p1C(double get_pump_composition__p1C)
		{
			_properties.Write(_get_pump_composition__p1Cptr, BitConverter.GetBytes(get_pump_composition__p1C));
		}

		protected void set_get_pump_composition__p1D(double get_pump_composition__p1D)
		{
			_properties.Write(_get_pump_composition__p1Dptr, BitConverter.GetBytes(get_pump_composition__p1D));
		}

		protected void set_get_pump_composition__p2B(double get_pump_composition__p2B)
		{
			_properties.Write(_get_pump_composition__p2Bptr, BitConverter.GetBytes(get_pump_composition__p2B));
		}

		protected void set_get_pump_composition__p2C(double get_pump_composition__p2C)
		{
			_properties.Write(_get_pump_composition__p2Cptr, BitConverter.GetBytes(get_pump_composition__p2C));
		}

		protected void set_get_pump_composition__p2D(double get_pump_composition__p2D)
		{
			_properties.Write(_get_pump_composition__p2Dptr, BitConverter.GetBytes(get_pump_composition__p2D));
		}

		protected void set_get_pump_composition__p3B(double get_pump_composition__p3B)
		{
			_properties.Write(_get_pump_composition__p3Bptr, BitConverter.GetBytes(get_pump_composition__p3B));
		}

		protected void set_get_pump_composition__p3C(double get_pump_composition__p3C)
		{
			_properties.Write(_get_pump_composition__p3Cptr, BitConverter.GetBytes(get_pump_composition__p3C));
		}

		protected void set_get_pump_composition__p3D(double get_pump_composition__p3D)
		{
			_properties.Write(_get_pump_composition__p3Dptr, BitConverter.GetBytes(get_pump_composition__p3D));
		}

		protected void set_get_pump_mix_status__inj_no(int get_pump_mix_status__inj_no)
		{
			_properties.Write(_get_pump_mix_status__inj_noptr, BitConverter.GetBytes(get_pump_mix_status__inj_no));
		}

		protected void set_get_pump_mix_status__inj_count(int get_pump_mix_status__inj_count)
		{
			_properties.Write(_get_pump_mix_status__inj_countptr, BitConverter.GetBytes(get_pump_mix_status__inj_count));
		}

		protected void set_get_pump_pressure__p1(double get_pump_pressure__p1)
		{
			_properties.Write(_get_pump_pressure__p1ptr, BitConverter.GetBytes(get_pump_pressure__p1));
		}

		protected void set_get_pump_pressure__p2(double get_pump_pressure__p2)
		{
			_properties.Write(_get_pump_pressure__p2ptr, BitConverter.GetBytes(get_pump_pressure__p2));
		}

		protected void set_get_pump_pressure__p3(double get_pump_pressure__p3)
		{
			_properties.Write(_get_pump_pressure__p3ptr, BitConverter.GetBytes(get_pump_pressure__p3));
		}

		protected void set_get_pump_flow_rate__p1(double get_pump_flow_rate__p1)
		{
			_properties.Write(_get_pump_flow_rate__p1ptr, BitConverter.GetBytes(get_pump_flow_rate__p1));
		}

		protected void set_get_pump_flow_rate__p2(double get_pump_flow_rate__p2)
		{
			_properties.Write(_get_pump_flow_rate__p2ptr, BitConverter.GetBytes(get_pump_flow_rate__p2));
		}

		protected void set_get_pump_flow_rate__p3(double get_pump_flow_rate__p3)
		{
			_properties.Write(_get_pump_flow_rate__p3ptr, BitConverter.GetBytes(get_pump_flow_rate__p3));
		}

		protected void set_get_blank_inj__num(int get_blank_inj__num)
		{
			_properties.Write(_get_blank_inj__numptr, BitConverter.GetBytes(get_blank_inj__num));
		}

		protected void set_master_request__granted(int master_request__granted)
		{
			_properties.Write(_master_request__grantedptr, BitConverter.GetBytes(master_request__granted));
		}

		protected void set_get_ms_integration_type__tp(int get_ms_integration_type__tp)
		{
			_properties.Write(_get_ms_integration_type__tpptr, BitConverter.GetBytes(get_ms_integration_type__tp));
		}

		protected void set_get_current_sequence__seq(int get_current_sequence__seq)
		{
			_properties.Write(_get_current_sequence__seqptr, BitConverter.GetBytes(get_current_sequence__seq));
		}

		protected void set_get_current_method__method(string get_current_method__method)
		{
			_properties.Write(_get_current_method__methodptr, BitRoutines.GetBytes(get_current_method__method));
		}

		/// <summary>
		/// Decodes one binary command. Bytes 2 and 3 hold the command id as a little-endian 16-bit
		/// value, and the payload starts at byte 4. For a query, the action id is read after all
		/// input fields. For example, in case 42 the kind is at byte 4 and the action id at byte 8.
		/// Set commands carry no action id and get no reply.
		/// </summary>
		protected override void process_command_ifs(byte[] cmd)
		{
			// Byte 3 is the high byte. For example, bytes 2 = 0x2A and 3 = 0x00 give id 42.
			short num = (short)((cmd[3] << 8) + cmd[2]);
			switch (num)
			{
			case 15:
			{
				// This query has no inputs, so the action id is the first payload field, at byte
				// 4.
				int srcOffset = 4;
				// The component is called before the action id is read. Reading the id does not
				// depend on the call's result.
				_comp.is_configure_benchbot_enabled(out var enabled);
				int actionId7 = 0;
				BitRoutines.Memcpy(ref actionId7, cmd, srcOffset);
				srcOffset += 4;
				// The result is written before the action id is published. A waiter that sees its
				// id in the property block then finds the result already in place.
				set_is_configure_benchbot_enabled__enabled(enabled);
				SetPropertyActionId(actionId7);
				// The signal is released last, so the waiting side wakes only after both the
				// result and the id have been written.
				_action_done_signal.Release();
				break;
			}
			case 16:
			{
				int srcOffset9 = 4;
				// The string field takes a fixed MAXSTRLEN bytes at byte 4, whatever the length of
				// the text in it.
				string dir7 = BitRoutines.GetString(cmd, srcOffset9, global::Qualevex.Utilities.ComponentInterface.MAXSTRLEN);
				// Moving the offset on after the last field has no effect here. It keeps the
				// pattern used where more fields follow.
				srcOffset9 += global::Qualevex.Utilities.ComponentInterface.MAXSTRLEN;
				// Set commands write nothing to the property block and do not release the signal,
				// so no caller should wait for them.
				_comp.set_data_dir_name(dir7);
				break;
			}
			case 17:
			{
				int srcOffset8 = 4;
				_comp.get_shared_data_root_dir(out var dir6);
				int actionId6 = 0;
				BitRoutines.Memcpy(ref actionId6, cmd, srcOffset8);
				srcOffset8 += 4;
				set_get_shared_data_root_dir__dir(dir6);
				SetPropertyActionId(actionId6);
				_action_done_signal.Release();
				break;
			}
			case 18:
			{
				int srcOffset2 = 4;
				_comp.get_rapidfire_model(out var model2);
				int actionId2 = 0;
				BitRoutines.Memcpy(ref actionId2, cmd, srcOffset2);
				srcOffset2 += 4;
				set_get_rapidfire_model__model(model2);
				SetPropertyActionId(actionId2);
				_action_done_signal.Release();
				break;
			}
			case 19:
			{
				int srcOffset5 = 4;
				_comp.get_rapidfire_serial(out var serial4);
				int actionId4 = 0;
				BitRoutines.Memcpy(ref actionId4, cmd, srcOffset5);
				srcOffset5 += 4;
				set_get_rapidfire_serial__serial(serial4);
				SetPropertyActionId(actionId4);
				_action_done_signal.Release();
				break;
			}
			case 20:
			{
				int srcOffset6 = 4;
				_comp.get_mass_spec_name(out var name3);
				int actionId5 = 0;
				BitRoutines.Memcpy(ref actionId5, cmd, srcOffset6);
				srcOffset6 += 4;
				set_get_mass_spec_name__name(name3);
				SetPropertyActionId(actionId5);
				_action_done_signal.Release();
				break;
			}
			case 21:
			{
				int srcOffset7 = 4;
				_comp.get_run_template_dir(out var dir5);
				int actionId3 = 0;
				BitRoutines.Memcpy(ref actionId3, cmd, srcOffset7);
				srcOffset7 += 4;
				set_get_run_template_dir__dir(dir5);
				SetPropertyActionId(actionId3);
				_action_done_signal.Release();
				break;
			}
			case 22:
			{
				int srcOffset4 = 4;
				_comp.get_num_plates_completed_for_run(out var plates2);
				int actionId25 = 0;
				BitRoutines.Memcpy(ref actionId25, cmd, srcOffset4);
				srcOffset4 += 4;
				set_get_num_plates_completed_for_run__plates(plates2);
				SetPropertyActionId(actionId25);
				_action_done_signal.Release();
				break;
			}
			case 23:
			{
				int srcOffset13 = 4;
				// One call returns both row and column. Both are written before the single action
				// id, so the pair reaches the reader together.
				_comp.get_current_well(out var row3, out var col3);
				int actionId8 = 0;
				BitRoutines.Memcpy(ref actionId8, cmd, srcOffset13);
				srcOffset13 += 4;
				set_get_current_well__row(row3);
				set_get_current_well__col(col3);
				SetPropertyActionId(actionId8);
				_action_done_signal.Release();
				break;
			}
			case 24:
			{
				int srcOffset16 = 4;
				double height6 = default(double);
				// The height is 8 bytes at byte 4, because the value is a double.
				BitRoutines.Memcpy(ref height6, cmd, srcOffset16);
				srcOffset16 += 8;
				_comp.set_sip_height(height6);
				break;
			}
			case 25:
			{
				int srcOffset15 = 4;
				_comp.get_sip_height(out var height5);
				int actionId23 = 0;
				BitRoutines.Memcpy(ref actionId23, cmd, srcOffset15);
				srcOffset15 += 4;
				set_get_sip_height__height(height5);
				SetPropertyActionId(actionId23);
				_action_done_signal.Release();
				break;
			}
			case 26:
			{
				int srcOffset12 = 4;
				int pw6 = default(int);
				BitRoutines.Memcpy(ref pw6, cmd, srcOffset12);
				srcOffset12 += 4;
				_comp.set_pre_washcycles(pw6);
				break;
			}
			case 27:
			{
				int srcOffset11 = 4;
				_comp.get_pre_washcycles(out var pw5);
				int actionId21 = 0;
				BitRoutines.Memcpy(ref actionId21, cmd, srcOffset11);
				srcOffset11 += 4;
				set_get_pre_washcycles__pw(pw5);
				SetPropertyActionId(actionId21);
				_action_done_signal.Release();
				break;
			}
			case 28:
			{
				int srcOffset10 = 4;
				int pw4 = default(int);
				BitRoutines.Memcpy(ref pw4, cmd, srcOffset10);
				srcOffset10 += 4;
				_comp.set_post_washcycles(pw4);
				break;
			}
			case 29:
			{
				int srcOffset17 = 4;
				_comp.get_post_washcycles(out var pw3);
				int actionId15 = 0;
				BitRoutines.Memcpy(ref actionId15, cmd, srcOffset17);
				srcOffset17 += 4;
				set_get_post_washcycles__pw(pw3);
				SetPropertyActionId(actionId15);
				_action_done_signal.Release();
				break;
			}
			case 30:
			{
				int srcOffset23 = 4;
				int pump_count3 = default(int);
				// The count is read as a 4-byte int at byte 4.
				BitRoutines.Memcpy(ref pump_count3, cmd, srcOffset23);
				srcOffset23 += 4;
				_comp.set_pumps_initialized(pump_count3);
				break;
			}
			case 31:
			{
				int srcOffset2 = 4;
				int wbs5 = default(int);
				BitRoutines.Memcpy(ref wbs5, cmd, srcOffset2);
				srcOffset2 += 4;
				_comp.set_wbs(wbs5);
				break;
			}
			case 32:
			{
				int srcOffset23 = 4;
				_comp.get_wbs(out var wbs4);
				int actionId2 = 0;
				BitRoutines.Memcpy(ref actionId2, cmd, srcOffset23);
				srcOffset23 += 4;
				set_get_wbs__wbs(wbs4);
				SetPropertyActionId(actionId2);
				_action_done_signal.Release();
				break;
			}
			case 33:
			{
				int srcOffset7 = 4;
				int usems3 = default(int);
				BitRoutines.Memcpy(ref usems3, cmd, srcOffset7);
				srcOffset7 += 4;
				_comp.set_synchronize_with_massspec(usems3);
				break;
			}
			case 34:
			{
				int srcOffset6 = 4;
				_comp.get_synchronize_with_massspec(out var usems2);
				int actionId19 = 0;
				BitRoutines.Memcpy(ref actionId19, cmd, srcOffset6);
				srcOffset6 += 4;
				set_get_synchronize_with_massspec__usems(usems2);
				SetPropertyActionId(actionId19);
				_action_done_signal.Release();
				break;
			}
			case 35:
			{
				int srcOffset18 = 4;
				int use_twister3 = default(int);
				BitRoutines.Memcpy(ref use_twister3, cmd, srcOffset18);
				srcOffset18 += 4;
				_comp.set_use_twister(use_twister3);
				break;
			}
			case 36:
			{
				int srcOffset26 = 4;
				_comp.get_use_twister(out var use_twister2);
				int actionId17 = 0;
				BitRoutines.Memcpy(ref actionId17, cmd, srcOffset26);
				srcOffset26 += 4;
				set_get_use_twister__use_twister(use_twister2);
				SetPropertyActionId(actionId17);
				_action_done_signal.Release();
				break;
			}
			case 37:
			{
				int srcOffset26 = 4;
				int v3 = default(int);
				BitRoutines.Memcpy(ref v3, cmd, srcOffset26);
				srcOffset26 += 4;
				_comp.set_plates_between_flushes(v3);
				break;
			}
			case 38:
			{
				int srcOffset25 = 4;
				_comp.get_plates_between_flushes(out var v2);
				int actionId15 = 0;
				BitRoutines.Memcpy(ref actionId15, cmd, srcOffset25);
				srcOffset25 += 4;
				set_get_plates_between_flushes__v(v2);
				SetPropertyActionId(actionId15);
				_action_done_signal.Release();
				break;
			}
			case 39:
			{
				int srcOffset3 = 4;
				string plateName = BitRoutines.GetString(cmd, srcOffset3, global::Qualevex.Utilities.ComponentInterface.MAXSTRLEN);
				srcOffset3 += global::Qualevex.Utilities.ComponentInterface.MAXSTRLEN;
				_comp.set_user_selected_plate_name(plateName);
				break;
			}
			case 40:
			{
				int srcOffset19 = 4;
				_comp.get_flush_valve_normal_position(out var p4);
				int actionId13 = 0;
				BitRoutines.Memcpy(ref actionId13, cmd, srcOffset19);
				srcOffset19 += 4;
				set_get_flush_valve_normal_position__p(p4);
				SetPropertyActionId(actionId13);
				_action_done_signal.Release();
				break;
			}
			case 41:
			{
				int srcOffset20 = 4;
				_comp.get_flush_valve_flush_position(out var p3);
				int actionId11 = 0;
				BitRoutines.Memcpy(ref actionId11, cmd, srcOffset20);
				srcOffset20 += 4;
				set_get_flush_valve_flush_position__p(p3);
				SetPropertyActionId(actionId11);
				_action_done_signal.Release();
				break;
			}
			case 42:
			{
				int srcOffset24 = 4;
				// This query takes an input. The kind is at byte 4 and the action id follows at
				// byte 8, after the input.
				int cycleCountKind2 = default(int);
				BitRoutines.Memcpy(ref cycleCountKind2, cmd, srcOffset24);
				srcOffset24 += 4;
				_comp.get_cycle_count(cycleCountKind2, out var cycleCount6);
				int actionId7 = 0;
				BitRoutines.Memcpy(ref actionId7, cmd, srcOffset24);
				srcOffset24 += 4;
				set_get_cycle_count__cycleCount(cycleCount6);
				SetPropertyActionId(actionId7);
				_action_done_signal.Release();
				break;
			}
			case 43:
			{
				int srcOffset22 = 4;
				int cycleCountKind = default(int);
				BitRoutines.Memcpy(ref cycleCountKind, cmd, srcOffset22);
				srcOffset22 += 4;
				_comp.reset_cycle_count(cycleCountKind);
				break;
			}
			// No payload is read, so only the id bytes of the message are used.
			case 44:
				_comp.increment_cycle_counts();
				break;
			case 45:
			{
				int srcOffset21 = 4;
				// The inhibit state is at byte 4. The action id is at byte 8.
				int inhibit_state2 = default(int);
				BitRoutines.Memcpy(ref inhibit_state2, cmd, srcOffset21);
				srcOffset21 += 4;
				_comp.get_inhibit_message(inhibit_state2, out var msg2);
				int actionId9 = 0;
				BitRoutines.Memcpy(ref actionId9, cmd, srcOffset21);
				srcOffset21 += 4;
				set_get_inhibit_message__msg(msg2);
				SetPropertyActionId(actionId9);
				_action_done_signal.Release();
				break;
			}
			case 46:
			{
				int srcOffset22 = 4;
				// Layout: plateid at 4; seq_num at 4+MAXSTRLEN; seq at 8+MAXSTRLEN; column at
				// 8+2*MAXSTRLEN; action id at 12+2*MAXSTRLEN. The sender must pad each string
				// field to exactly MAXSTRLEN bytes, or every later field shifts.
				string plateid = BitRoutines.GetString(cmd, srcOffset22, global::Qualevex.Utilities.ComponentInterface.MAXSTRLEN);
				srcOffset22 += global::Qualevex.Utilities.ComponentInterface.MAXSTRLEN;
				int seq_num = default(int);
				BitRoutines.Memcpy(ref seq_num, cmd, srcOffset22);
				srcOffset22 += 4;
				string seq = BitRoutines.GetString(cmd, srcOffset22, global::Qualevex.Utilities.ComponentInterface.MAXSTRLEN);
				srcOffset22 += global::Qualevex.Utilities.ComponentInterface.MAXSTRLEN;
				int column2 = default(int);
				BitRoutines.Memcpy(ref column2, cmd, srcOffset22);
				srcOffset22 += 4;
				// The error code from add_sequence is written to the result slot, so the caller
				// must read that slot to learn whether the call failed.
				_comp.add_sequence(plateid, seq_num, seq, column2, out var err5);
				int actionId18 = 0;
				BitRoutines.Memcpy(ref actionId18, cmd, srcOffset22);
				srcOffset22 += 4;
				set_add_sequence__err(err5);
				SetPropertyActionId(actionId18);
				_action_done_signal.Release();
				break;
			}
			case 47:
			{
				int srcOffset19 = 4;
				// Layout: plateid at 4; seq_num at 4+MAXSTRLEN; method at 8+MAXSTRLEN. There is no
				// action id, because nothing is returned.
				string plateid2 = BitRoutines.GetString(cmd, srcOffset19, global::Qualevex.Utilities.ComponentInterface.MAXSTRLEN);
				srcOffset19 += global::Qualevex.Utilities.ComponentInterface.MAXSTRLEN;
				int seq_num2 = default(int);
				BitRoutines.Memcpy(ref seq_num2, cmd, srcOffset19);
				srcOffset19 += 4;
				string method2 = BitRoutines.GetString(cmd, srcOffset19, global::Qualevex.Utilities.ComponentInterface.MAXSTRLEN);
				srcOffset19 += global::Qualevex.Utilities.ComponentInterface.MAXSTRLEN;
				_comp.add_sequence_method(plateid2, seq_num2, method2);
				break;
			}
			case 48:
			{
				int srcOffset14 = 4;
				int standby2 = default(int);
				BitRoutines.Memcpy(ref standby2, cmd, srcOffset14);
				srcOffset14 += 4;
				_comp.set_standby_after_run(standby2);
				break;
			}
			case 49:
			{
				int srcOffset13 = 4;
				_comp.get_standby_after_run(out var standby);
				int actionId5 = 0;
				BitRoutines.Memcpy(ref actionId5, cmd, srcOffset13);
				srcOffset13 += 4;
				set_get_standby_after_run__standby(standby);
				SetPropertyActionId(actionId5);
				_action_done_signal.Release();
				break;
			}
			case 50:
			{
				int srcOffset12 = 4;
				string proj = BitRoutines.GetString(cmd, srcOffset12, global::Qualevex.Utilities.ComponentInterface.MAXSTRLEN);
				srcOffset12 += global::Qualevex.Utilities.ComponentInterface.MAXSTRLEN;
				_comp.add_batch_project_abi(proj);
				break;
			}
			case 51:
			{
				int srcOffset26 = 4;
				// Layout after the plate string: one int, then one double, then two ints, then
				// twelve doubles. That totals MAXSTRLEN+116 bytes after byte 4. The order must
				// match the argument order of add_sequence_rfconfig, because every field is read
				// by position only.
				string plate_id7 = BitRoutines.GetString(cmd, srcOffset26, global::Qualevex.Utilities.ComponentInterface.MAXSTRLEN);
				srcOffset26 += global::Qualevex.Utilities.ComponentInterface.MAXSTRLEN;
				int seq_num3 = default(int);
				BitRoutines.Memcpy(ref seq_num3, cmd, srcOffset26);
				srcOffset26 += 4;
				double angle4 = default(double);
				BitRoutines.Memcpy(ref angle4, cmd, srcOffset26);
				srcOffset26 += 8;
				int posval_after_desalt = default(int);
				BitRoutines.Memcpy(ref posval_after_desalt, cmd, srcOffset26);
				srcOffset26 += 4;
				int posval_return_to_start = default(int);
				BitRoutines.Memcpy(ref posval_return_to_start, cmd, srcOffset26);
				srcOffset26 += 4;
				double B3 = default(double);
				BitRoutines.Memcpy(ref B3, cmd, srcOffset26);
				srcOffset26 += 8;
				double C4 = default(double);
				BitRoutines.Memcpy(ref C4, cmd, srcOffset26);
				srcOffset26 += 8;
				double D3 = default(double);
				BitRoutines.Memcpy(ref D3, cmd, srcOffset26);
				srcOffset26 += 8;
				double Cole2 = default(double);
				BitRoutines.Memcpy(ref Cole2, cmd, srcOffset26);
				srcOffset26 += 8;
				double Cole3 = default(double);
				BitRoutines.Memcpy(ref Cole3, cmd, srcOffset26);
				srcOffset26 += 8;
				double Rev3 = default(double);
				BitRoutines.Memcpy(ref Rev3, cmd, srcOffset26);
				srcOffset26 += 8;
				double Rev4 = default(double);
				BitRoutines.Memcpy(ref Rev4, cmd, srcOffset26);
				srcOffset26 += 8;
				double mM_High3 = default(double);
				BitRoutines.Memcpy(ref mM_High3, cmd, srcOffset26);
				srcOffset26 += 8;
				double mM_Low3 = default(double);
				BitRoutines.Memcpy(ref mM_Low3, cmd, srcOffset26);
				srcOffset26 += 8;
				double MM_High3 = default(double);
				BitRoutines.Memcpy(ref MM_High3, cmd, srcOffset26);
				srcOffset26 += 8;
				double MM_Low3 = default(double);
				BitRoutines.Memcpy(ref MM_Low3, cmd, srcOffset26);
				srcOffset26 += 8;
				double extra3 = default(double);
				BitRoutines.Memcpy(ref extra3, cmd, srcOffset26);
				srcOffset26 += 8;
				_comp.add_sequence_rfconfig(plate_id7, seq_num3, angle4, posval_after_desalt, posval_return_to_start, B3, C4, D3, Cole2, Cole3, Rev3, Rev4, mM_High3, mM_Low3, MM_High3, MM_Low3, extra3);
				break;
			}
			case 52:
			{
				int srcOffset25 = 4;
				// Layout: plate string at 4; then seq_num, cycle_duration and wash_duration as
				// consecutive 4-byte ints starting at 4+MAXSTRLEN.
				string plate_id6 = BitRoutines.GetString(cmd, srcOffset25, global::Qualevex.Utilities.ComponentInterface.MAXSTRLEN);
				srcOffset25 += global::Qualevex.Utilities.ComponentInterface.MAXSTRLEN;
				int seq_num2 = default(int);
				BitRoutines.Memcpy(ref seq_num2, cmd, srcOffset25);
				srcOffset25 += 4;
				int cycle_duration = default(int);
				BitRoutines.Memcpy(ref cycle_duration, cmd, srcOffset25);
				srcOffset25 += 4;
				int wash_duration = default(int);
				BitRoutines.Memcpy(ref wash_duration, cmd, srcOffset25);
				srcOffset25 += 4;
				_comp.set_sequence_cycle_duration(plate_id6, seq_num2, cycle_duration, wash_duration);
				break;
			}
			case 53:
			{
				int srcOffset8 = 4;
				// The error code is reported through the property block like any other query
				// result.
				_comp.reset_batch_run(out var err4);
				int actionId2 = 0;
				BitRoutines.Memcpy(ref actionId2, cmd, srcOffset8);
				srcOffset8 += 4;
				set_reset_batch_run__err(err4);
				SetPropertyActionId(actionId2);
				_action_done_signal.Release();
				break;
			}
			case 54:
			{
				int srcOffset6 = 4;
				_comp.pause_batch_run(out var err3);
				int actionId16 = 0;
				BitRoutines.Memcpy(ref actionId16, cmd, srcOffset6);
				srcOffset6 += 4;
				set_pause_batch_run__err(err3);
				SetPropertyActionId(actionId16);
				_action_done_signal.Release();
				break;
			}
			case 55:
			{
				int srcOffset5 = 4;
				// The int comes first, at byte 4. The end-state string follows at byte 8 and takes
				// MAXSTRLEN bytes.
				int restart_action = default(int);
				BitRoutines.Memcpy(ref restart_action, cmd, srcOffset5);
				srcOffset5 += 4;
				string endstate = BitRoutines.GetString(cmd, srcOffset5, global::Qualevex.Utilities.ComponentInterface.MAXSTRLEN);
				srcOffset5 += global::Qualevex.Utilities.ComponentInterface.MAXSTRLEN;
				_comp.stop_batch_run(restart_action, endstate);
				break;
			}
			case 56:
			{
				int srcOffset13 = 4;
				// Mode, start row and start column are 4-byte ints at bytes 4, 8 and 12. The
				// action id is at byte 16.
				int mode3 = default(int);
				BitRoutines.Memcpy(ref mode3, cmd, srcOffset13);
				srcOffset13 += 4;
				int start_r = default(int);
				BitRoutines.Memcpy(ref start_r, cmd, srcOffset13);
				srcOffset13 += 4;
				int start_c = default(int);
				BitRoutines.Memcpy(ref start_c, cmd, srcOffset13);
				srcOffset13 += 4;
				_comp.start_batch_run(mode3, start_r, start_c, out var err5);
				int actionId11 = 0;
				BitRoutines.Memcpy(ref actionId11, cmd, srcOffset13);
				srcOffset13 += 4;
				set_start_batch_run__err(err5);
				SetPropertyActionId(actionId11);
				_action_done_signal.Release();
				break;
			}
			// Restart carries no payload and returns nothing.
			case 57:
				_comp.restart_batch_run();
				break;
			case 58:
			{
				int srcOffset23 = 4;
				_comp.get_batch_mode(out var mode2);
				int actionId13 = 0;
				BitRoutines.Memcpy(ref actionId13, cmd, srcOffset23);
				srcOffset23 += 4;
				set_get_batch_mode__mode(mode2);
				SetPropertyActionId(actionId13);
				_action_done_signal.Release();
				break;
			}
			case 59:
			{
				int srcOffset19 = 4;
				_comp.get_batch_spec_loaded(out var ld3);
				int actionId11 = 0;
				BitRoutines.Memcpy(ref actionId11, cmd, srcOffset19);
				srcOffset19 += 4;
				set_get_batch_spec_loaded__ld(ld3);
				SetPropertyActionId(actionId11);
				_action_done_signal.Release();
				break;
			}
			case 60:
			{
				int srcOffset25 = 4;
				_comp.get_batch_exec_status(out var state2);
				int actionId17 = 0;
				BitRoutines.Memcpy(ref actionId17, cmd, srcOffset25);
				srcOffset25 += 4;
				set_get_batch_exec_status__state(state2);
				SetPropertyActionId(actionId17);
				_action_done_signal.Release();
				break;
			}
			case 61:
			{
				int srcOffset24 = 4;
				_comp.get_batch_prompt(out var acode2);
				int actionId16 = 0;
				BitRoutines.Memcpy(ref actionId16, cmd, srcOffset24);
				srcOffset24 += 4;
				set_get_batch_prompt__acode(acode2);
				SetPropertyActionId(actionId16);
				_action_done_signal.Release();
				break;
			}
			case 62:
				_comp.clear_batch_prompt();
				break;
			case 63:
			{
				int srcOffset22 = 4;
				_comp.get_error_msg(out var error_msg2);
				int actionId14 = 0;
				BitRoutines.Memcpy(ref actionId14, cmd, srcOffset22);
				srcOffset22 += 4;
				set_get_error_msg__error_msg(error_msg2);
				SetPropertyActionId(actionId14);
				_action_done_signal.Release();
				break;
			}
			case 64:
				_comp.clear_error_msg();
				break;
			case 65:
			{
				int srcOffset21 = 4;
				_comp.save_persistent_settings(out var err4);
				int actionId12 = 0;
				BitRoutines.Memcpy(ref actionId12, cmd, srcOffset21);
				srcOffset21 += 4;
				set_save_persistent_settings__err(err4);
				SetPropertyActionId(actionId12);
				_action_done_signal.Release();
				break;
			}
			case 66:
			{
				int srcOffset20 = 4;
				_comp.get_number_of_sips(out var num_sips2);
				int actionId10 = 0;
				BitRoutines.Memcpy(ref actionId10, cmd, srcOffset20);
				srcOffset20 += 4;
				set_get_number_of_sips__num_sips(num_sips2);
				SetPropertyActionId(actionId10);
				_action_done_signal.Release();
				break;
			}
			case 67:
			{
				int srcOffset9 = 4;
				// The address string is at 4. The port is a 4-byte int at 4+MAXSTRLEN.
				string massspec_address = BitRoutines.GetString(cmd, srcOffset9, global::Qualevex.Utilities.ComponentInterface.MAXSTRLEN);
				srcOffset9 += global::Qualevex.Utilities.ComponentInterface.MAXSTRLEN;
				int endpoint_port = default(int);
				BitRoutines.Memcpy(ref endpoint_port, cmd, srcOffset9);
				srcOffset9 += 4;
				_comp.set_mass_spec_address(massspec_address, endpoint_port);
				break;
			}
			case 68:
			{
				int srcOffset3 = 4;
				// The four pump states are consecutive 4-byte ints at bytes 4, 8, 12 and 16.
				int p1_state = default(int);
				BitRoutines.Memcpy(ref p1_state, cmd, srcOffset3);
				srcOffset3 += 4;
				int p2_state = default(int);
				BitRoutines.Memcpy(ref p2_state, cmd, srcOffset3);
				srcOffset3 += 4;
				int p3_state = default(int);
				BitRoutines.Memcpy(ref p3_state, cmd, srcOffset3);
				srcOffset3 += 4;
				int p4_state = default(int);
				BitRoutines.Memcpy(ref p4_state, cmd, srcOffset3);
				srcOffset3 += 4;
				_comp.set_pump_on_off(p1_state, p2_state, p3_state, p4_state);
				break;
			}
			case 69:
			{
				int srcOffset18 = 4;
				// Outputs are written to slots p1 to p4 in the same order the component returns
				// them.
				_comp.get_pump_status(out var p16, out var p15, out var p14, out var p13);
				int actionId6 = 0;
				BitRoutines.Memcpy(ref actionId6, cmd, srcOffset18);
				srcOffset18 += 4;
				set_get_pump_status__p1(p16);
				set_get_pump_status__p2(p15);
				set_get_pump_status__p3(p14);
				set_get_pump_status__p4(p13);
				SetPropertyActionId(actionId6);
				_action_done_signal.Release();
				break;
			}
			case 70:
			{
				int srcOffset17 = 4;
				_comp.get_pump_type(out var p12, out var p11, out var p10);
				int actionId14 = 0;
				BitRoutines.Memcpy(ref actionId14, cmd, srcOffset17);
				srcOffset17 += 4;
				set_get_pump_type__p1(p12);
				set_get_pump_type__p2(p11);
				set_get_pump_type__p3(p10);
				SetPropertyActionId(actionId14);
				_action_done_signal.Release();
				break;
			}
			case 71:
			{
				int srcOffset16 = 4;
				// Nine doubles at bytes 4 to 75, in the order p1B, p1C, p1D, p2B, p2C, p2D, p3B,
				// p3C, p3D. This is the same order the nine result slots are laid out in the
				// constructor.
				double p1B = default(double);
				BitRoutines.Memcpy(ref p1B, cmd, srcOffset16);
				srcOffset16 += 8;
				double p1C = default(double);
				BitRoutines.Memcpy(ref p1C, cmd, srcOffset16);
				srcOffset16 += 8;
				double p1D = default(double);
				BitRoutines.Memcpy(ref p1D, cmd, srcOffset16);
				srcOffset16 += 8;
				double p2B = default(double);
				BitRoutines.Memcpy(ref p2B, cmd, srcOffset16);
				srcOffset16 += 8;
				double p2C = default(double);
				BitRoutines.Memcpy(ref p2C, cmd, srcOffset16);
				srcOffset16 += 8;
				double p2D = default(double);
				BitRoutines.Memcpy(ref p2D, cmd, srcOffset16);
				srcOffset16 += 8;
				double p3B = default(double);
				BitRoutines.Memcpy(ref p3B, cmd, srcOffset16);
				srcOffset16 += 8;
				double p3C = default(double);
				BitRoutines.Memcpy(ref p3C, cmd, srcOffset16);
				srcOffset16 += 8;
				double p3D = default(double);
				BitRoutines.Memcpy(ref p3D, cmd, srcOffset16);
				srcOffset16 += 8;
				_comp.set_pump_composition(p1B, p1C, p1D, p2B, p2C, p2D, p3B, p3C, p3D);
				break;
			}
			case 72:
			{
				int srcOffset15 = 4;
				// All nine values are written before the action id is set, so a reader never sees
				// a mix of old and new values for a request it matched.
				_comp.get_pump_composition(out var p1B2, out var p1C2, out var p1D2, out var p2B2, out var p2C2, out var p2D2, out var p3B2, out var p3C2, out var p3D2);
				int actionId12 = 0;
				BitRoutines.Memcpy(ref actionId12, cmd, srcOffset15);
				srcOffset15 += 4;
				set_get_pump_composition__p1B(p1B2);
				set_get_pump_composition__p1C(p1C2);
				set_get_pump_composition__p1D(p1D2);
				set_get_pump_composition__p2B(p2B2);
				set_get_pump_composition__p2C(p2C2);
				set_get_pump_composition__p2D(p2D2);
				set_get_pump_composition__p3B(p3B2);
				set_get_pump_composition__p3C(p3C2);
				set_get_pump_composition__p3D(p3D2);
				SetPropertyActionId(actionId12);
				_action_done_signal.Release();
				break;
			}
			case 73:
			{
				int srcOffset14 = 4;
				_comp.get_pump_mix_status(out var inj_no2, out var inj_count2);
				int actionId10 = 0;
				BitRoutines.Memcpy(ref actionId10, cmd, srcOffset14);
				srcOffset14 += 4;
				set_get_pump_mix_status__inj_no(inj_no2);
				set_get_pump_mix_status__inj_count(inj_count2);
				SetPropertyActionId(actionId10);
				_action_done_signal.Release();
				break;
			}
			case 74:
			{
				int srcOffset13 = 4;
				_comp.get_pump_pressure(out var p1, out var p2, out var p3);
				int actionId8 = 0;
				BitRoutines.Memcpy(ref actionId8, cmd, srcOffset13);
				srcOffset13 += 4;
				set_get_pump_pressure__p1(p1);
				set_get_pump_pressure__p2(p2);
				set_get_pump_pressure__p3(p3);
				SetPropertyActionId(actionId8);
				_action_done_signal.Release();
				break;
			}
			case 75:
			{
				int srcOffset12 = 4;
				// Three doubles at bytes 4, 12 and 20, one per pump.
				double p1 = default(double);
				BitRoutines.Memcpy(ref p1, cmd, srcOffset12);
				srcOffset12 += 8;
				double p2 = default(double);
				BitRoutines.Memcpy(ref p2, cmd, srcOffset12);
				srcOffset12 += 8;
				double p3 = default(double);
				BitRoutines.Memcpy(ref p3, cmd, srcOffset12);
				srcOffset12 += 8;
				_comp.set_pump_flow_rate(p1, p2, p3);
				break;
			}
			case 76:
			{
				int srcOffset11 = 4;
				_comp.get_pump_flow_rate(out var p1, out var p2, out var p3);
				int actionId22 = 0;
				BitRoutines.Memcpy(ref actionId22, cmd, srcOffset11);
				srcOffset11 += 4;
				set_get_pump_flow_rate__p1(p1);
				set_get_pump_flow_rate__p2(p2);
				set_get_pump_flow_rate__p3(p3);
				SetPropertyActionId(actionId22);
				_action_done_signal.Release();
				break;
			}
			case 77:
			{
				int srcOffset17 = 4;
				int pump3 = default(int);
				BitRoutines.Memcpy(ref pump3, cmd, srcOffset17);
				srcOffset17 += 4;
				_comp.reset_pump(pump3);
				break;
			}
			case 78:
			{
				int srcOffset15 = 4;
				int pump2 = default(int);
				BitRoutines.Memcpy(ref pump2, cmd, srcOffset15);
				srcOffset15 += 4;
				_comp.pump_override(pump2);
				break;
			}
			case 79:
				_comp.flush_sipper();
				break;
			case 80:
			{
				int srcOffset23 = 4;
				int blankCount = default(int);
				BitRoutines.Memcpy(ref blankCount, cmd, srcOffset23);
				srcOffset23 += 4;
				_comp.set_blank_inj(blankCount);
				break;
			}
			case 81:
			{
				int srcOffset22 = 4;
				_comp.get_blank_inj(out var num2);
				int actionId3 = 0;
				BitRoutines.Memcpy(ref actionId3, cmd, srcOffset22);
				srcOffset22 += 4;
				set_get_blank_inj__num(num2);
				SetPropertyActionId(actionId3);
				_action_done_signal.Release();
				break;
			}
			case 82:
			{
				int srcOffset21 = 4;
				// The address string is at 4, and the action id follows at 4+MAXSTRLEN.
				string this_ip = BitRoutines.GetString(cmd, srcOffset21, global::Qualevex.Utilities.ComponentInterface.MAXSTRLEN);
				srcOffset21 += global::Qualevex.Utilities.ComponentInterface.MAXSTRLEN;
				_comp.master_request(this_ip, out var granted);
				int actionId7 = 0;
				BitRoutines.Memcpy(ref actionId7, cmd, srcOffset21);
				srcOffset21 += 4;
				// The granted flag is only visible once the action id below is published.
				set_master_request__granted(granted);
				SetPropertyActionId(actionId7);
				_action_done_signal.Release();
				break;
			}
			case 83:
			{
				int srcOffset20 = 4;
				_comp.get_ms_integration_type(out var tp2);
				int actionId5 = 0;
				BitRoutines.Memcpy(ref actionId5, cmd, srcOffset20);
				srcOffset20 += 4;
				set_get_ms_integration_type__tp(tp2);
				SetPropertyActionId(actionId5);
				_action_done_signal.Release();
				break;
			}
			case 84:
			{
				int srcOffset25 = 4;
				_comp.get_current_sequence(out var seq2);
				int actionId15 = 0;
				BitRoutines.Memcpy(ref actionId15, cmd, srcOffset25);
				srcOffset25 += 4;
				set_get_current_sequence__seq(seq2);
				SetPropertyActionId(actionId15);
				_action_done_signal.Release();
				break;
			}
			case 85:
			{
				int srcOffset24 = 4;
				_comp.get_current_method(out var method);
				int actionId12 = 0;
				BitRoutines.Memcpy(ref actionId12, cmd, srcOffset24);
				srcOffset24 += 4;
				set_get_current_method__method(method);
				SetPropertyActionId(actionId12);
				_action_done_signal.Release();
				break;
			}
			// Ids not handled here, including all ids below 15, go to the base class. Both
			// dispatchers need their default branch, so ids the base class knows still work.
			default:
				base.process_command_ifs(cmd);
				break;
			}
		}

		/// <summary>
		/// Runs a parsed text command and returns a readable reply. Replies take the form
		/// "&lt;IFName&gt; &lt;command&gt; &lt;field&gt;=value", and string values are in quotes.
		/// Set commands return an empty string. Params are read by position, so the sender must
		/// supply them in the order shown in each call.
		/// </summary>
		public override string process_command(Command cmd)
		{
			// An empty reply is what a set command returns. The text path has no action id or
			// signal.
			string resp = "";
			int cmdid = cmd.CmdId;
			switch (cmdid)
			{
			// Each text case calls the same component method as the binary case with the same id.
			// The two paths differ only in how arguments arrive and results leave.
			case 15:
				_comp.is_configure_benchbot_enabled(out var enabled5);
				resp = IFName + " is_configure_benchbot_enabled <enabled>=" + enabled5;
				break;
			case 16:
				_comp.set_data_dir_name(cmd.Params[0].Str);
				break;
			case 17:
				_comp.get_shared_data_root_dir(out var dir4);
				resp = IFName + " get_shared_data_root_dir <dir>=\"" + dir4 + "\"";
				break;
			case 18:
				_comp.get_rapidfire_model(out var model);
				resp = IFName + " get_rapidfire_model <model>=\"" + model + "\"";
				break;
			case 19:
				_comp.get_rapidfire_serial(out var serial3);
				resp = IFName + " get_rapidfire_serial <serial>=\"" + serial3 + "\"";
				break;
			case 20:
				_comp.get_mass_spec_name(out var name2);
				resp = IFName + " get_mass_spec_name <name>=\"" + name2 + "\"";
				break;
			case 21:
				_comp.get_run_template_dir(out var dir3);
				resp = IFName + " get_run_template_dir <dir>=\"" + dir3 + "\"";
				break;
			case 22:
				_comp.get_num_plates_completed_for_run(out var plates);
				resp = IFName + " get_num_plates_completed_for_run <plates>=" + plates;
				break;
			case 23:
				_comp.get_current_well(out var row2, out var col2);
				resp = IFName + " get_current_well <row>=" + row2 + " <col>=" + col2;
				break;
			case 24:
				_comp.set_sip_height(cmd.Params[0].Real);
				break;
			case 25:
				_comp.get_sip_height(out var height4);
				resp = IFName + " get_sip_height <height>=" + height4;
				break;
			case 26:
				_comp.set_pre_washcycles(cmd.Params[0].Int);
				break;
			case 27:
				_comp.get_pre_washcycles(out var pw2);
				resp = IFName + " get_pre_washcycles <pw>=" + pw2;
				break;
			case 28:
				_comp.set_post_washcycles(cmd.Params[0].Int);
				break;
			case 29:
				_comp.get_post_washcycles(out var pw);
				resp = IFName + " get_post_washcycles <pw>=" + pw;
				break;
			case 30:
				_comp.set_pumps_initialized(cmd.Params[0].Int);
				break;
			case 31:
				// Params[0].Int is passed here, while the binary path reads an 8-byte value for
				// this command.
				_comp.set_wbs(cmd.Params[0].Int);
				break;
			case 32:
				_comp.get_wbs(out var wbs3);
				resp = IFName + " get_wbs <wbs>=" + wbs3;
				break;
			case 33:
				_comp.set_synchronize_with_massspec(cmd.Params[0].Int);
				break;
			case 34:
				_comp.get_synchronize_with_massspec(out var usems);
				resp = IFName + " get_synchronize_with_massspec <usems>=" + usems;
				break;
			case 35:
				_comp.set_use_twister(cmd.Params[0].Int);
				break;
			case 36:
				_comp.get_use_twister(out var use_twister);
				resp = IFName + " get_use_twister <use_twister>=" + use_twister;
				break;
			case 37:
				_comp.set_plates_between_flushes(cmd.Params[0].Int);
				break;
			case 38:
				_comp.get_plates_between_flushes(out var v);
				resp = IFName + " get_plates_between_flushes <v>=" + v;
				break;
			case 39:
				_comp.set_user_selected_plate_name(cmd.Params[0].Str);
				break;
			case 40:
				_comp.get_flush_valve_normal_position(out var p4);
				resp = IFName + " get_flush_valve_normal_position <p>=" + p4;
				break;
			case 41:
				_comp.get_flush_valve_flush_position(out var flushPos);
				resp = IFName + " get_flush_valve_flush_position <p>=" + flushPos;
				break;
			case 42:
				_comp.get_cycle_count(cmd.Params[0].Int, out var cycleCount3);
				// The input kind is echoed back with the result, so one reply line is complete on
				// its own.
				resp = IFName + " get_cycle_count <cycleCountKind>=" + cmd.Params[0].Int + " <cycleCount>=" + cycleCount3;
				break;
			case 43:
				_comp.reset_cycle_count(cmd.Params[0].Int);
				break;
			case 44:
				_comp.increment_cycle_counts();
				break;
			case 45:
				_comp.get_inhibit_message(cmd.Params[0].Int, out var msg);
				resp = IFName + " get_inhibit_message <inhibit_state>=" + cmd.Params[0].Int + " <msg>=\"" + msg + "\"";
				break;
			case 46:
				_comp.add_sequence(cmd.Params[0].Str, cmd.Params[1].Int, cmd.Params[2].Str, cmd.Params[3].Int, out var err2);
				// Every input and the error code are echoed, so a failed add can be matched to the
				// arguments that caused it.
				resp = IFName + " add_sequence <plateid>=\"" + cmd.Params[0].Str + "\" <seq_num>=" + cmd.Params[1].Int + " <seq>=\"" + cmd.Params[2].Str + "\" <column>=" + cmd.Params[3].Int + " <err>=" + err2;
				break;
			case 47:
				_comp.add_sequence_method(cmd.Params[0].Str, cmd.Params[1].Int, cmd.Params[2].Str);
				break;
			case 48:
				_comp.set_standby_after_run(cmd.Params[0].Int);
				break;
			case 49:
				_comp.get_standby_after_run(out var standby);
				resp = IFName + " get_standby_after_run <standby>=" + standby;
				break;
			case 50:
				_comp.add_batch_project_abi(cmd.Params[0].Str);
				break;
			case 51:
				// Seventeen params are expected, in the same order as the binary layout of command
				// 51. Index 0 is a string, indices 1, 3 and 4 are ints, and the rest are reals.
				_comp.add_sequence_rfconfig(cmd.Params[0].Str, cmd.Params[1].Int, cmd.Params[2].Real, cmd.Params[3].Int, cmd.Params[4].Int, cmd.Params[5].Real, cmd.Params[6].Real, cmd.Params[7].Real, cmd.Params[8].Real, cmd.Params[9].Real, cmd.Params[10].Real, cmd.Params[11].Real, cmd.Params[12].Real, cmd.Params[13].Real, cmd.Params[14].Real, cmd.Params[15].Real, cmd.Params[16].Real);
				break;
			case 52:
				_comp.set_sequence_cycle_duration(cmd.Params[0].Str, cmd.Params[1].Int, cmd.Params[2].Int, cmd.Params[3].Int);
				break;
			case 53:
				_comp.reset_batch_run(out var err);
				resp = IFName + " reset_batch_run <err>=" + err;
				break;
			case 54:
				_comp.pause_batch_run(out var err3);
				resp = IFName + " pause_batch_run <err>=" + err3;
				break;
			case 55:
				_comp.stop_batch_run(cmd.Params[0].Int, cmd.Params[1].Str);
				break;
			case 56:
				_comp.start_batch_run(cmd.Params[0].Int, cmd.Params[1].Int, cmd.Params[2].Int, out var err4);
				// The start arguments are echoed with the error code.
				resp = IFName + " start_batch_run <mode>=" + cmd.Params[0].Int + " <start_r>=" + cmd.Params[1].Int + " <start_c>=" + cmd.Params[2].Int + " <err>=" + err4;
				break;
			case 57:
				_comp.restart_batch_run();
				break;
			case 58:
				_comp.get_batch_mode(out var mode);
				resp = IFName + " get_batch_mode <mode>=" + mode;
				break;
			case 59:
				_comp.get_batch_spec_loaded(out var ld);
				resp = IFName + " get_batch_spec_loaded <ld>=" + ld;
				break;
			case 60:
				_comp.get_batch_exec_status(out var state);
				resp = IFName + " get_batch_exec_status <state>=" + state;
				break;
			case 61:
				_comp.get_batch_prompt(out var acode);
				resp = IFName + " get_batch_prompt <acode>=" + acode;
				break;
			case 62:
				_comp.clear_batch_prompt();
				break;
			case 63:
				_comp.get_error_msg(out var error_msg);
				resp = IFName + " get_error_msg <error_msg>=\"" + error_msg + "\"";
				break;
			case 64:
				_comp.clear_error_msg();
				break;
			case 65:
				_comp.save_persistent_settings(out var err6);
				resp = IFName + " save_persistent_settings <err>=" + err6;
				break;
			case 66:
				_comp.get_number_of_sips(out var num_sips);
				resp = IFName + " get_number_of_sips <num_sips>=" + num_sips;
				break;
			case 67:
				_comp.set_mass_spec_address(cmd.Params[0].Str, cmd.Params[1].Int);
				break;
			case 68:
				_comp.set_pump_on_off(cmd.Params[0].Int, cmd.Params[1].Int, cmd.Params[2].Int, cmd.Params[3].Int);
				break;
			case 69:
				_comp.get_pump_status(out var p16, out var p15, out var p14, out var p13);
				resp = IFName + " get_pump_status <p1>=" + p16 + " <p2>=" + p15 + " <p3>=" + p14 + " <p4>=" + p13;
				break;
			case 70:
				_comp.get_pump_type(out var p12, out var p11, out var p10);
				resp = IFName + " get_pump_type <p1>=" + p12 + " <p2>=" + p11 + " <p3>=" + p10;
				break;
			case 71:
				_comp.set_pump_composition(cmd.Params[0].Real, cmd.Params[1].Real, cmd.Params[2].Real, cmd.Params[3].Real, cmd.Params[4].Real, cmd.Params[5].Real, cmd.Params[6].Real, cmd.Params[7].Real, cmd.Params[8].Real);
				break;
			case 72:
				_comp.get_pump_composition(out var p1B, out var p1C, out var p1D, out var p2B, out var p2C, out var p2D, out var p3B, out var p3C, out var p3D);
				resp = IFName + " get_pump_composition <p1B>=" + p1B + " <p1C>=" + p1C + " <p1D>=" + p1D + " <p2B>=" + p2B + " <p2C>=" + p2C + " <p2D>=" + p2D + " <p3B>=" + p3B + " <p3C>=" + p3C + " <p3D>=" + p3D;
				break;
			case 73:
				_comp.get_pump_mix_status(out var inj_no, out var inj_count);
				resp = IFName + " get_pump_mix_status <inj_no>=" + inj_no + " <inj_count>=" + inj_count;
				break;
			case 74:
				_comp.get_pump_pressure(out var p1, out var p2, out var p3);
				resp = IFName + " get_pump_pressure <p1>=" + p1 + " <p2>=" + p2 + " <p3>=" + p3;
				break;
			case 75:
				_comp.set_pump_flow_rate(cmd.Params[0].Real, cmd.Params[1].Real, cmd.Params[2].Real);
				break;
			case 76:
				_comp.get_pump_flow_rate(out var p1F, out var p2F, out var p3F);
				resp = IFName + " get_pump_flow_rate <p1>=" + p1F + " <p2>=" + p2F + " <p3>=" + p3F;
				break;
			case 77:
				_comp.reset_pump(cmd.Params[0].Int);
				break;
			case 78:
				_comp.pump_override(cmd.Params[0].Int);
				break;
			case 79:
				_comp.flush_sipper();
				break;
			case 80:
				_comp.set_blank_inj(cmd.Params[0].Int);
				break;
			case 81:
				_comp.get_blank_inj(out var num);
				resp = IFName + " get_blank_inj <num>=" + num;
				break;
			case 82:
				_comp.master_request(cmd.Params[0].Str, out var granted);
				// The reply labels the input as <ipaddr>, not as this_ip as the binary path calls
				// it.
				resp = IFName + " master_request <ipaddr>=\"" + cmd.Params[0].Str + "\" <granted>=" + granted;
				break;
			case 83:
				_comp.get_ms_integration_type(out var tp);
				resp = IFName + " get_ms_integration_type <tp>=" + tp;
				break;
			case 84:
				_comp.get_current_sequence(out var seq);
				resp = IFName + " get_current_sequence <seq>=" + seq;
				break;
			case 85:
				_comp.get_current_method(out var method2);
				resp = IFName + " get_current_method <method>=\"" + method2 + "\"";
				break;
			default:
				// Unknown ids are passed to the base class, which supplies their reply.
				resp = base.process_command(cmd);
				break;
			}
			return resp;
		}
	}
}
