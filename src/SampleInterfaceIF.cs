/*
 * Turns calls for sipping, cycle states, valves, timing files and vacuum readings into
 * length-prefixed byte commands, pushes them onto the inherited _cmdQ and releases
 * _action_start_signal. Action methods return as soon as the command is queued. Query methods also
 * take _action_mutex, tag the command with a fresh action id, wait on _action_done_signal, check
 * the id and read their results from fixed slots in the shared _properties block that the
 * constructors lay out. Each public entry point serializes callers on a private mutex and hands
 * the work to its wrapped_ counterpart. process_command maps incoming Command ids onto these entry
 * points and formats successful query results as text.
 */
using Qualevex.Utilities;

namespace Qualevex.RENNETEC {
  /// <summary>
  /// The command methods report outcomes as RC codes cast to int rather than throwing. They use
  /// members declared in ComponentIF: _cmdName2Int, _offset, _properties, _cmdQ, the action signals
  /// and mutex, MaxWaitMillis, MAXSTRLEN and _initialized.
  /// </summary>
  public class SampleInterfaceIF: ComponentIF, ISampleInterface {
    /// <summary>
    /// These ids are the keys process_command switches on. The same numbers are written again as
    /// hard-coded short literals into bytes 2-3 of each encoded command: wrapped_start_sipping
    /// writes 12 to match START_SIPPING, and so on up to 51 for VACUUM_CHECK_DELAY. If a value here
    /// changes without its literal, the two disagree.
    /// </summary>
    private enum ACTIONS: int {
      START_SIPPING = 12,
      GET_TIMING_FILE = 13,
      GET_SAMPLE_TIMING = 14,
      STOP_SIPPING = 15,
      CYCLE_STATE = 16,
      SET_CYCLE_STATE_NAME = 17,
      GET_CYCLE_STATE_NAME = 18,
      SET_CYCLE_STATE_DURATION = 19,
      GET_CYCLE_STATE_DURATION = 20,
      GET_NUM_CYCLE_STATES = 21,
      COMMAND_VALVE = 22,
      COMMAND_ALL_VALVES = 23,
      GET_VALVE_POS = 24,
      GET_VALVES_STATUS_CODE = 25,
      GET_STATUS_BITMASK = 26,
      GET_VALVE_STEPS_LOAD = 27,
      SET_VALVE_STEPS_LOAD = 28,
      GET_VALVE_STEPS_INJECT = 29,
      SET_VALVE_STEPS_INJECT = 30,
      GET_VALVE_STEPS_TOL = 31,
      SET_VALVE_STEPS_TOL = 32,
      GET_ERROR_CODE = 33,
      CLEAR_ERROR_CODE = 34,
      EXERCISE_VALVE = 35,
      SET_VALVE_TO_HOME = 36,
      HOME_VALVE_USING_INDEX = 37,
      GET_VALVE_HOMED = 38,
      SET_VALVE_HOMED = 39,
      INIT_VALVE = 40,
      NEW_TIMING_FILE = 41,
      NEW_TOF_MAP_FILE = 42,
      RECORD_TIMING_START = 43,
      RECORD_TIMING_END = 44,
      ZERO_VALVE_POS = 45,
      TASK_THREAD_BUSY = 46,
      RESET_SAMPLE_COUNT = 47,
      GET_VACUUM = 48,
      VACUUM_SENSOR_PRESENT = 49,
      VACUUM_THRESHOLD = 50,
      VACUUM_CHECK_DELAY = 51
    }

    /// <summary>
    /// Byte offsets into _properties where each query's result is read back. Each name joins the
    /// query to its result field, so _get_sample_timing__siptimeptr holds the siptime result of
    /// get_sample_timing. Both constructors assign these in declaration order by advancing the
    /// inherited _offset.
    /// </summary>
    private int _get_timing_file__fpathptr;
    private int _get_sample_timing__barcodeptr;
    private int _get_sample_timing__injectionptr;
    private int _get_sample_timing__sequenceptr;
    private int _get_sample_timing__siptimeptr;
    private int _get_sample_timing__sipsensorptr;
    private int _cycle_state__stateptr;
    private int _get_cycle_state_name__nameptr;
    private int _get_cycle_state_duration__durationptr;
    private int _get_num_cycle_states__num_statesptr;
    private int _get_valve_pos__stepsptr;
    private int _get_valves_status_code__valve_status_codeptr;
    private int _get_status_bitmask__status_bitmaskptr;
    private int _get_valve_steps_load__stepsptr;
    private int _get_valve_steps_inject__stepsptr;
    private int _get_valve_steps_tol__stepsptr;
    private int _get_error_code__ccodeptr;
    private int _get_valve_homed__homedptr;
    private int _new_timing_file__successptr;
    private int _new_tof_map_file__successptr;
    private int _task_thread_busy__iptr;
    private int _get_vacuum__kPaptr;
    private int _vacuum_sensor_present__iptr;
    private int _vacuum_threshold__kPaptr;
    private int _vacuum_check_delay__secptr;
    
    /// <summary>
    /// Per-instance System.Threading.Mutex held by every non-wrapped command method around its
    /// wrapped_ call, so each instance builds and sends one command at a time. If it can't be taken
    /// within MaxWaitMillis, the entry point returns INITIALIZATION_FAILURE without running
    /// anything. A Mutex is owned by a thread, so ReleaseMutex must run on the thread that acquired
    /// it; the synchronous calls here do that. Calling a wrapped_ method directly bypasses this
    /// lock.
    /// </summary>
    private System.Threading.Mutex mutex = new System.Threading.Mutex();
    
    /// <summary>
    /// Registers every command name against its ACTIONS id in the inherited _cmdName2Int, then
    /// reserves result slots in _properties. The named constructor below repeats the same two steps
    /// after calling base(name), so any added command or slot must be added to both.
    /// </summary>
    public SampleInterfaceIF() {
      // Keys are the lower-case method names, and each maps to the same id that process_command
      // compares cmd.CmdId against.
      _cmdName2Int["start_sipping"] = (int)ACTIONS.START_SIPPING;
      _cmdName2Int["get_timing_file"] = (int)ACTIONS.GET_TIMING_FILE;
      _cmdName2Int["get_sample_timing"] = (int)ACTIONS.GET_SAMPLE_TIMING;
      _cmdName2Int["stop_sipping"] = (int)ACTIONS.STOP_SIPPING;
      _cmdName2Int["cycle_state"] = (int)ACTIONS.CYCLE_STATE;
      _cmdName2Int["set_cycle_state_name"] = (int)ACTIONS.SET_CYCLE_STATE_NAME;
      _cmdName2Int["get_cycle_state_name"] = (int)ACTIONS.GET_CYCLE_STATE_NAME;
      _cmdName2Int["set_cycle_state_duration"] = (int)ACTIONS.SET_CYCLE_STATE_DURATION;
      _cmdName2Int["get_cycle_state_duration"] = (int)ACTIONS.GET_CYCLE_STATE_DURATION;
      _cmdName2Int["get_num_cycle_states"] = (int)ACTIONS.GET_NUM_CYCLE_STATES;
      _cmdName2Int["command_valve"] = (int)ACTIONS.COMMAND_VALVE;
      _cmdName2Int["command_all_valves"] = (int)ACTIONS.COMMAND_ALL_VALVES;
      _cmdName2Int["get_valve_pos"] = (int)ACTIONS.GET_VALVE_POS;
      _cmdName2Int["get_valves_status_code"] = (int)ACTIONS.GET_VALVES_STATUS_CODE;
      _cmdName2Int["get_status_bitmask"] = (int)ACTIONS.GET_STATUS_BITMASK;
      _cmdName2Int["get_valve_steps_load"] = (int)ACTIONS.GET_VALVE_STEPS_LOAD;
      _cmdName2Int["set_valve_steps_load"] = (int)ACTIONS.SET_VALVE_STEPS_LOAD;
      _cmdName2Int["get_valve_steps_inject"] = (int)ACTIONS.GET_VALVE_STEPS_INJECT;
      _cmdName2Int["set_valve_steps_inject"] = (int)ACTIONS.SET_VALVE_STEPS_INJECT;
      _cmdName2Int["get_valve_steps_tol"] = (int)ACTIONS.GET_VALVE_STEPS_TOL;
      _cmdName2Int["set_valve_steps_tol"] = (int)ACTIONS.SET_VALVE_STEPS_TOL;
      _cmdName2Int["get_error_code"] = (int)ACTIONS.GET_ERROR_CODE;
      _cmdName2Int["clear_error_code"] = (int)ACTIONS.CLEAR_ERROR_CODE;
      _cmdName2Int["exercise_valve"] = (int)ACTIONS.EXERCISE_VALVE;
      _cmdName2Int["set_valve_to_home"] = (int)ACTIONS.SET_VALVE_TO_HOME;
      _cmdName2Int["home_valve_using_index"] = (int)ACTIONS.HOME_VALVE_USING_INDEX;
      _cmdName2Int["get_valve_homed"] = (int)ACTIONS.GET_VALVE_HOMED;
      _cmdName2Int["set_valve_homed"] = (int)ACTIONS.SET_VALVE_HOMED;
      _cmdName2Int["init_valve"] = (int)ACTIONS.INIT_VALVE;
      _cmdName2Int["new_timing_file"] = (int)ACTIONS.NEW_TIMING_FILE;
      _cmdName2Int["new_tof_map_file"] = (int)ACTIONS.NEW_TOF_MAP_FILE;
      _cmdName2Int["record_timing_start"] = (int)ACTIONS.RECORD_TIMING_START;
      _cmdName2Int["record_timing_end"] = (int)ACTIONS.RECORD_TIMING_END;
      _cmdName2Int["zero_valve_pos"] = (int)ACTIONS.ZERO_VALVE_POS;
      _cmdName2Int["task_thread_busy"] = (int)ACTIONS.TASK_THREAD_BUSY;
      _cmdName2Int["reset_sample_count"] = (int)ACTIONS.RESET_SAMPLE_COUNT;
      _cmdName2Int["get_vacuum"] = (int)ACTIONS.GET_VACUUM;
      _cmdName2Int["vacuum_sensor_present"] = (int)ACTIONS.VACUUM_SENSOR_PRESENT;
      _cmdName2Int["vacuum_threshold"] = (int)ACTIONS.VACUUM_THRESHOLD;
      _cmdName2Int["vacuum_check_delay"] = (int)ACTIONS.VACUUM_CHECK_DELAY;

      // Slots are packed back to back from whatever _offset held on entry: strings take MAXSTRLEN
      // bytes, ints 4 and doubles 8. With a starting value B, fpath sits at B and barcode at
      // B+MAXSTRLEN. Injection is at B+2*MAXSTRLEN, sequence 4 bytes later and siptime 4 after
      // that. Sipsensor follows 8 bytes after siptime, because siptime is a double. Inserting or
      // resizing any slot moves every slot after it.
      _get_timing_file__fpathptr = _offset;
      _offset += MAXSTRLEN;
      _get_sample_timing__barcodeptr = _offset;
      _offset += MAXSTRLEN;
      _get_sample_timing__injectionptr = _offset;
      _offset += 4;
      _get_sample_timing__sequenceptr = _offset;
      _offset += 4;
      // Eight bytes, because get_get_sample_timing__siptime reads this slot with UnsafeReadDouble.
      // The reader type and the width reserved here must agree.
      _get_sample_timing__siptimeptr = _offset;
      _offset += 8;
      _get_sample_timing__sipsensorptr = _offset;
      _offset += 4;
      // From here the layout mixes int slots with the third string slot, the cycle state name. All
      // of these are read only by the query methods further down.
      _cycle_state__stateptr = _offset;
      _offset += 4;
      _get_cycle_state_name__nameptr = _offset;
      _offset += MAXSTRLEN;
      _get_cycle_state_duration__durationptr = _offset;
      _offset += 4;
      _get_num_cycle_states__num_statesptr = _offset;
      _offset += 4;
      _get_valve_pos__stepsptr = _offset;
      _offset += 4;
      _get_valves_status_code__valve_status_codeptr = _offset;
      _offset += 4;
      _get_status_bitmask__status_bitmaskptr = _offset;
      _offset += 4;
      _get_valve_steps_load__stepsptr = _offset;
      _offset += 4;
      _get_valve_steps_inject__stepsptr = _offset;
      _offset += 4;
      _get_valve_steps_tol__stepsptr = _offset;
      _offset += 4;
      _get_error_code__ccodeptr = _offset;
      _offset += 4;
      _get_valve_homed__homedptr = _offset;
      _offset += 4;
      _new_timing_file__successptr = _offset;
      _offset += 4;
      _new_tof_map_file__successptr = _offset;
      _offset += 4;
      _task_thread_busy__iptr = _offset;
      _offset += 4;
      // get_vacuum, vacuum_threshold and vacuum_check_delay each get 8 bytes, since their getters
      // read doubles. vacuum_sensor_present, placed between them, is an int and gets 4.
      _get_vacuum__kPaptr = _offset;
      _offset += 8;
      _vacuum_sensor_present__iptr = _offset;
      _offset += 4;
      _vacuum_threshold__kPaptr = _offset;
      _offset += 8;
      _vacuum_check_delay__secptr = _offset;
      // After this step the block has grown by 3*MAXSTRLEN + 104 bytes: three strings, eighteen
      // 4-byte ints and four 8-byte doubles. _offset now points just past the last slot.
      _offset += 8;

      // Assigned the same value in both constructors, after the layout; keep the two constructors
      // in step if it changes.
      _qsize = 1000000;
    }
    
