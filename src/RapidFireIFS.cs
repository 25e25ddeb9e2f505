/*
 * Connects an IRapidFire component to a command interface with two entry points that share the
 * numeric ids in ACTIONS. The binary path is process_command_ifs and the text path is
 * process_command. The constructor registers a text name for each id. It also reserves one
 * fixed-width slot per query output in the inherited _properties area, starting from the offset
 * the base constructor left behind. On the binary path, a query calls the component, copies each
 * output into its slot through a set_ helper, records the caller's action id and releases
 * _action_done_signal; commands that only change settings just forward their decoded arguments.
 * The text path calls the same component methods and returns the outputs as one formatted line,
 * and on both paths any id not handled here goes to SupervisorIFS.
 */
using System;
using Qualevex.Utilities;

namespace Qualevex.RENNETEC
{
	/// <summary>
	/// Adds 71 RapidFire commands, with ids 15 through 85, to those handled by SupervisorIFS. To
	/// add a command, change these places together: an ACTIONS member, a _cmdName2Int entry, and a
	/// case in each of the two dispatchers. A query also needs an offset field, its reservation in
	/// the constructor and a set_ helper.
	/// </summary>
	public class RapidFireIFS : SupervisorIFS
	{
		/// <summary>
		/// Only the first member has an explicit value; each later member is one more than the
		/// member before it. So GET_CURRENT_WELL is 23 and GET_CURRENT_METHOD is 85. Inserting,
		/// removing or reordering a member renumbers every member after it. That changes the id a
		/// sender must place in bytes 2 and 3 of a binary command, and the id stored against each
		/// text name.
		/// </summary>
		private enum ACTIONS
		{
			/// <summary>
			/// Because numbering starts at 15, ids 0 to 14 never match a case in this class and
			/// always reach the base dispatcher, as do ids above 85.
			/// </summary>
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
		/// Each field ending in ptr holds a byte offset into _properties where one query output is
		/// kept. It is assigned once in the constructor and, within this class, read only by the
		/// set_ helper with the matching name. This slot is a 4-byte int.
		/// </summary>
		private int _is_configure_benchbot_enabled__enabledptr;

		/// <summary>
		/// A string slot that is MAXSTRLEN bytes wide. It is the first of eight string slots in the
		/// layout; the others are model, serial, mass spec name, run template dir, inhibit message,
		/// error message and current method.
		/// </summary>
		private int _get_shared_data_root_dir__dirptr;

		private int _get_rapidfire_model__modelptr;

		private int _get_rapidfire_serial__serialptr;

		private int _get_mass_spec_name__nameptr;

		private int _get_run_template_dir__dirptr;

		private int _get_num_plates_completed_for_run__platesptr;

		/// <summary>
		/// Row and column get two adjacent 4-byte slots, so the column offset is always the row
		/// offset plus 4. Both are filled by a single GET_CURRENT_WELL query.
		/// </summary>
		private int _get_current_well__rowptr;

		private int _get_current_well__colptr;

		/// <summary>
		/// An 8-byte slot, because the sip height is a double. It is the only double stored before
		/// the pump composition block.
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

		/// <summary>
		/// Holds only the count output of GET_CYCLE_COUNT. The cycleCountKind input that selects
		/// the count is not stored anywhere.
		/// </summary>
		private int _get_cycle_count__cycleCountptr;

		/// <summary>
		/// A string slot for the message that GET_INHIBIT_MESSAGE returns for the inhibit_state the
		/// caller sent.
		/// </summary>
		private int _get_inhibit_message__msgptr;

		/// <summary>
		/// This slot and the reset, pause, start and save err slots hold the result code of a
		/// command that both acts and replies. They are written only when that command arrives on
		/// the binary path.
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

		private int _get_error_msg__error_msgptr;

		private int _save_persistent_settings__errptr;

		private int _get_number_of_sips__num_sipsptr;

		/// <summary>
		/// The four pump status slots are consecutive 4-byte ints: p1 is at this offset and p4 is
		/// twelve bytes later. Pump type has only three int slots.
		/// </summary>
		private int _get_pump_status__p1ptr;

		private int _get_pump_status__p2ptr;

		private int _get_pump_status__p3ptr;

		private int _get_pump_status__p4ptr;

		private int _get_pump_type__p1ptr;

		private int _get_pump_type__p2ptr;

		private int _get_pump_type__p3ptr;

		/// <summary>
		/// Nine consecutive 8-byte doubles, 72 bytes in total, ordered pump by pump: p1B, p1C, p1D,
		/// then the same three for pump 2 and pump 3. SET_PUMP_COMPOSITION and
		/// ADD_SEQUENCE_RFCONFIG decode their composition inputs in this same order.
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
		/// Two adjacent ints, both filled by one GET_PUMP_MIX_STATUS query.
		/// </summary>
		private int _get_pump_mix_status__inj_noptr;

		private int _get_pump_mix_status__inj_countptr;

		/// <summary>
		/// Pressure and flow rate slots are 8-byte doubles, three of each. The status and type
		/// slots before them are 4-byte ints.
		/// </summary>
		private int _get_pump_pressure__p1ptr;

		private int _get_pump_pressure__p2ptr;

		private int _get_pump_pressure__p3ptr;

		private int _get_pump_flow_rate__p1ptr;

		private int _get_pump_flow_rate__p2ptr;

		private int _get_pump_flow_rate__p3ptr;

		private int _get_blank_inj__numptr;

		/// <summary>
		/// Holds the granted output of MASTER_REQUEST. The ipaddr the request carries is passed to
		/// the component but not stored.
		/// </summary>
		private int _master_request__grantedptr;

		private int _get_ms_integration_type__tpptr;

		private int _get_current_sequence__seqptr;

		/// <summary>
		/// The last slot in the layout; it is a string.
		/// </summary>
		private int _get_current_method__methodptr;

		/// <summary>
		/// A typed reference to the component, which both dispatchers use to call the
		/// RapidFire-specific methods. The same object is also passed to the base constructor.
		/// </summary>
		private IRapidFire _comp;

		/// <summary>
		/// Runs after the SupervisorIFS constructor, so _cmdName2Int and _offset already hold the
		/// base's entries and end position. It registers the text names first, then lays out eight
		/// string slots of MAXSTRLEN bytes, sixteen 8-byte doubles and thirty-seven 4-byte ints.
		/// This advances _offset by 276 + 8 × MAXSTRLEN in total. For example, if the base left
		/// _offset at B, the enabled flag sits at B and the shared data root dir string at B + 4.
		/// </summary>
		public RapidFireIFS(string name, IRapidFire comp)
			: base(name, comp)
		{
			// These text command names map to the same ids as the ACTIONS members and the case
			// labels below.
			_cmdName2Int["is_configure_benchbot_enabled"] = (int)ACTIONS.IS_CONFIGURE_BENCHBOT_ENABLED;
			// Commands that only change settings, such as this one, get a name entry like every
			// query but reserve no slot below, because they produce no output to store.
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
			// The last name entry. The name table and the offset reservations below do not
			// correspond one to one, since only queries reserve slots.
			_cmdName2Int["get_current_method"] = (int)ACTIONS.GET_CURRENT_METHOD;
			// Slot reservation starts here. The order of these assignments fixes every offset, so
			// moving one pair shifts all later slots. Each pair stores the current _offset, then
			// advances it by the width of the value the matching set_ helper writes.
			_is_configure_benchbot_enabled__enabledptr = _offset;
			// 4 bytes is what BitConverter.GetBytes produces for an int, which is what the enabled
			// setter writes.
			_offset += 4;
			_get_shared_data_root_dir__dirptr = _offset;
			// A string slot advances by MAXSTRLEN whatever the actual string length, so every
			// string output has a fixed-width field in _properties.
			_offset += ComponentInterface.MAXSTRLEN;
			_get_rapidfire_model__modelptr = _offset;
			_offset += ComponentInterface.MAXSTRLEN;
			_get_rapidfire_serial__serialptr = _offset;
			_offset += ComponentInterface.MAXSTRLEN;
			_get_mass_spec_name__nameptr = _offset;
			_offset += ComponentInterface.MAXSTRLEN;
			_get_run_template_dir__dirptr = _offset;
			_offset += ComponentInterface.MAXSTRLEN;
			_get_num_plates_completed_for_run__platesptr = _offset;
			_offset += 4;
			// Tracing from the enabled flag at B: five strings start at B + 4, so plates lands at
			// B + 4 + 5 × MAXSTRLEN, row at B + 8 + 5 × MAXSTRLEN and col four bytes after that.
			_get_current_well__rowptr = _offset;
			_offset += 4;
			_get_current_well__colptr = _offset;
			_offset += 4;
			_get_sip_height__heightptr = _offset;
			// The sip height is a double, so this step is 8, matching
			// BitConverter.GetBytes(double).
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
			// The inhibit message is the sixth string slot, placed between the cycle count and the
			// add_sequence err code.
			_offset += ComponentInterface.MAXSTRLEN;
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
			_offset += ComponentInterface.MAXSTRLEN;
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
			_get_pump_composition__p1Bptr = _offset;
			// Nine composition steps of 8 bytes each take 72 bytes, pump 1's three values first.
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
			// The pressure and flow rate steps are also 8 bytes, because these outputs are doubles
			// even though the matching status and type outputs are ints.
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
			_get_current_method__methodptr = _offset;
			// After this step, _offset points just past the current method string, at the end of
			// the block this class owns.
			_offset += ComponentInterface.MAXSTRLEN;
			_comp = comp;
			// Replaces whatever _qsize value the base constructor set.
			_qsize = 1000000;
		}

