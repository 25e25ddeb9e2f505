/*
 * Exposes a sipper device's commands as methods that encode each call into a byte frame prefixed
 * with its length, push it onto the inherited command queue and release a start signal. Each
 * public method first takes this instance's mutex and then calls its wrapped_ counterpart, which
 * does the encoding. Commands that return values also take the inherited action mutex and stamp
 * the frame with a fresh action ID. They then wait for the done signal and, if the finished
 * action's ID matches, read the results from fixed offsets in the inherited property block. The
 * constructors register every command name against its code and lay out those offsets, and
 * process_command maps a parsed command onto these methods and turns successful query results into
 * a text line.
 */
using System.Threading;
using Qualevex.Utilities;
namespace Qualevex.RENNETEC {
	public class SipperIF:ComponentIF,ISipper {
		/// <summary>
		/// Codes written into the second short of every frame and stored as the values of the name
		/// table. They run from 12 to 39 with no gaps, and a CmdId outside this set reaches the
		/// default branch of process_command and so the base class.
		/// </summary>
		enum ACTIONS {GET_STATUS=12, SYSTEM_CONFIGURED=13, HOME=14, SET_ACTIVE_PLATE=15,
			SET_PLATE_TYPE=16, GET_PLATE_TYPE=17, SET_MISSED_SIP_TOL=18, GET_MISSED_SIP_TOL=19,
			SET_POSITION=20, GOTO_POSITION=21, GOTO_POSITION_SAFE=22, EMERGENCY=23, RESET_ERROR_STATE=24,
			GET_CURRENT_POSITIONS=25, SIP=26, STOP_ALL_MOTION=27, WASH=28, GET_PLATE_INFO=29,
			GET_ALL_PLATE_CONFIGS=30, RESET_RUN_STATS=31, AT_PLATE_SWAP_POSITION=32,
			TWISTER_ARM_CLEAR_OF_STAGE=33, GET_NUM_PLATE_ROWS=34, GET_NUM_PLATE_COLS=35,
			IS_HOMED=36, GET_INHIBIT_STATE=37, SAMPLE_INTERFACE_STATES_CHANGED=38, LOG_SIP_SENSOR=39}
		/// <summary>
		/// Serializes the public methods on this instance. Each waits up to MaxWaitMillis for it
		/// and returns -1 without sending anything if the wait times out. The wrapped_ methods do
		/// not take it, so calling them directly bypasses this lock but not _action_mutex.
		/// </summary>
		Mutex mutex = new Mutex();
		/// <summary>
		/// Byte offsets into _properties at which each query's reply value is read. They are
		/// assigned once in the constructors and used only by the private readers below.
		/// </summary>
		int _get_status__statusptr;
		int _system_configured__valptr;
		int _get_plate_type__typeptr;
		int _get_missed_sip_tol__tolptr;
		int _set_position__successptr;
		int _emergency__out_control_idptr;
		/// <summary>
		/// The three position offsets each mark an 8-byte double, unlike the 4-byte int fields
		/// around them.
		/// </summary>
		int _get_current_positions__xptr;
		int _get_current_positions__yptr;
		int _get_current_positions__zptr;
		/// <summary>
		/// Marks a string field MAXSTRLEN bytes wide, followed by the two int well counts.
		/// </summary>
		int _get_plate_info__plate_configptr;
		int _get_plate_info__wells_xptr;
		int _get_plate_info__wells_yptr;
		int _get_all_plate_configs__plate_configsptr;
		int _at_plate_swap_position__at_positionptr;
		int _get_num_plate_rows__rowsptr;
		int _get_num_plate_cols__colsptr;
		int _is_homed__homedptr;
		int _get_inhibit_state__valueptr;
		/// <summary>
		/// Registers every command name and appends this class's reply fields after whatever
		/// _offset the base constructor left. The parameterless and named constructors run
		/// identical bodies, so a change to the table or the layout must be made in both. Otherwise
		/// instances built one way would read replies from different offsets than instances built
		/// the other way.
		/// </summary>
		public SipperIF(): base() {
			// Maps each lowercase command name to its enum code. All 28 enum members get exactly
			// one entry, so a name without an entry here has no code from this class.
			_cmdName2Int["get_status"] = (int) SipperIF.ACTIONS.GET_STATUS;
			_cmdName2Int["system_configured"] = (int) SipperIF.ACTIONS.SYSTEM_CONFIGURED;
			_cmdName2Int["home"] = (int) SipperIF.ACTIONS.HOME;
			_cmdName2Int["set_active_plate"] = (int) SipperIF.ACTIONS.SET_ACTIVE_PLATE;
			_cmdName2Int["set_plate_type"] = (int) SipperIF.ACTIONS.SET_PLATE_TYPE;
			_cmdName2Int["get_plate_type"] = (int) SipperIF.ACTIONS.GET_PLATE_TYPE;
			_cmdName2Int["set_missed_sip_tol"] = (int) SipperIF.ACTIONS.SET_MISSED_SIP_TOL;
			_cmdName2Int["get_missed_sip_tol"] = (int) SipperIF.ACTIONS.GET_MISSED_SIP_TOL;
			_cmdName2Int["set_position"] = (int) SipperIF.ACTIONS.SET_POSITION;
			_cmdName2Int["goto_position"] = (int) SipperIF.ACTIONS.GOTO_POSITION;
			_cmdName2Int["goto_position_safe"] = (int) SipperIF.ACTIONS.GOTO_POSITION_SAFE;
			_cmdName2Int["emergency"] = (int) SipperIF.ACTIONS.EMERGENCY;
			_cmdName2Int["reset_error_state"] = (int) SipperIF.ACTIONS.RESET_ERROR_STATE;
			_cmdName2Int["get_current_positions"] = (int) SipperIF.ACTIONS.GET_CURRENT_POSITIONS;
			_cmdName2Int["sip"] = (int) SipperIF.ACTIONS.SIP;
			_cmdName2Int["stop_all_motion"] = (int) SipperIF.ACTIONS.STOP_ALL_MOTION;
			_cmdName2Int["wash"] = (int) SipperIF.ACTIONS.WASH;
			_cmdName2Int["get_plate_info"] = (int) SipperIF.ACTIONS.GET_PLATE_INFO;
			_cmdName2Int["get_all_plate_configs"] = (int) SipperIF.ACTIONS.GET_ALL_PLATE_CONFIGS;
			_cmdName2Int["reset_run_stats"] = (int) SipperIF.ACTIONS.RESET_RUN_STATS;
			_cmdName2Int["at_plate_swap_position"] = (int) SipperIF.ACTIONS.AT_PLATE_SWAP_POSITION;
			_cmdName2Int["twister_arm_clear_of_stage"] = (int) SipperIF.ACTIONS.TWISTER_ARM_CLEAR_OF_STAGE;
			_cmdName2Int["get_num_plate_rows"] = (int) SipperIF.ACTIONS.GET_NUM_PLATE_ROWS;
			_cmdName2Int["get_num_plate_cols"] = (int) SipperIF.ACTIONS.GET_NUM_PLATE_COLS;
			_cmdName2Int["is_homed"] = (int) SipperIF.ACTIONS.IS_HOMED;
			_cmdName2Int["get_inhibit_state"] = (int) SipperIF.ACTIONS.GET_INHIBIT_STATE;
			_cmdName2Int["sample_interface_states_changed"] = (int) SipperIF.ACTIONS.SAMPLE_INTERFACE_STATES_CHANGED;
			_cmdName2Int["log_sip_sensor"] = (int) SipperIF.ACTIONS.LOG_SIP_SENSOR;
			// Each reply field takes the current _offset and then advances it by its width: 4
			// bytes per int, 8 per double and MAXSTRLEN per string. From a starting offset B,
			// status lands at B, val at B+4 and the x, y and z doubles at B+24, B+32 and B+40. The
			// whole block ends at B+76+2*MAXSTRLEN, and inserting or resizing a field shifts every
			// field after it.
			_get_status__statusptr = _offset;
			_offset += 4;
			_system_configured__valptr = _offset;
			_offset += 4;
			_get_plate_type__typeptr = _offset;
			_offset += 4;
			_get_missed_sip_tol__tolptr = _offset;
			_offset += 4;
			_set_position__successptr = _offset;
			_offset += 4;
			_emergency__out_control_idptr = _offset;
			_offset += 4;
			// Each double advances the offset by 8 rather than 4.
			_get_current_positions__xptr = _offset;
			_offset += 8;
			_get_current_positions__yptr = _offset;
			_offset += 8;
			_get_current_positions__zptr = _offset;
			_offset += 8;
			// The configuration string takes MAXSTRLEN bytes starting at B+48, so wells_x sits at
			// B+48+MAXSTRLEN and wells_y at B+52+MAXSTRLEN.
			_get_plate_info__plate_configptr = _offset;
			_offset += ComponentInterface.MAXSTRLEN;
			_get_plate_info__wells_xptr = _offset;
			_offset += 4;
			_get_plate_info__wells_yptr = _offset;
			_offset += 4;
			// The list of all configurations starts at B+56+MAXSTRLEN. It gets only one
			// MAXSTRLEN-wide field, the same width as a single configuration string.
			_get_all_plate_configs__plate_configsptr = _offset;
			_offset += ComponentInterface.MAXSTRLEN;
			// The five remaining int fields follow in order, from B+56+2*MAXSTRLEN to
			// B+72+2*MAXSTRLEN.
			_at_plate_swap_position__at_positionptr = _offset;
			_offset += 4;
			_get_num_plate_rows__rowsptr = _offset;
			_offset += 4;
			_get_num_plate_cols__colsptr = _offset;
			_offset += 4;
			_is_homed__homedptr = _offset;
			_offset += 4;
			_get_inhibit_state__valueptr = _offset;
			_offset += 4;
			_qsize = 1000000;
		}
		/// <summary>
		/// Performs the same registration and layout as the parameterless constructor, with the
		/// name passed through to the base constructor.
		/// </summary>
		public SipperIF(string name): base(name) {
			_cmdName2Int["get_status"] = (int) SipperIF.ACTIONS.GET_STATUS;
			_cmdName2Int["system_configured"] = (int) SipperIF.ACTIONS.SYSTEM_CONFIGURED;
			_cmdName2Int["home"] = (int) SipperIF.ACTIONS.HOME;
			_cmdName2Int["set_active_plate"] = (int) SipperIF.ACTIONS.SET_ACTIVE_PLATE;
			_cmdName2Int["set_plate_type"] = (int) SipperIF.ACTIONS.SET_PLATE_TYPE;
			_cmdName2Int["get_plate_type"] = (int) SipperIF.ACTIONS.GET_PLATE_TYPE;
			_cmdName2Int["set_missed_sip_tol"] = (int) SipperIF.ACTIONS.SET_MISSED_SIP_TOL;
			_cmdName2Int["get_missed_sip_tol"] = (int) SipperIF.ACTIONS.GET_MISSED_SIP_TOL;
			_cmdName2Int["set_position"] = (int) SipperIF.ACTIONS.SET_POSITION;
			_cmdName2Int["goto_position"] = (int) SipperIF.ACTIONS.GOTO_POSITION;
			_cmdName2Int["goto_position_safe"] = (int) SipperIF.ACTIONS.GOTO_POSITION_SAFE;
			_cmdName2Int["emergency"] = (int) SipperIF.ACTIONS.EMERGENCY;
			_cmdName2Int["reset_error_state"] = (int) SipperIF.ACTIONS.RESET_ERROR_STATE;
			_cmdName2Int["get_current_positions"] = (int) SipperIF.ACTIONS.GET_CURRENT_POSITIONS;
			_cmdName2Int["sip"] = (int) SipperIF.ACTIONS.SIP;
			_cmdName2Int["stop_all_motion"] = (int) SipperIF.ACTIONS.STOP_ALL_MOTION;
			_cmdName2Int["wash"] = (int) SipperIF.ACTIONS.WASH;
			_cmdName2Int["get_plate_info"] = (int) SipperIF.ACTIONS.GET_PLATE_INFO;
			_cmdName2Int["get_all_plate_configs"] = (int) SipperIF.ACTIONS.GET_ALL_PLATE_CONFIGS;
			_cmdName2Int["reset_run_stats"] = (int) SipperIF.ACTIONS.RESET_RUN_STATS;
			_cmdName2Int["at_plate_swap_position"] = (int) SipperIF.ACTIONS.AT_PLATE_SWAP_POSITION;
			_cmdName2Int["twister_arm_clear_of_stage"] = (int) SipperIF.ACTIONS.TWISTER_ARM_CLEAR_OF_STAGE;
			_cmdName2Int["get_num_plate_rows"] = (int) SipperIF.ACTIONS.GET_NUM_PLATE_ROWS;
			_cmdName2Int["get_num_plate_cols"] = (int) SipperIF.ACTIONS.GET_NUM_PLATE_COLS;
			_cmdName2Int["is_homed"] = (int) SipperIF.ACTIONS.IS_HOMED;
			_cmdName2Int["get_inhibit_state"] = (int) SipperIF.ACTIONS.GET_INHIBIT_STATE;
			_cmdName2Int["sample_interface_states_changed"] = (int) SipperIF.ACTIONS.SAMPLE_INTERFACE_STATES_CHANGED;
			_cmdName2Int["log_sip_sensor"] = (int) SipperIF.ACTIONS.LOG_SIP_SENSOR;
			_get_status__statusptr = _offset;
			_offset += 4;
			_system_configured__valptr = _offset;
			_offset += 4;
			_get_plate_type__typeptr = _offset;
			_offset += 4;
			_get_missed_sip_tol__tolptr = _offset;
			_offset += 4;
			_set_position__successptr = _offset;
			_offset += 4;
			_emergency__out_control_idptr = _offset;
			_offset += 4;
			_get_current_positions__xptr = _offset;
			_offset += 8;
			_get_current_positions__yptr = _offset;
			_offset += 8;
			_get_current_positions__zptr = _offset;
			_offset += 8;
			_get_plate_info__plate_configptr = _offset;
			_offset += ComponentInterface.MAXSTRLEN;
			_get_plate_info__wells_xptr = _offset;
			_offset += 4;
			_get_plate_info__wells_yptr = _offset;
			_offset += 4;
			_get_all_plate_configs__plate_configsptr = _offset;
			_offset += ComponentInterface.MAXSTRLEN;
			_at_plate_swap_position__at_positionptr = _offset;
			_offset += 4;
			_get_num_plate_rows__rowsptr = _offset;
			_offset += 4;
			_get_num_plate_cols__colsptr = _offset;
			_offset += 4;
			_is_homed__homedptr = _offset;
			_offset += 4;
			_get_inhibit_state__valueptr = _offset;
			_offset += 4;
			_qsize = 1000000;
		}
		/// <summary>
		/// Private readers, each of which returns the value stored at one reply offset in
		/// _properties with no locking or ID check of its own. They are called only from the
		/// wrapped_ query methods after the done signal and a matching action ID, while
		/// _action_mutex is still held. That ordering is what ties the value read to that
		/// particular query.
		/// </summary>
		int get_get_status__status(
		) {
			return _properties.UnsafeReadInt(_get_status__statusptr);
		}
		int get_system_configured__val(
		) {
			return _properties.UnsafeReadInt(_system_configured__valptr);
		}
		int get_get_plate_type__type(
		) {
			return _properties.UnsafeReadInt(_get_plate_type__typeptr);
		}
		int get_get_missed_sip_tol__tol(
		) {
			return _properties.UnsafeReadInt(_get_missed_sip_tol__tolptr);
		}
		int get_set_position__success(
		) {
			return _properties.UnsafeReadInt(_set_position__successptr);
		}
		int get_emergency__out_control_id(
		) {
			return _properties.UnsafeReadInt(_emergency__out_control_idptr);
		}
		/// <summary>
		/// The position readers use UnsafeReadDouble on the 8-byte fields.
		/// </summary>
		double get_get_current_positions__x(
		) {
			return _properties.UnsafeReadDouble(_get_current_positions__xptr);
		}
		double get_get_current_positions__y(
		) {
			return _properties.UnsafeReadDouble(_get_current_positions__yptr);
		}
		double get_get_current_positions__z(
		) {
			return _properties.UnsafeReadDouble(_get_current_positions__zptr);
		}
		/// <summary>
		/// The string readers pass MAXSTRLEN as the width, the same size the constructors reserved
		/// for the field.
		/// </summary>
		string get_get_plate_info__plate_config(
		) {
			return _properties.UnsafeReadString(_get_plate_info__plate_configptr,ComponentInterface.MAXSTRLEN);
		}
		int get_get_plate_info__wells_x(
		) {
			return _properties.UnsafeReadInt(_get_plate_info__wells_xptr);
		}
		int get_get_plate_info__wells_y(
		) {
			return _properties.UnsafeReadInt(_get_plate_info__wells_yptr);
		}
		string get_get_all_plate_configs__plate_configs(
		) {
			return _properties.UnsafeReadString(_get_all_plate_configs__plate_configsptr,ComponentInterface.MAXSTRLEN);
		}
		int get_at_plate_swap_position__at_position(
		) {
			return _properties.UnsafeReadInt(_at_plate_swap_position__at_positionptr);
		}
		int get_get_num_plate_rows__rows(
		) {
			return _properties.UnsafeReadInt(_get_num_plate_rows__rowsptr);
		}
		int get_get_num_plate_cols__cols(
		) {
			return _properties.UnsafeReadInt(_get_num_plate_cols__colsptr);
		}
		int get_is_homed__homed(
		) {
			return _properties.UnsafeReadInt(_is_homed__homedptr);
		}
		int get_get_inhibit_state__value(
		) {
			return _properties.UnsafeReadInt(_get_inhibit_state__valueptr);
		}
		/// <summary>
		/// Every public entry point has the same shape. It presets the out values to defaults,
		/// tries this instance's mutex for MaxWaitMillis and, on success, forwards to the wrapped_
		/// method and then releases. On a mutex timeout the caller gets -1 and the defaults, and no
		/// frame is queued.
		/// </summary>
		public int get_status(
				out int wpd_get_status__status
		) {
			wpd_get_status__status = 0;
			// -1 survives only when the mutex wait times out, since every wrapped method returns
			// one of 0, 2, 3, 4, 5, 6 or 7.
			int ret = -1;
			if (mutex.WaitOne(MaxWaitMillis,false)) {
				ret = wrapped_get_status(out wpd_get_status__status);
				// Released after the wrapped call returns by any path, including its early
				// returns.
				mutex.ReleaseMutex();
			}
			return ret;
		}
		// wrapped
		public int wrapped_get_status(
				out int get_status__status
		) {
			// Zeroed first, so every early return leaves the out value defined.
			get_status__status = 0;
			// The initialization check comes before any locking or queueing, so a return of 6 has
			// no side effects.
			if (!_initialized) return 6;
			// The frame is 8 bytes: a short holding the total length, the short command code, then
			// the 4-byte action ID.
			short length = (short) (2 * sizeof(short) + sizeof(int));
			byte[] command = new byte[length];
			short cmd = (short) SipperIF.ACTIONS.GET_STATUS;
			// The first field of every frame is the frame's own length, here 2*2+4 = 8.
			BitRoutines.Copy(command,0,length);
			int current = sizeof(short);
			BitRoutines.Copy(command,current,cmd);
			current += sizeof(short);
			// _action_mutex is taken before the ID is allocated and released on every exit below.
			// As a result, one query at a time owns the done signal and the property block from
			// sending until its results are read.
			if (!_action_mutex.WaitOne(MaxWaitMillis,false)) return 2;
			// IDs are allocated only while _action_mutex is held, so they are handed out one query
			// at a time.
			int actionID = GetNewActionID();
			// The ID fills bytes 4 to 7, after the command code.
			BitRoutines.Copy(command,current,actionID);
			current += sizeof(int);
			while (_action_done_signal.WaitOne(0,false));
			// If the push fails, the mutex is released and nothing has been sent.
			if (!_cmdQ.Push(command)) {
				_action_mutex.ReleaseMutex();
				return 3;
			}
			try {
				// The start signal is released only after the frame is in the queue. If Release
				// throws, the frame stays queued while the caller gets 7.
				_action_start_signal.Release();
			} catch {
				_action_mutex.ReleaseMutex();
				return 7;
			}
			// Waits up to MaxWaitMillis. A timeout returns 4 even if the device finishes later,
			// and that late done signal is then consumed by the next query's drain loop.
			if (!_action_done_signal.WaitOne(MaxWaitMillis,false)) {
				_action_mutex.ReleaseMutex();
				return 4;
			}
			// Rejects a done signal that belongs to another action. The result is read only when
			// the ID from GetPropertyActionID equals the one written into this frame.
			if (GetPropertyActionID() != actionID) {
				_action_mutex.ReleaseMutex();
				return 5;
			}
			// The property is read before _action_mutex is released. Releasing first would let
			// another query overwrite the field before it is read.
			get_status__status = get_get_status__status();
			_action_mutex.ReleaseMutex();
			return 0;
		}
		/// <summary>
		/// Same pattern as get_status with the SYSTEM_CONFIGURED code. The 8-byte frame carries
		/// nothing after the header except the action ID.
		/// </summary>
		public int system_configured(
				out int wpd_system_configured__val
		) {
			wpd_system_configured__val = 0;
			int ret = -1;
			if (mutex.WaitOne(MaxWaitMillis,false)) {
				ret = wrapped_system_configured(out wpd_system_configured__val);
				mutex.ReleaseMutex();
			}
			return ret;
		}
		// wrapped
		public int wrapped_system_configured(
				out int system_configured__val
		) {
			system_configured__val = 0;
			if (!_initialized) return 6;
			short length = (short) (2 * sizeof(short) + sizeof(int));
			byte[] command = new byte[length];
			short cmd = (short) SipperIF.ACTIONS.SYSTEM_CONFIGURED;
			BitRoutines.Copy(command,0,length);
			int current = sizeof(short);
			BitRoutines.Copy(command,current,cmd);
			current += sizeof(short);
			if (!_action_mutex.WaitOne(MaxWaitMillis,false)) return 2;
			int actionID = GetNewActionID();
			BitRoutines.Copy(command,current,actionID);
			current += sizeof(int);
			while (_action_done_signal.WaitOne(0,false));
			if (!_cmdQ.Push(command)) {
				_action_mutex.ReleaseMutex();
				return 3;
			}
			try {
				_action_start_signal.Release();
			} catch {
				_action_mutex.ReleaseMutex();
				return 7;
			}
			if (!_action_done_signal.WaitOne(MaxWaitMillis,false)) {
				_action_mutex.ReleaseMutex();
				return 4;
			}
			if (GetPropertyActionID() != actionID) {
				_action_mutex.ReleaseMutex();
				return 5;
			}
			system_configured__val = get_system_configured__val();
			_action_mutex.ReleaseMutex();
			return 0;
		}
		/// <summary>
		/// Fire-and-forget pattern: the frame is queued and the start signal released without
		/// _action_mutex, an action ID or the done-signal drain. A return of 0 only means the frame
		/// was queued, not that the device acted or succeeded.
		/// </summary>
		public int home(
		) {
			int ret = -1;
			if (mutex.WaitOne(MaxWaitMillis,false)) {
				ret = wrapped_home();
				mutex.ReleaseMutex();
			}
			return ret;
		}
		// wrapped
		public int wrapped_home(
		) {
			if (!_initialized) return 6;
			// The frame is 4 bytes: the length short (4) and the command short, with no payload.
			short length = 2 * sizeof(short);
			byte[] command = new byte[length];
			short cmd = (short) SipperIF.ACTIONS.HOME;
			BitRoutines.Copy(command,0,length);
			int current = sizeof(short);
			BitRoutines.Copy(command,current,cmd);
			// A refused push returns 3, and there is no action mutex to release on this path.
			if (!_cmdQ.Push(command)) return 3;
			try {
				// If Release throws, the catch turns that into 7 while the frame stays in the
				// queue.
				_action_start_signal.Release();
			} catch {
				return 7;
			}
			return 0;
		}
		/// <summary>
		/// Fire-and-forget call whose only argument is the plate name.
		/// </summary>
		public int set_active_plate(
				string wpd_plateName
		) {
			int ret = -1;
			if (mutex.WaitOne(MaxWaitMillis,false)) {
				ret = wrapped_set_active_plate(wpd_plateName);
				mutex.ReleaseMutex();
			}
			return ret;
		}
		// wrapped
		public int wrapped_set_active_plate(
				string plateName
		) {
			if (!_initialized) return 6;
			// The frame is 4+MAXSTRLEN bytes: the header, then a fixed-width plate name field.
			short length = (short) (2 * sizeof(short) + ComponentInterface.MAXSTRLEN);
			byte[] command = new byte[length];
			short cmd = (short) SipperIF.ACTIONS.SET_ACTIVE_PLATE;
			BitRoutines.Copy(command,0,length);
			int current = sizeof(short);
			BitRoutines.Copy(command,current,cmd);
			current += sizeof(short);
			// The copy limit is one below the field width, and the new array starts zeroed, so a
			// name at that limit still leaves the field's last byte zero. current then advances by
			// the full width, so any later field keeps a fixed position whatever the name's
			// length.
			BitRoutines.Copy(command,current,plateName,ComponentInterface.MAXSTRLEN-1);
			current += ComponentInterface.MAXSTRLEN;
			if (!_cmdQ.Push(command)) return 3;
			try {
				_action_start_signal.Release();
			} catch {
				return 7;
			}
			return 0;
		}
		/// <summary>
		/// Fire-and-forget call that carries a name and a type.
		/// </summary>
		public int set_plate_type(
				string wpd_plateName, int wpd_type
		) {
			int ret = -1;
			if (mutex.WaitOne(MaxWaitMillis,false)) {
				ret = wrapped_set_plate_type(wpd_plateName, wpd_type);
				mutex.ReleaseMutex();
			}
			return ret;
		}
		// wrapped
		public int wrapped_set_plate_type(
				string plateName, int type
		) {
			if (!_initialized) return 6;
			// The frame is 8+MAXSTRLEN bytes: header, name field at offset 4, then the int type at
			// offset 4+MAXSTRLEN.
			short length = (short) (2 * sizeof(short) + ComponentInterface.MAXSTRLEN + sizeof(int));
			byte[] command = new byte[length];
			short cmd = (short) SipperIF.ACTIONS.SET_PLATE_TYPE;
			BitRoutines.Copy(command,0,length);
			int current = sizeof(short);
			BitRoutines.Copy(command,current,cmd);
			current += sizeof(short);
			BitRoutines.Copy(command,current,plateName,ComponentInterface.MAXSTRLEN-1);
			current += ComponentInterface.MAXSTRLEN;
			BitRoutines.Copy(command,current,type);
			current += sizeof(int);
			if (!_cmdQ.Push(command)) return 3;
			try {
				_action_start_signal.Release();
			} catch {
				return 7;
			}
			return 0;
		}
		/// <summary>
		/// A query that also sends an argument.
		/// </summary>
		public int get_plate_type(
				string wpd_plateName, out int wpd_get_plate_type__type
		) {
			wpd_get_plate_type__type = 0;
			int ret = -1;
			if (mutex.WaitOne(MaxWaitMillis,false)) {
				ret = wrapped_get_plate_type(wpd_plateName, out wpd_get_plate_type__type);
				mutex.ReleaseMutex();
			}
			return ret;
		}
		// wrapped
		public int wrapped_get_plate_type(
				string plateName, out int get_plate_type__type
		) {
			get_plate_type__type = 0;
			if (!_initialized) return 6;
			// The frame is 8+MAXSTRLEN bytes. The name is encoded before _action_mutex is taken,
			// and the action ID goes after the name field at offset 4+MAXSTRLEN, so the ID's
			// position depends on the payload layout.
			short length = (short) (2 * sizeof(short) + ComponentInterface.MAXSTRLEN + sizeof(int));
			byte[] command = new byte[length];
			short cmd = (short) SipperIF.ACTIONS.GET_PLATE_TYPE;
			BitRoutines.Copy(command,0,length);
			int current = sizeof(short);
			BitRoutines.Copy(command,current,cmd);
			current += sizeof(short);
			BitRoutines.Copy(command,current,plateName,ComponentInterface.MAXSTRLEN-1);
			current += ComponentInterface.MAXSTRLEN;
			if (!_action_mutex.WaitOne(MaxWaitMillis,false)) return 2;
			int actionID = GetNewActionID();
			BitRoutines.Copy(command,current,actionID);
			current += sizeof(int);
			while (_action_done_signal.WaitOne(0,false));
			if (!_cmdQ.Push(command)) {
				_action_mutex.ReleaseMutex();
				return 3;
			}
			try {
				_action_start_signal.Release();
			} catch {
				_action_mutex.ReleaseMutex();
				return 7;
			}
			if (!_action_done_signal.WaitOne(MaxWaitMillis,false)) {
				_action_mutex.ReleaseMutex();
				return 4;
			}
			if (GetPropertyActionID() != actionID) {
				_action_mutex.ReleaseMutex();
				return 5;
			}
			get_plate_type__type = get_get_plate_type__type();
			_action_mutex.ReleaseMutex();
			return 0;
		}
		/// <summary>
		/// Sets the tolerance without waiting for a reply, so nothing confirms the value took
		/// effect; reading it back needs get_missed_sip_tol.
		/// </summary>
		public int set_missed_sip_tol(
				int wpd_tol
		) {
			int ret = -1;
			if (mutex.WaitOne(MaxWaitMillis,false)) {
				ret = wrapped_set_missed_sip_tol(wpd_tol);
				mutex.ReleaseMutex();
			}
			return ret;
		}
		// wrapped
		public int wrapped_set_missed_sip_tol(
				int tol
		) {
			if (!_initialized) return 6;
			// An 8-byte frame: the header plus the tolerance int at offset 4.
			short length = (short) (2 * sizeof(short) + sizeof(int));
			byte[] command = new byte[length];
			short cmd = (short) SipperIF.ACTIONS.SET_MISSED_SIP_TOL;
			BitRoutines.Copy(command,0,length);
			int current = sizeof(short);
			BitRoutines.Copy(command,current,cmd);
			current += sizeof(short);
			BitRoutines.Copy(command,current,tol);
			current += sizeof(int);
			if (!_cmdQ.Push(command)) return 3;
			try {
				_action_start_signal.Release();
			} catch {
				return 7;
			}
			return 0;
		}
		/// <summary>
		/// The frame has the same 8-byte length as set_missed_sip_tol's frame; it differs only in
		/// the code at offset 2 and the action ID in place of the tolerance.
		/// </summary>
		public int get_missed_sip_tol(
				out int wpd_get_missed_sip_tol__tol
		) {
			wpd_get_missed_sip_tol__tol = 0;
			int ret = -1;
			if (mutex.WaitOne(MaxWaitMillis,false)) {
				ret = wrapped_get_missed_sip_tol(out wpd_get_missed_sip_tol__tol);
				mutex.ReleaseMutex();
			}
			return ret;
		}
		// wrapped
		public int wrapped_get_missed_sip_tol(
				out int get_missed_sip_tol__tol
		) {
			get_missed_sip_tol__tol = 0;
			if (!_initialized) return 6;
			short length = (short) (2 * sizeof(short) + sizeof(int));
			byte[] command = new byte[length];
			short cmd = (short) SipperIF.ACTIONS.GET_MISSED_SIP_TOL;
			BitRoutines.Copy(command,0,length);
			int current = sizeof(short);
			BitRoutines.Copy(command,current,cmd);
			current += sizeof(short);
			if (!_action_mutex.WaitOne(MaxWaitMillis,false)) return 2;
			int actionID = GetNewActionID();
			BitRoutines.Copy(command,current,actionID);
			current += sizeof(int);
			while (_action_done_signal.WaitOne(0,false));
			if (!_cmdQ.Push(command)) {
				_action_mutex.ReleaseMutex();
				return 3;
			}
			try {
				_action_start_signal.Release();
			} catch {
				_action_mutex.ReleaseMutex();
				return 7;
			}
			if (!_action_done_signal.WaitOne(MaxWaitMillis,false)) {
				_action_mutex.ReleaseMutex();
				return 4;
			}
			if (GetPropertyActionID() != actionID) {
				_action_mutex.ReleaseMutex();
				return 5;
			}
			get_missed_sip_tol__tol = get_get_missed_sip_tol__tol();
			_action_mutex.ReleaseMutex();
			return 0;
		}
		/// <summary>
		/// Query whose reply field holds a success flag, passed back as a raw int.
		/// </summary>
		public int set_position(
				string wpd_name, int wpd_pos_id, out int wpd_set_position__success
		) {
			wpd_set_position__success = 0;
			int ret = -1;
			if (mutex.WaitOne(MaxWaitMillis,false)) {
				ret = wrapped_set_position(wpd_name, wpd_pos_id, out wpd_set_position__success);
				mutex.ReleaseMutex();
			}
			return ret;
		}
		// wrapped
		public int wrapped_set_position(
				string name, int pos_id, out int set_position__success
		) {
			set_position__success = 0;
			if (!_initialized) return 6;
			// The frame is 12+MAXSTRLEN bytes: header, name field at 4, pos_id at 4+MAXSTRLEN and
			// the action ID at 8+MAXSTRLEN.
			short length = (short) (2 * sizeof(short) + ComponentInterface.MAXSTRLEN + sizeof(int) + sizeof(int));
			byte[] command = new byte[length];
			short cmd = (short) SipperIF.ACTIONS.SET_POSITION;
			BitRoutines.Copy(command,0,length);
			int current = sizeof(short);
			BitRoutines.Copy(command,current,cmd);
			current += sizeof(short);
			BitRoutines.Copy(command,current,name,ComponentInterface.MAXSTRLEN-1);
			current += ComponentInterface.MAXSTRLEN;
			BitRoutines.Copy(command,current,pos_id);
			current += sizeof(int);
			if (!_action_mutex.WaitOne(MaxWaitMillis,false)) return 2;
			int actionID = GetNewActionID();
			BitRoutines.Copy(command,current,actionID);
			current += sizeof(int);
			while (_action_done_signal.WaitOne(0,false));
			if (!_cmdQ.Push(command)) {
				_action_mutex.ReleaseMutex();
				return 3;
			}
			try {
				_action_start_signal.Release();
			} catch {
				_action_mutex.ReleaseMutex();
				return 7;
			}
			if (!_action_done_signal.WaitOne(MaxWaitMillis,false)) {
				_action_mutex.ReleaseMutex();
				return 4;
			}
			if (GetPropertyActionID() != actionID) {
				_action_mutex.ReleaseMutex();
				return 5;
			}
			// A return of 0 from this method means only that the exchange completed; the device's
			// own result is this success value, whatever it holds.
			set_position__success = get_set_position__success();
			_action_mutex.ReleaseMutex();
			return 0;
		}
		/// <summary>
		/// Fire-and-forget move request.
		/// </summary>
		public int goto_position(
				int wpd_pos_id
		) {
			int ret = -1;
			if (mutex.WaitOne(MaxWaitMillis,false)) {
				ret = wrapped_goto_position(wpd_pos_id);
				mutex.ReleaseMutex();
			}
			return ret;
		}
		// wrapped
		public int wrapped_goto_position(
				int pos_id
		) {
			if (!_initialized) return 6;
			// An 8-byte frame with pos_id at offset 4.
			short length = (short) (2 * sizeof(short) + sizeof(int));
			byte[] command = new byte[length];
			short cmd = (short) SipperIF.ACTIONS.GOTO_POSITION;
			BitRoutines.Copy(command,0,length);
			int current = sizeof(short);
			BitRoutines.Copy(command,current,cmd);
			current += sizeof(short);
			BitRoutines.Copy(command,current,pos_id);
			current += sizeof(int);
			if (!_cmdQ.Push(command)) return 3;
			try {
				_action_start_signal.Release();
			} catch {
				return 7;
			}
			return 0;
		}
		/// <summary>
		/// Encoded exactly like goto_position except for the command code at offset 2.
		/// </summary>
		public int goto_position_safe(
				int wpd_pos_id
		) {
			int ret = -1;
			if (mutex.WaitOne(MaxWaitMillis,false)) {
				ret = wrapped_goto_position_safe(wpd_pos_id);
				mutex.ReleaseMutex();
			}
			return ret;
		}
		// wrapped
		public int wrapped_goto_position_safe(
				int pos_id
		) {
			if (!_initialized) return 6;
			short length = (short) (2 * sizeof(short) + sizeof(int));
			byte[] command = new byte[length];
			short cmd = (short) SipperIF.ACTIONS.GOTO_POSITION_SAFE;
			BitRoutines.Copy(command,0,length);
			int current = sizeof(short);
			BitRoutines.Copy(command,current,cmd);
			current += sizeof(short);
			BitRoutines.Copy(command,current,pos_id);
			current += sizeof(int);
			if (!_cmdQ.Push(command)) return 3;
			try {
				_action_start_signal.Release();
			} catch {
				return 7;
			}
			return 0;
		}
		/// <summary>
		/// Emergency is sent as a query and passes through the same two mutex waits as any other. A
		/// query already running on another thread holds this instance's mutex for its whole
		/// exchange, so this call can wait up to MaxWaitMillis and return -1 without sending.
		/// </summary>
		public int emergency(
				int wpd_in_control_id, out int wpd_emergency__out_control_id
		) {
			wpd_emergency__out_control_id = 0;
			int ret = -1;
			if (mutex.WaitOne(MaxWaitMillis,false)) {
				ret = wrapped_emergency(wpd_in_control_id, out wpd_emergency__out_control_id);
				mutex.ReleaseMutex();
			}
			return ret;
		}
		// wrapped
		public int wrapped_emergency(
				int in_control_id, out int emergency__out_control_id
		) {
			emergency__out_control_id = 0;
			if (!_initialized) return 6;
			// The frame is 12 bytes: header, in_control_id at offset 4 and the action ID at offset
			// 8.
			short length = (short) (2 * sizeof(short) + sizeof(int) + sizeof(int));
			byte[] command = new byte[length];
			short cmd = (short) SipperIF.ACTIONS.EMERGENCY;
			BitRoutines.Copy(command,0,length);
			int current = sizeof(short);
			BitRoutines.Copy(command,current,cmd);
			current += sizeof(short);
			BitRoutines.Copy(command,current,in_control_id);
			current += sizeof(int);
			if (!_action_mutex.WaitOne(MaxWaitMillis,false)) return 2;
			int actionID = GetNewActionID();
			BitRoutines.Copy(command,current,actionID);
			current += sizeof(int);
			while (_action_done_signal.WaitOne(0,false));
			if (!_cmdQ.Push(command)) {
				_action_mutex.ReleaseMutex();
				return 3;
			}
			try {
				_action_start_signal.Release();
			} catch {
				_action_mutex.ReleaseMutex();
				return 7;
			}
			if (!_action_done_signal.WaitOne(MaxWaitMillis,false)) {
				_action_mutex.ReleaseMutex();
				return 4;
			}
			if (GetPropertyActionID() != actionID) {
				_action_mutex.ReleaseMutex();
				return 5;
			}
			emergency__out_control_id = get_emergency__out_control_id();
			_action_mutex.ReleaseMutex();
			return 0;
		}
		/// <summary>
		/// Fire-and-forget request with a 4-byte frame and no payload, encoded like home.
		/// </summary>
		public int reset_error_state(
		) {
			int ret = -1;
			if (mutex.WaitOne(MaxWaitMillis,false)) {
				ret = wrapped_reset_error_state();
				mutex.ReleaseMutex();
			}
			return ret;
		}
		// wrapped
		public int wrapped_reset_error_state(
		) {
			if (!_initialized) return 6;
			short length = 2 * sizeof(short);
			byte[] command = new byte[length];
			short cmd = (short) SipperIF.ACTIONS.RESET_ERROR_STATE;
			BitRoutines.Copy(command,0,length);
			int current = sizeof(short);
			BitRoutines.Copy(command,current,cmd);
			if (!_cmdQ.Push(command)) return 3;
			try {
				_action_start_signal.Release();
			} catch {
				return 7;
			}
			return 0;
		}
		/// <summary>
		/// Query whose reply fills three double fields.
		/// </summary>
		public int get_current_positions(
				out double wpd_get_current_positions__x, out double wpd_get_current_positions__y, out double wpd_get_current_positions__z
		) {
			wpd_get_current_positions__x = 0.0;
			wpd_get_current_positions__y = 0.0;
			wpd_get_current_positions__z = 0.0;
			int ret = -1;
			if (mutex.WaitOne(MaxWaitMillis,false)) {
				ret = wrapped_get_current_positions(out wpd_get_current_positions__x, out wpd_get_current_positions__y, out wpd_get_current_positions__z);
				mutex.ReleaseMutex();
			}
			return ret;
		}
		// wrapped
		public int wrapped_get_current_positions(
				out double get_current_positions__x, out double get_current_positions__y, out double get_current_positions__z
		) {
			get_current_positions__x = 0.0;
			get_current_positions__y = 0.0;
			get_current_positions__z = 0.0;
			if (!_initialized) return 6;
			// An 8-byte query frame that sends no arguments besides the action ID.
			short length = (short) (2 * sizeof(short) + sizeof(int));
			byte[] command = new byte[length];
			short cmd = (short) SipperIF.ACTIONS.GET_CURRENT_POSITIONS;
			BitRoutines.Copy(command,0,length);
			int current = sizeof(short);
			BitRoutines.Copy(command,current,cmd);
			current += sizeof(short);
			if (!_action_mutex.WaitOne(MaxWaitMillis,false)) return 2;
			int actionID = GetNewActionID();
			BitRoutines.Copy(command,current,actionID);
			current += sizeof(int);
			while (_action_done_signal.WaitOne(0,false));
			if (!_cmdQ.Push(command)) {
				_action_mutex.ReleaseMutex();
				return 3;
			}
			try {
				_action_start_signal.Release();
			} catch {
				_action_mutex.ReleaseMutex();
				return 7;
			}
			if (!_action_done_signal.WaitOne(MaxWaitMillis,false)) {
				_action_mutex.ReleaseMutex();
				return 4;
			}
			if (GetPropertyActionID() != actionID) {
				_action_mutex.ReleaseMutex();
				return 5;
			}
			// All three coordinates are read before the mutex is released, so x, y and z come from
			// the same completed action.
			get_current_positions__x = get_get_current_positions__x();
			get_current_positions__y = get_get_current_positions__y();
			get_current_positions__z = get_get_current_positions__z();
			_action_mutex.ReleaseMutex();
			return 0;
		}
		/// <summary>
		/// Fire-and-forget call with the largest frame in the class.
		/// </summary>
		public int sip(
				string wpd_plate, int wpd_seq_num, int wpd_x, int wpd_y, double wpd_height, int wpd_aq_wash_t, int wpd_org_wash_t
		) {
			int ret = -1;
			if (mutex.WaitOne(MaxWaitMillis,false)) {
				ret = wrapped_sip(wpd_plate, wpd_seq_num, wpd_x, wpd_y, wpd_height, wpd_aq_wash_t, wpd_org_wash_t);
				mutex.ReleaseMutex();
			}
			return ret;
		}
		// wrapped
		public int wrapped_sip(
				string plate, int seq_num, int x, int y, double height, int aq_wash_t, int org_wash_t
		) {
			if (!_initialized) return 6;
			// The frame is 32+MAXSTRLEN bytes: a 4-byte header, the plate name field, three ints,
			// an 8-byte double and two more ints. If MAXSTRLEN were 256 this would be 288 bytes,
			// and the cast to short requires the total to stay below 32768.
			short length = (short) (2 * sizeof(short) + ComponentInterface.MAXSTRLEN + sizeof(int) + sizeof(int) + sizeof(int) + sizeof(double) + sizeof(int) + sizeof(int));
			byte[] command = new byte[length];
			short cmd = (short) SipperIF.ACTIONS.SIP;
			BitRoutines.Copy(command,0,length);
			int current = sizeof(short);
			BitRoutines.Copy(command,current,cmd);
			current += sizeof(short);
			// Field offsets, with M = MAXSTRLEN: plate at 4, seq_num at 4+M, x at 8+M, y at 12+M,
			// height at 16+M, aq_wash_t at 24+M and org_wash_t at 28+M.
			BitRoutines.Copy(command,current,plate,ComponentInterface.MAXSTRLEN-1);
			current += ComponentInterface.MAXSTRLEN;
			BitRoutines.Copy(command,current,seq_num);
			current += sizeof(int);
			BitRoutines.Copy(command,current,x);
			current += sizeof(int);
			BitRoutines.Copy(command,current,y);
			current += sizeof(int);
			BitRoutines.Copy(command,current,height);
			current += sizeof(double);
			BitRoutines.Copy(command,current,aq_wash_t);
			current += sizeof(int);
			BitRoutines.Copy(command,current,org_wash_t);
			current += sizeof(int);
			// Returns once the frame is queued; the sip itself is not awaited.
			if (!_cmdQ.Push(command)) return 3;
			try {
				_action_start_signal.Release();
			} catch {
				return 7;
			}
			return 0;
		}
		/// <summary>
		/// Fire-and-forget stop request that must still obtain this instance's mutex first. A query
		/// running on another thread can therefore delay it, or make it return -1 after
		/// MaxWaitMillis.
		/// </summary>
		public int stop_all_motion(
		) {
			int ret = -1;
			if (mutex.WaitOne(MaxWaitMillis,false)) {
				ret = wrapped_stop_all_motion();
				mutex.ReleaseMutex();
			}
			return ret;
		}
		// wrapped
		public int wrapped_stop_all_motion(
		) {
			if (!_initialized) return 6;
			// A 4-byte frame with no payload.
			short length = 2 * sizeof(short);
			byte[] command = new byte[length];
			short cmd = (short) SipperIF.ACTIONS.STOP_ALL_MOTION;
			BitRoutines.Copy(command,0,length);
			int current = sizeof(short);
			BitRoutines.Copy(command,current,cmd);
			if (!_cmdQ.Push(command)) return 3;
			try {
				_action_start_signal.Release();
			} catch {
				return 7;
			}
			return 0;
		}
		/// <summary>
		/// Fire-and-forget wash request.
		/// </summary>
		public int wash(
				int wpd_aq_wash_t, int wpd_org_wash_t
		) {
			int ret = -1;
			if (mutex.WaitOne(MaxWaitMillis,false)) {
				ret = wrapped_wash(wpd_aq_wash_t, wpd_org_wash_t);
				mutex.ReleaseMutex();
			}
			return ret;
		}
		// wrapped
		public int wrapped_wash(
				int aq_wash_t, int org_wash_t
		) {
			if (!_initialized) return 6;
			// A 12-byte frame with aq_wash_t at offset 4 and org_wash_t at offset 8, the same
			// order as the last two sip arguments.
			short length = (short) (2 * sizeof(short) + sizeof(int) + sizeof(int));
			byte[] command = new byte[length];
			short cmd = (short) SipperIF.ACTIONS.WASH;
			BitRoutines.Copy(command,0,length);
			int current = sizeof(short);
			BitRoutines.Copy(command,current,cmd);
			current += sizeof(short);
			BitRoutines.Copy(command,current,aq_wash_t);
			current += sizeof(int);
			BitRoutines.Copy(command,current,org_wash_t);
			current += sizeof(int);
			if (!_cmdQ.Push(command)) return 3;
			try {
				_action_start_signal.Release();
			} catch {
				return 7;
			}
			return 0;
		}
		/// <summary>
		/// The wrapper presets the string to "", but the wrapped method sets it to null first. A
		/// caller therefore gets "" only when the mutex wait times out, and null on any other
		/// non-zero return.
		/// </summary>
		public int get_plate_info(
				out string wpd_get_plate_info__plate_config, out int wpd_get_plate_info__wells_x, out int wpd_get_plate_info__wells_y
		) {
			wpd_get_plate_info__plate_config = "";
			wpd_get_plate_info__wells_x = 0;
			wpd_get_plate_info__wells_y = 0;
			int ret = -1;
			if (mutex.WaitOne(MaxWaitMillis,false)) {
				ret = wrapped_get_plate_info(out wpd_get_plate_info__plate_config, out wpd_get_plate_info__wells_x, out wpd_get_plate_info__wells_y);
				mutex.ReleaseMutex();
			}
			return ret;
		}
		// wrapped
		public int wrapped_get_plate_info(
				out string get_plate_info__plate_config, out int get_plate_info__wells_x, out int get_plate_info__wells_y
		) {
			get_plate_info__plate_config = null;
			get_plate_info__wells_x = 0;
			get_plate_info__wells_y = 0;
			if (!_initialized) return 6;
			// An 8-byte query frame with no arguments, whose single reply fills three fields.
			short length = (short) (2 * sizeof(short) + sizeof(int));
			byte[] command = new byte[length];
			short cmd = (short) SipperIF.ACTIONS.GET_PLATE_INFO;
			BitRoutines.Copy(command,0,length);
			int current = sizeof(short);
			BitRoutines.Copy(command,current,cmd);
			current += sizeof(short);
			if (!_action_mutex.WaitOne(MaxWaitMillis,false)) return 2;
			int actionID = GetNewActionID();
			BitRoutines.Copy(command,current,actionID);
			current += sizeof(int);
			while (_action_done_signal.WaitOne(0,false));
			if (!_cmdQ.Push(command)) {
				_action_mutex.ReleaseMutex();
				return 3;
			}
			try {
				_action_start_signal.Release();
			} catch {
				_action_mutex.ReleaseMutex();
				return 7;
			}
			if (!_action_done_signal.WaitOne(MaxWaitMillis,false)) {
				_action_mutex.ReleaseMutex();
				return 4;
			}
			if (GetPropertyActionID() != actionID) {
				_action_mutex.ReleaseMutex();
				return 5;
			}
			// Read order does not matter, since all three values belong to the completed action
			// and _action_mutex is still held.
			get_plate_info__plate_config = get_get_plate_info__plate_config();
			get_plate_info__wells_x = get_get_plate_info__wells_x();
			get_plate_info__wells_y = get_get_plate_info__wells_y();
			_action_mutex.ReleaseMutex();
			return 0;
		}
		/// <summary>
		/// Returns "" on a mutex timeout and null on any other failure, the same split as
		/// get_plate_info.
		/// </summary>
		public int get_all_plate_configs(
				out string wpd_get_all_plate_configs__plate_configs
		) {
			wpd_get_all_plate_configs__plate_configs = "";
			int ret = -1;
			if (mutex.WaitOne(MaxWaitMillis,false)) {
				ret = wrapped_get_all_plate_configs(out wpd_get_all_plate_configs__plate_configs);
				mutex.ReleaseMutex();
			}
			return ret;
		}
		// wrapped
		public int wrapped_get_all_plate_configs(
				out string get_all_plate_configs__plate_configs
		) {
			get_all_plate_configs__plate_configs = null;
			if (!_initialized) return 6;
			// An 8-byte query frame. The text read back is limited to MAXSTRLEN bytes by its
			// reader.
			short length = (short) (2 * sizeof(short) + sizeof(int));
			byte[] command = new byte[length];
			short cmd = (short) SipperIF.ACTIONS.GET_ALL_PLATE_CONFIGS;
			BitRoutines.Copy(command,0,length);
			int current = sizeof(short);
			BitRoutines.Copy(command,current,cmd);
			current += sizeof(short);
			if (!_action_mutex.WaitOne(MaxWaitMillis,false)) return 2;
			int actionID = GetNewActionID();
			BitRoutines.Copy(command,current,actionID);
			current += sizeof(int);
			while (_action_done_signal.WaitOne(0,false));
			if (!_cmdQ.Push(command)) {
				_action_mutex.ReleaseMutex();
				return 3;
			}
			try {
				_action_start_signal.Release();
			} catch {
				_action_mutex.ReleaseMutex();
				return 7;
			}
			if (!_action_done_signal.WaitOne(MaxWaitMillis,false)) {
				_action_mutex.ReleaseMutex();
				return 4;
			}
			if (GetPropertyActionID() != actionID) {
				_action_mutex.ReleaseMutex();
				return 5;
			}
			get_all_plate_configs__plate_configs = get_get_all_plate_configs__plate_configs();
			_action_mutex.ReleaseMutex();
			return 0;
		}
		/// <summary>
		/// Fire-and-forget request with a 4-byte frame and no payload.
		/// </summary>
		public int reset_run_stats(
		) {
			int ret = -1;
			if (mutex.WaitOne(MaxWaitMillis,false)) {
				ret = wrapped_reset_run_stats();
				mutex.ReleaseMutex();
			}
			return ret;
		}
		// wrapped
		public int wrapped_reset_run_stats(
		) {
			if (!_initialized) return 6;
			short length = 2 * sizeof(short);
			byte[] command = new byte[length];
			short cmd = (short) SipperIF.ACTIONS.RESET_RUN_STATS;
			BitRoutines.Copy(command,0,length);
			int current = sizeof(short);
			BitRoutines.Copy(command,current,cmd);
			if (!_cmdQ.Push(command)) return 3;
			try {
				_action_start_signal.Release();
			} catch {
				return 7;
			}
			return 0;
		}
		/// <summary>
		/// Query whose at_position value is passed back as a raw int, with no conversion.
		/// </summary>
		public int at_plate_swap_position(
				out int wpd_at_plate_swap_position__at_position
		) {
			wpd_at_plate_swap_position__at_position = 0;
			int ret = -1;
			if (mutex.WaitOne(MaxWaitMillis,false)) {
				ret = wrapped_at_plate_swap_position(out wpd_at_plate_swap_position__at_position);
				mutex.ReleaseMutex();
			}
			return ret;
		}
		// wrapped
		public int wrapped_at_plate_swap_position(
				out int at_plate_swap_position__at_position
		) {
			at_plate_swap_position__at_position = 0;
			if (!_initialized) return 6;
			// An 8-byte frame: header plus action ID.
			short length = (short) (2 * sizeof(short) + sizeof(int));
			byte[] command = new byte[length];
			short cmd = (short) SipperIF.ACTIONS.AT_PLATE_SWAP_POSITION;
			BitRoutines.Copy(command,0,length);
			int current = sizeof(short);
			BitRoutines.Copy(command,current,cmd);
			current += sizeof(short);
			if (!_action_mutex.WaitOne(MaxWaitMillis,false)) return 2;
			int actionID = GetNewActionID();
			BitRoutines.Copy(command,current,actionID);
			current += sizeof(int);
			while (_action_done_signal.WaitOne(0,false));
			if (!_cmdQ.Push(command)) {
				_action_mutex.ReleaseMutex();
				return 3;
			}
			try {
				_action_start_signal.Release();
			} catch {
				_action_mutex.ReleaseMutex();
				return 7;
			}
			if (!_action_done_signal.WaitOne(MaxWaitMillis,false)) {
				_action_mutex.ReleaseMutex();
				return 4;
			}
			if (GetPropertyActionID() != actionID) {
				_action_mutex.ReleaseMutex();
				return 5;
			}
			at_plate_swap_position__at_position = get_at_plate_swap_position__at_position();
			_action_mutex.ReleaseMutex();
			return 0;
		}
		/// <summary>
		/// Fire-and-forget call whose only argument is the clear value.
		/// </summary>
		public int twister_arm_clear_of_stage(
				int wpd_clear
		) {
			int ret = -1;
			if (mutex.WaitOne(MaxWaitMillis,false)) {
				ret = wrapped_twister_arm_clear_of_stage(wpd_clear);
				mutex.ReleaseMutex();
			}
			return ret;
		}
		// wrapped
		public int wrapped_twister_arm_clear_of_stage(
				int clear
		) {
			if (!_initialized) return 6;
			// An 8-byte frame with the clear int at offset 4; no reply is awaited.
			short length = (short) (2 * sizeof(short) + sizeof(int));
			byte[] command = new byte[length];
			short cmd = (short) SipperIF.ACTIONS.TWISTER_ARM_CLEAR_OF_STAGE;
			BitRoutines.Copy(command,0,length);
			int current = sizeof(short);
			BitRoutines.Copy(command,current,cmd);
			current += sizeof(short);
			BitRoutines.Copy(command,current,clear);
			current += sizeof(int);
			if (!_cmdQ.Push(command)) return 3;
			try {
				_action_start_signal.Release();
			} catch {
				return 7;
			}
			return 0;
		}
		/// <summary>
		/// Rows and columns each take a separate exchange, so a caller needing both makes two
		/// calls, each taking both mutexes in turn.
		/// </summary>
		public int get_num_plate_rows(
				out int wpd_get_num_plate_rows__rows
		) {
			wpd_get_num_plate_rows__rows = 0;
			int ret = -1;
			if (mutex.WaitOne(MaxWaitMillis,false)) {
				ret = wrapped_get_num_plate_rows(out wpd_get_num_plate_rows__rows);
				mutex.ReleaseMutex();
			}
			return ret;
		}
		// wrapped
		public int wrapped_get_num_plate_rows(
				out int get_num_plate_rows__rows
		) {
			get_num_plate_rows__rows = 0;
			if (!_initialized) return 6;
			// An 8-byte query frame with only the header and action ID.
			short length = (short) (2 * sizeof(short) + sizeof(int));
			byte[] command = new byte[length];
			short cmd = (short) SipperIF.ACTIONS.GET_NUM_PLATE_ROWS;
			BitRoutines.Copy(command,0,length);
			int current = sizeof(short);
			BitRoutines.Copy(command,current,cmd);
			current += sizeof(short);
			if (!_action_mutex.WaitOne(MaxWaitMillis,false)) return 2;
			int actionID = GetNewActionID();
			BitRoutines.Copy(command,current,actionID);
			current += sizeof(int);
			while (_action_done_signal.WaitOne(0,false));
			if (!_cmdQ.Push(command)) {
				_action_mutex.ReleaseMutex();
				return 3;
			}
			try {
				_action_start_signal.Release();
			} catch {
				_action_mutex.ReleaseMutex();
				return 7;
			}
			if (!_action_done_signal.WaitOne(MaxWaitMillis,false)) {
				_action_mutex.ReleaseMutex();
				return 4;
			}
			if (GetPropertyActionID() != actionID) {
				_action_mutex.ReleaseMutex();
				return 5;
			}
			get_num_plate_rows__rows = get_get_num_plate_rows__rows();
			_action_mutex.ReleaseMutex();
			return 0;
		}
		/// <summary>
		/// Same exchange as get_num_plate_rows except for the code at offset 2 and the reply offset
		/// read.
		/// </summary>
		public int get_num_plate_cols(
				out int wpd_get_num_plate_cols__cols
		) {
			wpd_get_num_plate_cols__cols = 0;
			int ret = -1;
			if (mutex.WaitOne(MaxWaitMillis,false)) {
				ret = wrapped_get_num_plate_cols(out wpd_get_num_plate_cols__cols);
				mutex.ReleaseMutex();
			}
			return ret;
		}
		// wrapped
		public int wrapped_get_num_plate_cols(
				out int get_num_plate_cols__cols
		) {
			get_num_plate_cols__cols = 0;
			if (!_initialized) return 6;
			short length = (short) (2 * sizeof(short) + sizeof(int));
			byte[] command = new byte[length];
			short cmd = (short) SipperIF.ACTIONS.GET_NUM_PLATE_COLS;
			BitRoutines.Copy(command,0,length);
			int current = sizeof(short);
			BitRoutines.Copy(command,current,cmd);
			current += sizeof(short);
			if (!_action_mutex.WaitOne(MaxWaitMillis,false)) return 2;
			int actionID = GetNewActionID();
			BitRoutines.Copy(command,current,actionID);
			current += sizeof(int);
			while (_action_done_signal.WaitOne(0,false));
			if (!_cmdQ.Push(command)) {
				_action_mutex.ReleaseMutex();
				return 3;
			}
			try {
				_action_start_signal.Release();
			} catch {
				_action_mutex.ReleaseMutex();
				return 7;
			}
			if (!_action_done_signal.WaitOne(MaxWaitMillis,false)) {
				_action_mutex.ReleaseMutex();
				return 4;
			}
			if (GetPropertyActionID() != actionID) {
				_action_mutex.ReleaseMutex();
				return 5;
			}
			get_num_plate_cols__cols = get_get_num_plate_cols__cols();
			_action_mutex.ReleaseMutex();
			return 0;
		}
		/// <summary>
		/// Query whose homed value is passed back as a raw int.
		/// </summary>
		public int is_homed(
				out int wpd_is_homed__homed
		) {
			wpd_is_homed__homed = 0;
			int ret = -1;
			if (mutex.WaitOne(MaxWaitMillis,false)) {
				ret = wrapped_is_homed(out wpd_is_homed__homed);
				mutex.ReleaseMutex();
			}
			return ret;
		}
		// wrapped
		public int wrapped_is_homed(
				out int is_homed__homed
		) {
			is_homed__homed = 0;
			if (!_initialized) return 6;
			// An 8-byte frame, header plus action ID, laid out like the other query frames that
			// take no arguments.
			short length = (short) (2 * sizeof(short) + sizeof(int));
			byte[] command = new byte[length];
			short cmd = (short) SipperIF.ACTIONS.IS_HOMED;
			BitRoutines.Copy(command,0,length);
			int current = sizeof(short);
			BitRoutines.Copy(command,current,cmd);
			current += sizeof(short);
			if (!_action_mutex.WaitOne(MaxWaitMillis,false)) return 2;
			int actionID = GetNewActionID();
			BitRoutines.Copy(command,current,actionID);
			current += sizeof(int);
			while (_action_done_signal.WaitOne(0,false));
			if (!_cmdQ.Push(command)) {
				_action_mutex.ReleaseMutex();
				return 3;
			}
			try {
				_action_start_signal.Release();
			} catch {
				_action_mutex.ReleaseMutex();
				return 7;
			}
			if (!_action_done_signal.WaitOne(MaxWaitMillis,false)) {
				_action_mutex.ReleaseMutex();
				return 4;
			}
			if (GetPropertyActionID() != actionID) {
				_action_mutex.ReleaseMutex();
				return 5;
			}
			is_homed__homed = get_is_homed__homed();
			_action_mutex.ReleaseMutex();
			return 0;
		}
		/// <summary>
		/// Query whose value is passed back as a raw int, read from the last field of the reply
		/// block.
		/// </summary>
		public int get_inhibit_state(
				out int wpd_get_inhibit_state__value
		) {
			wpd_get_inhibit_state__value = 0;
			int ret = -1;
			if (mutex.WaitOne(MaxWaitMillis,false)) {
				ret = wrapped_get_inhibit_state(out wpd_get_inhibit_state__value);
				mutex.ReleaseMutex();
			}
			return ret;
		}
		// wrapped
		public int wrapped_get_inhibit_state(
				out int get_inhibit_state__value
		) {
			get_inhibit_state__value = 0;
			if (!_initialized) return 6;
			short length = (short) (2 * sizeof(short) + sizeof(int));
			byte[] command = new byte[length];
			short cmd = (short) SipperIF.ACTIONS.GET_INHIBIT_STATE;
			BitRoutines.Copy(command,0,length);
			int current = sizeof(short);
			BitRoutines.Copy(command,current,cmd);
			current += sizeof(short);
			if (!_action_mutex.WaitOne(MaxWaitMillis,false)) return 2;
			int actionID = GetNewActionID();
			BitRoutines.Copy(command,current,actionID);
			current += sizeof(int);
			while (_action_done_signal.WaitOne(0,false));
			if (!_cmdQ.Push(command)) {
				_action_mutex.ReleaseMutex();
				return 3;
			}
			try {
				_action_start_signal.Release();
			} catch {
				_action_mutex.ReleaseMutex();
				return 7;
			}
			if (!_action_done_signal.WaitOne(MaxWaitMillis,false)) {
				_action_mutex.ReleaseMutex();
				return 4;
			}
			if (GetPropertyActionID() != actionID) {
				_action_mutex.ReleaseMutex();
				return 5;
			}
			get_inhibit_state__value = get_get_inhibit_state__value();
			_action_mutex.ReleaseMutex();
			return 0;
		}
		/// <summary>
		/// Fire-and-forget request with a 4-byte frame, no payload and no reply.
		/// </summary>
		public int sample_interface_states_changed(
		) {
			int ret = -1;
			if (mutex.WaitOne(MaxWaitMillis,false)) {
				ret = wrapped_sample_interface_states_changed();
				mutex.ReleaseMutex();
			}
			return ret;
		}
		// wrapped
		public int wrapped_sample_interface_states_changed(
		) {
			if (!_initialized) return 6;
			short length = 2 * sizeof(short);
			byte[] command = new byte[length];
			short cmd = (short) SipperIF.ACTIONS.SAMPLE_INTERFACE_STATES_CHANGED;
			BitRoutines.Copy(command,0,length);
			int current = sizeof(short);
			BitRoutines.Copy(command,current,cmd);
			if (!_cmdQ.Push(command)) return 3;
			try {
				_action_start_signal.Release();
			} catch {
				return 7;
			}
			return 0;
		}
		/// <summary>
		/// Fire-and-forget call carrying one int.
		/// </summary>
		public int log_sip_sensor(
				int wpd_onoff
		) {
			int ret = -1;
			if (mutex.WaitOne(MaxWaitMillis,false)) {
				ret = wrapped_log_sip_sensor(wpd_onoff);
				mutex.ReleaseMutex();
			}
			return ret;
		}
		// wrapped
		public int wrapped_log_sip_sensor(
				int onoff
		) {
			if (!_initialized) return 6;
			// An 8-byte frame with onoff at offset 4.
			short length = (short) (2 * sizeof(short) + sizeof(int));
			byte[] command = new byte[length];
			short cmd = (short) SipperIF.ACTIONS.LOG_SIP_SENSOR;
			BitRoutines.Copy(command,0,length);
			int current = sizeof(short);
			BitRoutines.Copy(command,current,cmd);
			current += sizeof(short);
			BitRoutines.Copy(command,current,onoff);
			current += sizeof(int);
			if (!_cmdQ.Push(command)) return 3;
			try {
				_action_start_signal.Release();
			} catch {
				return 7;
			}
			return 0;
		}
		// default
		public override string process_command(
				Command cmd
		) {
			int retVal;
			string retStr = "";
			// A CmdId that matches no member handled here falls to the default branch, which hands
			// the whole command to the base class.
			switch ((SipperIF.ACTIONS) cmd.CmdId) {
				case ACTIONS.GET_STATUS:
					int get_status__status;
					retVal = get_status(out get_status__status);
					if (retVal == 0) retStr = IFName + " get_status <status>=" + get_status__status;
					break;
				case ACTIONS.SYSTEM_CONFIGURED:
					int system_configured__val;
					retVal = system_configured(out system_configured__val);
					if (retVal == 0) retStr = IFName + " system_configured <val>=" + system_configured__val;
					break;
				case ACTIONS.HOME:
					retVal = home();
					break;
				case ACTIONS.SET_ACTIVE_PLATE:
					// Arguments are taken by position from cmd.Params, so the command must carry
					// them in the order and kinds the method takes.
					retVal = set_active_plate(cmd.Params[0].Str);
					break;
				case ACTIONS.SET_PLATE_TYPE:
					retVal = set_plate_type(cmd.Params[0].Str, cmd.Params[1].Int);
					break;
				case ACTIONS.GET_PLATE_TYPE:
					int get_plate_type__type;
					retVal = get_plate_type(cmd.Params[0].Str, out get_plate_type__type);
					// Successful replies echo the inputs as well as the outputs, with strings
					// wrapped in double quotes. For plate P1 with type 3 the text is the interface
					// name followed by get_plate_type <plateName>="P1" <type>=3.
					if (retVal == 0) retStr = IFName + " get_plate_type <plateName>=\"" + cmd.Params[0].Str  + "\" <type>=" + get_plate_type__type;
					break;
				case ACTIONS.SET_MISSED_SIP_TOL:
					retVal = set_missed_sip_tol(cmd.Params[0].Int);
					break;
				case ACTIONS.GET_MISSED_SIP_TOL:
					int get_missed_sip_tol__tol;
					retVal = get_missed_sip_tol(out get_missed_sip_tol__tol);
					if (retVal == 0) retStr = IFName + " get_missed_sip_tol <tol>=" + get_missed_sip_tol__tol;
					break;
				case ACTIONS.SET_POSITION:
					int set_position__success;
					retVal = set_position(cmd.Params[0].Str, cmd.Params[1].Int, out set_position__success);
					// The success value is appended as an int after the echoed name and pos_id,
					// for example <pos_id>=2 <success>=1.
					if (retVal == 0) retStr = IFName + " set_position <name>=\"" + cmd.Params[0].Str  + "\" <pos_id>=" + cmd.Params[1].Int + " <success>=" + set_position__success;
					break;
				case ACTIONS.GOTO_POSITION:
					retVal = goto_position(cmd.Params[0].Int);
					break;
				case ACTIONS.GOTO_POSITION_SAFE:
					retVal = goto_position_safe(cmd.Params[0].Int);
					break;
				case ACTIONS.EMERGENCY:
					int emergency__out_control_id;
					retVal = emergency(cmd.Params[0].Int, out emergency__out_control_id);
					if (retVal == 0) retStr = IFName + " emergency <in_control_id>=" + cmd.Params[0].Int + " <out_control_id>=" + emergency__out_control_id;
					break;
				case ACTIONS.RESET_ERROR_STATE:
					retVal = reset_error_state();
					break;
				case ACTIONS.GET_CURRENT_POSITIONS:
					double get_current_positions__x;
					double get_current_positions__y;
					double get_current_positions__z;
					retVal = get_current_positions(out get_current_positions__x, out get_current_positions__y, out get_current_positions__z);
					// Doubles are concatenated with default formatting, so the separators follow
					// the current culture; for example x=1.5, y=0 and z=-2.25 give <x>=1.5 <y>=0
					// <z>=-2.25.
					if (retVal == 0) retStr = IFName + " get_current_positions <x>=" + get_current_positions__x + " <y>=" + get_current_positions__y + " <z>=" + get_current_positions__z;
					break;
				case ACTIONS.SIP:
					// For sip, index 0 must be a string, indices 1 to 3 ints, index 4 a real for
					// the height and indices 5 and 6 ints.
					retVal = sip(cmd.Params[0].Str, cmd.Params[1].Int, cmd.Params[2].Int, cmd.Params[3].Int, cmd.Params[4].Real, cmd.Params[5].Int, cmd.Params[6].Int);
					break;
				case ACTIONS.STOP_ALL_MOTION:
					retVal = stop_all_motion();
					break;
				case ACTIONS.WASH:
					retVal = wash(cmd.Params[0].Int, cmd.Params[1].Int);
					break;
				case ACTIONS.GET_PLATE_INFO:
					string get_plate_info__plate_config;
					int get_plate_info__wells_x;
					int get_plate_info__wells_y;
					retVal = get_plate_info(out get_plate_info__plate_config, out get_plate_info__wells_x, out get_plate_info__wells_y);
					// The text is built only on a zero return, after the string has been read, so
					// the null preset on failure never reaches this concatenation.
					if (retVal == 0) retStr = IFName + " get_plate_info <plate_config>=\"" + get_plate_info__plate_config  + "\" <wells_x>=" + get_plate_info__wells_x + " <wells_y>=" + get_plate_info__wells_y;
					break;
				case ACTIONS.GET_ALL_PLATE_CONFIGS:
					string get_all_plate_configs__plate_configs;
					retVal = get_all_plate_configs(out get_all_plate_configs__plate_configs);
					if (retVal == 0) retStr = IFName + " get_all_plate_configs <plate_configs>=\"" + get_all_plate_configs__plate_configs  + "\"";
					break;
				case ACTIONS.RESET_RUN_STATS:
					retVal = reset_run_stats();
					break;
				case ACTIONS.AT_PLATE_SWAP_POSITION:
					int at_plate_swap_position__at_position;
					retVal = at_plate_swap_position(out at_plate_swap_position__at_position);
					if (retVal == 0) retStr = IFName + " at_plate_swap_position <at_position>=" + at_plate_swap_position__at_position;
					break;
				case ACTIONS.TWISTER_ARM_CLEAR_OF_STAGE:
					retVal = twister_arm_clear_of_stage(cmd.Params[0].Int);
					break;
				case ACTIONS.GET_NUM_PLATE_ROWS:
					int get_num_plate_rows__rows;
					retVal = get_num_plate_rows(out get_num_plate_rows__rows);
					if (retVal == 0) retStr = IFName + " get_num_plate_rows <rows>=" + get_num_plate_rows__rows;
					break;
				case ACTIONS.GET_NUM_PLATE_COLS:
					int get_num_plate_cols__cols;
					retVal = get_num_plate_cols(out get_num_plate_cols__cols);
					if (retVal == 0) retStr = IFName + " get_num_plate_cols <cols>=" + get_num_plate_cols__cols;
					break;
				case ACTIONS.IS_HOMED:
					int is_homed__homed;
					retVal = is_homed(out is_homed__homed);
					if (retVal == 0) retStr = IFName + " is_homed <homed>=" + is_homed__homed;
					break;
				case ACTIONS.GET_INHIBIT_STATE:
					int get_inhibit_state__value;
					retVal = get_inhibit_state(out get_inhibit_state__value);
					if (retVal == 0) retStr = IFName + " get_inhibit_state <value>=" + get_inhibit_state__value;
					break;
				case ACTIONS.SAMPLE_INTERFACE_STATES_CHANGED:
					retVal = sample_interface_states_changed();
					break;
				case ACTIONS.LOG_SIP_SENSOR:
					retVal = log_sip_sensor(cmd.Params[0].Int);
					break;
				default: 
					// retVal is not assigned on this path, and the base result string is returned
					// unchanged.
					retStr = base.process_command(cmd);
					break;
			} // switch
			return retStr;
		}
	} // class
} // namespace