    /// <summary>
    /// Same registration and slot layout as the parameterless constructor, but name goes to the
    /// ComponentIF constructor first. The base constructor runs before this body, so anything it
    /// does to _offset or _cmdName2Int is in place before these slots are appended.
    /// </summary>
    public SampleInterfaceIF(string name) : base(name) {
      _cmdName2Int["start_sipping"] = (int)ACTIONS.START_SIPPING;
      _cmdName2Int["get_timing_file"] = (int)ACTIONS.GET_TIMING_FILE;
      _cmdName2Int["get_sample_timing"] = (int)ACTIONS.GET_SAMPLE_TIMING;
      _cmdName2Int["stop_sipping"] = (int)ACTIONS.STOP_SIPPING;
      _cmdName2Int["cycle_state"] = (int)ACTIONS.CYCLE_STATE;
      _cmdName2Int["set_cycle_state_name"] = (int)ACTIONS.SET_CYCLE_STATE_NAME;
      _cmdName2Int["get_cycle_state_name"] = (int)ACTIONS.GET_CYCLE_STATE_NAME;
      _cmdName2Int["set_cycle_state_duration"] = (int)ACTIONS.SET_CYCLE_STATE_DURATION;
      _cmdName2Int["get_cycle_state_duration"] = (int)ACTIONS.GET_CYCLE_STATE_DURATION;
      _cmdName2Int["get_num_cycle_states"] = (int)ACTIONS.GET_NUM_CYCLE_STATES;
      _cmdName2Int["command_valve"] = (int)ACTIONS.COMMAND_VALVE;
      _cmdName2Int["command_all_valves"] = (int)ACTIONS.COMMAND_ALL_VALVES;
      _cmdName2Int["get_valve_pos"] = (int)ACTIONS.GET_VALVE_POS;
      _cmdName2Int["get_valves_status_code"] = (int)ACTIONS.GET_VALVES_STATUS_CODE;
      _cmdName2Int["get_status_bitmask"] = (int)ACTIONS.GET_STATUS_BITMASK;
      _cmdName2Int["get_valve_steps_load"] = (int)ACTIONS.GET_VALVE_STEPS_LOAD;
      _cmdName2Int["set_valve_steps_load"] = (int)ACTIONS.SET_VALVE_STEPS_LOAD;
      _cmdName2Int["get_valve_steps_inject"] = (int)ACTIONS.GET_VALVE_STEPS_INJECT;
      _cmdName2Int["set_valve_steps_inject"] = (int)ACTIONS.SET_VALVE_STEPS_INJECT;
      _cmdName2Int["get_valve_steps_tol"] = (int)ACTIONS.GET_VALVE_STEPS_TOL;
      _cmdName2Int["set_valve_steps_tol"] = (int)ACTIONS.SET_VALVE_STEPS_TOL;
      _cmdName2Int["get_error_code"] = (int)ACTIONS.GET_ERROR_CODE;
      _cmdName2Int["clear_error_code"] = (int)ACTIONS.CLEAR_ERROR_CODE;
      _cmdName2Int["exercise_valve"] = (int)ACTIONS.EXERCISE_VALVE;
      _cmdName2Int["set_valve_to_home"] = (int)ACTIONS.SET_VALVE_TO_HOME;
      _cmdName2Int["home_valve_using_index"] = (int)ACTIONS.HOME_VALVE_USING_INDEX;
      _cmdName2Int["get_valve_homed"] = (int)ACTIONS.GET_VALVE_HOMED;
      _cmdName2Int["set_valve_homed"] = (int)ACTIONS.SET_VALVE_HOMED;
      _cmdName2Int["init_valve"] = (int)ACTIONS.INIT_VALVE;
      _cmdName2Int["new_timing_file"] = (int)ACTIONS.NEW_TIMING_FILE;
      _cmdName2Int["new_tof_map_file"] = (int)ACTIONS.NEW_TOF_MAP_FILE;
      _cmdName2Int["record_timing_start"] = (int)ACTIONS.RECORD_TIMING_START;
      _cmdName2Int["record_timing_end"] = (int)ACTIONS.RECORD_TIMING_END;
      _cmdName2Int["zero_valve_pos"] = (int)ACTIONS.ZERO_VALVE_POS;
      _cmdName2Int["task_thread_busy"] = (int)ACTIONS.TASK_THREAD_BUSY;
      _cmdName2Int["reset_sample_count"] = (int)ACTIONS.RESET_SAMPLE_COUNT;
      _cmdName2Int["get_vacuum"] = (int)ACTIONS.GET_VACUUM;
      _cmdName2Int["vacuum_sensor_present"] = (int)ACTIONS.VACUUM_SENSOR_PRESENT;
      _cmdName2Int["vacuum_threshold"] = (int)ACTIONS.VACUUM_THRESHOLD;
      _cmdName2Int["vacuum_check_delay"] = (int)ACTIONS.VACUUM_CHECK_DELAY;

      // Must match the parameterless constructor's layout exactly, so instances built either way
      // keep every result slot at the same position relative to the starting _offset.
      _get_timing_file__fpathptr = _offset;
      _offset += MAXSTRLEN;
      _get_sample_timing__barcodeptr = _offset;
      _offset += MAXSTRLEN;
      _get_sample_timing__injectionptr = _offset;
      _offset += 4;
      _get_sample_timing__sequenceptr = _offset;
      _offset += 4;
      _get_sample_timing__siptimeptr = _offset;
      _offset += 8;
      _get_sample_timing__sipsensorptr = _offset;
      _offset += 4;
      _cycle_state__stateptr = _offset;
      _offset += 4;
      _get_cycle_state_name__nameptr = _offset;
      _offset += MAXSTRLEN;
      _get_cycle_state_duration__durationptr = _offset;
      _offset += 4;
      _get_num_cycle_states__num_statesptr = _offset;
      _offset += 4;
      _get_valve_pos__stepsptr = _offset;
      _offset += 4;
      _get_valves_status_code__valve_status_codeptr = _offset;
      _offset += 4;
      _get_status_bitmask__status_bitmaskptr = _offset;
      _offset += 4;
      _get_valve_steps_load__stepsptr = _offset;
      _offset += 4;
      _get_valve_steps_inject__stepsptr = _offset;
      _offset += 4;
      _get_valve_steps_tol__stepsptr = _offset;
      _offset += 4;
      _get_error_code__ccodeptr = _offset;
      _offset += 4;
      _get_valve_homed__homedptr = _offset;
      _offset += 4;
      _new_timing_file__successptr = _offset;
      _offset += 4;
      _new_tof_map_file__successptr = _offset;
      _offset += 4;
      _task_thread_busy__iptr = _offset;
      _offset += 4;
      _get_vacuum__kPaptr = _offset;
      _offset += 8;
      _vacuum_sensor_present__iptr = _offset;
      _offset += 4;
      _vacuum_threshold__kPaptr = _offset;
      _offset += 8;
      _vacuum_check_delay__secptr = _offset;
      _offset += 8;

      _qsize = 1000000;
    }

    /// <summary>
    /// Each get_ helper reads one result slot straight from _properties at the offset reserved in
    /// the constructor and takes no lock of its own. The wrapped_ query methods call them only
    /// while holding _action_mutex and after the action id has matched, so the value belongs to the
    /// reply just checked.
    /// </summary>
    private string get_get_timing_file__fpath() {
      return _properties.UnsafeReadString(_get_timing_file__fpathptr, MAXSTRLEN);
    }

    /// <summary>
    /// String slots are read with the full MAXSTRLEN width they were given in the constructor.
    /// </summary>
    private string get_get_sample_timing__barcode() {
      return _properties.UnsafeReadString(_get_sample_timing__barcodeptr, MAXSTRLEN);
    }

    private int get_get_sample_timing__injection() {
      return _properties.UnsafeReadInt(_get_sample_timing__injectionptr);
    }

    private int get_get_sample_timing__sequence() {
      return _properties.UnsafeReadInt(_get_sample_timing__sequenceptr);
    }

    /// <summary>
    /// One of four double readers; the others are the three vacuum values. Every other numeric
    /// result here is an int.
    /// </summary>
    private double get_get_sample_timing__siptime() {
      return _properties.UnsafeReadDouble(_get_sample_timing__siptimeptr);
    }

    private int get_get_sample_timing__sipsensor() {
      return _properties.UnsafeReadInt(_get_sample_timing__sipsensorptr);
    }

    private int get_cycle_state__state() {
      return _properties.UnsafeReadInt(_cycle_state__stateptr);
    }

    private string get_get_cycle_state_name__name() {
      return _properties.UnsafeReadString(_get_cycle_state_name__nameptr, MAXSTRLEN);
    }

    private int get_get_cycle_state_duration__duration() {
      return _properties.UnsafeReadInt(_get_cycle_state_duration__durationptr);
    }

    private int get_get_num_cycle_states__num_states() {
      return _properties.UnsafeReadInt(_get_num_cycle_states__num_statesptr);
    }

    private int get_get_valve_pos__steps() {
      return _properties.UnsafeReadInt(_get_valve_pos__stepsptr);
    }

    private int get_get_valves_status_code__valve_status_code() {
      return _properties.UnsafeReadInt(_get_valves_status_code__valve_status_codeptr);
    }

    private int get_get_status_bitmask__status_bitmask() {
      return _properties.UnsafeReadInt(_get_status_bitmask__status_bitmaskptr);
    }

    private int get_get_valve_steps_load__steps() {
      return _properties.UnsafeReadInt(_get_valve_steps_load__stepsptr);
    }

    private int get_get_valve_steps_inject__steps() {
      return _properties.UnsafeReadInt(_get_valve_steps_inject__stepsptr);
    }

    private int get_get_valve_steps_tol__steps() {
      return _properties.UnsafeReadInt(_get_valve_steps_tol__stepsptr);
    }

    private int get_get_error_code__ccode() {
      return _properties.UnsafeReadInt(_get_error_code__ccodeptr);
    }

    private int get_get_valve_homed__homed() {
      return _properties.UnsafeReadInt(_get_valve_homed__homedptr);
    }

    /// <summary>
    /// The success value is whatever the reply left in the slot. This class passes it through
    /// without interpreting it.
    /// </summary>
    private int get_new_timing_file__success() {
      return _properties.UnsafeReadInt(_new_timing_file__successptr);
    }

    private int get_new_tof_map_file__success() {
      return _properties.UnsafeReadInt(_new_tof_map_file__successptr);
    }

    private int get_task_thread_busy__i() {
      return _properties.UnsafeReadInt(_task_thread_busy__iptr);
    }

    /// <summary>
    /// get_vacuum's result is read as a double from the 8-byte slot reserved for it.
    /// </summary>
    private double get_get_vacuum__kPa() {
      return _properties.UnsafeReadDouble(_get_vacuum__kPaptr);
    }

    private int get_vacuum_sensor_present__i() {
      return _properties.UnsafeReadInt(_vacuum_sensor_present__iptr);
    }

    private double get_vacuum_threshold__kPa() {
      return _properties.UnsafeReadDouble(_vacuum_threshold__kPaptr);
    }

    private double get_vacuum_check_delay__sec() {
      return _properties.UnsafeReadDouble(_vacuum_check_delay__secptr);
    }

    /// <summary>
    /// rc starts as INITIALIZATION_FAILURE, which is what the caller receives when mutex can't be
    /// acquired within MaxWaitMillis. Otherwise the wrapped_ result is returned after the mutex is
    /// released. Since wrapped_start_sipping only queues the command, OK means queued and
    /// signalled, not that sipping has begun.
    /// </summary>
    public int start_sipping(string wpd_plate, int wpd_seq_num, int wpd_row, int wpd_col, int wpd_good_sip) {
      int rc = (int)RC.INITIALIZATION_FAILURE;
      // WaitOne with a timeout returns false instead of blocking forever. In that case the wrapped
      // call is skipped and nothing is queued.
      if (mutex.WaitOne(MaxWaitMillis, false)) {
        rc = wrapped_start_sipping(wpd_plate, wpd_seq_num, wpd_row, wpd_col, wpd_good_sip);
        mutex.ReleaseMutex();
      }
      return rc;
    }

    /// <summary>
    /// An action command: it encodes plate, seq_num, row, col and good_sip, queues them and signals
    /// _action_start_signal. It does not take _action_mutex or wait for _action_done_signal, so it
    /// returns no results and cannot report whether the operation itself succeeded.
    /// </summary>
    public int wrapped_start_sipping(string plate, int seq_num, int row, int col, int good_sip) {
      if (_initialized == false) {
        return (int)RC.NOT_INITIALIZED;
      }

      //Setup external_command
      short cmdlength_ = (short)(4 + MAXSTRLEN + 4 + 4 + 4 + 4);
      // Layout: bytes 0-1 hold the total length, bytes 2-3 hold id 12, then come a MAXSTRLEN-wide
      // plate field and four 4-byte ints, giving 4 + MAXSTRLEN + 16 bytes. A new byte array is
      // zero-filled, so any plate bytes the copy leaves unwritten stay zero.
      byte[] cmd_ = new byte[cmdlength_];
      short start_sipping_ = 12;
      // The command's own size goes at offset 0, ahead of the id. Every command built in this
      // class starts with the same two-short header.
      BitRoutines.Copy(cmd_, 0, cmdlength_);
      int cmd_offset_ = 2;
      // The id is a short literal rather than a cast from ACTIONS; it has to equal START_SIPPING.
      BitRoutines.Copy(cmd_, cmd_offset_, start_sipping_);
      cmd_offset_ += 2;
      // MAXSTRLEN - 1 is passed as the copy limit. The offset below still advances by the full
      // MAXSTRLEN whatever plate's length, so seq_num always starts at byte 4 + MAXSTRLEN.
      BitRoutines.Copy(cmd_, cmd_offset_, plate, MAXSTRLEN - 1);
      cmd_offset_ += (int)MAXSTRLEN;
      // The four ints follow in parameter order at 4 + MAXSTRLEN, +4, +8 and +12. The decoder of
      // the queue must read them in the same order.
      BitRoutines.Copy(cmd_, cmd_offset_, seq_num);
      cmd_offset_ += 4;
      BitRoutines.Copy(cmd_, cmd_offset_, row);
      cmd_offset_ += 4;
      BitRoutines.Copy(cmd_, cmd_offset_, col);
      cmd_offset_ += 4;
      BitRoutines.Copy(cmd_, cmd_offset_, good_sip);
      cmd_offset_ += 4;
      // If the queue refuses the command, nothing is signalled and CMD_QUEUE_FAILURE is returned.
      // The start signal is released only for a command that is actually queued.
      if (_cmdQ.Push(cmd_) == false) {
        return (int)RC.CMD_QUEUE_FAILURE;
      }
      try {
        // Any exception from Release becomes MISC_FAILURE. The command is already in _cmdQ by
        // then, so a caller seeing MISC_FAILURE cannot assume it was discarded.
        _action_start_signal.Release();
      }
      catch {
        return (int)RC.MISC_FAILURE;
      }

      return (int)RC.OK;
    }

    /// <summary>
    /// The out string is preset to "" so it is defined when mutex times out. Once
    /// wrapped_get_timing_file runs, it overwrites the value: null on any failure inside the
    /// wrapped call, the read path only on OK.
    /// </summary>
    public int get_timing_file(int wpd_fileNo,
        out string wpd_get_timing_file__fpath) {
      wpd_get_timing_file__fpath = "";
      int rc = (int)RC.INITIALIZATION_FAILURE;
      if (mutex.WaitOne(MaxWaitMillis, false)) {
        rc = wrapped_get_timing_file(wpd_fileNo,
            out wpd_get_timing_file__fpath);
        mutex.ReleaseMutex();
      }
      return rc;
    }

    /// <summary>
    /// A query: it sends fileNo tagged with a new action id, waits for the done signal and reads
    /// the path from the fpath slot. Every return after _action_mutex is taken releases it first,
    /// so a failed call never leaves the next query blocked.
    /// </summary>
    public int wrapped_get_timing_file(int fileNo,
        out string get_timing_file__fpath) {
      get_timing_file__fpath = null;
      if (_initialized == false) {
        return (int)RC.NOT_INITIALIZED;
      }

      //Setup external_command
      short cmdlength_ = 4 + 4 + 4;
      // Layout, 12 bytes: bytes 0-1 hold length 12, bytes 2-3 id 13, bytes 4-7 fileNo, and bytes
      // 8-11 the action id written after _action_mutex is taken.
      byte[] cmd_ = new byte[cmdlength_];
      short get_timing_file_ = 13;
      BitRoutines.Copy(cmd_, 0, cmdlength_);
      int cmd_offset_ = 2;
      BitRoutines.Copy(cmd_, cmd_offset_, get_timing_file_);
      cmd_offset_ += 2;
      BitRoutines.Copy(cmd_, cmd_offset_, fileNo);
      cmd_offset_ += 4;

      // One _action_mutex holder at a time, because the done signal and the result slots are
      // single shared resources. Timing out here returns before anything is queued, and the path
      // stays null.
      if (_action_mutex.WaitOne(MaxWaitMillis, false) == false) {
        return (int)RC.ACTION_MUTEX_TIMEOUT;
      }
      // The id is allocated only while _action_mutex is held and goes into the command's last 4
      // bytes, so the reply can be matched to this request after the wait.
      int actionID_ = GetNewActionID();
      BitRoutines.Copy(cmd_, cmd_offset_, actionID_);
      cmd_offset_ += 4;

      // Polls with a zero timeout until no done signal is pending, clearing any left by an earlier
      // query whose caller gave up with DONE_TIMEOUT. That way a stale signal doesn't end the wait
      // below at once; a late one arriving after this loop is caught by the action id check
      // instead.
      do {
      } while (_action_done_signal.WaitOne(0, false) == true);
      // On a queue failure the lock is released before returning, because nothing will ever answer
      // this id.
      if (_cmdQ.Push(cmd_) == false) {
        _action_mutex.ReleaseMutex();
        return (int)RC.CMD_QUEUE_FAILURE;
      }
      try {
        _action_start_signal.Release();
      }
      catch {
        _action_mutex.ReleaseMutex();
        return (int)RC.MISC_FAILURE;
      }

      // Waits up to MaxWaitMillis for completion. On timeout the command stays queued and may
      // still complete later, which is why each later query drains stale signals and checks the
      // id.
      if (_action_done_signal.WaitOne(MaxWaitMillis, false) == false) {
        _action_mutex.ReleaseMutex();
        return (int)RC.DONE_TIMEOUT;
      }

      // Results are read only if GetPropertyActionID returns the id sent. Example: request A times
      // out, request B is sent, and A's late completion sets the done signal; if
      // GetPropertyActionID still returns A's id, B gets ACTION_ID_MISMATCH instead of A's path.
      if (GetPropertyActionID() != actionID_) {
        _action_mutex.ReleaseMutex();
        return (int)RC.ACTION_ID_MISMATCH;
      }

      //Setup external_properties
      get_timing_file__fpath = get_get_timing_file__fpath();

      // Released only after the path is copied out, so no other query here can overwrite the fpath
      // slot between the id check and the read.
      _action_mutex.ReleaseMutex();
      return (int)RC.OK;
    }

    /// <summary>
    /// All five outputs are preset so they are defined if mutex times out. The barcode is "" in
    /// that case but null when the wrapped call itself fails.
    /// </summary>
    public int get_sample_timing(out string wpd_get_sample_timing__barcode,
        out int wpd_get_sample_timing__injection,
        out int wpd_get_sample_timing__sequence,
        out double wpd_get_sample_timing__siptime,
        out int wpd_get_sample_timing__sipsensor) {
      wpd_get_sample_timing__barcode = "";
      wpd_get_sample_timing__injection = 0;
      wpd_get_sample_timing__sequence = 0;
      wpd_get_sample_timing__siptime = 0;
      wpd_get_sample_timing__sipsensor = 0;
      int rc = (int)RC.INITIALIZATION_FAILURE;
      if (mutex.WaitOne(MaxWaitMillis, false)) {
        rc = wrapped_get_sample_timing(out wpd_get_sample_timing__barcode,
            out wpd_get_sample_timing__injection,
            out wpd_get_sample_timing__sequence,
            out wpd_get_sample_timing__siptime,
            out wpd_get_sample_timing__sipsensor);
        mutex.ReleaseMutex();
      }
      return rc;
    }