		/// <summary>
		/// In this class, each set_ helper copies one query output into its reserved slot and is
		/// called only from process_command_ifs, after the component call and before
		/// SetPropertyActionId. An int helper writes the 4 bytes BitConverter produces in the
		/// machine's byte order, filling its slot exactly.
		/// </summary>
		protected void set_is_configure_benchbot_enabled__enabled(int is_configure_benchbot_enabled__enabled)
		{
			_properties.Write(_is_configure_benchbot_enabled__enabledptr, BitConverter.GetBytes(is_configure_benchbot_enabled__enabled));
		}

		/// <summary>
		/// A string helper writes the bytes BitRoutines.GetBytes returns for the value, starting at
		/// the slot's offset. The slot was reserved MAXSTRLEN bytes wide in the constructor.
		/// </summary>
		protected void set_get_shared_data_root_dir__dir(string get_shared_data_root_dir__dir)
		{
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

		/// <summary>
		/// Stores the plates-completed count returned by GET_NUM_PLATES_COMPLETED_FOR_RUN.
		/// </summary>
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

		/// <summary>
		/// Writes to the slot 4 bytes after the row slot. GET_CURRENT_WELL always calls the row and
		/// column helpers back to back.
		/// </summary>
		protected void set_get_current_well__col(int get_current_well__col)
		{
			_properties.Write(_get_current_well__colptr, BitConverter.GetBytes(get_current_well__col));
		}

		/// <summary>
		/// Writes the 8 bytes of the double, filling the whole sip height slot.
		/// </summary>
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

		/// <summary>
		/// Only the count is stored; which kind of count it was is known only to the sender of the
		/// query.
		/// </summary>
		protected void set_get_cycle_count__cycleCount(int get_cycle_count__cycleCount)
		{
			_properties.Write(_get_cycle_count__cycleCountptr, BitConverter.GetBytes(get_cycle_count__cycleCount));
		}

		/// <summary>
		/// Writes the text returned for the requested inhibit state into the inhibit message string
		/// slot.
		/// </summary>
		protected void set_get_inhibit_message__msg(string get_inhibit_message__msg)
		{
			_properties.Write(_get_inhibit_message__msgptr, BitRoutines.GetBytes(get_inhibit_message__msg));
		}

		/// <summary>
		/// Stores the err result code of ADD_SEQUENCE, which both queues work in the component and
		/// reports a result.
		/// </summary>
		protected void set_add_sequence__err(int add_sequence__err)
		{
			_properties.Write(_add_sequence__errptr, BitConverter.GetBytes(add_sequence__err));
		}

		protected void set_get_standby_after_run__standby(int get_standby_after_run__standby)
		{
			_properties.Write(_get_standby_after_run__standbyptr, BitConverter.GetBytes(get_standby_after_run__standby));
		}

		/// <summary>
		/// The reset, pause and start err helpers each write the result code of their batch-run
		/// command into that command's own slot, so the three never overwrite one another.
		/// </summary>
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

		/// <summary>
		/// Writes the text from get_error_msg. CLEAR_ERROR_MSG goes to the component and does not
		/// touch this slot.
		/// </summary>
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

		/// <summary>
		/// GET_PUMP_STATUS calls the four status helpers in order, p1 to p4, for one query.
		/// </summary>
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

		/// <summary>
		/// Pump type has three helpers, p1 to p3, with no fourth pump as in the status group.
		/// </summary>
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

		/// <summary>
		/// The nine composition helpers each write one 8-byte double. GET_PUMP_COMPOSITION calls
		/// all of them before recording its action id.
		/// </summary>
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

		/// <summary>
		/// The two mix status helpers write the injection number and the injection count into
		/// adjacent int slots.
		/// </summary>
		protected void set_get_pump_mix_status__inj_no(int get_pump_mix_status__inj_no)
		{
			_properties.Write(_get_pump_mix_status__inj_noptr, BitConverter.GetBytes(get_pump_mix_status__inj_no));
		}

		protected void set_get_pump_mix_status__inj_count(int get_pump_mix_status__inj_count)
		{
			_properties.Write(_get_pump_mix_status__inj_countptr, BitConverter.GetBytes(get_pump_mix_status__inj_count));
		}

		/// <summary>
		/// The pressure and flow rate helpers write 8-byte doubles, three per group.
		/// </summary>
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

		/// <summary>
		/// Stores the granted result of MASTER_REQUEST as a 4-byte int.
		/// </summary>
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

		/// <summary>
		/// Writes the last slot in the layout. The string is written at its offset like the other
		/// string helpers.
		/// </summary>
		protected void set_get_current_method__method(string get_current_method__method)
		{
			_properties.Write(_get_current_method__methodptr, BitRoutines.GetBytes(get_current_method__method));
		}

		/// <summary>
		/// Decodes one binary command. Bytes 2 and 3 hold the command id as a little-endian 16-bit
		/// value, and the payload starts at byte 4. For a query, the action id is read after all
		/// input fields. For example, for GET_CYCLE_COUNT (42) the kind is at byte 4 and the action id at byte 8.
		/// Set commands carry no action id and get no reply.
		/// </summary>
		protected override void process_command_ifs(byte[] cmd)
		{
			// Builds the id from cmd[3] as the high byte and cmd[2] as the low byte. For
			// GET_CURRENT_WELL, 23, the bytes are 23 and 0. The cast to short turns any high byte
			// of 128 or more into a negative id, which matches no case here and goes to the base.
			// A cmd shorter than 4 bytes throws IndexOutOfRangeException on these two reads.
			short cmdId = (short)((cmd[3] << 8) + cmd[2]);
			switch (cmdId)
			{
			// A query with no inputs, so the action id is the first payload field. The component
			// is called before the id is read, but the id comes only from cmd, so swapping those
			// two steps would not change the result.
			case (int)ACTIONS.IS_CONFIGURE_BENCHBOT_ENABLED:
			{
				int srcOffset = 4;
				_comp.is_configure_benchbot_enabled(out var enabled);
				int actionId = 0;
				BitRoutines.Memcpy(ref actionId, cmd, srcOffset);
				srcOffset += 4;
				// The output is written before SetPropertyActionId and before the signal release.
				// Whatever waits on _action_done_signal therefore finds the value and its action
				// id already in place.
				set_is_configure_benchbot_enabled__enabled(enabled);
				SetPropertyActionId(actionId);
				// Every query case releases the signal once; cases that only change settings never
				// release it.
				_action_done_signal.Release();
				break;
			}
			case (int)ACTIONS.SET_DATA_DIR_NAME:
			{
				int srcOffset = 4;
				// Reads a fixed MAXSTRLEN-byte field from byte 4 whatever the length of the text
				// inside it. No action id follows, so this command gets no reply.
				string name = BitRoutines.GetString(cmd, srcOffset, ComponentInterface.MAXSTRLEN);
				srcOffset += ComponentInterface.MAXSTRLEN;
				_comp.set_data_dir_name(name);
				break;
			}
			case (int)ACTIONS.GET_SHARED_DATA_ROOT_DIR:
			{
				int srcOffset = 4;
				// Same shape as every other query without inputs: component call, action id from
				// byte 4, write the slot, record the id, release.
				_comp.get_shared_data_root_dir(out var dir);
				int actionId = 0;
				BitRoutines.Memcpy(ref actionId, cmd, srcOffset);
				srcOffset += 4;
				set_get_shared_data_root_dir__dir(dir);
				SetPropertyActionId(actionId);
				_action_done_signal.Release();
				break;
			}
			case (int)ACTIONS.GET_RAPIDFIRE_MODEL:
			{
				int srcOffset = 4;
				_comp.get_rapidfire_model(out var model);
				int actionId = 0;
				BitRoutines.Memcpy(ref actionId, cmd, srcOffset);
				srcOffset += 4;
				set_get_rapidfire_model__model(model);
				SetPropertyActionId(actionId);
				_action_done_signal.Release();
				break;
			}
			case (int)ACTIONS.GET_RAPIDFIRE_SERIAL:
			{
				int srcOffset = 4;
				_comp.get_rapidfire_serial(out var serial);
				int actionId = 0;
				BitRoutines.Memcpy(ref actionId, cmd, srcOffset);
				srcOffset += 4;
				set_get_rapidfire_serial__serial(serial);
				SetPropertyActionId(actionId);
				_action_done_signal.Release();
				break;
			}
			case (int)ACTIONS.GET_MASS_SPEC_NAME:
			{
				int srcOffset = 4;
				_comp.get_mass_spec_name(out var name);
				int actionId = 0;
				BitRoutines.Memcpy(ref actionId, cmd, srcOffset);
				srcOffset += 4;
				set_get_mass_spec_name__name(name);
				SetPropertyActionId(actionId);
				_action_done_signal.Release();
				break;
			}
			case (int)ACTIONS.GET_RUN_TEMPLATE_DIR:
			{
				int srcOffset = 4;
				_comp.get_run_template_dir(out var dir);
				int actionId = 0;
				BitRoutines.Memcpy(ref actionId, cmd, srcOffset);
				srcOffset += 4;
				set_get_run_template_dir__dir(dir);
				SetPropertyActionId(actionId);
				_action_done_signal.Release();
				break;
			}
			case (int)ACTIONS.GET_NUM_PLATES_COMPLETED_FOR_RUN:
			{
				int srcOffset = 4;
				_comp.get_num_plates_completed_for_run(out var plates);
				int actionId = 0;
				BitRoutines.Memcpy(ref actionId, cmd, srcOffset);
				srcOffset += 4;
				set_get_num_plates_completed_for_run__plates(plates);
				SetPropertyActionId(actionId);
				_action_done_signal.Release();
				break;
			}
			case (int)ACTIONS.GET_CURRENT_WELL:
			{
				int srcOffset = 4;
				// One component call yields both outputs. They are written to adjacent slots
				// before the single action id is recorded, so the reply always pairs a row and
				// column from the same call.
				_comp.get_current_well(out var row, out var col);
				int actionId = 0;
				BitRoutines.Memcpy(ref actionId, cmd, srcOffset);
				srcOffset += 4;
				set_get_current_well__row(row);
				set_get_current_well__col(col);
				SetPropertyActionId(actionId);
				_action_done_signal.Release();
				break;
			}
			case (int)ACTIONS.SET_SIP_HEIGHT:
			{
				int srcOffset = 4;
				double height = default(double);
				// A double input takes 8 bytes, so the cursor moves by 8 here where int fields
				// move by 4.
				BitRoutines.Memcpy(ref height, cmd, srcOffset);
				srcOffset += 8;
				_comp.set_sip_height(height);
				break;
			}
			case (int)ACTIONS.GET_SIP_HEIGHT:
			{
				int srcOffset = 4;
				// Unlike SET_SIP_HEIGHT, which reads a double at byte 4, this query reads the
				// 4-byte action id at byte 4.
				_comp.get_sip_height(out var height);
				int actionId = 0;
				BitRoutines.Memcpy(ref actionId, cmd, srcOffset);
				srcOffset += 4;
				set_get_sip_height__height(height);
				SetPropertyActionId(actionId);
				_action_done_signal.Release();
				break;
			}
			case (int)ACTIONS.SET_PRE_WASHCYCLES:
			{
				int srcOffset = 4;
				int value = default(int);
				// A single 4-byte int at byte 4 forwarded to the component. The same shape is used
				// by the post-wash, pumps-initialized, wbs, synchronize, twister,
				// plates-between-flushes, standby, blank injection, pump reset and override
				// setters.
				BitRoutines.Memcpy(ref value, cmd, srcOffset);
				srcOffset += 4;
				_comp.set_pre_washcycles(value);
				break;
			}
			case (int)ACTIONS.GET_PRE_WASHCYCLES:
			{
				int srcOffset = 4;
				_comp.get_pre_washcycles(out var pw);
				int actionId = 0;
				BitRoutines.Memcpy(ref actionId, cmd, srcOffset);
				srcOffset += 4;
				set_get_pre_washcycles__pw(pw);
				SetPropertyActionId(actionId);
				_action_done_signal.Release();
				break;
			}
			case (int)ACTIONS.SET_POST_WASHCYCLES:
			{
				int srcOffset = 4;
				int value = default(int);
				BitRoutines.Memcpy(ref value, cmd, srcOffset);
				srcOffset += 4;
				_comp.set_post_washcycles(value);
				break;
			}
			case (int)ACTIONS.GET_POST_WASHCYCLES:
			{
				int srcOffset = 4;
				_comp.get_post_washcycles(out var pw);
				int actionId = 0;
				BitRoutines.Memcpy(ref actionId, cmd, srcOffset);
				srcOffset += 4;
				set_get_post_washcycles__pw(pw);
				SetPropertyActionId(actionId);
				_action_done_signal.Release();
				break;
			}
			case (int)ACTIONS.SET_PUMPS_INITIALIZED:
			{
				int srcOffset = 4;
				int value = default(int);
				BitRoutines.Memcpy(ref value, cmd, srcOffset);
				srcOffset += 4;
				_comp.set_pumps_initialized(value);
				break;
			}
			case (int)ACTIONS.SET_WBS:
			{
				int srcOffset = 4;
				int wbs = default(int);
				BitRoutines.Memcpy(ref wbs, cmd, srcOffset);
				srcOffset += 4;
				_comp.set_wbs(wbs);
				break;
			}
			case (int)ACTIONS.GET_WBS:
			{
				int srcOffset = 4;
				_comp.get_wbs(out var wbs);
				int actionId = 0;
				BitRoutines.Memcpy(ref actionId, cmd, srcOffset);
				srcOffset += 4;
				set_get_wbs__wbs(wbs);
				SetPropertyActionId(actionId);
				_action_done_signal.Release();
				break;
			}
			case (int)ACTIONS.SET_SYNCHRONIZE_WITH_MASSSPEC:
			{
				int srcOffset = 4;
				int usems = default(int);
				BitRoutines.Memcpy(ref usems, cmd, srcOffset);
				srcOffset += 4;
				_comp.set_synchronize_with_massspec(usems);
				break;
			}
			case (int)ACTIONS.GET_SYNCHRONIZE_WITH_MASSSPEC:
			{
				int srcOffset = 4;
				_comp.get_synchronize_with_massspec(out var usems);
				int actionId = 0;
				BitRoutines.Memcpy(ref actionId, cmd, srcOffset);
				srcOffset += 4;
				set_get_synchronize_with_massspec__usems(usems);
				SetPropertyActionId(actionId);
				_action_done_signal.Release();
				break;
			}
			case (int)ACTIONS.SET_USE_TWISTER:
			{
				int srcOffset = 4;
				int use_twister = default(int);
				BitRoutines.Memcpy(ref use_twister, cmd, srcOffset);
				srcOffset += 4;
				_comp.set_use_twister(use_twister);
				break;
			}
			case (int)ACTIONS.GET_USE_TWISTER:
			{
				int srcOffset = 4;
				_comp.get_use_twister(out var use_twister);
				int actionId = 0;
				BitRoutines.Memcpy(ref actionId, cmd, srcOffset);
				srcOffset += 4;
				set_get_use_twister__use_twister(use_twister);
				SetPropertyActionId(actionId);
				_action_done_signal.Release();
				break;
			}
			case (int)ACTIONS.SET_PLATES_BETWEEN_FLUSHES:
			{
				int srcOffset = 4;
				int v = default(int);
				BitRoutines.Memcpy(ref v, cmd, srcOffset);
				srcOffset += 4;
				_comp.set_plates_between_flushes(v);
				break;
			}
			case (int)ACTIONS.GET_PLATES_BETWEEN_FLUSHES:
			{
				int srcOffset = 4;
				_comp.get_plates_between_flushes(out var v);
				int actionId = 0;
				BitRoutines.Memcpy(ref actionId, cmd, srcOffset);
				srcOffset += 4;
				set_get_plates_between_flushes__v(v);
				SetPropertyActionId(actionId);
				_action_done_signal.Release();
				break;
			}
			case (int)ACTIONS.SET_USER_SELECTED_PLATE_NAME:
			{
				int srcOffset = 4;
				// The plate name is a fixed MAXSTRLEN field at byte 4. Like SET_DATA_DIR_NAME,
				// this command sends no reply.
				string strPlateName = BitRoutines.GetString(cmd, srcOffset, ComponentInterface.MAXSTRLEN);
				srcOffset += ComponentInterface.MAXSTRLEN;
				_comp.set_user_selected_plate_name(strPlateName);
				break;
			}
			case (int)ACTIONS.GET_FLUSH_VALVE_NORMAL_POSITION:
			{
				int srcOffset = 4;
				_comp.get_flush_valve_normal_position(out var p);
				int actionId = 0;
				BitRoutines.Memcpy(ref actionId, cmd, srcOffset);
				srcOffset += 4;
				set_get_flush_valve_normal_position__p(p);
				SetPropertyActionId(actionId);
				_action_done_signal.Release();
				break;
			}
			case (int)ACTIONS.GET_FLUSH_VALVE_FLUSH_POSITION:
			{
				int srcOffset = 4;
				_comp.get_flush_valve_flush_position(out var p);
				int actionId = 0;
				BitRoutines.Memcpy(ref actionId, cmd, srcOffset);
				srcOffset += 4;
				set_get_flush_valve_flush_position__p(p);
				SetPropertyActionId(actionId);
				_action_done_signal.Release();
				break;
			}
			case (int)ACTIONS.GET_CYCLE_COUNT:
			{
				int srcOffset = 4;
				int cycleCountKind = default(int);
				// The kind is passed to the component but not stored. Only the resulting count
				// gets a slot, so two queries with different kinds share that slot.
				BitRoutines.Memcpy(ref cycleCountKind, cmd, srcOffset);
				srcOffset += 4;
				_comp.get_cycle_count(cycleCountKind, out var cycleCount);
				int actionId = 0;
				BitRoutines.Memcpy(ref actionId, cmd, srcOffset);
				srcOffset += 4;
				set_get_cycle_count__cycleCount(cycleCount);
				SetPropertyActionId(actionId);
				_action_done_signal.Release();
				break;
			}
			case (int)ACTIONS.RESET_CYCLE_COUNT:
			{
				int srcOffset = 4;
				int cycleCountKind = default(int);
				// Reads the same 4-byte kind field as GET_CYCLE_COUNT, but this command reads no
				// action id and sends no reply.
				BitRoutines.Memcpy(ref cycleCountKind, cmd, srcOffset);
				srcOffset += 4;
				_comp.reset_cycle_count(cycleCountKind);
				break;
			}
			// This case has no block and reads nothing past the header; any payload bytes are
			// ignored. The same applies to restart, clear prompt, clear error and flush sipper.
			case (int)ACTIONS.INCREMENT_CYCLE_COUNTS:
				_comp.increment_cycle_counts();
				break;
			case (int)ACTIONS.GET_INHIBIT_MESSAGE:
			{
				int srcOffset = 4;
				int inhibit_state = default(int);
				// The inhibit_state input at byte 4 selects which message the component returns,
				// so the action id sits at byte 8.
				BitRoutines.Memcpy(ref inhibit_state, cmd, srcOffset);
				srcOffset += 4;
				_comp.get_inhibit_message(inhibit_state, out var msg);
				int actionId = 0;
				BitRoutines.Memcpy(ref actionId, cmd, srcOffset);
				srcOffset += 4;
				set_get_inhibit_message__msg(msg);
				SetPropertyActionId(actionId);
				_action_done_signal.Release();
				break;
			}
			case (int)ACTIONS.ADD_SEQUENCE:
			{
				// Layout: plateid string at 4, seq_num at 4 + MAXSTRLEN, seq string at 8 +
				// MAXSTRLEN, column at 8 + 2 × MAXSTRLEN, and the action id at 12 + 2 × MAXSTRLEN.
				// Unlike most commands with inputs, this one also replies, with the err code.
				int srcOffset = 4;
				string plateid = BitRoutines.GetString(cmd, srcOffset, ComponentInterface.MAXSTRLEN);
				srcOffset += ComponentInterface.MAXSTRLEN;
				int seq_num = default(int);
				BitRoutines.Memcpy(ref seq_num, cmd, srcOffset);
				srcOffset += 4;
				string seq = BitRoutines.GetString(cmd, srcOffset, ComponentInterface.MAXSTRLEN);
				srcOffset += ComponentInterface.MAXSTRLEN;
				int column = default(int);
				BitRoutines.Memcpy(ref column, cmd, srcOffset);
				srcOffset += 4;
				_comp.add_sequence(plateid, seq_num, seq, column, out var err);
				int actionId = 0;
				BitRoutines.Memcpy(ref actionId, cmd, srcOffset);
				srcOffset += 4;
				set_add_sequence__err(err);
				SetPropertyActionId(actionId);
				_action_done_signal.Release();
				break;
			}
			case (int)ACTIONS.ADD_SEQUENCE_METHOD:
			{
				// Same first two fields as ADD_SEQUENCE, plateid and seq_num, followed by a method
				// name string. There is no action id and no reply.
				int srcOffset = 4;
				string plateid = BitRoutines.GetString(cmd, srcOffset, ComponentInterface.MAXSTRLEN);
				srcOffset += ComponentInterface.MAXSTRLEN;
				int seq_num = default(int);
				BitRoutines.Memcpy(ref seq_num, cmd, srcOffset);
				srcOffset += 4;
				string method_name = BitRoutines.GetString(cmd, srcOffset, ComponentInterface.MAXSTRLEN);
				srcOffset += ComponentInterface.MAXSTRLEN;
				_comp.add_sequence_method(plateid, seq_num, method_name);
				break;
			}
			case (int)ACTIONS.SET_STANDBY_AFTER_RUN:
			{
				int srcOffset = 4;
				int standby = default(int);
				BitRoutines.Memcpy(ref standby, cmd, srcOffset);
				srcOffset += 4;
				_comp.set_standby_after_run(standby);
				break;
			}
			case (int)ACTIONS.GET_STANDBY_AFTER_RUN:
			{
				int srcOffset = 4;
				_comp.get_standby_after_run(out var standby);
				int actionId = 0;
				BitRoutines.Memcpy(ref actionId, cmd, srcOffset);
				srcOffset += 4;
				set_get_standby_after_run__standby(standby);
				SetPropertyActionId(actionId);
				_action_done_signal.Release();
				break;
			}
			case (int)ACTIONS.ADD_BATCH_PROJECT_ABI:
			{
				// A single string field at byte 4; nothing is stored and there is no reply.
				int srcOffset = 4;
				string proj_name = BitRoutines.GetString(cmd, srcOffset, ComponentInterface.MAXSTRLEN);
				srcOffset += ComponentInterface.MAXSTRLEN;
				_comp.add_batch_project_abi(proj_name);
				break;
			}
			case (int)ACTIONS.ADD_SEQUENCE_RFCONFIG:
			{
				// The longest payload, with M as MAXSTRLEN: the plate string at 4, seq_num at 4 +
				// M, sh at 8 + M, wbs at 16 + M, bi at 20 + M, three flow rates from 24 + M and
				// nine compositions from 48 + M. The payload ends at 120 + M.
				int srcOffset = 4;
				string plate_num = BitRoutines.GetString(cmd, srcOffset, ComponentInterface.MAXSTRLEN);
				srcOffset += ComponentInterface.MAXSTRLEN;
				int seq_num = default(int);
				BitRoutines.Memcpy(ref seq_num, cmd, srcOffset);
				srcOffset += 4;
				double sh = default(double);
				BitRoutines.Memcpy(ref sh, cmd, srcOffset);
				srcOffset += 8;
				int wbs = default(int);
				BitRoutines.Memcpy(ref wbs, cmd, srcOffset);
				srcOffset += 4;
				int bi = default(int);
				BitRoutines.Memcpy(ref bi, cmd, srcOffset);
				srcOffset += 4;
				// The three flow rates come in pump order, the same order SET_PUMP_FLOW_RATE
				// decodes.
				double fr1 = default(double);
				BitRoutines.Memcpy(ref fr1, cmd, srcOffset);
				srcOffset += 8;
				double fr2 = default(double);
				BitRoutines.Memcpy(ref fr2, cmd, srcOffset);
				srcOffset += 8;
				double fr3 = default(double);
				BitRoutines.Memcpy(ref fr3, cmd, srcOffset);
				srcOffset += 8;
				// The compositions follow in the same pump-by-pump order that SET_PUMP_COMPOSITION
				// decodes and GET_PUMP_COMPOSITION stores.
				double p1B = default(double);
				BitRoutines.Memcpy(ref p1B, cmd, srcOffset);
				srcOffset += 8;
				double p1C = default(double);
				BitRoutines.Memcpy(ref p1C, cmd, srcOffset);
				srcOffset += 8;
				double p1D = default(double);
				BitRoutines.Memcpy(ref p1D, cmd, srcOffset);
				srcOffset += 8;
				double p2B = default(double);
				BitRoutines.Memcpy(ref p2B, cmd, srcOffset);
				srcOffset += 8;
				double p2C = default(double);
				BitRoutines.Memcpy(ref p2C, cmd, srcOffset);
				srcOffset += 8;
				double p2D = default(double);
				BitRoutines.Memcpy(ref p2D, cmd, srcOffset);
				srcOffset += 8;
				double p3B = default(double);
				BitRoutines.Memcpy(ref p3B, cmd, srcOffset);
				srcOffset += 8;
				double p3C = default(double);
				BitRoutines.Memcpy(ref p3C, cmd, srcOffset);
				srcOffset += 8;
				double p3D = default(double);
				BitRoutines.Memcpy(ref p3D, cmd, srcOffset);
				srcOffset += 8;
				// The seventeen arguments are passed in the order they were read. The text path
				// passes Params 0 through 16 in this same order, so changing either side alone
				// would mismatch the two paths.
				_comp.add_sequence_rfconfig(plate_num, seq_num, sh, wbs, bi, fr1, fr2, fr3, p1B, p1C, p1D, p2B, p2C, p2D, p3B, p3C, p3D);
				break;
			}
			case (int)ACTIONS.SET_SEQUENCE_CYCLE_DURATION:
			{
				int srcOffset = 4;
				// Layout: plate string at 4; then seq_num, state and duration as
				// consecutive 4-byte ints starting at 4+MAXSTRLEN.
				string plate_num = BitRoutines.GetString(cmd, srcOffset, ComponentInterface.MAXSTRLEN);
				srcOffset += ComponentInterface.MAXSTRLEN;
				int seq_num = default(int);
				BitRoutines.Memcpy(ref seq_num, cmd, srcOffset);
				srcOffset += 4;
				int state = default(int);
				BitRoutines.Memcpy(ref state, cmd, srcOffset);
				srcOffset += 4;
				int duration = default(int);
				BitRoutines.Memcpy(ref duration, cmd, srcOffset);
				srcOffset += 4;
				// No action id follows the duration, so this command gets no reply.
				_comp.set_sequence_cycle_duration(plate_num, seq_num, state, duration);
				break;
			}
			case (int)ACTIONS.RESET_BATCH_RUN:
			{
				int srcOffset = 4;
				// One of three batch-run commands that act and reply. The err code goes to its own
				// slot, and the action id is read from byte 4 because there are no inputs.
				_comp.reset_batch_run(out var err);
				int actionId = 0;
				BitRoutines.Memcpy(ref actionId, cmd, srcOffset);
				srcOffset += 4;
				set_reset_batch_run__err(err);
				SetPropertyActionId(actionId);
				_action_done_signal.Release();
				break;
			}
			case (int)ACTIONS.PAUSE_BATCH_RUN:
			{
				int srcOffset = 4;
				_comp.pause_batch_run(out var err);
				int actionId = 0;
				BitRoutines.Memcpy(ref actionId, cmd, srcOffset);
				srcOffset += 4;
				set_pause_batch_run__err(err);
				SetPropertyActionId(actionId);
				_action_done_signal.Release();
				break;
			}
			case (int)ACTIONS.STOP_BATCH_RUN:
			{
				// Although it stops a run, this case reads no action id and sends no reply, unlike
				// reset, pause and start.
				int srcOffset = 4;
				int abnormal = default(int);
				BitRoutines.Memcpy(ref abnormal, cmd, srcOffset);
				srcOffset += 4;
				// err_msg is a fixed MAXSTRLEN field directly after the 4-byte abnormal flag, so
				// it starts at byte 8.
				string err_msg = BitRoutines.GetString(cmd, srcOffset, ComponentInterface.MAXSTRLEN);
				srcOffset += ComponentInterface.MAXSTRLEN;
				_comp.stop_batch_run(abnormal, err_msg);
				break;
			}
			case (int)ACTIONS.START_BATCH_RUN:
			{
				// mode is at byte 4, start_r at 8 and start_c at 12, so the action id that follows
				// is at 16.
				int srcOffset = 4;
				int mode = default(int);
				BitRoutines.Memcpy(ref mode, cmd, srcOffset);
				srcOffset += 4;
				int start_r = default(int);
				BitRoutines.Memcpy(ref start_r, cmd, srcOffset);
				srcOffset += 4;
				int start_c = default(int);
				BitRoutines.Memcpy(ref start_c, cmd, srcOffset);
				srcOffset += 4;
				// The inputs are decoded before the component call, and the action id only after
				// it, because the action id comes after the inputs in the payload.
				_comp.start_batch_run(mode, start_r, start_c, out var err);
				int actionId = 0;
				BitRoutines.Memcpy(ref actionId, cmd, srcOffset);
				srcOffset += 4;
				set_start_batch_run__err(err);
				SetPropertyActionId(actionId);
				_action_done_signal.Release();
				break;
			}
			case (int)ACTIONS.RESTART_BATCH_RUN:
				_comp.restart_batch_run();
				break;
			case (int)ACTIONS.GET_BATCH_MODE:
			{
				int srcOffset = 4;
				_comp.get_batch_mode(out var mode);
				int actionId = 0;
				BitRoutines.Memcpy(ref actionId, cmd, srcOffset);
				srcOffset += 4;
				set_get_batch_mode__mode(mode);
				SetPropertyActionId(actionId);
				_action_done_signal.Release();
				break;
			}
			case (int)ACTIONS.GET_BATCH_SPEC_LOADED:
			{
				int srcOffset = 4;
				_comp.get_batch_spec_loaded(out var ld);
				int actionId = 0;
				BitRoutines.Memcpy(ref actionId, cmd, srcOffset);
				srcOffset += 4;
				set_get_batch_spec_loaded__ld(ld);
				SetPropertyActionId(actionId);
				_action_done_signal.Release();
				break;
			}
			case (int)ACTIONS.GET_BATCH_EXEC_STATUS:
			{
				int srcOffset = 4;
				_comp.get_batch_exec_status(out var state);
				int actionId = 0;
				BitRoutines.Memcpy(ref actionId, cmd, srcOffset);
				srcOffset += 4;
				set_get_batch_exec_status__state(state);
				SetPropertyActionId(actionId);
				_action_done_signal.Release();
				break;
			}
			case (int)ACTIONS.GET_BATCH_PROMPT:
			{
				int srcOffset = 4;
				// The prompt code is an int. CLEAR_BATCH_PROMPT goes to the component and does not
				// reset this slot.
				_comp.get_batch_prompt(out var acode);
				int actionId = 0;
				BitRoutines.Memcpy(ref actionId, cmd, srcOffset);
				srcOffset += 4;
				set_get_batch_prompt__acode(acode);
				SetPropertyActionId(actionId);
				_action_done_signal.Release();
				break;
			}
			case (int)ACTIONS.CLEAR_BATCH_PROMPT:
				_comp.clear_batch_prompt();
				break;
			case (int)ACTIONS.GET_ERROR_MSG:
			{
				int srcOffset = 4;
				_comp.get_error_msg(out var error_msg);
				int actionId = 0;
				BitRoutines.Memcpy(ref actionId, cmd, srcOffset);
				srcOffset += 4;
				set_get_error_msg__error_msg(error_msg);
				SetPropertyActionId(actionId);
				_action_done_signal.Release();
				break;
			}
			case (int)ACTIONS.CLEAR_ERROR_MSG:
				_comp.clear_error_msg();
				break;
			case (int)ACTIONS.SAVE_PERSISTENT_SETTINGS:
			{
				int srcOffset = 4;
				// The err code of the save goes to its own slot, separate from the batch-run err
				// slots.
				_comp.save_persistent_settings(out var err);
				int actionId = 0;
				BitRoutines.Memcpy(ref actionId, cmd, srcOffset);
				srcOffset += 4;
				set_save_persistent_settings__err(err);
				SetPropertyActionId(actionId);
				_action_done_signal.Release();
				break;
			}
			case (int)ACTIONS.GET_NUMBER_OF_SIPS:
			{
				int srcOffset = 4;
				_comp.get_number_of_sips(out var num_sips);
				int actionId = 0;
				BitRoutines.Memcpy(ref actionId, cmd, srcOffset);
				srcOffset += 4;
				set_get_number_of_sips__num_sips(num_sips);
				SetPropertyActionId(actionId);
				_action_done_signal.Release();
				break;
			}
			case (int)ACTIONS.SET_MASS_SPEC_ADDRESS:
			{
				int srcOffset = 4;
				// The ipaddr string is at byte 4 and the port int at 4 + MAXSTRLEN. Nothing is
				// stored and there is no reply.
				string ipaddr = BitRoutines.GetString(cmd, srcOffset, ComponentInterface.MAXSTRLEN);
				srcOffset += ComponentInterface.MAXSTRLEN;
				int port = default(int);
				BitRoutines.Memcpy(ref port, cmd, srcOffset);
				srcOffset += 4;
				_comp.set_mass_spec_address(ipaddr, port);
				break;
			}
			case (int)ACTIONS.SET_PUMP_ON_OFF:
			{
				// Four 4-byte ints at bytes 4, 8, 12 and 16, one per pump. This matches the four
				// status slots GET_PUMP_STATUS fills.
				int srcOffset = 4;
				int p1 = default(int);
				BitRoutines.Memcpy(ref p1, cmd, srcOffset);
				srcOffset += 4;
				int p2 = default(int);
				BitRoutines.Memcpy(ref p2, cmd, srcOffset);
				srcOffset += 4;
				int p3 = default(int);
				BitRoutines.Memcpy(ref p3, cmd, srcOffset);
				srcOffset += 4;
				int p4 = default(int);
				BitRoutines.Memcpy(ref p4, cmd, srcOffset);
				srcOffset += 4;
				_comp.set_pump_on_off(p1, p2, p3, p4);
				break;
			}
			case (int)ACTIONS.GET_PUMP_STATUS:
			{
				int srcOffset = 4;
				// All four outputs come from one call and are written in order p1 to p4 before the
				// single action id.
				_comp.get_pump_status(out var p1, out var p2, out var p3, out var p4);
				int actionId = 0;
				BitRoutines.Memcpy(ref actionId, cmd, srcOffset);
				srcOffset += 4;
				set_get_pump_status__p1(p1);
				set_get_pump_status__p2(p2);
				set_get_pump_status__p3(p3);
				set_get_pump_status__p4(p4);
				SetPropertyActionId(actionId);
				_action_done_signal.Release();
				break;
			}
			case (int)ACTIONS.GET_PUMP_TYPE:
			{
				int srcOffset = 4;
				// Three outputs for three pumps, unlike the four-pump status query.
				_comp.get_pump_type(out var p1, out var p2, out var p3);
				int actionId = 0;
				BitRoutines.Memcpy(ref actionId, cmd, srcOffset);
				srcOffset += 4;
				set_get_pump_type__p1(p1);
				set_get_pump_type__p2(p2);
				set_get_pump_type__p3(p3);
				SetPropertyActionId(actionId);
				_action_done_signal.Release();
				break;
			}
			case (int)ACTIONS.SET_PUMP_COMPOSITION:
			{
				// Nine doubles at bytes 4, 12, and so on up to 68, so the payload ends at byte 76.
				// They are ordered p1B, p1C, p1D, p2B and onward.
				int srcOffset = 4;
				double p1B = default(double);
				BitRoutines.Memcpy(ref p1B, cmd, srcOffset);
				srcOffset += 8;
				double p1C = default(double);
				BitRoutines.Memcpy(ref p1C, cmd, srcOffset);
				srcOffset += 8;
				double p1D = default(double);
				BitRoutines.Memcpy(ref p1D, cmd, srcOffset);
				srcOffset += 8;
				double p2B = default(double);
				BitRoutines.Memcpy(ref p2B, cmd, srcOffset);
				srcOffset += 8;
				double p2C = default(double);
				BitRoutines.Memcpy(ref p2C, cmd, srcOffset);
				srcOffset += 8;
				double p2D = default(double);
				BitRoutines.Memcpy(ref p2D, cmd, srcOffset);
				srcOffset += 8;
				double p3B = default(double);
				BitRoutines.Memcpy(ref p3B, cmd, srcOffset);
				srcOffset += 8;
				double p3C = default(double);
				BitRoutines.Memcpy(ref p3C, cmd, srcOffset);
				srcOffset += 8;
				double p3D = default(double);
				BitRoutines.Memcpy(ref p3D, cmd, srcOffset);
				srcOffset += 8;
				_comp.set_pump_composition(p1B, p1C, p1D, p2B, p2C, p2D, p3B, p3C, p3D);
				break;
			}
			case (int)ACTIONS.GET_PUMP_COMPOSITION:
			{
				int srcOffset = 4;
				// All nine slots are written before the action id is recorded, so a reader woken
				// by the signal sees a full set from one component call.
				_comp.get_pump_composition(out var p1B, out var p1C, out var p1D, out var p2B, out var p2C, out var p2D, out var p3B, out var p3C, out var p3D);
				int actionId = 0;
				BitRoutines.Memcpy(ref actionId, cmd, srcOffset);
				srcOffset += 4;
				set_get_pump_composition__p1B(p1B);
				set_get_pump_composition__p1C(p1C);
				set_get_pump_composition__p1D(p1D);
				set_get_pump_composition__p2B(p2B);
				set_get_pump_composition__p2C(p2C);
				set_get_pump_composition__p2D(p2D);
				set_get_pump_composition__p3B(p3B);
				set_get_pump_composition__p3C(p3C);
				set_get_pump_composition__p3D(p3D);
				SetPropertyActionId(actionId);
				_action_done_signal.Release();
				break;
			}
			case (int)ACTIONS.GET_PUMP_MIX_STATUS:
			{
				int srcOffset = 4;
				// The injection number and count come from one call and go to adjacent slots.
				_comp.get_pump_mix_status(out var inj_no, out var inj_count);
				int actionId = 0;
				BitRoutines.Memcpy(ref actionId, cmd, srcOffset);
				srcOffset += 4;
				set_get_pump_mix_status__inj_no(inj_no);
				set_get_pump_mix_status__inj_count(inj_count);
				SetPropertyActionId(actionId);
				_action_done_signal.Release();
				break;
			}
			case (int)ACTIONS.GET_PUMP_PRESSURE:
			{
				int srcOffset = 4;
				// Pressures are doubles, so each of the three helpers writes 8 bytes.
				_comp.get_pump_pressure(out var p1, out var p2, out var p3);
				int actionId = 0;
				BitRoutines.Memcpy(ref actionId, cmd, srcOffset);
				srcOffset += 4;
				set_get_pump_pressure__p1(p1);
				set_get_pump_pressure__p2(p2);
				set_get_pump_pressure__p3(p3);
				SetPropertyActionId(actionId);
				_action_done_signal.Release();
				break;
			}
			case (int)ACTIONS.SET_PUMP_FLOW_RATE:
			{
				// Three doubles at bytes 4, 12 and 20, one flow rate per pump.
				int srcOffset = 4;
				double p1 = default(double);
				BitRoutines.Memcpy(ref p1, cmd, srcOffset);
				srcOffset += 8;
				double p2 = default(double);
				BitRoutines.Memcpy(ref p2, cmd, srcOffset);
				srcOffset += 8;
				double p3 = default(double);
				BitRoutines.Memcpy(ref p3, cmd, srcOffset);
				srcOffset += 8;
				_comp.set_pump_flow_rate(p1, p2, p3);
				break;
			}
			case (int)ACTIONS.GET_PUMP_FLOW_RATE:
			{
				int srcOffset = 4;
				// Flow rates are read back as doubles into three 8-byte slots, mirroring the
				// SET_PUMP_FLOW_RATE layout.
				_comp.get_pump_flow_rate(out var p1, out var p2, out var p3);
				int actionId = 0;
				BitRoutines.Memcpy(ref actionId, cmd, srcOffset);
				srcOffset += 4;
				set_get_pump_flow_rate__p1(p1);
				set_get_pump_flow_rate__p2(p2);
				set_get_pump_flow_rate__p3(p3);
				SetPropertyActionId(actionId);
				_action_done_signal.Release();
				break;
			}
			case (int)ACTIONS.RESET_PUMP:
			{
				int srcOffset = 4;
				// A 4-byte pump id at byte 4 is passed to the component. Which values are valid is
				// decided by the component, not here.
				int pid = default(int);
				BitRoutines.Memcpy(ref pid, cmd, srcOffset);
				srcOffset += 4;
				_comp.reset_pump(pid);
				break;
			}
			case (int)ACTIONS.PUMP_OVERRIDE:
			{
				int srcOffset = 4;
				int onoff = default(int);
				BitRoutines.Memcpy(ref onoff, cmd, srcOffset);
				srcOffset += 4;
				_comp.pump_override(onoff);
				break;
			}
			case (int)ACTIONS.FLUSH_SIPPER:
				_comp.flush_sipper();
				break;
			case (int)ACTIONS.SET_BLANK_INJ:
			{
				int srcOffset = 4;
				int num = default(int);
				BitRoutines.Memcpy(ref num, cmd, srcOffset);
				srcOffset += 4;
				_comp.set_blank_inj(num);
				break;
			}
			case (int)ACTIONS.GET_BLANK_INJ:
			{
				int srcOffset = 4;
				// Reads back the blank injection number set by SET_BLANK_INJ through the
				// component; the slot is a 4-byte int.
				_comp.get_blank_inj(out var num);
				int actionId = 0;
				BitRoutines.Memcpy(ref actionId, cmd, srcOffset);
				srcOffset += 4;
				set_get_blank_inj__num(num);
				SetPropertyActionId(actionId);
				_action_done_signal.Release();
				break;
			}
			case (int)ACTIONS.MASTER_REQUEST:
			{
				int srcOffset = 4;
				// The ipaddr string is at byte 4, so the action id follows at 4 + MAXSTRLEN. Only
				// the granted result is stored.
				string ipaddr = BitRoutines.GetString(cmd, srcOffset, ComponentInterface.MAXSTRLEN);
				srcOffset += ComponentInterface.MAXSTRLEN;
				_comp.master_request(ipaddr, out var granted);
				int actionId = 0;
				BitRoutines.Memcpy(ref actionId, cmd, srcOffset);
				srcOffset += 4;
				set_master_request__granted(granted);
				SetPropertyActionId(actionId);
				_action_done_signal.Release();
				break;
			}
			case (int)ACTIONS.GET_MS_INTEGRATION_TYPE:
			{
				int srcOffset = 4;
				// The integration type is stored as a 4-byte int in its own slot.
				_comp.get_ms_integration_type(out var tp);
				int actionId = 0;
				BitRoutines.Memcpy(ref actionId, cmd, srcOffset);
				srcOffset += 4;
				set_get_ms_integration_type__tp(tp);
				SetPropertyActionId(actionId);
				_action_done_signal.Release();
				break;
			}
			case (int)ACTIONS.GET_CURRENT_SEQUENCE:
			{
				int srcOffset = 4;
				// The current sequence is returned as an int, while the current method that
				// follows is returned as a string.
				_comp.get_current_sequence(out var seq);
				int actionId = 0;
				BitRoutines.Memcpy(ref actionId, cmd, srcOffset);
				srcOffset += 4;
				set_get_current_sequence__seq(seq);
				SetPropertyActionId(actionId);
				_action_done_signal.Release();
				break;
			}
			case (int)ACTIONS.GET_CURRENT_METHOD:
			{
				int srcOffset = 4;
				// The last query case. Its output goes to the last slot in the layout.
				_comp.get_current_method(out var method);
				int actionId = 0;
				BitRoutines.Memcpy(ref actionId, cmd, srcOffset);
				srcOffset += 4;
				set_get_current_method__method(method);
				SetPropertyActionId(actionId);
				_action_done_signal.Release();
				break;
			}
			default:
				// The whole buffer is passed on unchanged, so the base dispatcher decodes the id
				// and payload itself.
				base.process_command_ifs(cmd);
				break;
			}
		}

		/// <summary>
		/// The text-path counterpart of process_command_ifs, which never touches _properties or
		/// _action_done_signal. Arguments come from cmd.Params in the same order the binary path
		/// decodes them. A query returns a line made of IFName, a space, the command name, then
		/// pairs of the form &lt;field&gt;=value; string values are wrapped in double quotes and
		/// numbers are not. Commands that only change settings leave resp at its initial empty
		/// value.
		/// </summary>
		public override string process_command(Command cmd)
		{
			// Stays empty for every case that only calls a component setter or action, so those
			// commands produce no text reply.
			string resp = "";
			int cmdid = cmd.CmdId;
			switch (cmdid)
			{
			case (int)ACTIONS.IS_CONFIGURE_BENCHBOT_ENABLED:
				_comp.is_configure_benchbot_enabled(out var is_configure_benchbot_enabled__enabled);
				// For example, if IFName is rf and the component reports 1, the reply is rf
				// is_configure_benchbot_enabled <enabled>=1.
				resp = IFName + " is_configure_benchbot_enabled <enabled>=" + is_configure_benchbot_enabled__enabled;
				break;
			case (int)ACTIONS.SET_DATA_DIR_NAME:
				_comp.set_data_dir_name(cmd.Params[0].Str);
				break;
			case (int)ACTIONS.GET_SHARED_DATA_ROOT_DIR:
				_comp.get_shared_data_root_dir(out var get_shared_data_root_dir__dir);
				// String outputs are placed between double quotes; numeric outputs such as the
				// enabled flag above are appended bare.
				resp = IFName + " get_shared_data_root_dir <dir>=\"" + get_shared_data_root_dir__dir + "\"";
				break;
			case (int)ACTIONS.GET_RAPIDFIRE_MODEL:
				_comp.get_rapidfire_model(out var get_rapidfire_model__model);
				resp = IFName + " get_rapidfire_model <model>=\"" + get_rapidfire_model__model + "\"";
				break;
			case (int)ACTIONS.GET_RAPIDFIRE_SERIAL:
				_comp.get_rapidfire_serial(out var get_rapidfire_serial__serial);
				resp = IFName + " get_rapidfire_serial <serial>=\"" + get_rapidfire_serial__serial + "\"";
				break;
			case (int)ACTIONS.GET_MASS_SPEC_NAME:
				_comp.get_mass_spec_name(out var get_mass_spec_name__name);
				resp = IFName + " get_mass_spec_name <name>=\"" + get_mass_spec_name__name + "\"";
				break;
			case (int)ACTIONS.GET_RUN_TEMPLATE_DIR:
				_comp.get_run_template_dir(out var get_run_template_dir__dir);
				resp = IFName + " get_run_template_dir <dir>=\"" + get_run_template_dir__dir + "\"";
				break;
			case (int)ACTIONS.GET_NUM_PLATES_COMPLETED_FOR_RUN:
				_comp.get_num_plates_completed_for_run(out var get_num_plates_completed_for_run__plates);
				resp = IFName + " get_num_plates_completed_for_run <plates>=" + get_num_plates_completed_for_run__plates;
				break;
			case (int)ACTIONS.GET_CURRENT_WELL:
				_comp.get_current_well(out var get_current_well__row, out var get_current_well__col);
				// Both outputs of one call go into one line, row first, each with its own tag.
				resp = IFName + " get_current_well <row>=" + get_current_well__row + " <col>=" + get_current_well__col;
				break;
			case (int)ACTIONS.SET_SIP_HEIGHT:
				_comp.set_sip_height(cmd.Params[0].Real);
				break;
			case (int)ACTIONS.GET_SIP_HEIGHT:
				_comp.get_sip_height(out var get_sip_height__height);
				// Doubles are appended through string concatenation, which calls ToString with the
				// current culture. So a height of 1.5 may print as 1,5 on a system whose culture
				// uses a comma decimal separator.
				resp = IFName + " get_sip_height <height>=" + get_sip_height__height;
				break;
			case (int)ACTIONS.SET_PRE_WASHCYCLES:
				_comp.set_pre_washcycles(cmd.Params[0].Int);
				break;
			case (int)ACTIONS.GET_PRE_WASHCYCLES:
				_comp.get_pre_washcycles(out var get_pre_washcycles__pw);
				resp = IFName + " get_pre_washcycles <pw>=" + get_pre_washcycles__pw;
				break;
			case (int)ACTIONS.SET_POST_WASHCYCLES:
				_comp.set_post_washcycles(cmd.Params[0].Int);
				break;
			case (int)ACTIONS.GET_POST_WASHCYCLES:
				_comp.get_post_washcycles(out var get_post_washcycles__pw);
				resp = IFName + " get_post_washcycles <pw>=" + get_post_washcycles__pw;
				break;
			case (int)ACTIONS.SET_PUMPS_INITIALIZED:
				_comp.set_pumps_initialized(cmd.Params[0].Int);
				break;
			case (int)ACTIONS.SET_WBS:
				_comp.set_wbs(cmd.Params[0].Int);
				break;
			case (int)ACTIONS.GET_WBS:
				_comp.get_wbs(out var get_wbs__wbs);
				resp = IFName + " get_wbs <wbs>=" + get_wbs__wbs;
				break;
			case (int)ACTIONS.SET_SYNCHRONIZE_WITH_MASSSPEC:
				_comp.set_synchronize_with_massspec(cmd.Params[0].Int);
				break;
			case (int)ACTIONS.GET_SYNCHRONIZE_WITH_MASSSPEC:
				_comp.get_synchronize_with_massspec(out var get_synchronize_with_massspec__usems);
				resp = IFName + " get_synchronize_with_massspec <usems>=" + get_synchronize_with_massspec__usems;
				break;
			case (int)ACTIONS.SET_USE_TWISTER:
				_comp.set_use_twister(cmd.Params[0].Int);
				break;
			case (int)ACTIONS.GET_USE_TWISTER:
				_comp.get_use_twister(out var get_use_twister__use_twister);
				resp = IFName + " get_use_twister <use_twister>=" + get_use_twister__use_twister;
				break;
			case (int)ACTIONS.SET_PLATES_BETWEEN_FLUSHES:
				_comp.set_plates_between_flushes(cmd.Params[0].Int);
				break;
			case (int)ACTIONS.GET_PLATES_BETWEEN_FLUSHES:
				_comp.get_plates_between_flushes(out var get_plates_between_flushes__v);
				resp = IFName + " get_plates_between_flushes <v>=" + get_plates_between_flushes__v;
				break;
			case (int)ACTIONS.SET_USER_SELECTED_PLATE_NAME:
				_comp.set_user_selected_plate_name(cmd.Params[0].Str);
				break;
			case (int)ACTIONS.GET_FLUSH_VALVE_NORMAL_POSITION:
				_comp.get_flush_valve_normal_position(out var get_flush_valve_normal_position__p);
				resp = IFName + " get_flush_valve_normal_position <p>=" + get_flush_valve_normal_position__p;
				break;
			case (int)ACTIONS.GET_FLUSH_VALVE_FLUSH_POSITION:
				_comp.get_flush_valve_flush_position(out var get_flush_valve_flush_position__p);
				resp = IFName + " get_flush_valve_flush_position <p>=" + get_flush_valve_flush_position__p;
				break;
			case (int)ACTIONS.GET_CYCLE_COUNT:
				_comp.get_cycle_count(cmd.Params[0].Int, out var get_cycle_count__cycleCount);
				// The input kind is echoed before the count, so the reply shows which count was
				// returned.
				resp = IFName + " get_cycle_count <cycleCountKind>=" + cmd.Params[0].Int + " <cycleCount>=" + get_cycle_count__cycleCount;
				break;
			case (int)ACTIONS.RESET_CYCLE_COUNT:
				_comp.reset_cycle_count(cmd.Params[0].Int);
				break;
			case (int)ACTIONS.INCREMENT_CYCLE_COUNTS:
				_comp.increment_cycle_counts();
				break;
			case (int)ACTIONS.GET_INHIBIT_MESSAGE:
				_comp.get_inhibit_message(cmd.Params[0].Int, out var get_inhibit_message__msg);
				resp = IFName + " get_inhibit_message <inhibit_state>=" + cmd.Params[0].Int + " <msg>=\"" + get_inhibit_message__msg + "\"";
				break;
			case (int)ACTIONS.ADD_SEQUENCE:
				_comp.add_sequence(cmd.Params[0].Str, cmd.Params[1].Int, cmd.Params[2].Str, cmd.Params[3].Int, out var add_sequence__err);
				// Echoes all four inputs, plateid and seq quoted and seq_num and column bare,
				// followed by the err result.
				resp = IFName + " add_sequence <plateid>=\"" + cmd.Params[0].Str + "\" <seq_num>=" + cmd.Params[1].Int + " <seq>=\"" + cmd.Params[2].Str + "\" <column>=" + cmd.Params[3].Int + " <err>=" + add_sequence__err;
				break;
			case (int)ACTIONS.ADD_SEQUENCE_METHOD:
				_comp.add_sequence_method(cmd.Params[0].Str, cmd.Params[1].Int, cmd.Params[2].Str);
				break;
			case (int)ACTIONS.SET_STANDBY_AFTER_RUN:
				_comp.set_standby_after_run(cmd.Params[0].Int);
				break;
			case (int)ACTIONS.GET_STANDBY_AFTER_RUN:
				_comp.get_standby_after_run(out var get_standby_after_run__standby);
				resp = IFName + " get_standby_after_run <standby>=" + get_standby_after_run__standby;
				break;
			case (int)ACTIONS.ADD_BATCH_PROJECT_ABI:
				_comp.add_batch_project_abi(cmd.Params[0].Str);
				break;
			case (int)ACTIONS.ADD_SEQUENCE_RFCONFIG:
				// The Params types follow the binary layout: index 0 is Str, 1 is Int, 2 is Real,
				// 3 and 4 are Int, and 5 through 16 are Real.
				_comp.add_sequence_rfconfig(cmd.Params[0].Str, cmd.Params[1].Int, cmd.Params[2].Real, cmd.Params[3].Int, cmd.Params[4].Int, cmd.Params[5].Real, cmd.Params[6].Real, cmd.Params[7].Real, cmd.Params[8].Real, cmd.Params[9].Real, cmd.Params[10].Real, cmd.Params[11].Real, cmd.Params[12].Real, cmd.Params[13].Real, cmd.Params[14].Real, cmd.Params[15].Real, cmd.Params[16].Real);
				break;
			case (int)ACTIONS.SET_SEQUENCE_CYCLE_DURATION:
				_comp.set_sequence_cycle_duration(cmd.Params[0].Str, cmd.Params[1].Int, cmd.Params[2].Int, cmd.Params[3].Int);
				break;
			case (int)ACTIONS.RESET_BATCH_RUN:
				_comp.reset_batch_run(out var reset_batch_run__err);
				resp = IFName + " reset_batch_run <err>=" + reset_batch_run__err;
				break;
			case (int)ACTIONS.PAUSE_BATCH_RUN:
				_comp.pause_batch_run(out var pause_batch_run__err);
				resp = IFName + " pause_batch_run <err>=" + pause_batch_run__err;
				break;
			case (int)ACTIONS.STOP_BATCH_RUN:
				// Like its binary counterpart, stopping a run returns no text reply.
				_comp.stop_batch_run(cmd.Params[0].Int, cmd.Params[1].Str);
				break;
			case (int)ACTIONS.START_BATCH_RUN:
				_comp.start_batch_run(cmd.Params[0].Int, cmd.Params[1].Int, cmd.Params[2].Int, out var start_batch_run__err);
				// Echoes mode, start_r and start_c before the err result, in the order they were
				// passed to the component.
				resp = IFName + " start_batch_run <mode>=" + cmd.Params[0].Int + " <start_r>=" + cmd.Params[1].Int + " <start_c>=" + cmd.Params[2].Int + " <err>=" + start_batch_run__err;
				break;
			case (int)ACTIONS.RESTART_BATCH_RUN:
				_comp.restart_batch_run();
				break;
			case (int)ACTIONS.GET_BATCH_MODE:
				_comp.get_batch_mode(out var get_batch_mode__mode);
				resp = IFName + " get_batch_mode <mode>=" + get_batch_mode__mode;
				break;
			case (int)ACTIONS.GET_BATCH_SPEC_LOADED:
				_comp.get_batch_spec_loaded(out var get_batch_spec_loaded__ld);
				resp = IFName + " get_batch_spec_loaded <ld>=" + get_batch_spec_loaded__ld;
				break;
			case (int)ACTIONS.GET_BATCH_EXEC_STATUS:
				_comp.get_batch_exec_status(out var get_batch_exec_status__state);
				resp = IFName + " get_batch_exec_status <state>=" + get_batch_exec_status__state;
				break;
			case (int)ACTIONS.GET_BATCH_PROMPT:
				_comp.get_batch_prompt(out var get_batch_prompt__acode);
				resp = IFName + " get_batch_prompt <acode>=" + get_batch_prompt__acode;
				break;
			case (int)ACTIONS.CLEAR_BATCH_PROMPT:
				_comp.clear_batch_prompt();
				break;
			case (int)ACTIONS.GET_ERROR_MSG:
				_comp.get_error_msg(out var get_error_msg__error_msg);
				resp = IFName + " get_error_msg <error_msg>=\"" + get_error_msg__error_msg + "\"";
				break;
			case (int)ACTIONS.CLEAR_ERROR_MSG:
				_comp.clear_error_msg();
				break;
			case (int)ACTIONS.SAVE_PERSISTENT_SETTINGS:
				_comp.save_persistent_settings(out var save_persistent_settings__err);
				resp = IFName + " save_persistent_settings <err>=" + save_persistent_settings__err;
				break;
			case (int)ACTIONS.GET_NUMBER_OF_SIPS:
				_comp.get_number_of_sips(out var get_number_of_sips__num_sips);
				resp = IFName + " get_number_of_sips <num_sips>=" + get_number_of_sips__num_sips;
				break;
			case (int)ACTIONS.SET_MASS_SPEC_ADDRESS:
				_comp.set_mass_spec_address(cmd.Params[0].Str, cmd.Params[1].Int);
				break;
			case (int)ACTIONS.SET_PUMP_ON_OFF:
				_comp.set_pump_on_off(cmd.Params[0].Int, cmd.Params[1].Int, cmd.Params[2].Int, cmd.Params[3].Int);
				break;
			case (int)ACTIONS.GET_PUMP_STATUS:
				_comp.get_pump_status(out var get_pump_status__p1, out var get_pump_status__p2, out var get_pump_status__p3, out var get_pump_status__p4);
				// Four pump status values in one line, p1 to p4, each tagged separately.
				resp = IFName + " get_pump_status <p1>=" + get_pump_status__p1 + " <p2>=" + get_pump_status__p2 + " <p3>=" + get_pump_status__p3 + " <p4>=" + get_pump_status__p4;
				break;
			case (int)ACTIONS.GET_PUMP_TYPE:
				_comp.get_pump_type(out var get_pump_type__p1, out var get_pump_type__p2, out var get_pump_type__p3);
				resp = IFName + " get_pump_type <p1>=" + get_pump_type__p1 + " <p2>=" + get_pump_type__p2 + " <p3>=" + get_pump_type__p3;
				break;
			case (int)ACTIONS.SET_PUMP_COMPOSITION:
				_comp.set_pump_composition(cmd.Params[0].Real, cmd.Params[1].Real, cmd.Params[2].Real, cmd.Params[3].Real, cmd.Params[4].Real, cmd.Params[5].Real, cmd.Params[6].Real, cmd.Params[7].Real, cmd.Params[8].Real);
				break;
			case (int)ACTIONS.GET_PUMP_COMPOSITION:
				_comp.get_pump_composition(out var get_pump_composition__p1B, out var get_pump_composition__p1C, out var get_pump_composition__p1D, out var get_pump_composition__p2B, out var get_pump_composition__p2C, out var get_pump_composition__p2D, out var get_pump_composition__p3B, out var get_pump_composition__p3C, out var get_pump_composition__p3D);
				// All nine composition doubles in pump-by-pump order, each formatted with the
				// current culture.
				resp = IFName + " get_pump_composition <p1B>=" + get_pump_composition__p1B + " <p1C>=" + get_pump_composition__p1C + " <p1D>=" + get_pump_composition__p1D + " <p2B>=" + get_pump_composition__p2B + " <p2C>=" + get_pump_composition__p2C + " <p2D>=" + get_pump_composition__p2D + " <p3B>=" + get_pump_composition__p3B + " <p3C>=" + get_pump_composition__p3C + " <p3D>=" + get_pump_composition__p3D;
				break;
			case (int)ACTIONS.GET_PUMP_MIX_STATUS:
				_comp.get_pump_mix_status(out var get_pump_mix_status__inj_no, out var get_pump_mix_status__inj_count);
				resp = IFName + " get_pump_mix_status <inj_no>=" + get_pump_mix_status__inj_no + " <inj_count>=" + get_pump_mix_status__inj_count;
				break;
			case (int)ACTIONS.GET_PUMP_PRESSURE:
				_comp.get_pump_pressure(out var get_pump_pressure__p1, out var get_pump_pressure__p2, out var get_pump_pressure__p3);
				resp = IFName + " get_pump_pressure <p1>=" + get_pump_pressure__p1 + " <p2>=" + get_pump_pressure__p2 + " <p3>=" + get_pump_pressure__p3;
				break;
			case (int)ACTIONS.SET_PUMP_FLOW_RATE:
				_comp.set_pump_flow_rate(cmd.Params[0].Real, cmd.Params[1].Real, cmd.Params[2].Real);
				break;
			case (int)ACTIONS.GET_PUMP_FLOW_RATE:
				_comp.get_pump_flow_rate(out var get_pump_flow_rate__p1, out var get_pump_flow_rate__p2, out var get_pump_flow_rate__p3);
				resp = IFName + " get_pump_flow_rate <p1>=" + get_pump_flow_rate__p1 + " <p2>=" + get_pump_flow_rate__p2 + " <p3>=" + get_pump_flow_rate__p3;
				break;
			case (int)ACTIONS.RESET_PUMP:
				_comp.reset_pump(cmd.Params[0].Int);
				break;
			case (int)ACTIONS.PUMP_OVERRIDE:
				_comp.pump_override(cmd.Params[0].Int);
				break;
			case (int)ACTIONS.FLUSH_SIPPER:
				_comp.flush_sipper();
				break;
			case (int)ACTIONS.SET_BLANK_INJ:
				_comp.set_blank_inj(cmd.Params[0].Int);
				break;
			case (int)ACTIONS.GET_BLANK_INJ:
				_comp.get_blank_inj(out var get_blank_inj__num);
				resp = IFName + " get_blank_inj <num>=" + get_blank_inj__num;
				break;
			case (int)ACTIONS.MASTER_REQUEST:
				_comp.master_request(cmd.Params[0].Str, out var master_request__granted);
				// Echoes the requested ipaddr in quotes, then the granted result.
				resp = IFName + " master_request <ipaddr>=\"" + cmd.Params[0].Str + "\" <granted>=" + master_request__granted;
				break;
			case (int)ACTIONS.GET_MS_INTEGRATION_TYPE:
				_comp.get_ms_integration_type(out var get_ms_integration_type__tp);
				resp = IFName + " get_ms_integration_type <tp>=" + get_ms_integration_type__tp;
				break;
			case (int)ACTIONS.GET_CURRENT_SEQUENCE:
				_comp.get_current_sequence(out var get_current_sequence__seq);
				resp = IFName + " get_current_sequence <seq>=" + get_current_sequence__seq;
				break;
			case (int)ACTIONS.GET_CURRENT_METHOD:
				_comp.get_current_method(out var get_current_method__method);
				resp = IFName + " get_current_method <method>=\"" + get_current_method__method + "\"";
				break;
			default:
				// Ids this class does not handle get whatever text the base dispatcher produces.
				resp = base.process_command(cmd);
				break;
			}
			// Returns the empty string for commands that only change settings, the formatted line
			// for queries, or the base's text for other ids.
			return resp;
		}
	}
}