    /// <summary>
    /// A query with no inputs. The command is only the header plus action id, and the reply fills
    /// five slots that are read together after the id check.
    /// </summary>
    public int wrapped_get_sample_timing(out string get_sample_timing__barcode,
        out int get_sample_timing__injection,
        out int get_sample_timing__sequence,
        out double get_sample_timing__siptime,
        out int get_sample_timing__sipsensor) {
      get_sample_timing__barcode = null;
      get_sample_timing__injection = 0;
      get_sample_timing__sequence = 0;
      get_sample_timing__siptime = 0;
      get_sample_timing__sipsensor = 0;
      if (_initialized == false) {
        return (int)RC.NOT_INITIALIZED;
      }

      //Setup external_command
      short cmdlength_ = 4 + 4;
      // Layout, 8 bytes: length 8, id 14, then the action id at bytes 4-7.
      byte[] cmd_ = new byte[cmdlength_];
      short get_sample_timing_ = 14;
      BitRoutines.Copy(cmd_, 0, cmdlength_);
      int cmd_offset_ = 2;
      BitRoutines.Copy(cmd_, cmd_offset_, get_sample_timing_);
      cmd_offset_ += 2;

      if (_action_mutex.WaitOne(MaxWaitMillis, false) == false) {
        return (int)RC.ACTION_MUTEX_TIMEOUT;
      }
      // Same drain, push, wait and id check sequence as wrapped_get_timing_file, applied to the
      // five sample timing slots.
      int actionID_ = GetNewActionID();
      BitRoutines.Copy(cmd_, cmd_offset_, actionID_);
      cmd_offset_ += 4;

      do {
      } while (_action_done_signal.WaitOne(0, false) == true);
      if (_cmdQ.Push(cmd_) == false) {
        _action_mutex.ReleaseMutex();
        return (int)RC.CMD_QUEUE_FAILURE;
      }
      try {
        _action_start_signal.Release();
      }
      catch {
        _action_mutex.ReleaseMutex();
        return (int)RC.MISC_FAILURE;
      }

      if (_action_done_signal.WaitOne(MaxWaitMillis, false) == false) {
        _action_mutex.ReleaseMutex();
        return (int)RC.DONE_TIMEOUT;
      }

      if (GetPropertyActionID() != actionID_) {
        _action_mutex.ReleaseMutex();
        return (int)RC.ACTION_ID_MISMATCH;
      }

      //Setup external_properties
      get_sample_timing__barcode = get_get_sample_timing__barcode();
      // All five values are read under _action_mutex, so they come from the same reply. On any
      // earlier return they keep their defaults of null and zeros.
      get_sample_timing__injection = get_get_sample_timing__injection();
      get_sample_timing__sequence = get_get_sample_timing__sequence();
      get_sample_timing__siptime = get_get_sample_timing__siptime();
      get_sample_timing__sipsensor = get_get_sample_timing__sipsensor();

      // The lock is released only after the last of the five reads, for the same reason as in the
      // single-value queries.
      _action_mutex.ReleaseMutex();
      return (int)RC.OK;
    }

    /// <summary>
    /// Returns INITIALIZATION_FAILURE when mutex can't be taken in time, and otherwise the wrapped
    /// result.
    /// </summary>
    public int stop_sipping() {
      int rc = (int)RC.INITIALIZATION_FAILURE;
      if (mutex.WaitOne(MaxWaitMillis, false)) {
        rc = wrapped_stop_sipping();
        mutex.ReleaseMutex();
      }
      return rc;
    }

    /// <summary>
    /// Sends a header-only action command and doesn't wait, so OK means queued and signalled.
    /// </summary>
    public int wrapped_stop_sipping() {
      if (_initialized == false) {
        return (int)RC.NOT_INITIALIZED;
      }

      //Setup external_command
      short cmdlength_ = 4;
      // Layout, 4 bytes: length 4 and id 15. cmd_offset_ isn't advanced past the id because
      // nothing else is written.
      byte[] cmd_ = new byte[cmdlength_];
      short stop_sipping_ = 15;
      BitRoutines.Copy(cmd_, 0, cmdlength_);
      int cmd_offset_ = 2;
      BitRoutines.Copy(cmd_, cmd_offset_, stop_sipping_);
      if (_cmdQ.Push(cmd_) == false) {
        return (int)RC.CMD_QUEUE_FAILURE;
      }
      try {
        _action_start_signal.Release();
      }
      catch {
        return (int)RC.MISC_FAILURE;
      }

      return (int)RC.OK;
    }

    /// <summary>
    /// The state is preset to 0, which is also what a caller sees on any failure.
    /// </summary>
    public int cycle_state(out int wpd_cycle_state__state) {
      wpd_cycle_state__state = 0;
      int rc = (int)RC.INITIALIZATION_FAILURE;
      if (mutex.WaitOne(MaxWaitMillis, false)) {
        rc = wrapped_cycle_state(out wpd_cycle_state__state);
        mutex.ReleaseMutex();
      }
      return rc;
    }

    /// <summary>
    /// A query with no inputs; the reply's state is read as an int from the cycle state slot.
    /// </summary>
    public int wrapped_cycle_state(out int cycle_state__state) {
      cycle_state__state = 0;
      if (_initialized == false) {
        return (int)RC.NOT_INITIALIZED;
      }

      //Setup external_command
      short cmdlength_ = 4 + 4;
      // Layout, 8 bytes: length 8, id 16, action id at bytes 4-7.
      byte[] cmd_ = new byte[cmdlength_];
      short cycle_state_ = 16;
      BitRoutines.Copy(cmd_, 0, cmdlength_);
      int cmd_offset_ = 2;
      BitRoutines.Copy(cmd_, cmd_offset_, cycle_state_);
      cmd_offset_ += 2;

      // A timeout here means another query held _action_mutex for MaxWaitMillis. The state stays 0
      // and nothing is sent.
      if (_action_mutex.WaitOne(MaxWaitMillis, false) == false) {
        return (int)RC.ACTION_MUTEX_TIMEOUT;
      }
      int actionID_ = GetNewActionID();
      BitRoutines.Copy(cmd_, cmd_offset_, actionID_);
      cmd_offset_ += 4;

      do {
      } while (_action_done_signal.WaitOne(0, false) == true);
      if (_cmdQ.Push(cmd_) == false) {
        _action_mutex.ReleaseMutex();
        return (int)RC.CMD_QUEUE_FAILURE;
      }
      try {
        _action_start_signal.Release();
      }
      catch {
        _action_mutex.ReleaseMutex();
        return (int)RC.MISC_FAILURE;
      }

      if (_action_done_signal.WaitOne(MaxWaitMillis, false) == false) {
        _action_mutex.ReleaseMutex();
        return (int)RC.DONE_TIMEOUT;
      }

      if (GetPropertyActionID() != actionID_) {
        _action_mutex.ReleaseMutex();
        return (int)RC.ACTION_ID_MISMATCH;
      }

      //Setup external_properties
      cycle_state__state = get_cycle_state__state();

      // The lock is released after the read; releasing it earlier would let another query
      // overwrite the state slot before it is copied.
      _action_mutex.ReleaseMutex();
      return (int)RC.OK;
    }

    /// <summary>
    /// A name setter: rc is INITIALIZATION_FAILURE on a mutex timeout, otherwise the wrapped
    /// result.
    /// </summary>
    public int set_cycle_state_name(int wpd_state,
        string wpd_name) {
      int rc = (int)RC.INITIALIZATION_FAILURE;
      if (mutex.WaitOne(MaxWaitMillis, false)) {
        rc = wrapped_set_cycle_state_name(wpd_state,
            wpd_name);
        mutex.ReleaseMutex();
      }
      return rc;
    }

    /// <summary>
    /// An action command carrying an int and a string. Nothing is read back, so the stored name can
    /// be checked only with get_cycle_state_name.
    /// </summary>
    public int wrapped_set_cycle_state_name(int state,
        string name) {
      if (_initialized == false) {
        return (int)RC.NOT_INITIALIZED;
      }

      //Setup external_command
      short cmdlength_ = (short)(4 + 4 + MAXSTRLEN);
      // Layout: length 8 + MAXSTRLEN, id 17, state at bytes 4-7, then a MAXSTRLEN-wide name field
      // from byte 8. Here the string follows the int, the reverse of start_sipping.
      byte[] cmd_ = new byte[cmdlength_];
      short set_cycle_state_name_ = 17;
      BitRoutines.Copy(cmd_, 0, cmdlength_);
      int cmd_offset_ = 2;
      BitRoutines.Copy(cmd_, cmd_offset_, set_cycle_state_name_);
      cmd_offset_ += 2;
      // The state index is written unchanged, with no range check in this class.
      BitRoutines.Copy(cmd_, cmd_offset_, state);
      cmd_offset_ += 4;
      // Uses the same MAXSTRLEN - 1 copy limit as plate. The name is the last field, so the offset
      // advance after it is not used again.
      BitRoutines.Copy(cmd_, cmd_offset_, name, MAXSTRLEN - 1);
      cmd_offset_ += (int)MAXSTRLEN;
      if (_cmdQ.Push(cmd_) == false) {
        return (int)RC.CMD_QUEUE_FAILURE;
      }
      try {
        _action_start_signal.Release();
      }
      catch {
        return (int)RC.MISC_FAILURE;
      }

      return (int)RC.OK;
    }

    /// <summary>
    /// The name out parameter is "" on a mutex timeout and null on any failure inside the wrapped
    /// call.
    /// </summary>
    public int get_cycle_state_name(int wpd_state,
        out string wpd_get_cycle_state_name__name) {
      wpd_get_cycle_state_name__name = "";
      int rc = (int)RC.INITIALIZATION_FAILURE;
      if (mutex.WaitOne(MaxWaitMillis, false)) {
        rc = wrapped_get_cycle_state_name(wpd_state,
            out wpd_get_cycle_state_name__name);
        mutex.ReleaseMutex();
      }
      return rc;
    }

    /// <summary>
    /// A query keyed by state. The reply's name comes from a MAXSTRLEN-wide result slot of its own,
    /// separate from anything set_cycle_state_name encoded.
    /// </summary>
    public int wrapped_get_cycle_state_name(int state,
        out string get_cycle_state_name__name) {
      get_cycle_state_name__name = null;
      if (_initialized == false) {
        return (int)RC.NOT_INITIALIZED;
      }

      //Setup external_command
      short cmdlength_ = 4 + 4 + 4;
      // Layout, 12 bytes: length 12, id 18, state at bytes 4-7, action id at bytes 8-11.
      byte[] cmd_ = new byte[cmdlength_];
      short get_cycle_state_name_ = 18;
      BitRoutines.Copy(cmd_, 0, cmdlength_);
      int cmd_offset_ = 2;
      BitRoutines.Copy(cmd_, cmd_offset_, get_cycle_state_name_);
      cmd_offset_ += 2;
      BitRoutines.Copy(cmd_, cmd_offset_, state);
      cmd_offset_ += 4;

      if (_action_mutex.WaitOne(MaxWaitMillis, false) == false) {
        return (int)RC.ACTION_MUTEX_TIMEOUT;
      }
      // The action id follows the state, the last input field, as in every query that takes an
      // argument.
      int actionID_ = GetNewActionID();
      BitRoutines.Copy(cmd_, cmd_offset_, actionID_);
      cmd_offset_ += 4;

      do {
      } while (_action_done_signal.WaitOne(0, false) == true);
      if (_cmdQ.Push(cmd_) == false) {
        _action_mutex.ReleaseMutex();
        return (int)RC.CMD_QUEUE_FAILURE;
      }
      try {
        _action_start_signal.Release();
      }
      catch {
        _action_mutex.ReleaseMutex();
        return (int)RC.MISC_FAILURE;
      }

      if (_action_done_signal.WaitOne(MaxWaitMillis, false) == false) {
        _action_mutex.ReleaseMutex();
        return (int)RC.DONE_TIMEOUT;
      }

      if (GetPropertyActionID() != actionID_) {
        _action_mutex.ReleaseMutex();
        return (int)RC.ACTION_ID_MISMATCH;
      }

      //Setup external_properties
      get_cycle_state_name__name = get_get_cycle_state_name__name();

      // The lock is released after the name is copied out of its slot.
      _action_mutex.ReleaseMutex();
      return (int)RC.OK;
    }

    /// <summary>
    /// rc is INITIALIZATION_FAILURE on a mutex timeout; otherwise it is the result of queuing the
    /// command.
    /// </summary>
    public int set_cycle_state_duration(int wpd_state,
        int wpd_duration) {
      int rc = (int)RC.INITIALIZATION_FAILURE;
      if (mutex.WaitOne(MaxWaitMillis, false)) {
        rc = wrapped_set_cycle_state_duration(wpd_state,
            wpd_duration);
        mutex.ReleaseMutex();
      }
      return rc;
    }

    /// <summary>
    /// An action command; the new duration is not confirmed, and get_cycle_state_duration can be
    /// used to read it back.
    /// </summary>
    public int wrapped_set_cycle_state_duration(int state,
        int duration) {
      if (_initialized == false) {
        return (int)RC.NOT_INITIALIZED;
      }

      //Setup external_command
      short cmdlength_ = 4 + 4 + 4;
      // Layout, 12 bytes: length 12, id 19, state at bytes 4-7, duration at bytes 8-11.
      byte[] cmd_ = new byte[cmdlength_];
      short set_cycle_state_duration_ = 19;
      BitRoutines.Copy(cmd_, 0, cmdlength_);
      int cmd_offset_ = 2;
      BitRoutines.Copy(cmd_, cmd_offset_, set_cycle_state_duration_);
      cmd_offset_ += 2;
      BitRoutines.Copy(cmd_, cmd_offset_, state);
      cmd_offset_ += 4;
      // The duration is written as a raw int with no unit conversion or range check here.
      BitRoutines.Copy(cmd_, cmd_offset_, duration);
      cmd_offset_ += 4;
      if (_cmdQ.Push(cmd_) == false) {
        return (int)RC.CMD_QUEUE_FAILURE;
      }
      try {
        _action_start_signal.Release();
      }
      catch {
        return (int)RC.MISC_FAILURE;
      }

      return (int)RC.OK;
    }

    /// <summary>
    /// The duration output is preset to 0 and stays 0 on any failure.
    /// </summary>
    public int get_cycle_state_duration(int wpd_state,
        out int wpd_get_cycle_state_duration__duration) {
      wpd_get_cycle_state_duration__duration = 0;
      int rc = (int)RC.INITIALIZATION_FAILURE;
      if (mutex.WaitOne(MaxWaitMillis, false)) {
        rc = wrapped_get_cycle_state_duration(wpd_state,
            out wpd_get_cycle_state_duration__duration);
        mutex.ReleaseMutex();
      }
      return rc;
    }

    /// <summary>
    /// A query keyed by state, answered through the single duration slot in _properties.
    /// </summary>
    public int wrapped_get_cycle_state_duration(int state,
        out int get_cycle_state_duration__duration) {
      get_cycle_state_duration__duration = 0;
      if (_initialized == false) {
        return (int)RC.NOT_INITIALIZED;
      }

      //Setup external_command
      short cmdlength_ = 4 + 4 + 4;
      // Layout, 12 bytes: length 12, id 20, state at bytes 4-7, action id at bytes 8-11.
      byte[] cmd_ = new byte[cmdlength_];
      short get_cycle_state_duration_ = 20;
      BitRoutines.Copy(cmd_, 0, cmdlength_);
      int cmd_offset_ = 2;
      BitRoutines.Copy(cmd_, cmd_offset_, get_cycle_state_duration_);
      cmd_offset_ += 2;
      BitRoutines.Copy(cmd_, cmd_offset_, state);
      cmd_offset_ += 4;

      if (_action_mutex.WaitOne(MaxWaitMillis, false) == false) {
        return (int)RC.ACTION_MUTEX_TIMEOUT;
      }
      int actionID_ = GetNewActionID();
      BitRoutines.Copy(cmd_, cmd_offset_, actionID_);
      cmd_offset_ += 4;

      do {
      } while (_action_done_signal.WaitOne(0, false) == true);
      if (_cmdQ.Push(cmd_) == false) {
        _action_mutex.ReleaseMutex();
        return (int)RC.CMD_QUEUE_FAILURE;
      }
      try {
        _action_start_signal.Release();
      }
      catch {
        _action_mutex.ReleaseMutex();
        return (int)RC.MISC_FAILURE;
      }

      if (_action_done_signal.WaitOne(MaxWaitMillis, false) == false) {
        _action_mutex.ReleaseMutex();
        return (int)RC.DONE_TIMEOUT;
      }

      if (GetPropertyActionID() != actionID_) {
        _action_mutex.ReleaseMutex();
        return (int)RC.ACTION_ID_MISMATCH;
      }

      //Setup external_properties
      get_cycle_state_duration__duration = get_get_cycle_state_duration__duration();

      // The lock is released after the duration read.
      _action_mutex.ReleaseMutex();
      return (int)RC.OK;
    }

    /// <summary>
    /// The count output is 0 on failure, which callers cannot tell apart from a real count of zero
    /// without checking rc.
    /// </summary>
    public int get_num_cycle_states(out int wpd_get_num_cycle_states__num_states) {
      wpd_get_num_cycle_states__num_states = 0;
      int rc = (int)RC.INITIALIZATION_FAILURE;
      if (mutex.WaitOne(MaxWaitMillis, false)) {
        rc = wrapped_get_num_cycle_states(out wpd_get_num_cycle_states__num_states);
        mutex.ReleaseMutex();
      }
      return rc;
    }

    /// <summary>
    /// A query with no inputs that reads the number of cycle states from its int slot.
    /// </summary>
    public int wrapped_get_num_cycle_states(out int get_num_cycle_states__num_states) {
      get_num_cycle_states__num_states = 0;
      if (_initialized == false) {
        return (int)RC.NOT_INITIALIZED;
      }

      //Setup external_command
      short cmdlength_ = 4 + 4;
      // Layout, 8 bytes: length 8, id 21, action id at bytes 4-7.
      byte[] cmd_ = new byte[cmdlength_];
      short get_num_cycle_states_ = 21;
      BitRoutines.Copy(cmd_, 0, cmdlength_);
      int cmd_offset_ = 2;
      BitRoutines.Copy(cmd_, cmd_offset_, get_num_cycle_states_);
      cmd_offset_ += 2;

      if (_action_mutex.WaitOne(MaxWaitMillis, false) == false) {
        return (int)RC.ACTION_MUTEX_TIMEOUT;
      }
      int actionID_ = GetNewActionID();
      BitRoutines.Copy(cmd_, cmd_offset_, actionID_);
      cmd_offset_ += 4;

      do {
      } while (_action_done_signal.WaitOne(0, false) == true);
      if (_cmdQ.Push(cmd_) == false) {
        _action_mutex.ReleaseMutex();
        return (int)RC.CMD_QUEUE_FAILURE;
      }
      try {
        _action_start_signal.Release();
      }
      catch {
        _action_mutex.ReleaseMutex();
        return (int)RC.MISC_FAILURE;
      }

      if (_action_done_signal.WaitOne(MaxWaitMillis, false) == false) {
        _action_mutex.ReleaseMutex();
        return (int)RC.DONE_TIMEOUT;
      }

      if (GetPropertyActionID() != actionID_) {
        _action_mutex.ReleaseMutex();
        return (int)RC.ACTION_ID_MISMATCH;
      }

      //Setup external_properties
      get_num_cycle_states__num_states = get_get_num_cycle_states__num_states();

      // The lock is released after the count has been copied.
      _action_mutex.ReleaseMutex();
      return (int)RC.OK;
    }

    /// <summary>
    /// rc is INITIALIZATION_FAILURE if mutex times out.
    /// </summary>
    public int command_valve(int wpd_valve,
        int wpd_command) {
      int rc = (int)RC.INITIALIZATION_FAILURE;
      if (mutex.WaitOne(MaxWaitMillis, false)) {
        rc = wrapped_command_valve(wpd_valve,
            wpd_command);
        mutex.ReleaseMutex();
      }
      return rc;
    }

    /// <summary>
    /// An action command for one valve. The meaning of command's values is left to whatever decodes
    /// the queue, since nothing here interprets them.
    /// </summary>
    public int wrapped_command_valve(int valve,
        int command) {
      if (_initialized == false) {
        return (int)RC.NOT_INITIALIZED;
      }

      //Setup external_command
      short cmdlength_ = 4 + 4 + 4;
      // Layout, 12 bytes: length 12, id 22, valve at bytes 4-7, command at bytes 8-11.
      byte[] cmd_ = new byte[cmdlength_];
      short command_valve_ = 22;
      BitRoutines.Copy(cmd_, 0, cmdlength_);
      int cmd_offset_ = 2;
      BitRoutines.Copy(cmd_, cmd_offset_, command_valve_);
      cmd_offset_ += 2;
      BitRoutines.Copy(cmd_, cmd_offset_, valve);
      cmd_offset_ += 4;
      BitRoutines.Copy(cmd_, cmd_offset_, command);
      cmd_offset_ += 4;
      if (_cmdQ.Push(cmd_) == false) {
        return (int)RC.CMD_QUEUE_FAILURE;
      }
      try {
        _action_start_signal.Release();
      }
      catch {
        return (int)RC.MISC_FAILURE;
      }

      return (int)RC.OK;
    }

    /// <summary>
    /// Takes three values at once and is serialized on mutex like the single-valve call.
    /// </summary>
    public int command_all_valves(int wpd_v1,
        int wpd_v2,
        int wpd_v3) {
      int rc = (int)RC.INITIALIZATION_FAILURE;
      if (mutex.WaitOne(MaxWaitMillis, false)) {
        rc = wrapped_command_all_valves(wpd_v1,
            wpd_v2,
            wpd_v3);
        mutex.ReleaseMutex();
      }
      return rc;
    }

    /// <summary>
    /// An action command with no reply. It carries exactly three values, v1, v2 and v3, rather than
    /// a valve number and command.
    /// </summary>
    public int wrapped_command_all_valves(int v1,
        int v2,
        int v3) {
      if (_initialized == false) {
        return (int)RC.NOT_INITIALIZED;
      }

      //Setup external_command
      short cmdlength_ = 4 + 4 + 4 + 4;
      // Layout, 16 bytes: length 16, id 23, then v1, v2 and v3 at bytes 4, 8 and 12.
      byte[] cmd_ = new byte[cmdlength_];
      short command_all_valves_ = 23;
      BitRoutines.Copy(cmd_, 0, cmdlength_);
      int cmd_offset_ = 2;
      BitRoutines.Copy(cmd_, cmd_offset_, command_all_valves_);
      cmd_offset_ += 2;
      // The three values keep their parameter order in the buffer.
      BitRoutines.Copy(cmd_, cmd_offset_, v1);
      cmd_offset_ += 4;
      BitRoutines.Copy(cmd_, cmd_offset_, v2);
      cmd_offset_ += 4;
      BitRoutines.Copy(cmd_, cmd_offset_, v3);
      cmd_offset_ += 4;
      if (_cmdQ.Push(cmd_) == false) {
        return (int)RC.CMD_QUEUE_FAILURE;
      }
      try {
        _action_start_signal.Release();
      }
      catch {
        return (int)RC.MISC_FAILURE;
      }

      return (int)RC.OK;
    }

    /// <summary>
    /// The steps output is 0 on failure.
    /// </summary>
    public int get_valve_pos(int wpd_valve,
        out int wpd_get_valve_pos__steps) {
      wpd_get_valve_pos__steps = 0;
      int rc = (int)RC.INITIALIZATION_FAILURE;
      if (mutex.WaitOne(MaxWaitMillis, false)) {
        rc = wrapped_get_valve_pos(wpd_valve,
            out wpd_get_valve_pos__steps);
        mutex.ReleaseMutex();
      }
      return rc;
    }

    /// <summary>
    /// A query keyed by valve that reads the position, in steps, from the int slot.
    /// </summary>
    public int wrapped_get_valve_pos(int valve,
        out int get_valve_pos__steps) {
      get_valve_pos__steps = 0;
      if (_initialized == false) {
        return (int)RC.NOT_INITIALIZED;
      }

      //Setup external_command
      short cmdlength_ = 4 + 4 + 4;
      // Layout, 12 bytes: length 12, id 24, valve at bytes 4-7, action id at bytes 8-11.
      byte[] cmd_ = new byte[cmdlength_];
      short get_valve_pos_ = 24;
      BitRoutines.Copy(cmd_, 0, cmdlength_);
      int cmd_offset_ = 2;
      BitRoutines.Copy(cmd_, cmd_offset_, get_valve_pos_);
      cmd_offset_ += 2;
      BitRoutines.Copy(cmd_, cmd_offset_, valve);
      cmd_offset_ += 4;

      if (_action_mutex.WaitOne(MaxWaitMillis, false) == false) {
        return (int)RC.ACTION_MUTEX_TIMEOUT;
      }
      int actionID_ = GetNewActionID();
      BitRoutines.Copy(cmd_, cmd_offset_, actionID_);
      cmd_offset_ += 4;

      do {
      } while (_action_done_signal.WaitOne(0, false) == true);
      if (_cmdQ.Push(cmd_) == false) {
        _action_mutex.ReleaseMutex();
        return (int)RC.CMD_QUEUE_FAILURE;
      }
      try {
        _action_start_signal.Release();
      }
      catch {
        _action_mutex.ReleaseMutex();
        return (int)RC.MISC_FAILURE;
      }

      if (_action_done_signal.WaitOne(MaxWaitMillis, false) == false) {
        _action_mutex.ReleaseMutex();
        return (int)RC.DONE_TIMEOUT;
      }

      if (GetPropertyActionID() != actionID_) {
        _action_mutex.ReleaseMutex();
        return (int)RC.ACTION_ID_MISMATCH;
      }

      //Setup external_properties
      get_valve_pos__steps = get_get_valve_pos__steps();

      _action_mutex.ReleaseMutex();
      return (int)RC.OK;
    }

    /// <summary>
    /// Returns the raw status code as an int, or 0 with a non-OK rc.
    /// </summary>
    public int get_valves_status_code(out int wpd_get_valves_status_code__valve_status_code) {
      wpd_get_valves_status_code__valve_status_code = 0;
      int rc = (int)RC.INITIALIZATION_FAILURE;
      if (mutex.WaitOne(MaxWaitMillis, false)) {
        rc = wrapped_get_valves_status_code(out wpd_get_valves_status_code__valve_status_code);
        mutex.ReleaseMutex();
      }
      return rc;
    }

    /// <summary>
    /// A query with no inputs. One code covers the valves together; there is no valve argument.
    /// </summary>
    public int wrapped_get_valves_status_code(out int get_valves_status_code__valve_status_code) {
      get_valves_status_code__valve_status_code = 0;
      if (_initialized == false) {
        return (int)RC.NOT_INITIALIZED;
      }

      //Setup external_command
      short cmdlength_ = 4 + 4;
      // Layout, 8 bytes: length 8, id 25, action id at bytes 4-7.
      byte[] cmd_ = new byte[cmdlength_];
      short get_valves_status_code_ = 25;
      BitRoutines.Copy(cmd_, 0, cmdlength_);
      int cmd_offset_ = 2;
      BitRoutines.Copy(cmd_, cmd_offset_, get_valves_status_code_);
      cmd_offset_ += 2;

      if (_action_mutex.WaitOne(MaxWaitMillis, false) == false) {
        return (int)RC.ACTION_MUTEX_TIMEOUT;
      }
      int actionID_ = GetNewActionID();
      BitRoutines.Copy(cmd_, cmd_offset_, actionID_);
      cmd_offset_ += 4;

      do {
      } while (_action_done_signal.WaitOne(0, false) == true);
      if (_cmdQ.Push(cmd_) == false) {
        _action_mutex.ReleaseMutex();
        return (int)RC.CMD_QUEUE_FAILURE;
      }
      try {
        _action_start_signal.Release();
      }
      catch {
        _action_mutex.ReleaseMutex();
        return (int)RC.MISC_FAILURE;
      }

      if (_action_done_signal.WaitOne(MaxWaitMillis, false) == false) {
        _action_mutex.ReleaseMutex();
        return (int)RC.DONE_TIMEOUT;
      }

      if (GetPropertyActionID() != actionID_) {
        _action_mutex.ReleaseMutex();
        return (int)RC.ACTION_ID_MISMATCH;
      }

      //Setup external_properties
      get_valves_status_code__valve_status_code = get_get_valves_status_code__valve_status_code();

      _action_mutex.ReleaseMutex();
      return (int)RC.OK;
    }

    /// <summary>
    /// The bitmask output is 0 on failure, which also reads as no bits set, so rc must be checked.
    /// </summary>
    public int get_status_bitmask(out int wpd_get_status_bitmask__status_bitmask) {
      wpd_get_status_bitmask__status_bitmask = 0;
      int rc = (int)RC.INITIALIZATION_FAILURE;
      if (mutex.WaitOne(MaxWaitMillis, false)) {
        rc = wrapped_get_status_bitmask(out wpd_get_status_bitmask__status_bitmask);
        mutex.ReleaseMutex();
      }
      return rc;
    }

    /// <summary>
    /// A query with no inputs. The bitmask is returned as a raw int and no bit is interpreted in
    /// this class.
    /// </summary>
    public int wrapped_get_status_bitmask(out int get_status_bitmask__status_bitmask) {
      get_status_bitmask__status_bitmask = 0;
      if (_initialized == false) {
        return (int)RC.NOT_INITIALIZED;
      }

      //Setup external_command
      short cmdlength_ = 4 + 4;
      // Layout, 8 bytes: length 8, id 26, action id at bytes 4-7.
      byte[] cmd_ = new byte[cmdlength_];
      short get_status_bitmask_ = 26;
      BitRoutines.Copy(cmd_, 0, cmdlength_);
      int cmd_offset_ = 2;
      BitRoutines.Copy(cmd_, cmd_offset_, get_status_bitmask_);
      cmd_offset_ += 2;

      if (_action_mutex.WaitOne(MaxWaitMillis, false) == false) {
        return (int)RC.ACTION_MUTEX_TIMEOUT;
      }
      int actionID_ = GetNewActionID();
      BitRoutines.Copy(cmd_, cmd_offset_, actionID_);
      cmd_offset_ += 4;

      do {
      } while (_action_done_signal.WaitOne(0, false) == true);
      if (_cmdQ.Push(cmd_) == false) {
        _action_mutex.ReleaseMutex();
        return (int)RC.CMD_QUEUE_FAILURE;
      }
      try {
        _action_start_signal.Release();
      }
      catch {
        _action_mutex.ReleaseMutex();
        return (int)RC.MISC_FAILURE;
      }

      if (_action_done_signal.WaitOne(MaxWaitMillis, false) == false) {
        _action_mutex.ReleaseMutex();
        return (int)RC.DONE_TIMEOUT;
      }

      if (GetPropertyActionID() != actionID_) {
        _action_mutex.ReleaseMutex();
        return (int)RC.ACTION_ID_MISMATCH;
      }

      //Setup external_properties
      get_status_bitmask__status_bitmask = get_get_status_bitmask__status_bitmask();

      // The lock is released after the bitmask read.
      _action_mutex.ReleaseMutex();
      return (int)RC.OK;
    }

    /// <summary>
    /// The steps output is 0 on failure.
    /// </summary>
    public int get_valve_steps_load(int wpd_valve,
        out int wpd_get_valve_steps_load__steps) {
      wpd_get_valve_steps_load__steps = 0;
      int rc = (int)RC.INITIALIZATION_FAILURE;
      if (mutex.WaitOne(MaxWaitMillis, false)) {
        rc = wrapped_get_valve_steps_load(wpd_valve,
            out wpd_get_valve_steps_load__steps);
        mutex.ReleaseMutex();
      }
      return rc;
    }

    /// <summary>
    /// One of three matching valve step queries (load, inject, tol), each reading its own int slot
    /// in _properties.
    /// </summary>
    public int wrapped_get_valve_steps_load(int valve,
        out int get_valve_steps_load__steps) {
      get_valve_steps_load__steps = 0;
      if (_initialized == false) {
        return (int)RC.NOT_INITIALIZED;
      }

      //Setup external_command
      short cmdlength_ = 4 + 4 + 4;
      // Layout, 12 bytes: length 12, id 27, valve at bytes 4-7, action id at bytes 8-11.
      byte[] cmd_ = new byte[cmdlength_];
      short get_valve_steps_load_ = 27;
      BitRoutines.Copy(cmd_, 0, cmdlength_);
      int cmd_offset_ = 2;
      BitRoutines.Copy(cmd_, cmd_offset_, get_valve_steps_load_);
      cmd_offset_ += 2;
      BitRoutines.Copy(cmd_, cmd_offset_, valve);
      cmd_offset_ += 4;

      if (_action_mutex.WaitOne(MaxWaitMillis, false) == false) {
        return (int)RC.ACTION_MUTEX_TIMEOUT;
      }
      int actionID_ = GetNewActionID();
      BitRoutines.Copy(cmd_, cmd_offset_, actionID_);
      cmd_offset_ += 4;

      do {
      } while (_action_done_signal.WaitOne(0, false) == true);
      if (_cmdQ.Push(cmd_) == false) {
        _action_mutex.ReleaseMutex();
        return (int)RC.CMD_QUEUE_FAILURE;
      }
      try {
        _action_start_signal.Release();
      }
      catch {
        _action_mutex.ReleaseMutex();
        return (int)RC.MISC_FAILURE;
      }

      if (_action_done_signal.WaitOne(MaxWaitMillis, false) == false) {
        _action_mutex.ReleaseMutex();
        return (int)RC.DONE_TIMEOUT;
      }

      if (GetPropertyActionID() != actionID_) {
        _action_mutex.ReleaseMutex();
        return (int)RC.ACTION_ID_MISMATCH;
      }

      //Setup external_properties
      get_valve_steps_load__steps = get_get_valve_steps_load__steps();

      _action_mutex.ReleaseMutex();
      return (int)RC.OK;
    }

    /// <summary>
    /// rc is INITIALIZATION_FAILURE on a mutex timeout.
    /// </summary>
    public int set_valve_steps_load(int wpd_valve,
        int wpd_steps) {
      int rc = (int)RC.INITIALIZATION_FAILURE;
      if (mutex.WaitOne(MaxWaitMillis, false)) {
        rc = wrapped_set_valve_steps_load(wpd_valve,
            wpd_steps);
        mutex.ReleaseMutex();
      }
      return rc;
    }

    /// <summary>
    /// The action-command counterpart of get_valve_steps_load; it does not wait for the value to be
    /// applied.
    /// </summary>
    public int wrapped_set_valve_steps_load(int valve,
        int steps) {
      if (_initialized == false) {
        return (int)RC.NOT_INITIALIZED;
      }

      //Setup external_command
      short cmdlength_ = 4 + 4 + 4;
      // Layout, 12 bytes: length 12, id 28, valve at bytes 4-7, steps at bytes 8-11.
      byte[] cmd_ = new byte[cmdlength_];
      short set_valve_steps_load_ = 28;
      BitRoutines.Copy(cmd_, 0, cmdlength_);
      int cmd_offset_ = 2;
      BitRoutines.Copy(cmd_, cmd_offset_, set_valve_steps_load_);
      cmd_offset_ += 2;
      BitRoutines.Copy(cmd_, cmd_offset_, valve);
      cmd_offset_ += 4;
      BitRoutines.Copy(cmd_, cmd_offset_, steps);
      cmd_offset_ += 4;
      if (_cmdQ.Push(cmd_) == false) {
        return (int)RC.CMD_QUEUE_FAILURE;
      }
      try {
        _action_start_signal.Release();
      }
      catch {
        return (int)RC.MISC_FAILURE;
      }

      return (int)RC.OK;
    }

    /// <summary>
    /// The steps output is 0 on failure.
    /// </summary>
    public int get_valve_steps_inject(int wpd_valve,
        out int wpd_get_valve_steps_inject__steps) {
      wpd_get_valve_steps_inject__steps = 0;
      int rc = (int)RC.INITIALIZATION_FAILURE;
      if (mutex.WaitOne(MaxWaitMillis, false)) {
        rc = wrapped_get_valve_steps_inject(wpd_valve,
            out wpd_get_valve_steps_inject__steps);
        mutex.ReleaseMutex();
      }
      return rc;
    }

    /// <summary>
    /// Same shape as the load query, with id 29 and the inject steps slot.
    /// </summary>
    public int wrapped_get_valve_steps_inject(int valve,
        out int get_valve_steps_inject__steps) {
      get_valve_steps_inject__steps = 0;
      if (_initialized == false) {
        return (int)RC.NOT_INITIALIZED;
      }

      //Setup external_command
      short cmdlength_ = 4 + 4 + 4;
      // Layout, 12 bytes: length 12, id 29, valve at bytes 4-7, action id at bytes 8-11.
      byte[] cmd_ = new byte[cmdlength_];
      short get_valve_steps_inject_ = 29;
      BitRoutines.Copy(cmd_, 0, cmdlength_);
      int cmd_offset_ = 2;
      BitRoutines.Copy(cmd_, cmd_offset_, get_valve_steps_inject_);
      cmd_offset_ += 2;
      BitRoutines.Copy(cmd_, cmd_offset_, valve);
      cmd_offset_ += 4;

      if (_action_mutex.WaitOne(MaxWaitMillis, false) == false) {
        return (int)RC.ACTION_MUTEX_TIMEOUT;
      }
      int actionID_ = GetNewActionID();
      BitRoutines.Copy(cmd_, cmd_offset_, actionID_);
      cmd_offset_ += 4;

      do {
      } while (_action_done_signal.WaitOne(0, false) == true);
      if (_cmdQ.Push(cmd_) == false) {
        _action_mutex.ReleaseMutex();
        return (int)RC.CMD_QUEUE_FAILURE;
      }
      try {
        _action_start_signal.Release();
      }
      catch {
        _action_mutex.ReleaseMutex();
        return (int)RC.MISC_FAILURE;
      }

      if (_action_done_signal.WaitOne(MaxWaitMillis, false) == false) {
        _action_mutex.ReleaseMutex();
        return (int)RC.DONE_TIMEOUT;
      }

      if (GetPropertyActionID() != actionID_) {
        _action_mutex.ReleaseMutex();
        return (int)RC.ACTION_ID_MISMATCH;
      }

      //Setup external_properties
      get_valve_steps_inject__steps = get_get_valve_steps_inject__steps();

      _action_mutex.ReleaseMutex();
      return (int)RC.OK;
    }

    /// <summary>
    /// rc is INITIALIZATION_FAILURE on a mutex timeout.
    /// </summary>
    public int set_valve_steps_inject(int wpd_valve,
        int wpd_steps) {
      int rc = (int)RC.INITIALIZATION_FAILURE;
      if (mutex.WaitOne(MaxWaitMillis, false)) {
        rc = wrapped_set_valve_steps_inject(wpd_valve,
            wpd_steps);
        mutex.ReleaseMutex();
      }
      return rc;
    }

    /// <summary>
    /// The action-command counterpart of get_valve_steps_inject.
    /// </summary>
    public int wrapped_set_valve_steps_inject(int valve,
        int steps) {
      if (_initialized == false) {
        return (int)RC.NOT_INITIALIZED;
      }

      //Setup external_command
      short cmdlength_ = 4 + 4 + 4;
      // Layout, 12 bytes: length 12, id 30, valve at bytes 4-7, steps at bytes 8-11.
      byte[] cmd_ = new byte[cmdlength_];
      short set_valve_steps_inject_ = 30;
      BitRoutines.Copy(cmd_, 0, cmdlength_);
      int cmd_offset_ = 2;
      BitRoutines.Copy(cmd_, cmd_offset_, set_valve_steps_inject_);
      cmd_offset_ += 2;
      BitRoutines.Copy(cmd_, cmd_offset_, valve);
      cmd_offset_ += 4;
      BitRoutines.Copy(cmd_, cmd_offset_, steps);
      cmd_offset_ += 4;
      if (_cmdQ.Push(cmd_) == false) {
        return (int)RC.CMD_QUEUE_FAILURE;
      }
      try {
        _action_start_signal.Release();
      }
      catch {
        return (int)RC.MISC_FAILURE;
      }

      return (int)RC.OK;
    }

    /// <summary>
    /// The steps output is 0 on failure.
    /// </summary>
    public int get_valve_steps_tol(int wpd_valve,
        out int wpd_get_valve_steps_tol__steps) {
      wpd_get_valve_steps_tol__steps = 0;
      int rc = (int)RC.INITIALIZATION_FAILURE;
      if (mutex.WaitOne(MaxWaitMillis, false)) {
        rc = wrapped_get_valve_steps_tol(wpd_valve,
            out wpd_get_valve_steps_tol__steps);
        mutex.ReleaseMutex();
      }
      return rc;
    }

    /// <summary>
    /// Same shape as the load and inject queries, with id 31 and the tol steps slot.
    /// </summary>
    public int wrapped_get_valve_steps_tol(int valve,
        out int get_valve_steps_tol__steps) {
      get_valve_steps_tol__steps = 0;
      if (_initialized == false) {
        return (int)RC.NOT_INITIALIZED;
      }

      //Setup external_command
      short cmdlength_ = 4 + 4 + 4;
      // Layout, 12 bytes: length 12, id 31, valve at bytes 4-7, action id at bytes 8-11.
      byte[] cmd_ = new byte[cmdlength_];
      short get_valve_steps_tol_ = 31;
      BitRoutines.Copy(cmd_, 0, cmdlength_);
      int cmd_offset_ = 2;
      BitRoutines.Copy(cmd_, cmd_offset_, get_valve_steps_tol_);
      cmd_offset_ += 2;
      BitRoutines.Copy(cmd_, cmd_offset_, valve);
      cmd_offset_ += 4;

      if (_action_mutex.WaitOne(MaxWaitMillis, false) == false) {
        return (int)RC.ACTION_MUTEX_TIMEOUT;
      }
      int actionID_ = GetNewActionID();
      BitRoutines.Copy(cmd_, cmd_offset_, actionID_);
      cmd_offset_ += 4;

      do {
      } while (_action_done_signal.WaitOne(0, false) == true);
      if (_cmdQ.Push(cmd_) == false) {
        _action_mutex.ReleaseMutex();
        return (int)RC.CMD_QUEUE_FAILURE;
      }
      try {
        _action_start_signal.Release();
      }
      catch {
        _action_mutex.ReleaseMutex();
        return (int)RC.MISC_FAILURE;
      }

      if (_action_done_signal.WaitOne(MaxWaitMillis, false) == false) {
        _action_mutex.ReleaseMutex();
        return (int)RC.DONE_TIMEOUT;
      }

      if (GetPropertyActionID() != actionID_) {
        _action_mutex.ReleaseMutex();
        return (int)RC.ACTION_ID_MISMATCH;
      }

      //Setup external_properties
      get_valve_steps_tol__steps = get_get_valve_steps_tol__steps();

      _action_mutex.ReleaseMutex();
      return (int)RC.OK;
    }

    /// <summary>
    /// rc is INITIALIZATION_FAILURE on a mutex timeout.
    /// </summary>
    public int set_valve_steps_tol(int wpd_valve,
        int wpd_steps) {
      int rc = (int)RC.INITIALIZATION_FAILURE;
      if (mutex.WaitOne(MaxWaitMillis, false)) {
        rc = wrapped_set_valve_steps_tol(wpd_valve,
            wpd_steps);
        mutex.ReleaseMutex();
      }
      return rc;
    }

    /// <summary>
    /// The action-command counterpart of get_valve_steps_tol.
    /// </summary>
    public int wrapped_set_valve_steps_tol(int valve,
        int steps) {
      if (_initialized == false) {
        return (int)RC.NOT_INITIALIZED;
      }

      //Setup external_command
      short cmdlength_ = 4 + 4 + 4;
      // Layout, 12 bytes: length 12, id 32, valve at bytes 4-7, steps at bytes 8-11.
      byte[] cmd_ = new byte[cmdlength_];
      short set_valve_steps_tol_ = 32;
      BitRoutines.Copy(cmd_, 0, cmdlength_);
      int cmd_offset_ = 2;
      BitRoutines.Copy(cmd_, cmd_offset_, set_valve_steps_tol_);
      cmd_offset_ += 2;
      BitRoutines.Copy(cmd_, cmd_offset_, valve);
      cmd_offset_ += 4;
      BitRoutines.Copy(cmd_, cmd_offset_, steps);
      cmd_offset_ += 4;
      if (_cmdQ.Push(cmd_) == false) {
        return (int)RC.CMD_QUEUE_FAILURE;
      }
      try {
        _action_start_signal.Release();
      }
      catch {
        return (int)RC.MISC_FAILURE;
      }

      return (int)RC.OK;
    }

    /// <summary>
    /// The error code output is 0 on failure, so a zero code is meaningful only when rc is OK.
    /// </summary>
    public int get_error_code(out int wpd_get_error_code__ccode) {
      wpd_get_error_code__ccode = 0;
      int rc = (int)RC.INITIALIZATION_FAILURE;
      if (mutex.WaitOne(MaxWaitMillis, false)) {
        rc = wrapped_get_error_code(out wpd_get_error_code__ccode);
        mutex.ReleaseMutex();
      }
      return rc;
    }

    /// <summary>
    /// A query with no inputs that reads the ccode int slot.
    /// </summary>
    public int wrapped_get_error_code(out int get_error_code__ccode) {
      get_error_code__ccode = 0;
      if (_initialized == false) {
        return (int)RC.NOT_INITIALIZED;
      }

      //Setup external_command
      short cmdlength_ = 4 + 4;
      // Layout, 8 bytes: length 8, id 33, action id at bytes 4-7.
      byte[] cmd_ = new byte[cmdlength_];
      short get_error_code_ = 33;
      BitRoutines.Copy(cmd_, 0, cmdlength_);
      int cmd_offset_ = 2;
      BitRoutines.Copy(cmd_, cmd_offset_, get_error_code_);
      cmd_offset_ += 2;

      if (_action_mutex.WaitOne(MaxWaitMillis, false) == false) {
        return (int)RC.ACTION_MUTEX_TIMEOUT;
      }
      int actionID_ = GetNewActionID();
      BitRoutines.Copy(cmd_, cmd_offset_, actionID_);
      cmd_offset_ += 4;

      do {
      } while (_action_done_signal.WaitOne(0, false) == true);
      if (_cmdQ.Push(cmd_) == false) {
        _action_mutex.ReleaseMutex();
        return (int)RC.CMD_QUEUE_FAILURE;
      }
      try {
        _action_start_signal.Release();
      }
      catch {
        _action_mutex.ReleaseMutex();
        return (int)RC.MISC_FAILURE;
      }

      if (_action_done_signal.WaitOne(MaxWaitMillis, false) == false) {
        _action_mutex.ReleaseMutex();
        return (int)RC.DONE_TIMEOUT;
      }

      if (GetPropertyActionID() != actionID_) {
        _action_mutex.ReleaseMutex();
        return (int)RC.ACTION_ID_MISMATCH;
      }

      //Setup external_properties
      get_error_code__ccode = get_get_error_code__ccode();

      _action_mutex.ReleaseMutex();
      return (int)RC.OK;
    }

    /// <summary>
    /// rc is INITIALIZATION_FAILURE on a mutex timeout.
    /// </summary>
    public int clear_error_code() {
      int rc = (int)RC.INITIALIZATION_FAILURE;
      if (mutex.WaitOne(MaxWaitMillis, false)) {
        rc = wrapped_clear_error_code();
        mutex.ReleaseMutex();
      }
      return rc;
    }

    /// <summary>
    /// Returns as soon as the header-only command is queued; it does not confirm that the code was
    /// cleared.
    /// </summary>
    public int wrapped_clear_error_code() {
      if (_initialized == false) {
        return (int)RC.NOT_INITIALIZED;
      }

      //Setup external_command
      short cmdlength_ = 4;
      // Layout, 4 bytes: length 4 and id 34, with nothing after the id.
      byte[] cmd_ = new byte[cmdlength_];
      short clear_error_code_ = 34;
      BitRoutines.Copy(cmd_, 0, cmdlength_);
      int cmd_offset_ = 2;
      BitRoutines.Copy(cmd_, cmd_offset_, clear_error_code_);
      if (_cmdQ.Push(cmd_) == false) {
        return (int)RC.CMD_QUEUE_FAILURE;
      }
      try {
        _action_start_signal.Release();
      }
      catch {
        return (int)RC.MISC_FAILURE;
      }

      return (int)RC.OK;
    }

    /// <summary>
    /// rc is INITIALIZATION_FAILURE on a mutex timeout.
    /// </summary>
    public int exercise_valve(int wpd_valve) {
      int rc = (int)RC.INITIALIZATION_FAILURE;
      if (mutex.WaitOne(MaxWaitMillis, false)) {
        rc = wrapped_exercise_valve(wpd_valve);
        mutex.ReleaseMutex();
      }
      return rc;
    }

    /// <summary>
    /// An action command naming one valve; OK means queued, not exercised.
    /// </summary>
    public int wrapped_exercise_valve(int valve) {
      if (_initialized == false) {
        return (int)RC.NOT_INITIALIZED;
      }

      //Setup external_command
      short cmdlength_ = 4 + 4;
      // Layout, 8 bytes: length 8, id 35, valve at bytes 4-7.
      byte[] cmd_ = new byte[cmdlength_];
      short exercise_valve_ = 35;
      BitRoutines.Copy(cmd_, 0, cmdlength_);
      int cmd_offset_ = 2;
      BitRoutines.Copy(cmd_, cmd_offset_, exercise_valve_);
      cmd_offset_ += 2;
      BitRoutines.Copy(cmd_, cmd_offset_, valve);
      cmd_offset_ += 4;
      if (_cmdQ.Push(cmd_) == false) {
        return (int)RC.CMD_QUEUE_FAILURE;
      }
      try {
        _action_start_signal.Release();
      }
      catch {
        return (int)RC.MISC_FAILURE;
      }

      return (int)RC.OK;
    }

    /// <summary>
    /// rc is INITIALIZATION_FAILURE on a mutex timeout.
    /// </summary>
    public int set_valve_to_home(int wpd_valveNum) {
      int rc = (int)RC.INITIALIZATION_FAILURE;
      if (mutex.WaitOne(MaxWaitMillis, false)) {
        rc = wrapped_set_valve_to_home(wpd_valveNum);
        mutex.ReleaseMutex();
      }
      return rc;
    }

    /// <summary>
    /// An action command naming one valve number; the result of homing can be read back with
    /// get_valve_homed.
    /// </summary>
    public int wrapped_set_valve_to_home(int valveNum) {
      if (_initialized == false) {
        return (int)RC.NOT_INITIALIZED;
      }

      //Setup external_command
      short cmdlength_ = 4 + 4;
      // Layout, 8 bytes: length 8, id 36, valveNum at bytes 4-7.
      byte[] cmd_ = new byte[cmdlength_];
      short set_valve_to_home_ = 36;
      BitRoutines.Copy(cmd_, 0, cmdlength_);
      int cmd_offset_ = 2;
      BitRoutines.Copy(cmd_, cmd_offset_, set_valve_to_home_);
      cmd_offset_ += 2;
      BitRoutines.Copy(cmd_, cmd_offset_, valveNum);
      cmd_offset_ += 4;
      if (_cmdQ.Push(cmd_) == false) {
        return (int)RC.CMD_QUEUE_FAILURE;
      }
      try {
        _action_start_signal.Release();
      }
      catch {
        return (int)RC.MISC_FAILURE;
      }

      return (int)RC.OK;
    }

    /// <summary>
    /// Passes four ints through to the wrapped call in order.
    /// </summary>
    public int home_valve_using_index(int wpd_valve,
        int wpd_direction,
        int wpd_hspresent,
        int wpd_resetpos) {
      int rc = (int)RC.INITIALIZATION_FAILURE;
      if (mutex.WaitOne(MaxWaitMillis, false)) {
        rc = wrapped_home_valve_using_index(wpd_valve,
            wpd_direction,
            wpd_hspresent,
            wpd_resetpos);
        mutex.ReleaseMutex();
      }
      return rc;
    }

    /// <summary>
    /// The widest action command with no string: four ints and no reply.
    /// </summary>
    public int wrapped_home_valve_using_index(int valve,
        int direction,
        int hspresent,
        int resetpos) {
      if (_initialized == false) {
        return (int)RC.NOT_INITIALIZED;
      }

      //Setup external_command
      short cmdlength_ = 4 + 4 + 4 + 4 + 4;
      // Layout, 20 bytes: length 20, id 37, valve at bytes 4-7, direction at 8-11, hspresent at
      // 12-15, resetpos at 16-19.
      byte[] cmd_ = new byte[cmdlength_];
      short home_valve_using_index_ = 37;
      BitRoutines.Copy(cmd_, 0, cmdlength_);
      int cmd_offset_ = 2;
      BitRoutines.Copy(cmd_, cmd_offset_, home_valve_using_index_);
      cmd_offset_ += 2;
      BitRoutines.Copy(cmd_, cmd_offset_, valve);
      cmd_offset_ += 4;
      BitRoutines.Copy(cmd_, cmd_offset_, direction);
      cmd_offset_ += 4;
      BitRoutines.Copy(cmd_, cmd_offset_, hspresent);
      cmd_offset_ += 4;
      BitRoutines.Copy(cmd_, cmd_offset_, resetpos);
      cmd_offset_ += 4;
      if (_cmdQ.Push(cmd_) == false) {
        return (int)RC.CMD_QUEUE_FAILURE;
      }
      try {
        _action_start_signal.Release();
      }
      catch {
        return (int)RC.MISC_FAILURE;
      }

      return (int)RC.OK;
    }

    /// <summary>
    /// The homed output is 0 on failure, which a caller could mistake for a reply, so rc must be
    /// checked.
    /// </summary>
    public int get_valve_homed(int wpd_valve,
        out int wpd_get_valve_homed__homed) {
      wpd_get_valve_homed__homed = 0;
      int rc = (int)RC.INITIALIZATION_FAILURE;
      if (mutex.WaitOne(MaxWaitMillis, false)) {
        rc = wrapped_get_valve_homed(wpd_valve,
            out wpd_get_valve_homed__homed);
        mutex.ReleaseMutex();
      }
      return rc;
    }

    /// <summary>
    /// A query keyed by valve that reads the homed int slot.
    /// </summary>
    public int wrapped_get_valve_homed(int valve,
        out int get_valve_homed__homed) {
      get_valve_homed__homed = 0;
      if (_initialized == false) {
        return (int)RC.NOT_INITIALIZED;
      }

      //Setup external_command
      short cmdlength_ = 4 + 4 + 4;
      // Layout, 12 bytes: length 12, id 38, valve at bytes 4-7, action id at bytes 8-11.
      byte[] cmd_ = new byte[cmdlength_];
      short get_valve_homed_ = 38;
      BitRoutines.Copy(cmd_, 0, cmdlength_);
      int cmd_offset_ = 2;
      BitRoutines.Copy(cmd_, cmd_offset_, get_valve_homed_);
      cmd_offset_ += 2;
      BitRoutines.Copy(cmd_, cmd_offset_, valve);
      cmd_offset_ += 4;

      if (_action_mutex.WaitOne(MaxWaitMillis, false) == false) {
        return (int)RC.ACTION_MUTEX_TIMEOUT;
      }
      int actionID_ = GetNewActionID();
      BitRoutines.Copy(cmd_, cmd_offset_, actionID_);
      cmd_offset_ += 4;

      do {
      } while (_action_done_signal.WaitOne(0, false) == true);
      if (_cmdQ.Push(cmd_) == false) {
        _action_mutex.ReleaseMutex();
        return (int)RC.CMD_QUEUE_FAILURE;
      }
      try {
        _action_start_signal.Release();
      }
      catch {
        _action_mutex.ReleaseMutex();
        return (int)RC.MISC_FAILURE;
      }

      if (_action_done_signal.WaitOne(MaxWaitMillis, false) == false) {
        _action_mutex.ReleaseMutex();
        return (int)RC.DONE_TIMEOUT;
      }

      if (GetPropertyActionID() != actionID_) {
        _action_mutex.ReleaseMutex();
        return (int)RC.ACTION_ID_MISMATCH;
      }

      //Setup external_properties
      get_valve_homed__homed = get_get_valve_homed__homed();

      _action_mutex.ReleaseMutex();
      return (int)RC.OK;
    }

    /// <summary>
    /// rc is INITIALIZATION_FAILURE on a mutex timeout.
    /// </summary>
    public int set_valve_homed(int wpd_valve,
        int wpd_homed) {
      int rc = (int)RC.INITIALIZATION_FAILURE;
      if (mutex.WaitOne(MaxWaitMillis, false)) {
        rc = wrapped_set_valve_homed(wpd_valve,
            wpd_homed);
        mutex.ReleaseMutex();
      }
      return rc;
    }

    /// <summary>
    /// The action-command counterpart of get_valve_homed; it writes the homed value without
    /// waiting.
    /// </summary>
    public int wrapped_set_valve_homed(int valve,
        int homed) {
      if (_initialized == false) {
        return (int)RC.NOT_INITIALIZED;
      }

      //Setup external_command
      short cmdlength_ = 4 + 4 + 4;
      // Layout, 12 bytes: length 12, id 39, valve at bytes 4-7, homed at bytes 8-11.
      byte[] cmd_ = new byte[cmdlength_];
      short set_valve_homed_ = 39;
      BitRoutines.Copy(cmd_, 0, cmdlength_);
      int cmd_offset_ = 2;
      BitRoutines.Copy(cmd_, cmd_offset_, set_valve_homed_);
      cmd_offset_ += 2;
      BitRoutines.Copy(cmd_, cmd_offset_, valve);
      cmd_offset_ += 4;
      BitRoutines.Copy(cmd_, cmd_offset_, homed);
      cmd_offset_ += 4;
      if (_cmdQ.Push(cmd_) == false) {
        return (int)RC.CMD_QUEUE_FAILURE;
      }
      try {
        _action_start_signal.Release();
      }
      catch {
        return (int)RC.MISC_FAILURE;
      }

      return (int)RC.OK;
    }

    /// <summary>
    /// rc is INITIALIZATION_FAILURE on a mutex timeout.
    /// </summary>
    public int init_valve(int wpd_valveNum) {
      int rc = (int)RC.INITIALIZATION_FAILURE;
      if (mutex.WaitOne(MaxWaitMillis, false)) {
        rc = wrapped_init_valve(wpd_valveNum);
        mutex.ReleaseMutex();
      }
      return rc;
    }

    /// <summary>
    /// An action command naming one valve number.
    /// </summary>
    public int wrapped_init_valve(int valveNum) {
      if (_initialized == false) {
        return (int)RC.NOT_INITIALIZED;
      }

      //Setup external_command
      short cmdlength_ = 4 + 4;
      // Layout, 8 bytes: length 8, id 40, valveNum at bytes 4-7.
      byte[] cmd_ = new byte[cmdlength_];
      short init_valve_ = 40;
      BitRoutines.Copy(cmd_, 0, cmdlength_);
      int cmd_offset_ = 2;
      BitRoutines.Copy(cmd_, cmd_offset_, init_valve_);
      cmd_offset_ += 2;
      BitRoutines.Copy(cmd_, cmd_offset_, valveNum);
      cmd_offset_ += 4;
      if (_cmdQ.Push(cmd_) == false) {
        return (int)RC.CMD_QUEUE_FAILURE;
      }
      try {
        _action_start_signal.Release();
      }
      catch {
        return (int)RC.MISC_FAILURE;
      }

      return (int)RC.OK;
    }

    /// <summary>
    /// Two outcomes come back: rc for the exchange and success for the reply's own answer.
    /// </summary>
    public int new_timing_file(string wpd_filename,
        out int wpd_new_timing_file__success) {
      wpd_new_timing_file__success = 0;
      int rc = (int)RC.INITIALIZATION_FAILURE;
      if (mutex.WaitOne(MaxWaitMillis, false)) {
        rc = wrapped_new_timing_file(wpd_filename,
            out wpd_new_timing_file__success);
        mutex.ReleaseMutex();
      }
      return rc;
    }

    /// <summary>
    /// A query whose command carries a string. rc OK only means a reply with the matching id
    /// arrived; whether the file step worked is reported separately through success.
    /// </summary>
    public int wrapped_new_timing_file(string filename,
        out int new_timing_file__success) {
      new_timing_file__success = 0;
      if (_initialized == false) {
        return (int)RC.NOT_INITIALIZED;
      }

      //Setup external_command
      short cmdlength_ = (short)(4 + MAXSTRLEN + 4);
      // Layout: length 4 + MAXSTRLEN + 4, id 41, filename field from byte 4, and the action id at
      // byte 4 + MAXSTRLEN.
      byte[] cmd_ = new byte[cmdlength_];
      short new_timing_file_ = 41;
      BitRoutines.Copy(cmd_, 0, cmdlength_);
      int cmd_offset_ = 2;
      BitRoutines.Copy(cmd_, cmd_offset_, new_timing_file_);
      cmd_offset_ += 2;
      // Uses the same MAXSTRLEN - 1 copy limit as the other string fields.
      BitRoutines.Copy(cmd_, cmd_offset_, filename, MAXSTRLEN - 1);
      // Advancing by the full MAXSTRLEN puts the action id at a fixed offset whatever the
      // filename's length.
      cmd_offset_ += (int)MAXSTRLEN;

      if (_action_mutex.WaitOne(MaxWaitMillis, false) == false) {
        return (int)RC.ACTION_MUTEX_TIMEOUT;
      }
      int actionID_ = GetNewActionID();
      BitRoutines.Copy(cmd_, cmd_offset_, actionID_);
      cmd_offset_ += 4;

      do {
      } while (_action_done_signal.WaitOne(0, false) == true);
      if (_cmdQ.Push(cmd_) == false) {
        _action_mutex.ReleaseMutex();
        return (int)RC.CMD_QUEUE_FAILURE;
      }
      try {
        _action_start_signal.Release();
      }
      catch {
        _action_mutex.ReleaseMutex();
        return (int)RC.MISC_FAILURE;
      }

      if (_action_done_signal.WaitOne(MaxWaitMillis, false) == false) {
        _action_mutex.ReleaseMutex();
        return (int)RC.DONE_TIMEOUT;
      }

      if (GetPropertyActionID() != actionID_) {
        _action_mutex.ReleaseMutex();
        return (int)RC.ACTION_ID_MISMATCH;
      }

      //Setup external_properties
      new_timing_file__success = get_new_timing_file__success();

      // The lock is released after success has been copied from its slot.
      _action_mutex.ReleaseMutex();
      return (int)RC.OK;
    }

    /// <summary>
    /// Mirrors new_timing_file with its own id and success slot.
    /// </summary>
    public int new_tof_map_file(string wpd_filename,
        out int wpd_new_tof_map_file__success) {
      wpd_new_tof_map_file__success = 0;
      int rc = (int)RC.INITIALIZATION_FAILURE;
      if (mutex.WaitOne(MaxWaitMillis, false)) {
        rc = wrapped_new_tof_map_file(wpd_filename,
            out wpd_new_tof_map_file__success);
        mutex.ReleaseMutex();
      }
      return rc;
    }

    /// <summary>
    /// Same layout and exchange as wrapped_new_timing_file, but with id 42 and the tof map success
    /// slot, so the two replies don't overwrite each other's results.
    /// </summary>
    public int wrapped_new_tof_map_file(string filename,
        out int new_tof_map_file__success) {
      new_tof_map_file__success = 0;
      if (_initialized == false) {
        return (int)RC.NOT_INITIALIZED;
      }

      //Setup external_command
      short cmdlength_ = (short)(4 + MAXSTRLEN + 4);
      // Layout: length 4 + MAXSTRLEN + 4, id 42, filename from byte 4, action id at byte 4 +
      // MAXSTRLEN.
      byte[] cmd_ = new byte[cmdlength_];
      short new_tof_map_file_ = 42;
      BitRoutines.Copy(cmd_, 0, cmdlength_);
      int cmd_offset_ = 2;
      BitRoutines.Copy(cmd_, cmd_offset_, new_tof_map_file_);
      cmd_offset_ += 2;
      BitRoutines.Copy(cmd_, cmd_offset_, filename, MAXSTRLEN - 1);
      cmd_offset_ += (int)MAXSTRLEN;

      if (_action_mutex.WaitOne(MaxWaitMillis, false) == false) {
        return (int)RC.ACTION_MUTEX_TIMEOUT;
      }
      int actionID_ = GetNewActionID();
      BitRoutines.Copy(cmd_, cmd_offset_, actionID_);
      cmd_offset_ += 4;

      do {
      } while (_action_done_signal.WaitOne(0, false) == true);
      if (_cmdQ.Push(cmd_) == false) {
        _action_mutex.ReleaseMutex();
        return (int)RC.CMD_QUEUE_FAILURE;
      }
      try {
        _action_start_signal.Release();
      }
      catch {
        _action_mutex.ReleaseMutex();
        return (int)RC.MISC_FAILURE;
      }

      if (_action_done_signal.WaitOne(MaxWaitMillis, false) == false) {
        _action_mutex.ReleaseMutex();
        return (int)RC.DONE_TIMEOUT;
      }

      if (GetPropertyActionID() != actionID_) {
        _action_mutex.ReleaseMutex();
        return (int)RC.ACTION_ID_MISMATCH;
      }

      //Setup external_properties
      new_tof_map_file__success = get_new_tof_map_file__success();

      _action_mutex.ReleaseMutex();
      return (int)RC.OK;
    }

    /// <summary>
    /// rc is INITIALIZATION_FAILURE on a mutex timeout.
    /// </summary>
    public int record_timing_start(int wpd_reset) {
      int rc = (int)RC.INITIALIZATION_FAILURE;
      if (mutex.WaitOne(MaxWaitMillis, false)) {
        rc = wrapped_record_timing_start(wpd_reset);
        mutex.ReleaseMutex();
      }
      return rc;
    }

    /// <summary>
    /// An action command carrying a single reset int, passed through unchanged.
    /// </summary>
    public int wrapped_record_timing_start(int reset) {
      if (_initialized == false) {
        return (int)RC.NOT_INITIALIZED;
      }

      //Setup external_command
      short cmdlength_ = 4 + 4;
      // Layout, 8 bytes: length 8, id 43, reset at bytes 4-7.
      byte[] cmd_ = new byte[cmdlength_];
      short record_timing_start_ = 43;
      BitRoutines.Copy(cmd_, 0, cmdlength_);
      int cmd_offset_ = 2;
      BitRoutines.Copy(cmd_, cmd_offset_, record_timing_start_);
      cmd_offset_ += 2;
      BitRoutines.Copy(cmd_, cmd_offset_, reset);
      cmd_offset_ += 4;
      if (_cmdQ.Push(cmd_) == false) {
        return (int)RC.CMD_QUEUE_FAILURE;
      }
      try {
        _action_start_signal.Release();
      }
      catch {
        return (int)RC.MISC_FAILURE;
      }

      return (int)RC.OK;
    }

    /// <summary>
    /// rc is INITIALIZATION_FAILURE on a mutex timeout.
    /// </summary>
    public int record_timing_end() {
      int rc = (int)RC.INITIALIZATION_FAILURE;
      if (mutex.WaitOne(MaxWaitMillis, false)) {
        rc = wrapped_record_timing_end();
        mutex.ReleaseMutex();
      }
      return rc;
    }

    /// <summary>
    /// Header-only action command that pairs with record_timing_start; nothing here checks that a
    /// start was sent first.
    /// </summary>
    public int wrapped_record_timing_end() {
      if (_initialized == false) {
        return (int)RC.NOT_INITIALIZED;
      }

      //Setup external_command
      short cmdlength_ = 4;
      // Layout, 4 bytes: length 4 and id 44.
      byte[] cmd_ = new byte[cmdlength_];
      short record_timing_end_ = 44;
      BitRoutines.Copy(cmd_, 0, cmdlength_);
      int cmd_offset_ = 2;
      BitRoutines.Copy(cmd_, cmd_offset_, record_timing_end_);
      if (_cmdQ.Push(cmd_) == false) {
        return (int)RC.CMD_QUEUE_FAILURE;
      }
      try {
        _action_start_signal.Release();
      }
      catch {
        return (int)RC.MISC_FAILURE;
      }

      return (int)RC.OK;
    }

    /// <summary>
    /// rc is INITIALIZATION_FAILURE on a mutex timeout.
    /// </summary>
    public int zero_valve_pos(int wpd_valve) {
      int rc = (int)RC.INITIALIZATION_FAILURE;
      if (mutex.WaitOne(MaxWaitMillis, false)) {
        rc = wrapped_zero_valve_pos(wpd_valve);
        mutex.ReleaseMutex();
      }
      return rc;
    }

    /// <summary>
    /// An action command naming one valve; get_valve_pos can read the position back afterwards.
    /// </summary>
    public int wrapped_zero_valve_pos(int valve) {
      if (_initialized == false) {
        return (int)RC.NOT_INITIALIZED;
      }

      //Setup external_command
      short cmdlength_ = 4 + 4;
      // Layout, 8 bytes: length 8, id 45, valve at bytes 4-7.
      byte[] cmd_ = new byte[cmdlength_];
      short zero_valve_pos_ = 45;
      BitRoutines.Copy(cmd_, 0, cmdlength_);
      int cmd_offset_ = 2;
      BitRoutines.Copy(cmd_, cmd_offset_, zero_valve_pos_);
      cmd_offset_ += 2;
      BitRoutines.Copy(cmd_, cmd_offset_, valve);
      cmd_offset_ += 4;
      if (_cmdQ.Push(cmd_) == false) {
        return (int)RC.CMD_QUEUE_FAILURE;
      }
      try {
        _action_start_signal.Release();
      }
      catch {
        return (int)RC.MISC_FAILURE;
      }

      return (int)RC.OK;
    }

    /// <summary>
    /// The busy output is 0 on failure, so rc must be checked before treating 0 as not busy.
    /// </summary>
    public int task_thread_busy(out int wpd_task_thread_busy__i) {
      wpd_task_thread_busy__i = 0;
      int rc = (int)RC.INITIALIZATION_FAILURE;
      if (mutex.WaitOne(MaxWaitMillis, false)) {
        rc = wrapped_task_thread_busy(out wpd_task_thread_busy__i);
        mutex.ReleaseMutex();
      }
      return rc;
    }

    /// <summary>
    /// A query with no inputs that reads the i int slot.
    /// </summary>
    public int wrapped_task_thread_busy(out int task_thread_busy__i) {
      task_thread_busy__i = 0;
      if (_initialized == false) {
        return (int)RC.NOT_INITIALIZED;
      }

      //Setup external_command
      short cmdlength_ = 4 + 4;
      // Layout, 8 bytes: length 8, id 46, action id at bytes 4-7.
      byte[] cmd_ = new byte[cmdlength_];
      short task_thread_busy_ = 46;
      BitRoutines.Copy(cmd_, 0, cmdlength_);
      int cmd_offset_ = 2;
      BitRoutines.Copy(cmd_, cmd_offset_, task_thread_busy_);
      cmd_offset_ += 2;

      if (_action_mutex.WaitOne(MaxWaitMillis, false) == false) {
        return (int)RC.ACTION_MUTEX_TIMEOUT;
      }
      int actionID_ = GetNewActionID();
      BitRoutines.Copy(cmd_, cmd_offset_, actionID_);
      cmd_offset_ += 4;

      do {
      } while (_action_done_signal.WaitOne(0, false) == true);
      if (_cmdQ.Push(cmd_) == false) {
        _action_mutex.ReleaseMutex();
        return (int)RC.CMD_QUEUE_FAILURE;
      }
      try {
        _action_start_signal.Release();
      }
      catch {
        _action_mutex.ReleaseMutex();
        return (int)RC.MISC_FAILURE;
      }

      if (_action_done_signal.WaitOne(MaxWaitMillis, false) == false) {
        _action_mutex.ReleaseMutex();
        return (int)RC.DONE_TIMEOUT;
      }

      if (GetPropertyActionID() != actionID_) {
        _action_mutex.ReleaseMutex();
        return (int)RC.ACTION_ID_MISMATCH;
      }

      //Setup external_properties
      task_thread_busy__i = get_task_thread_busy__i();

      _action_mutex.ReleaseMutex();
      return (int)RC.OK;
    }

    /// <summary>
    /// rc is INITIALIZATION_FAILURE on a mutex timeout.
    /// </summary>
    public int reset_sample_count() {
      int rc = (int)RC.INITIALIZATION_FAILURE;
      if (mutex.WaitOne(MaxWaitMillis, false)) {
        rc = wrapped_reset_sample_count();
        mutex.ReleaseMutex();
      }
      return rc;
    }

    /// <summary>
    /// Header-only action command; OK means queued.
    /// </summary>
    public int wrapped_reset_sample_count() {
      if (_initialized == false) {
        return (int)RC.NOT_INITIALIZED;
      }

      //Setup external_command
      short cmdlength_ = 4;
      // Layout, 4 bytes: length 4 and id 47.
      byte[] cmd_ = new byte[cmdlength_];
      short reset_sample_count_ = 47;
      BitRoutines.Copy(cmd_, 0, cmdlength_);
      int cmd_offset_ = 2;
      BitRoutines.Copy(cmd_, cmd_offset_, reset_sample_count_);
      if (_cmdQ.Push(cmd_) == false) {
        return (int)RC.CMD_QUEUE_FAILURE;
      }
      try {
        _action_start_signal.Release();
      }
      catch {
        return (int)RC.MISC_FAILURE;
      }

      return (int)RC.OK;
    }

    /// <summary>
    /// The reading is preset to 0.0 and stays 0.0 on any failure.
    /// </summary>
    public int get_vacuum(out double wpd_get_vacuum__kPa) {
      wpd_get_vacuum__kPa = 0;
      int rc = (int)RC.INITIALIZATION_FAILURE;
      if (mutex.WaitOne(MaxWaitMillis, false)) {
        rc = wrapped_get_vacuum(out wpd_get_vacuum__kPa);
        mutex.ReleaseMutex();
      }
      return rc;
    }

    /// <summary>
    /// A query with no inputs whose reply is a double read from an 8-byte slot.
    /// </summary>
    public int wrapped_get_vacuum(out double get_vacuum__kPa) {
      get_vacuum__kPa = 0;
      if (_initialized == false) {
        return (int)RC.NOT_INITIALIZED;
      }

      //Setup external_command
      short cmdlength_ = 4 + 4;
      // Layout, 8 bytes: length 8, id 48, action id at bytes 4-7.
      byte[] cmd_ = new byte[cmdlength_];
      short get_vacuum_ = 48;
      BitRoutines.Copy(cmd_, 0, cmdlength_);
      int cmd_offset_ = 2;
      BitRoutines.Copy(cmd_, cmd_offset_, get_vacuum_);
      cmd_offset_ += 2;

      if (_action_mutex.WaitOne(MaxWaitMillis, false) == false) {
        return (int)RC.ACTION_MUTEX_TIMEOUT;
      }
      int actionID_ = GetNewActionID();
      BitRoutines.Copy(cmd_, cmd_offset_, actionID_);
      cmd_offset_ += 4;

      do {
      } while (_action_done_signal.WaitOne(0, false) == true);
      if (_cmdQ.Push(cmd_) == false) {
        _action_mutex.ReleaseMutex();
        return (int)RC.CMD_QUEUE_FAILURE;
      }
      try {
        _action_start_signal.Release();
      }
      catch {
        _action_mutex.ReleaseMutex();
        return (int)RC.MISC_FAILURE;
      }

      if (_action_done_signal.WaitOne(MaxWaitMillis, false) == false) {
        _action_mutex.ReleaseMutex();
        return (int)RC.DONE_TIMEOUT;
      }

      if (GetPropertyActionID() != actionID_) {
        _action_mutex.ReleaseMutex();
        return (int)RC.ACTION_ID_MISMATCH;
      }

      //Setup external_properties
      get_vacuum__kPa = get_get_vacuum__kPa();

      _action_mutex.ReleaseMutex();
      return (int)RC.OK;
    }

    /// <summary>
    /// The output is 0 on failure as well as when the reply itself is 0.
    /// </summary>
    public int vacuum_sensor_present(out int wpd_vacuum_sensor_present__i) {
      wpd_vacuum_sensor_present__i = 0;
      int rc = (int)RC.INITIALIZATION_FAILURE;
      if (mutex.WaitOne(MaxWaitMillis, false)) {
        rc = wrapped_vacuum_sensor_present(out wpd_vacuum_sensor_present__i);
        mutex.ReleaseMutex();
      }
      return rc;
    }

    /// <summary>
    /// A query with no inputs that reads an int slot placed between two 8-byte vacuum slots.
    /// </summary>
    public int wrapped_vacuum_sensor_present(out int vacuum_sensor_present__i) {
      vacuum_sensor_present__i = 0;
      if (_initialized == false) {
        return (int)RC.NOT_INITIALIZED;
      }

      //Setup external_command
      short cmdlength_ = 4 + 4;
      // Layout, 8 bytes: length 8, id 49, action id at bytes 4-7.
      byte[] cmd_ = new byte[cmdlength_];
      short vacuum_sensor_present_ = 49;
      BitRoutines.Copy(cmd_, 0, cmdlength_);
      int cmd_offset_ = 2;
      BitRoutines.Copy(cmd_, cmd_offset_, vacuum_sensor_present_);
      cmd_offset_ += 2;

      if (_action_mutex.WaitOne(MaxWaitMillis, false) == false) {
        return (int)RC.ACTION_MUTEX_TIMEOUT;
      }
      int actionID_ = GetNewActionID();
      BitRoutines.Copy(cmd_, cmd_offset_, actionID_);
      cmd_offset_ += 4;

      do {
      } while (_action_done_signal.WaitOne(0, false) == true);
      if (_cmdQ.Push(cmd_) == false) {
        _action_mutex.ReleaseMutex();
        return (int)RC.CMD_QUEUE_FAILURE;
      }
      try {
        _action_start_signal.Release();
      }
      catch {
        _action_mutex.ReleaseMutex();
        return (int)RC.MISC_FAILURE;
      }

      if (_action_done_signal.WaitOne(MaxWaitMillis, false) == false) {
        _action_mutex.ReleaseMutex();
        return (int)RC.DONE_TIMEOUT;
      }

      if (GetPropertyActionID() != actionID_) {
        _action_mutex.ReleaseMutex();
        return (int)RC.ACTION_ID_MISMATCH;
      }

      //Setup external_properties
      vacuum_sensor_present__i = get_vacuum_sensor_present__i();

      _action_mutex.ReleaseMutex();
      return (int)RC.OK;
    }

    /// <summary>
    /// The output is preset to 0.0.
    /// </summary>
    public int vacuum_threshold(out double wpd_vacuum_threshold__kPa) {
      wpd_vacuum_threshold__kPa = 0;
      int rc = (int)RC.INITIALIZATION_FAILURE;
      if (mutex.WaitOne(MaxWaitMillis, false)) {
        rc = wrapped_vacuum_threshold(out wpd_vacuum_threshold__kPa);
        mutex.ReleaseMutex();
      }
      return rc;
    }

    /// <summary>
    /// Only reads the value: the command carries no threshold, just the header and action id, and
    /// the reply is read as a double.
    /// </summary>
    public int wrapped_vacuum_threshold(out double vacuum_threshold__kPa) {
      vacuum_threshold__kPa = 0;
      if (_initialized == false) {
        return (int)RC.NOT_INITIALIZED;
      }

      //Setup external_command
      short cmdlength_ = 4 + 4;
      // Layout, 8 bytes: length 8, id 50, action id at bytes 4-7.
      byte[] cmd_ = new byte[cmdlength_];
      short vacuum_threshold_ = 50;
      BitRoutines.Copy(cmd_, 0, cmdlength_);
      int cmd_offset_ = 2;
      BitRoutines.Copy(cmd_, cmd_offset_, vacuum_threshold_);
      cmd_offset_ += 2;

      if (_action_mutex.WaitOne(MaxWaitMillis, false) == false) {
        return (int)RC.ACTION_MUTEX_TIMEOUT;
      }
      int actionID_ = GetNewActionID();
      BitRoutines.Copy(cmd_, cmd_offset_, actionID_);
      cmd_offset_ += 4;

      do {
      } while (_action_done_signal.WaitOne(0, false) == true);
      if (_cmdQ.Push(cmd_) == false) {
        _action_mutex.ReleaseMutex();
        return (int)RC.CMD_QUEUE_FAILURE;
      }
      try {
        _action_start_signal.Release();
      }
      catch {
        _action_mutex.ReleaseMutex();
        return (int)RC.MISC_FAILURE;
      }

      if (_action_done_signal.WaitOne(MaxWaitMillis, false) == false) {
        _action_mutex.ReleaseMutex();
        return (int)RC.DONE_TIMEOUT;
      }

      if (GetPropertyActionID() != actionID_) {
        _action_mutex.ReleaseMutex();
        return (int)RC.ACTION_ID_MISMATCH;
      }

      //Setup external_properties
      vacuum_threshold__kPa = get_vacuum_threshold__kPa();

      _action_mutex.ReleaseMutex();
      return (int)RC.OK;
    }

    /// <summary>
    /// The output is preset to 0.0.
    /// </summary>
    public int vacuum_check_delay(out double wpd_vacuum_check_delay__sec) {
      wpd_vacuum_check_delay__sec = 0;
      int rc = (int)RC.INITIALIZATION_FAILURE;
      if (mutex.WaitOne(MaxWaitMillis, false)) {
        rc = wrapped_vacuum_check_delay(out wpd_vacuum_check_delay__sec);
        mutex.ReleaseMutex();
      }
      return rc;
    }

    /// <summary>
    /// A read-only query like vacuum_threshold; it returns the delay as a double read from its slot
    /// and sends no value.
    /// </summary>
    public int wrapped_vacuum_check_delay(out double vacuum_check_delay__sec) {
      vacuum_check_delay__sec = 0;
      if (_initialized == false) {
        return (int)RC.NOT_INITIALIZED;
      }

      //Setup external_command
      short cmdlength_ = 4 + 4;
      // Layout, 8 bytes: length 8, id 51, action id at bytes 4-7.
      byte[] cmd_ = new byte[cmdlength_];
      short vacuum_check_delay_ = 51;
      BitRoutines.Copy(cmd_, 0, cmdlength_);
      int cmd_offset_ = 2;
      BitRoutines.Copy(cmd_, cmd_offset_, vacuum_check_delay_);
      cmd_offset_ += 2;

      if (_action_mutex.WaitOne(MaxWaitMillis, false) == false) {
        return (int)RC.ACTION_MUTEX_TIMEOUT;
      }
      int actionID_ = GetNewActionID();
      BitRoutines.Copy(cmd_, cmd_offset_, actionID_);
      cmd_offset_ += 4;

      do {
      } while (_action_done_signal.WaitOne(0, false) == true);
      if (_cmdQ.Push(cmd_) == false) {
        _action_mutex.ReleaseMutex();
        return (int)RC.CMD_QUEUE_FAILURE;
      }
      try {
        _action_start_signal.Release();
      }
      catch {
        _action_mutex.ReleaseMutex();
        return (int)RC.MISC_FAILURE;
      }

      if (_action_done_signal.WaitOne(MaxWaitMillis, false) == false) {
        _action_mutex.ReleaseMutex();
        return (int)RC.DONE_TIMEOUT;
      }

      if (GetPropertyActionID() != actionID_) {
        _action_mutex.ReleaseMutex();
        return (int)RC.ACTION_ID_MISMATCH;
      }

      //Setup external_properties
      vacuum_check_delay__sec = get_vacuum_check_delay__sec();

      _action_mutex.ReleaseMutex();
      return (int)RC.OK;
    }

    /// <summary>
    /// Dispatches a Command by CmdId to the mutex-guarded entry points, taking arguments from
    /// cmd.Params by position and type. Only a query that returns OK produces a message; action
    /// commands and failed queries leave msg empty. Ids not listed go to base.process_command,
    /// whose string is returned unchanged.
    /// </summary>
    public override string process_command(Command cmd) {
      // rc holds each call's code only for the OK test that decides whether a message is built.
      int rc = -1;
      string msg = "";

      // The case labels use the ACTIONS values, which are the ids registered in the constructors.
      switch (cmd.CmdId) {
        case (int)ACTIONS.START_SIPPING:
          // Params[0] is read as a string and Params[1] to [4] as ints, in the same order
          // wrapped_start_sipping encodes them.
          rc = start_sipping(cmd.Params[0].Str,
              cmd.Params[1].Int,
              cmd.Params[2].Int,
              cmd.Params[3].Int,
              cmd.Params[4].Int);
          break;
        case (int)ACTIONS.GET_TIMING_FILE:
          {
            string get_timing_file__fpath;
            // Example: with IFName SI, fileNo 3 and path p, msg becomes SI get_timing_file
            // <fileNo>=3 <fpath>="p". String values are wrapped in double quotes; numbers are not.
            rc = get_timing_file(cmd.Params[0].Int, out get_timing_file__fpath);
            if (rc == (int)RC.OK) {
              msg = IFName + " get_timing_file"
                  + " <fileNo>=" + cmd.Params[0].Int
                  + " <fpath>=\"" + get_timing_file__fpath + "\"";
            }
          }
          break;
        case (int)ACTIONS.GET_SAMPLE_TIMING:
          {
            string get_sample_timing__barcode;
            int get_sample_timing__injection;
            int get_sample_timing__sequence;
            double get_sample_timing__siptime;
            int get_sample_timing__sipsensor;
            rc = get_sample_timing(out get_sample_timing__barcode,
                out get_sample_timing__injection,
                out get_sample_timing__sequence,
                out get_sample_timing__siptime,
                out get_sample_timing__sipsensor);
            if (rc == (int)RC.OK) {
              // Fields appear in out-parameter order. The double siptime is appended through its
              // default string conversion, which follows the current culture.
              msg = IFName + " get_sample_timing"
                  + " <barcode>=\"" + get_sample_timing__barcode + "\""
                  + " <injection>=" + get_sample_timing__injection
                  + " <sequence>=" + get_sample_timing__sequence
                  + " <siptime>=" + get_sample_timing__siptime
                  + " <sipsensor>=" + get_sample_timing__sipsensor;
            }
          }
          break;
        case (int)ACTIONS.STOP_SIPPING:
          // Action commands produce no message even on success.
          rc = stop_sipping();
          break;
        case (int)ACTIONS.CYCLE_STATE:
          {
            int cycle_state__state;
            // The message echoes only the returned state, since this query takes no arguments.
            rc = cycle_state(out cycle_state__state);
            if (rc == (int)RC.OK) {
              msg = IFName + " cycle_state"
                  + " <state>=" + cycle_state__state;
            }
          }
          break;
        case (int)ACTIONS.SET_CYCLE_STATE_NAME:
          // Params[0] is read as an int and Params[1] as a string, the reverse of start_sipping's
          // first two.
          rc = set_cycle_state_name(cmd.Params[0].Int,
              cmd.Params[1].Str);
          break;
        case (int)ACTIONS.GET_CYCLE_STATE_NAME:
          {
            string get_cycle_state_name__name;
            // The message echoes the requested state alongside the returned name, so the reply
            // shows which state it answers.
            rc = get_cycle_state_name(cmd.Params[0].Int, out get_cycle_state_name__name);
            if (rc == (int)RC.OK) {
              msg = IFName + " get_cycle_state_name"
                  + " <state>=" + cmd.Params[0].Int
                  + " <name>=\"" + get_cycle_state_name__name + "\"";
            }
          }
          break;
        case (int)ACTIONS.SET_CYCLE_STATE_DURATION:
          // Both parameters are ints: the state and then the duration.
          rc = set_cycle_state_duration(cmd.Params[0].Int,
              cmd.Params[1].Int);
          break;
        case (int)ACTIONS.GET_CYCLE_STATE_DURATION:
          {
            int get_cycle_state_duration__duration;
            rc = get_cycle_state_duration(cmd.Params[0].Int, out get_cycle_state_duration__duration);
            if (rc == (int)RC.OK) {
              msg = IFName + " get_cycle_state_duration"
                  + " <state>=" + cmd.Params[0].Int
                  + " <duration>=" + get_cycle_state_duration__duration;
            }
          }
          break;
        case (int)ACTIONS.GET_NUM_CYCLE_STATES:
          {
            int get_num_cycle_states__num_states;
            // Echoes only the count, since there is no input to repeat.
            rc = get_num_cycle_states(out get_num_cycle_states__num_states);
            if (rc == (int)RC.OK) {
              msg = IFName + " get_num_cycle_states"
                  + " <num_states>=" + get_num_cycle_states__num_states;
            }
          }
          break;
        case (int)ACTIONS.COMMAND_VALVE:
          // Params[0] is the valve and Params[1] the command value.
          rc = command_valve(cmd.Params[0].Int,
              cmd.Params[1].Int);
          break;
        case (int)ACTIONS.COMMAND_ALL_VALVES:
          // Exactly three ints are read, matching v1, v2 and v3.
          rc = command_all_valves(cmd.Params[0].Int,
              cmd.Params[1].Int,
              cmd.Params[2].Int);
          break;
        case (int)ACTIONS.GET_VALVE_POS:
          {
            int get_valve_pos__steps;
            // Example: valve 2 with 150 steps gives IFName + " get_valve_pos <valve>=2
            // <steps>=150".
            rc = get_valve_pos(cmd.Params[0].Int, out get_valve_pos__steps);
            if (rc == (int)RC.OK) {
              msg = IFName + " get_valve_pos"
                  + " <valve>=" + cmd.Params[0].Int
                  + " <steps>=" + get_valve_pos__steps;
            }
          }
          break;
        case (int)ACTIONS.GET_VALVES_STATUS_CODE:
          {
            int get_valves_status_code__valve_status_code;
            // The status code is printed as a decimal int.
            rc = get_valves_status_code(out get_valves_status_code__valve_status_code);
            if (rc == (int)RC.OK) {
              msg = IFName + " get_valves_status_code"
                  + " <valve_status_code>=" + get_valves_status_code__valve_status_code;
            }
          }
          break;
        case (int)ACTIONS.GET_STATUS_BITMASK:
          {
            int get_status_bitmask__status_bitmask;
            // The bitmask is printed in decimal, not as bits.
            rc = get_status_bitmask(out get_status_bitmask__status_bitmask);
            if (rc == (int)RC.OK) {
              msg = IFName + " get_status_bitmask"
                  + " <status_bitmask>=" + get_status_bitmask__status_bitmask;
            }
          }
          break;
        case (int)ACTIONS.GET_VALVE_STEPS_LOAD:
          {
            int get_valve_steps_load__steps;
            // The valve number is echoed with the steps, as in the other valve queries.
            rc = get_valve_steps_load(cmd.Params[0].Int, out get_valve_steps_load__steps);
            if (rc == (int)RC.OK) {
              msg = IFName + " get_valve_steps_load"
                  + " <valve>=" + cmd.Params[0].Int
                  + " <steps>=" + get_valve_steps_load__steps;
            }
          }
          break;
        case (int)ACTIONS.SET_VALVE_STEPS_LOAD:
          // The set commands take the valve first and the steps second.
          rc = set_valve_steps_load(cmd.Params[0].Int,
              cmd.Params[1].Int);
          break;
        case (int)ACTIONS.GET_VALVE_STEPS_INJECT:
          {
            int get_valve_steps_inject__steps;
            rc = get_valve_steps_inject(cmd.Params[0].Int, out get_valve_steps_inject__steps);
            if (rc == (int)RC.OK) {
              msg = IFName + " get_valve_steps_inject"
                  + " <valve>=" + cmd.Params[0].Int
                  + " <steps>=" + get_valve_steps_inject__steps;
            }
          }
          break;
        case (int)ACTIONS.SET_VALVE_STEPS_INJECT:
          rc = set_valve_steps_inject(cmd.Params[0].Int,
              cmd.Params[1].Int);
          break;
        case (int)ACTIONS.GET_VALVE_STEPS_TOL:
          {
            int get_valve_steps_tol__steps;
            rc = get_valve_steps_tol(cmd.Params[0].Int, out get_valve_steps_tol__steps);
            if (rc == (int)RC.OK) {
              msg = IFName + " get_valve_steps_tol"
                  + " <valve>=" + cmd.Params[0].Int
                  + " <steps>=" + get_valve_steps_tol__steps;
            }
          }
          break;
        case (int)ACTIONS.SET_VALVE_STEPS_TOL:
          rc = set_valve_steps_tol(cmd.Params[0].Int,
              cmd.Params[1].Int);
          break;
        case (int)ACTIONS.GET_ERROR_CODE:
          {
            int get_error_code__ccode;
            // Echoes the code returned by get_error_code.
            rc = get_error_code(out get_error_code__ccode);
            if (rc == (int)RC.OK) {
              msg = IFName + " get_error_code"
                  + " <ccode>=" + get_error_code__ccode;
            }
          }
          break;
        case (int)ACTIONS.CLEAR_ERROR_CODE:
          // Produces no message; the clear is only queued.
          rc = clear_error_code();
          break;
        case (int)ACTIONS.EXERCISE_VALVE:
          // Single-int action commands like this one read only Params[0].
          rc = exercise_valve(cmd.Params[0].Int);
          break;
        case (int)ACTIONS.SET_VALVE_TO_HOME:
          rc = set_valve_to_home(cmd.Params[0].Int);
          break;
        case (int)ACTIONS.HOME_VALVE_USING_INDEX:
          // Four ints are read, in the order valve, direction, hspresent, resetpos.
          rc = home_valve_using_index(cmd.Params[0].Int,
              cmd.Params[1].Int,
              cmd.Params[2].Int,
              cmd.Params[3].Int);
          break;
        case (int)ACTIONS.GET_VALVE_HOMED:
          {
            int get_valve_homed__homed;
            // Echoes the valve alongside its homed value.
            rc = get_valve_homed(cmd.Params[0].Int, out get_valve_homed__homed);
            if (rc == (int)RC.OK) {
              msg = IFName + " get_valve_homed"
                  + " <valve>=" + cmd.Params[0].Int
                  + " <homed>=" + get_valve_homed__homed;
            }
          }
          break;
        case (int)ACTIONS.SET_VALVE_HOMED:
          rc = set_valve_homed(cmd.Params[0].Int,
              cmd.Params[1].Int);
          break;
        case (int)ACTIONS.INIT_VALVE:
          rc = init_valve(cmd.Params[0].Int);
          break;
        case (int)ACTIONS.NEW_TIMING_FILE:
          {
            int new_timing_file__success;
            // Params[0] is read as a string, and the same string is echoed quoted in the message.
            rc = new_timing_file(cmd.Params[0].Str, out new_timing_file__success);
            if (rc == (int)RC.OK) {
              msg = IFName + " new_timing_file"
                  + " <filename>=\"" + cmd.Params[0].Str + "\""
                  + " <success>=" + new_timing_file__success;
            }
          }
          break;
        case (int)ACTIONS.NEW_TOF_MAP_FILE:
          {
            int new_tof_map_file__success;
            // Same message shape as new_timing_file, with its own success value.
            rc = new_tof_map_file(cmd.Params[0].Str, out new_tof_map_file__success);
            if (rc == (int)RC.OK) {
              msg = IFName + " new_tof_map_file"
                  + " <filename>=\"" + cmd.Params[0].Str + "\""
                  + " <success>=" + new_tof_map_file__success;
            }
          }
          break;
        case (int)ACTIONS.RECORD_TIMING_START:
          // Params[0] is passed as the reset int.
          rc = record_timing_start(cmd.Params[0].Int);
          break;
        case (int)ACTIONS.RECORD_TIMING_END:
          rc = record_timing_end();
          break;
        case (int)ACTIONS.ZERO_VALVE_POS:
          rc = zero_valve_pos(cmd.Params[0].Int);
          break;
        case (int)ACTIONS.TASK_THREAD_BUSY:
          {
            int task_thread_busy__i;
            // Echoes the i value returned by task_thread_busy.
            rc = task_thread_busy(out task_thread_busy__i);
            if (rc == (int)RC.OK) {
              msg = IFName + " task_thread_busy"
                  + " <i>=" + task_thread_busy__i;
            }
          }
          break;
        case (int)ACTIONS.RESET_SAMPLE_COUNT:
          rc = reset_sample_count();
          break;
        case (int)ACTIONS.GET_VACUUM:
          {
            double get_vacuum__kPa;
            // The double reading is appended through its default string conversion.
            rc = get_vacuum(out get_vacuum__kPa);
            if (rc == (int)RC.OK) {
              // Example: a reading of 12.5 gives IFName + " get_vacuum <kPa>=12.5" under a culture
              // that uses a dot as the decimal separator.
              msg = IFName + " get_vacuum"
                  + " <kPa>=" + get_vacuum__kPa;
            }
          }
          break;
        case (int)ACTIONS.VACUUM_SENSOR_PRESENT:
          {
            int vacuum_sensor_present__i;
            rc = vacuum_sensor_present(out vacuum_sensor_present__i);
            if (rc == (int)RC.OK) {
              msg = IFName + " vacuum_sensor_present"
                  + " <i>=" + vacuum_sensor_present__i;
            }
          }
          break;
        case (int)ACTIONS.VACUUM_THRESHOLD:
          {
            double vacuum_threshold__kPa;
            // Reads the threshold only; no parameter is taken from cmd.
            rc = vacuum_threshold(out vacuum_threshold__kPa);
            if (rc == (int)RC.OK) {
              msg = IFName + " vacuum_threshold"
                  + " <kPa>=" + vacuum_threshold__kPa;
            }
          }
          break;
        case (int)ACTIONS.VACUUM_CHECK_DELAY:
          {
            double vacuum_check_delay__sec;
            // Reads the delay only, printed with the sec label.
            rc = vacuum_check_delay(out vacuum_check_delay__sec);
            if (rc == (int)RC.OK) {
              msg = IFName + " vacuum_check_delay"
                  + " <sec>=" + vacuum_check_delay__sec;
            }
          }
          break;
        default:
          // Any id not handled here, including ids below 12, is passed to the base class, and its
          // message becomes this method's result.
          msg = base.process_command(cmd);
          break;
      }

      // Empty unless a query succeeded or the base class returned text.
      return msg;
    }
  }
}
