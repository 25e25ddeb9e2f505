/*
 * Bridges a sample-handling component (sipping, cycle states, valves, timing files, vacuum) to two
 * command channels. Binary commands arrive in process_command_ifs, are decoded by a fixed byte
 * layout and forwarded to the ISampleInterface held in _comp. Parsed Command objects arrive in
 * process_command and get a text reply. Binary queries write their results into fixed slots of the
 * inherited _properties buffer laid out in the constructor, then set the action id and release
 * _action_done_signal. Any id this class does not handle goes to the base class.
 */
using System;
using System.Text;
using Qualevex.Utilities;

namespace Qualevex.RENNETEC
{
    /// <summary>
    /// Adds this component's command ids, the name-to-id map entries and result slots to the
    /// ComponentIFS base, and passes unknown commands down to it.
    /// </summary>
    public class SampleInterfaceIFS : ComponentIFS
    {
        /// <summary>
        /// Each field below holds a byte offset into _properties where one query's result is
        /// written. The constructor fills them in declaration order. The setter for a query and the
        /// reader on the other side must use the same offset.
        /// </summary>
        private int _get_timing_file__fpathptr;
        private int _get_sample_timing__barcodeptr;
        private int _get_sample_timing__injectionptr;
        private int _get_sample_timing__sequenceptr;
        /// <summary>
        /// This slot holds a double, so the constructor reserves 8 bytes for it rather than 4.
        /// </summary>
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
        /// <summary>
        /// The kPa and seconds slots hold doubles and are 8 bytes wide. The other numeric slots
        /// hold 4-byte ints.
        /// </summary>
        private int _get_vacuum__kPaptr;
        private int _vacuum_sensor_present__iptr;
        private int _vacuum_threshold__kPaptr;
        private int _vacuum_check_delay__secptr;

        /// <summary>
        /// The component that receives every decoded command. Both dispatch methods call it
        /// directly.
        /// </summary>
        private ISampleInterface _comp;

        /// <summary>
        /// Numeric command ids, shared by the binary cid field and by Command.CmdId. Only the first
        /// member has an explicit value, so each later member is one more than the one before it.
        /// Inserting or reordering members changes the ids of everything after them.
        /// </summary>
        private enum ACTIONS
        {
            /// <summary>
            /// Numbering starts at 12 and runs to 51 for VACUUM_CHECK_DELAY. For example,
            /// GET_TIMING_FILE is 13 and CYCLE_STATE is 16.
            /// </summary>
            START_SIPPING = 12,
            GET_TIMING_FILE,
            GET_SAMPLE_TIMING,
            STOP_SIPPING,
            CYCLE_STATE,
            SET_CYCLE_STATE_NAME,
            GET_CYCLE_STATE_NAME,
            SET_CYCLE_STATE_DURATION,
            GET_CYCLE_STATE_DURATION,
            GET_NUM_CYCLE_STATES,
            COMMAND_VALVE,
            COMMAND_ALL_VALVES,
            GET_VALVE_POS,
            GET_VALVES_STATUS_CODE,
            GET_STATUS_BITMASK,
            GET_VALVE_STEPS_LOAD,
            SET_VALVE_STEPS_LOAD,
            GET_VALVE_STEPS_INJECT,
            SET_VALVE_STEPS_INJECT,
            GET_VALVE_STEPS_TOL,
            SET_VALVE_STEPS_TOL,
            GET_ERROR_CODE,
            CLEAR_ERROR_CODE,
            EXERCISE_VALVE,
            SET_VALVE_TO_HOME,
            HOME_VALVE_USING_INDEX,
            GET_VALVE_HOMED,
            SET_VALVE_HOMED,
            INIT_VALVE,
            NEW_TIMING_FILE,
            NEW_TOF_MAP_FILE,
            RECORD_TIMING_START,
            RECORD_TIMING_END,
            ZERO_VALVE_POS,
            TASK_THREAD_BUSY,
            RESET_SAMPLE_COUNT,
            GET_VACUUM,
            VACUUM_SENSOR_PRESENT,
            VACUUM_THRESHOLD,
            VACUUM_CHECK_DELAY
        }

        /// <summary>
        /// Wiring has to happen in order. The command names go into the inherited map first. Then
        /// the result slots are reserved from the inherited _offset, the component is stored, and
        /// the queue size is set.
        /// </summary>
        public SampleInterfaceIFS(string name, ISampleInterface comp) : base(name, comp)
        {
	        // Maps each lowercase command name to its ACTIONS value in the inherited table. A name
	        // looked up there resolves to the same id that process_command and process_command_ifs
	        // compare against.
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

            // Reserves result slots back to back, starting wherever the base class left _offset.
            // Each slot records the current _offset and then advances it by its width. Strings
            // take ComponentInterface.MAXSTRLEN bytes, ints 4 and doubles 8.
            _get_timing_file__fpathptr = _offset;
            _offset += ComponentInterface.MAXSTRLEN;
	        // With a start offset B and MAXSTRLEN M, fpath sits at B, barcode at B+M, injection at
	        // B+2M, sequence at B+2M+4 and siptime at B+2M+8. Sipsensor then lands at B+2M+16,
	        // because siptime takes 8 bytes.
	        _get_sample_timing__barcodeptr = _offset;
            _offset += ComponentInterface.MAXSTRLEN;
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
            _offset += ComponentInterface.MAXSTRLEN;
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
            // After this line _offset has grown by 3*MAXSTRLEN + 104 in total: three string slots,
            // eighteen 4-byte int slots and four 8-byte double slots. Any later slot starts from
            // there.
            _offset += 8;


            // Stored after the slot layout. The dispatchers below read it for every command.
            _comp = comp; 

            // Overrides the inherited queue size for this component.
            _qsize = 1000000;
        }

        /// <summary>
        /// Copies the string's bytes from BitRoutines.GetBytes into the fpath slot. That slot has
        /// MAXSTRLEN bytes reserved for it.
        /// </summary>
        protected void set_get_timing_file__fpath(string get_timing_file__fpath)
        {
            _properties.Write(_get_timing_file__fpathptr, BitRoutines.GetBytes(get_timing_file__fpath));
        }

        protected void set_get_sample_timing__barcode(string get_sample_timing__barcode)
        {
            _properties.Write(_get_sample_timing__barcodeptr, BitRoutines.GetBytes(get_sample_timing__barcode));
        }

        /// <summary>
        /// Int setters write the 4 bytes from BitConverter.GetBytes, which follow the machine's
        /// byte order, at the slot's offset.
        /// </summary>
        protected void set_get_sample_timing__injection(int get_sample_timing__injection)
        {
            _properties.Write(_get_sample_timing__injectionptr, BitConverter.GetBytes(get_sample_timing__injection));
        }

        protected void set_get_sample_timing__sequence(int get_sample_timing__sequence)
        {
            _properties.Write(_get_sample_timing__sequenceptr, BitConverter.GetBytes(get_sample_timing__sequence));
        }

        /// <summary>
        /// Writes the 8 bytes of the double from BitConverter.GetBytes into the siptime slot.
        /// </summary>
        protected void set_get_sample_timing__siptime(double get_sample_timing__siptime)
        {
            _properties.Write(_get_sample_timing__siptimeptr, BitConverter.GetBytes(get_sample_timing__siptime));
        }

        protected void set_get_sample_timing__sipsensor(int get_sample_timing__sipsensor)
        {
            _properties.Write(_get_sample_timing__sipsensorptr, BitConverter.GetBytes(get_sample_timing__sipsensor));
        }

        protected void set_cycle_state__state(int cycle_state__state)
        {
            _properties.Write(_cycle_state__stateptr, BitConverter.GetBytes(cycle_state__state));
        }

        /// <summary>
        /// Writes the cycle-state name's bytes into its MAXSTRLEN-wide slot, which sits between the
        /// state slot and the duration slot.
        /// </summary>
        protected void set_get_cycle_state_name__name(string get_cycle_state_name__name)
        {
            _properties.Write(_get_cycle_state_name__nameptr, BitRoutines.GetBytes(get_cycle_state_name__name));
        }

        protected void set_get_cycle_state_duration__duration(int get_cycle_state_duration__duration)
        {
            _properties.Write(_get_cycle_state_duration__durationptr, BitConverter.GetBytes(get_cycle_state_duration__duration));
        }

        protected void set_get_num_cycle_states__num_states(int get_num_cycle_states__num_states)
        {
            _properties.Write(_get_num_cycle_states__num_statesptr, BitConverter.GetBytes(get_num_cycle_states__num_states));
        }

        protected void set_get_valve_pos__steps(int get_valve_pos__steps)
        {
            _properties.Write(_get_valve_pos__stepsptr, BitConverter.GetBytes(get_valve_pos__steps));
        }

        protected void set_get_valves_status_code__valve_status_code(int get_valves_status_code__valve_status_code)
        {
            _properties.Write(_get_valves_status_code__valve_status_codeptr, BitConverter.GetBytes(get_valves_status_code__valve_status_code));
        }

        protected void set_get_status_bitmask__status_bitmask(int get_status_bitmask__status_bitmask)
        {
            _properties.Write(_get_status_bitmask__status_bitmaskptr, BitConverter.GetBytes(get_status_bitmask__status_bitmask));
        }

        protected void set_get_valve_steps_load__steps(int get_valve_steps_load__steps)
        {
            _properties.Write(_get_valve_steps_load__stepsptr, BitConverter.GetBytes(get_valve_steps_load__steps));
        }

        protected void set_get_valve_steps_inject__steps(int get_valve_steps_inject__steps)
        {
            _properties.Write(_get_valve_steps_inject__stepsptr, BitConverter.GetBytes(get_valve_steps_inject__steps));
        }

        protected void set_get_valve_steps_tol__steps(int get_valve_steps_tol__steps)
        {
            _properties.Write(_get_valve_steps_tol__stepsptr, BitConverter.GetBytes(get_valve_steps_tol__steps));
        }

        protected void set_get_error_code__ccode(int get_error_code__ccode)
        {
            _properties.Write(_get_error_code__ccodeptr, BitConverter.GetBytes(get_error_code__ccode));
        }

        protected void set_get_valve_homed__homed(int get_valve_homed__homed)
        {
            _properties.Write(_get_valve_homed__homedptr, BitConverter.GetBytes(get_valve_homed__homed));
        }

        protected void set_new_timing_file__success(int new_timing_file__success)
        {
            _properties.Write(_new_timing_file__successptr, BitConverter.GetBytes(new_timing_file__success));
        }

        protected void set_new_tof_map_file__success(int new_tof_map_file__success)
        {
            _properties.Write(_new_tof_map_file__successptr, BitConverter.GetBytes(new_tof_map_file__success));
        }

        protected void set_task_thread_busy__i(int task_thread_busy__i)
        {
            _properties.Write(_task_thread_busy__iptr, BitConverter.GetBytes(task_thread_busy__i));
        }

        protected void set_get_vacuum__kPa(double get_vacuum__kPa)
        {
            _properties.Write(_get_vacuum__kPaptr, BitConverter.GetBytes(get_vacuum__kPa));
        }

        protected void set_vacuum_sensor_present__i(int vacuum_sensor_present__i)
        {
            _properties.Write(_vacuum_sensor_present__iptr, BitConverter.GetBytes(vacuum_sensor_present__i));
        }

        protected void set_vacuum_threshold__kPa(double vacuum_threshold__kPa)
        {
            _properties.Write(_vacuum_threshold__kPaptr, BitConverter.GetBytes(vacuum_threshold__kPa));
        }

        protected void set_vacuum_check_delay__sec(double vacuum_check_delay__sec)
        {
            _properties.Write(_vacuum_check_delay__secptr, BitConverter.GetBytes(vacuum_check_delay__sec));
        }


        /// <summary>
        /// Decodes a binary command. Bytes 2 and 3 carry the id, and every payload begins at byte
        /// 4. Commands that only act read their arguments and call the component, with no reply.
        /// Query commands read their arguments, call the component and then read a trailing action
        /// id. They write the results into _properties, stamp the action id and release
        /// _action_done_signal so a waiting caller can read the slots.
        /// </summary>
        protected override void process_command_ifs(byte[] cmd)
        {
            // Rebuilds the 16-bit id with byte 2 as the low byte and byte 3 as the high byte. For
            // example, cmd[2]=0x0D and cmd[3]=0x00 give 13, which is GET_TIMING_FILE.
            Int16 cid = (Int16)(((cmd[3] << 8) | cmd[2]));

            int offset;
            string str;
            // Payload: a MAXSTRLEN string at byte 4, then four ints for seq_num, row, col and
            // good_sip. With MAXSTRLEN M, they sit at 4+M, 8+M, 12+M and 16+M.
            if (cid == (int)ACTIONS.START_SIPPING)
            {
                offset = 4; // start at extended command
				str = BitRoutines.GetString(cmd, offset, ComponentInterface.MAXSTRLEN);
				offset += ComponentInterface.MAXSTRLEN;
                int seq_num;
                BitRoutines.Memcpy(out seq_num, cmd, offset);
                offset += 4;
                int row;
                BitRoutines.Memcpy(out row, cmd, offset);
                offset += 4;
                int col;
                BitRoutines.Memcpy(out col, cmd, offset);
                offset += 4;
                int good_sip;
                BitRoutines.Memcpy(out good_sip, cmd, offset);
                offset += 4;


                // This is an action with no reply. No action id is read and the done signal is not
                // released.
                _comp.start_sipping(str,seq_num,row,col,good_sip);
            }
            else if (cid == (int)ACTIONS.GET_TIMING_FILE)
            {
                // Payload: fileNo at bytes 4..7, then the action id at bytes 8..11. The action id
                // always follows the command's input arguments.
                offset = 4; // start at extended command
                

                int fileNo;
				BitRoutines.Memcpy(out fileNo, cmd, offset);
				offset += 4;
                string fpath;

				// The component is called before the action id is read. Reading the id does not
				// depend on the call, because the offset has already moved past fileNo.
				_comp.get_timing_file(fileNo,out fpath);
				
				int actionId;
				BitRoutines.Memcpy(out actionId, cmd, offset);
				offset += 4;
				// Results are written to their slot before SetPropertyActionId and the Release. A
				// caller woken by the signal can therefore rely on the slot already holding this
				// action's value.
				set_get_timing_file__fpath(fpath);
				SetPropertyActionId(actionId);
                _action_done_signal.Release();
            }
            else if (cid == (int)ACTIONS.GET_SAMPLE_TIMING)
            {
                // This query has no input arguments, so its action id is read straight from byte
                // 4.
                offset = 4; // start at extended command
                

				string _barcode;
				int _injection;
				int _sequence;
				double _siptime;
				int _sipsensor;
                // The five values returned here go into five consecutive slots. Their widths are
                // M, 4, 4, 8 and 4 bytes.
                _comp.get_sample_timing(out _barcode,out _injection,out _sequence,out _siptime,out _sipsensor);
				int actionId;
				BitRoutines.Memcpy(out actionId, cmd, offset);
				offset += 4;
				// The setters write each field into its own slot. Only after all five are written
				// are the action id stamped and the waiter released.
				set_get_sample_timing__barcode(_barcode);
				set_get_sample_timing__injection(_injection);
				set_get_sample_timing__sequence(_sequence);
				set_get_sample_timing__siptime(_siptime);
				set_get_sample_timing__sipsensor(_sipsensor);
				SetPropertyActionId(actionId);
                _action_done_signal.Release();
            }
            else if (cid == (int)ACTIONS.STOP_SIPPING)
            {
                // This is an action with no arguments and no reply. The offset assignment is
                // unused here.
                offset = 4; // start at extended command
                

                _comp.stop_sipping();
            }
            else if (cid == (int)ACTIONS.CYCLE_STATE)
            {
                offset = 4; // start at extended command
                

				int val;
                // This query has no input arguments. The returned state goes to the cycle_state
                // slot, and the action id comes from byte 4.
                _comp.cycle_state(out val);
				int actionId;
				BitRoutines.Memcpy(out actionId, cmd, offset);
				offset += 4;
				set_cycle_state__state(val);
				SetPropertyActionId(actionId);
                _action_done_signal.Release();
            }
            else if (cid == (int)ACTIONS.SET_CYCLE_STATE_NAME)
            {
                // The argument order is the reverse of START_SIPPING. The int state comes first at
                // bytes 4..7, followed by the name string at byte 8, MAXSTRLEN bytes wide.
                offset = 4; // start at extended command
                
				int state;
                BitRoutines.Memcpy(out state, cmd, offset);
				offset += 4;
				str = BitRoutines.GetString(cmd, offset, ComponentInterface.MAXSTRLEN);
				offset += ComponentInterface.MAXSTRLEN;
                _comp.set_cycle_state_name(state,str);
            }
            else if (cid == (int)ACTIONS.GET_CYCLE_STATE_NAME)
            {
                offset = 4; // start at extended command
                

				// The state index is at bytes 4..7 and the action id at 8..11. The name the
				// component returns goes into the MAXSTRLEN name slot.
				int state;
				BitRoutines.Memcpy(out state, cmd, offset);
				offset += 4;
				string name;

                _comp.get_cycle_state_name(state,out name);
				
				int actionId;
				BitRoutines.Memcpy(out actionId, cmd, offset);
				offset += 4;
				set_get_cycle_state_name__name(name);
				SetPropertyActionId(actionId);
                _action_done_signal.Release();
            }
            else if (cid == (int)ACTIONS.SET_CYCLE_STATE_DURATION)
            {
                offset = 4; // start at extended command
                
				// Two ints are read, state at bytes 4..7 and duration at 8..11. No reply is sent.
				int state;
                BitRoutines.Memcpy(out state, cmd, offset);
				offset += 4;
				int duration;
                BitRoutines.Memcpy(out duration, cmd, offset);
				offset += 4;
                _comp.set_cycle_state_duration(state,duration);
            }
            else if (cid == (int)ACTIONS.GET_CYCLE_STATE_DURATION)
            {
                offset = 4; // start at extended command
                

				// As with GET_CYCLE_STATE_NAME, the state is at byte 4 and the action id at byte
				// 8. The duration is written as a 4-byte int.
				int state;
                BitRoutines.Memcpy(out state, cmd, offset);
				offset += 4;
				int val;

				_comp.get_cycle_state_duration(state,out val);
				
				int actionId;
				BitRoutines.Memcpy(out actionId, cmd, offset);
				offset += 4;
				set_get_cycle_state_duration__duration(val);
				SetPropertyActionId(actionId);
                _action_done_signal.Release();
            }
            else if (cid == (int)ACTIONS.GET_NUM_CYCLE_STATES)
            {
                offset = 4; // start at extended command
                

				int val;

				_comp.get_num_cycle_states(out val);
				
				int actionId;
				BitRoutines.Memcpy(out actionId, cmd, offset);
				offset += 4;
				set_get_num_cycle_states__num_states(val);
				SetPropertyActionId(actionId);
                _action_done_signal.Release();
            }
            else if (cid == (int)ACTIONS.COMMAND_VALVE)
            {
                // Valve number at bytes 4..7 and command code at 8..11. The values are passed to
                // the component without any checking.
                offset = 4; // start at extended command
                
				int valve;
                BitRoutines.Memcpy(out valve, cmd, offset);
				offset += 4;
				int command;
                BitRoutines.Memcpy(out command, cmd, offset);
				offset += 4;
                _comp.command_valve(valve,command);
            }
            else if (cid == (int)ACTIONS.COMMAND_ALL_VALVES)
            {
                offset = 4; // start at extended command
                
				// Three ints follow in order: load at byte 4, inject at 8 and tol at 12. This
				// command sends no reply.
				int load;
                BitRoutines.Memcpy(out load, cmd, offset);
				offset += 4;
				int inject;
                BitRoutines.Memcpy(out inject, cmd, offset);
				offset += 4;
				int tol;
                BitRoutines.Memcpy(out tol, cmd, offset);
				offset += 4;
                _comp.command_all_valves(load,inject,tol);
            }
            else if (cid == (int)ACTIONS.GET_VALVE_POS)
            {
                offset = 4; // start at extended command
                

				// The per-valve queries GET_VALVE_POS, GET_VALVE_STEPS_LOAD,
				// GET_VALVE_STEPS_INJECT, GET_VALVE_STEPS_TOL and GET_VALVE_HOMED share one
				// layout: valve at bytes 4..7, action id at 8..11.
				int valve;
                BitRoutines.Memcpy(out valve, cmd, offset);
				offset += 4;
				int steps;

				_comp.get_valve_pos(valve,out steps);
				
				int actionId;
				BitRoutines.Memcpy(out actionId, cmd, offset);
				offset += 4;
				set_get_valve_pos__steps(steps);
				SetPropertyActionId(actionId);
                _action_done_signal.Release();
            }
            else if (cid == (int)ACTIONS.GET_VALVES_STATUS_CODE)
            {
                offset = 4; // start at extended command
                

				// This query has no arguments, so the action id is at byte 4. The same pattern
				// holds for GET_STATUS_BITMASK, GET_ERROR_CODE, TASK_THREAD_BUSY and the vacuum
				// queries below.
				int valve_status_code;

				_comp.get_valves_status_code(out valve_status_code);
				
				int actionId;
				BitRoutines.Memcpy(out actionId, cmd, offset);
				offset += 4;
				set_get_valves_status_code__valve_status_code(valve_status_code);
				SetPropertyActionId(actionId);
                _action_done_signal.Release();
            }
            else if (cid == (int)ACTIONS.GET_STATUS_BITMASK)
            {
                offset = 4; // start at extended command
                

				int status_bitmask;

				_comp.get_status_bitmask(out status_bitmask);
				
				int actionId;
				BitRoutines.Memcpy(out actionId, cmd, offset);
				offset += 4;
				set_get_status_bitmask__status_bitmask(status_bitmask);
				SetPropertyActionId(actionId);
                _action_done_signal.Release();
            }
            else if (cid == (int)ACTIONS.GET_VALVE_STEPS_LOAD)
            {
                offset = 4; // start at extended command
                

				int valve;
                BitRoutines.Memcpy(out valve, cmd, offset);
				offset += 4;
				int steps;

				_comp.get_valve_steps_load(valve,out steps);
				
				int actionId;
				BitRoutines.Memcpy(out actionId, cmd, offset);
				offset += 4;
				set_get_valve_steps_load__steps(steps);
				SetPropertyActionId(actionId);
                _action_done_signal.Release();
            }
            else if (cid == (int)ACTIONS.SET_VALVE_STEPS_LOAD)
            {
                offset = 4; // start at extended command
                
				// The set-steps commands SET_VALVE_STEPS_LOAD, SET_VALVE_STEPS_INJECT and
				// SET_VALVE_STEPS_TOL take valve at bytes 4..7 and steps at 8..11, and send no
				// reply.
				int valve;
                BitRoutines.Memcpy(out valve, cmd, offset);
				offset += 4;
				int steps;
                BitRoutines.Memcpy(out steps, cmd, offset);
				offset += 4;
                _comp.set_valve_steps_load(valve,steps);
            }
            else if (cid == (int)ACTIONS.GET_VALVE_STEPS_INJECT)
            {
                offset = 4; // start at extended command
                

				int valve;
                BitRoutines.Memcpy(out valve, cmd, offset);
				offset += 4;
				int steps;

				_comp.get_valve_steps_inject(valve,out steps);
				
				int actionId;
				BitRoutines.Memcpy(out actionId, cmd, offset);
				offset += 4;
				set_get_valve_steps_inject__steps(steps);
				SetPropertyActionId(actionId);
                _action_done_signal.Release();
            }
            else if (cid == (int)ACTIONS.SET_VALVE_STEPS_INJECT)
            {
                offset = 4; // start at extended command
                
				int valve;
                BitRoutines.Memcpy(out valve, cmd, offset);
				offset += 4;
				int steps;
                BitRoutines.Memcpy(out steps, cmd, offset);
				offset += 4;
                _comp.set_valve_steps_inject(valve,steps);
            }
            else if (cid == (int)ACTIONS.GET_VALVE_STEPS_TOL)
            {
                offset = 4; // start at extended command
                

				int valve;
                BitRoutines.Memcpy(out valve, cmd, offset);
				offset += 4;
				int steps;

				_comp.get_valve_steps_tol(valve,out steps);
				
				int actionId;
				BitRoutines.Memcpy(out actionId, cmd, offset);
				offset += 4;
				set_get_valve_steps_tol__steps(steps);
				SetPropertyActionId(actionId);
                _action_done_signal.Release();
            }
            else if (cid == (int)ACTIONS.SET_VALVE_STEPS_TOL)
            {
                offset = 4; // start at extended command
                
				int valve;
                BitRoutines.Memcpy(out valve, cmd, offset);
				offset += 4;
				int steps;
                BitRoutines.Memcpy(out steps, cmd, offset);
				offset += 4;
                _comp.set_valve_steps_tol(valve,steps);
            }
            else if (cid == (int)ACTIONS.GET_ERROR_CODE)
            {
                offset = 4; // start at extended command
                

				int ccode;

				_comp.get_error_code(out ccode);
				
				int actionId;
				BitRoutines.Memcpy(out actionId, cmd, offset);
				offset += 4;
				set_get_error_code__ccode(ccode);
				SetPropertyActionId(actionId);
                _action_done_signal.Release();
            }
            else if (cid == (int)ACTIONS.CLEAR_ERROR_CODE)
            {
                offset = 4; // start at extended command
                

                // This clears the component's error code with no arguments and no reply.
                // GET_ERROR_CODE reads the code through its own slot.
                _comp.clear_error_code();
            }
            else if (cid == (int)ACTIONS.EXERCISE_VALVE)
            {
                offset = 4; // start at extended command
                
				int valve;
                BitRoutines.Memcpy(out valve, cmd, offset);
				offset += 4;
                _comp.exercise_valve(valve);
            }
            else if (cid == (int)ACTIONS.SET_VALVE_TO_HOME)
            {
                offset = 4; // start at extended command
                
				int valve;
                BitRoutines.Memcpy(out valve, cmd, offset);
				offset += 4;
                _comp.set_valve_to_home(valve);
            }
            else if (cid == (int)ACTIONS.HOME_VALVE_USING_INDEX)
            {
                // Four ints are read in order: valve at byte 4, direction at 8, hspresent at 12
                // and resetpos at 16.
                offset = 4; // start at extended command
                
				int valve;
                BitRoutines.Memcpy(out valve, cmd, offset);
				offset += 4;
				int direction;
                BitRoutines.Memcpy(out direction, cmd, offset);
				offset += 4;
				int hspresent;
                BitRoutines.Memcpy(out hspresent, cmd, offset);
				offset += 4;
				int resetpos;
                BitRoutines.Memcpy(out resetpos, cmd, offset);
				offset += 4;
                _comp.home_valve_using_index(valve,direction,hspresent,resetpos);
            }
            else if (cid == (int)ACTIONS.GET_VALVE_HOMED)
            {
                offset = 4; // start at extended command
                

				int valve;
                BitRoutines.Memcpy(out valve, cmd, offset);
				offset += 4;
				int homed;

				_comp.get_valve_homed(valve,out homed);
				
				int actionId;
				BitRoutines.Memcpy(out actionId, cmd, offset);
				offset += 4;
				set_get_valve_homed__homed(homed);
				SetPropertyActionId(actionId);
                _action_done_signal.Release();
            }
            else if (cid == (int)ACTIONS.SET_VALVE_HOMED)
            {
                offset = 4; // start at extended command
                
				// Valve at bytes 4..7 and the homed value at 8..11. This is the write side of
				// GET_VALVE_HOMED, but it sends no reply.
				int valve;
                BitRoutines.Memcpy(out valve, cmd, offset);
				offset += 4;
				int homed;
                BitRoutines.Memcpy(out homed, cmd, offset);
				offset += 4;
                _comp.set_valve_homed(valve,homed);
            }
            else if (cid == (int)ACTIONS.INIT_VALVE)
            {
                offset = 4; // start at extended command
                
				int valve;
                BitRoutines.Memcpy(out valve, cmd, offset);
				offset += 4;
                _comp.init_valve(valve);
            }
            else if (cid == (int)ACTIONS.NEW_TIMING_FILE)
            {
                offset = 4; // start at extended command
                

				// The file name takes MAXSTRLEN bytes from byte 4, so the action id comes right
				// after it at byte 4+MAXSTRLEN. The component's success flag is written to the
				// new_timing_file slot.
				str = BitRoutines.GetString(cmd, offset, ComponentInterface.MAXSTRLEN);
                offset += ComponentInterface.MAXSTRLEN;
				int success;
				_comp.new_timing_file(str,out success);
				
				int actionId;
				BitRoutines.Memcpy(out actionId, cmd, offset);
				offset += 4;
				set_new_timing_file__success(success);
				SetPropertyActionId(actionId);
                _action_done_signal.Release();
            }
            else if (cid == (int)ACTIONS.NEW_TOF_MAP_FILE)
            {
                offset = 4; // start at extended command
                

				// This uses the same layout as NEW_TIMING_FILE, but writes the result into its own
				// success slot. The two results do not overwrite each other.
				str = BitRoutines.GetString(cmd, offset, ComponentInterface.MAXSTRLEN);
                offset += ComponentInterface.MAXSTRLEN;
				int success;
				_comp.new_tof_map_file(str,out success);
				
				int actionId;
				BitRoutines.Memcpy(out actionId, cmd, offset);
				offset += 4;
				set_new_tof_map_file__success(success);
				SetPropertyActionId(actionId);
                _action_done_signal.Release();
            }
            else if (cid == (int)ACTIONS.RECORD_TIMING_START)
            {
                offset = 4; // start at extended command
                
				// The reset value is a single int at bytes 4..7 and is passed straight to the
				// component.
				int reset;
                BitRoutines.Memcpy(out reset, cmd, offset);
				offset += 4;
                _comp.record_timing_start(reset);
            }
            else if (cid == (int)ACTIONS.RECORD_TIMING_END)
            {
                offset = 4; // start at extended command
                

                _comp.record_timing_end();
            }
            else if (cid == (int)ACTIONS.ZERO_VALVE_POS)
            {
                offset = 4; // start at extended command
                
				// A single int at bytes 4..7 is forwarded to zero_valve_pos. This command sends no
				// reply.
				int zero_valve_pos;
                BitRoutines.Memcpy(out zero_valve_pos, cmd, offset);
				offset += 4;
                _comp.zero_valve_pos(zero_valve_pos);
            }
            else if (cid == (int)ACTIONS.TASK_THREAD_BUSY)
            {
                offset = 4; // start at extended command
                

				int val;

				// The busy value is written as a 4-byte int into the task_thread_busy slot.
				_comp.task_thread_busy(out val);
				
				int actionId;
				BitRoutines.Memcpy(out actionId, cmd, offset);
				offset += 4;
				set_task_thread_busy__i(val);
				SetPropertyActionId(actionId);
                _action_done_signal.Release();
            }
            else if (cid == (int)ACTIONS.RESET_SAMPLE_COUNT)
            {
                offset = 4; // start at extended command
                

                _comp.reset_sample_count();
            }
            else if (cid == (int)ACTIONS.GET_VACUUM)
            {
                offset = 4; // start at extended command
                

				// The vacuum reading is a double, so the setter writes 8 bytes into the 8-byte kPa
				// slot. The action id still comes from byte 4.
				double kPa;

				_comp.get_vacuum(out kPa);
				
				int actionId;
				BitRoutines.Memcpy(out actionId, cmd, offset);
				offset += 4;
				set_get_vacuum__kPa(kPa);
				SetPropertyActionId(actionId);
                _action_done_signal.Release();
            }
            else if (cid == (int)ACTIONS.VACUUM_SENSOR_PRESENT)
            {
                offset = 4; // start at extended command
                

				int val;

				_comp.vacuum_sensor_present(out val);
				
				int actionId;
				BitRoutines.Memcpy(out actionId, cmd, offset);
				offset += 4;
				set_vacuum_sensor_present__i(val);
				SetPropertyActionId(actionId);
                _action_done_signal.Release();
            }
            else if (cid == (int)ACTIONS.VACUUM_THRESHOLD)
            {
                offset = 4; // start at extended command
                

				// The threshold is a double, written into its own 8-byte slot, separate from the
				// live vacuum reading.
				double val;

				_comp.vacuum_threshold(out val);
				
				int actionId;
				BitRoutines.Memcpy(out actionId, cmd, offset);
				offset += 4;
				set_vacuum_threshold__kPa(val);
				SetPropertyActionId(actionId);
                _action_done_signal.Release();
            }
            else if (cid == (int)ACTIONS.VACUUM_CHECK_DELAY)
            {
                offset = 4; // start at extended command
                

				// The check delay in seconds is a double and goes into the last slot that the
				// constructor reserved.
				double sec;

				_comp.vacuum_check_delay(out sec);
				
				int actionId;
				BitRoutines.Memcpy(out actionId, cmd, offset);
				offset += 4;
				set_vacuum_check_delay__sec(sec);
				SetPropertyActionId(actionId);
                _action_done_signal.Release();
            }
            else 
            {
                // Ids outside this class's ACTIONS set go to ComponentIFS. Other ids are therefore
                // the base class's to decode.
                base.process_command_ifs(cmd);   //pass on
            }
        }
        /// <summary>
        /// Text-command path. It dispatches on cmd.CmdId against the same ACTIONS values, takes
        /// arguments from cmd.Params by position, and calls the component directly. It returns a
        /// reply string instead of writing to _properties and signalling.
        /// </summary>
        public override string process_command(Command cmd)
        {   
            // Actions that only change state leave this empty, so their reply is an empty string.
            string strRet = "";
            int cid = cmd.CmdId;
            if (cid == (int)ACTIONS.START_SIPPING)
            {
                // Params are read by index and typed access. Param 0 must be a string and params 1
                // to 4 ints, in the same order as the binary layout.
                _comp.start_sipping(cmd.Params[0].Str,cmd.Params[1].Int,cmd.Params[2].Int,cmd.Params[3].Int,cmd.Params[4].Int);
            }
            else if (cid == (int)ACTIONS.GET_TIMING_FILE)
            {
                string fpath;
                _comp.get_timing_file(cmd.Params[0].Int,out fpath);				
                // The reply echoes the component name, the command, and each input and output as
                // <name>=value. String values are wrapped in double quotes, for example
                // "<fpath>=\"...\"".
                strRet = IFName + " get_timing_file <fileNo>=" + cmd.Params[0].Int + " <fpath>=\"" + fpath + "\"";
            }
            else if (cid == (int)ACTIONS.GET_SAMPLE_TIMING)
            {
                string barcode;
				int injection;
				int sequence;
				double siptime;
				int sipsensor;
                _comp.get_sample_timing(out barcode,out injection,out sequence,out siptime,out sipsensor);				
                // Numbers are joined into the string with their default ToString formatting, so
                // siptime appears as the double's default text form.
                strRet = IFName + " get_sample_timing <barcode>=\"" + barcode + "\" <injection>=" + injection
                  + " <sequence>=" + sequence + " <siptime>=" + siptime + " <sipsensor>=" + sipsensor;
            }
            else if (cid == (int)ACTIONS.STOP_SIPPING)
            {
                _comp.stop_sipping();
            }
            else if (cid == (int)ACTIONS.CYCLE_STATE)
            {
                int val;
                _comp.cycle_state(out val);				
                // Queries with no input echo only their output field.
                strRet = IFName + " cycle_state <state>=" + val;
            }
            else if (cid == (int)ACTIONS.SET_CYCLE_STATE_NAME)
            {
                _comp.set_cycle_state_name(cmd.Params[0].Int,cmd.Params[1].Str);
            }
            else if (cid == (int)ACTIONS.GET_CYCLE_STATE_NAME)
            {
                string name;
                _comp.get_cycle_state_name(cmd.Params[0].Int,out name);				
                // Per-state and per-valve queries echo the index they were given before the
                // result, so the reply names which state or valve it refers to.
                strRet = IFName + " get_cycle_state_name <state>=" + cmd.Params[0].Int + " <name>=\"" + name + "\"";
            }
            else if (cid == (int)ACTIONS.SET_CYCLE_STATE_DURATION)
            {
                _comp.set_cycle_state_duration(cmd.Params[0].Int,cmd.Params[1].Int);
            }
            else if (cid == (int)ACTIONS.GET_CYCLE_STATE_DURATION)
            {
                int duration;
                _comp.get_cycle_state_duration(cmd.Params[0].Int,out duration);				
                strRet = IFName + " get_cycle_state_duration <state>=" + cmd.Params[0].Int + " <duration>=" + duration;
            }
            else if (cid == (int)ACTIONS.GET_NUM_CYCLE_STATES)
            {
                int num_states;
                _comp.get_num_cycle_states(out num_states);				
                strRet = IFName + " get_num_cycle_states <num_states>=" + num_states;
            }
            else if (cid == (int)ACTIONS.COMMAND_VALVE)
            {
                _comp.command_valve(cmd.Params[0].Int,cmd.Params[1].Int);
            }
            else if (cid == (int)ACTIONS.COMMAND_ALL_VALVES)
            {
                _comp.command_all_valves(cmd.Params[0].Int,cmd.Params[1].Int,cmd.Params[2].Int);
            }
            else if (cid == (int)ACTIONS.GET_VALVE_POS)
            {
                int steps;
                _comp.get_valve_pos(cmd.Params[0].Int,out steps);				
                strRet = IFName + " get_valve_pos <valve>=" + cmd.Params[0].Int + " <steps>=" + steps;
            }
            else if (cid == (int)ACTIONS.GET_VALVES_STATUS_CODE)
            {
                int valve_status_code;
                _comp.get_valves_status_code(out valve_status_code);				
                strRet = IFName + " get_valves_status_code <valve_status_code>=" + valve_status_code;
            }
            else if (cid == (int)ACTIONS.GET_STATUS_BITMASK)
            {
                int status_bitmask;
                _comp.get_status_bitmask(out status_bitmask);				
                strRet = IFName + " get_status_bitmask <status_bitmask>=" + status_bitmask;
            }
            else if (cid == (int)ACTIONS.GET_VALVE_STEPS_LOAD)
            {
                int steps;
                _comp.get_valve_steps_load(cmd.Params[0].Int,out steps);				
                strRet = IFName + " get_valve_steps_load <valve>=" + cmd.Params[0].Int + " <steps>=" + steps;
            }
            else if (cid == (int)ACTIONS.SET_VALVE_STEPS_LOAD)
            {
                _comp.set_valve_steps_load(cmd.Params[0].Int,cmd.Params[1].Int);
            }
            else if (cid == (int)ACTIONS.GET_VALVE_STEPS_INJECT)
            {
                int steps;
                _comp.get_valve_steps_inject(cmd.Params[0].Int,out steps);				
                strRet = IFName + " get_valve_steps_inject <valve>=" + cmd.Params[0].Int + " <steps>=" + steps;
            }
            else if (cid == (int)ACTIONS.SET_VALVE_STEPS_INJECT)
            {
                _comp.set_valve_steps_inject(cmd.Params[0].Int,cmd.Params[1].Int);
            }
            else if (cid == (int)ACTIONS.GET_VALVE_STEPS_TOL)
            {
                int steps;
                _comp.get_valve_steps_tol(cmd.Params[0].Int,out steps);				
                strRet = IFName + " get_valve_steps_tol <valve>=" + cmd.Params[0].Int + " <steps>=" + steps;
            }
            else if (cid == (int)ACTIONS.SET_VALVE_STEPS_TOL)
            {
                _comp.set_valve_steps_tol(cmd.Params[0].Int,cmd.Params[1].Int);
            }
            else if (cid == (int)ACTIONS.GET_ERROR_CODE)
            {
                int ccode;
                _comp.get_error_code(out ccode);				
                strRet = IFName + " get_error_code <ccode>=" + ccode;
            }
            else if (cid == (int)ACTIONS.CLEAR_ERROR_CODE)
            {
                _comp.clear_error_code();
            }
            else if (cid == (int)ACTIONS.EXERCISE_VALVE)
            {
                _comp.exercise_valve(cmd.Params[0].Int);
            }
            else if (cid == (int)ACTIONS.SET_VALVE_TO_HOME)
            {
                _comp.set_valve_to_home(cmd.Params[0].Int);
            }
            else if (cid == (int)ACTIONS.HOME_VALVE_USING_INDEX)
            {
                _comp.home_valve_using_index(cmd.Params[0].Int,cmd.Params[1].Int,cmd.Params[2].Int,cmd.Params[3].Int);
            }
            else if (cid == (int)ACTIONS.GET_VALVE_HOMED)
            {
                int homed;
                _comp.get_valve_homed(cmd.Params[0].Int,out homed);				
                strRet = IFName + " get_valve_homed <valve>=" + cmd.Params[0].Int + " <homed>=" + homed;
            }
            else if (cid == (int)ACTIONS.SET_VALVE_HOMED)
            {
                _comp.set_valve_homed(cmd.Params[0].Int,cmd.Params[1].Int);
            }
            else if (cid == (int)ACTIONS.INIT_VALVE)
            {
                _comp.init_valve(cmd.Params[0].Int);
            }
            else if (cid == (int)ACTIONS.NEW_TIMING_FILE)
            {
                int success;
                _comp.new_timing_file(cmd.Params[0].Str,out success);				
                // The reply echoes the requested file name from Params[0] along with the
                // component's success flag.
                strRet = IFName + " new_timing_file <filename>=\"" + cmd.Params[0].Str + "\" <success>=" + success;
            }
            else if (cid == (int)ACTIONS.NEW_TOF_MAP_FILE)
            {
                int success;
                _comp.new_tof_map_file(cmd.Params[0].Str,out success);				
                strRet = IFName + " new_tof_map_file <filename>=\"" + cmd.Params[0].Str + "\" <success>=" + success;
            }
            else if (cid == (int)ACTIONS.RECORD_TIMING_START)
            {
                _comp.record_timing_start(cmd.Params[0].Int);
            }
            else if (cid == (int)ACTIONS.RECORD_TIMING_END)
            {
                _comp.record_timing_end();
            }
            else if (cid == (int)ACTIONS.ZERO_VALVE_POS)
            {
                _comp.zero_valve_pos(cmd.Params[0].Int);
            }
            else if (cid == (int)ACTIONS.TASK_THREAD_BUSY)
            {
                int val;
                _comp.task_thread_busy(out val);				
                strRet = IFName + " task_thread_busy <i>=" + val;
            }
            else if (cid == (int)ACTIONS.RESET_SAMPLE_COUNT)
            {
                _comp.reset_sample_count();
            }
            else if (cid == (int)ACTIONS.GET_VACUUM)
            {
                double kPa;
                _comp.get_vacuum(out kPa);				
                // The double kPa reading is concatenated with default formatting, the same as
                // vacuum_threshold and vacuum_check_delay below.
                strRet = IFName + " get_vacuum <kPa>=" + kPa;
            }
            else if (cid == (int)ACTIONS.VACUUM_SENSOR_PRESENT)
            {
                int val;
                _comp.vacuum_sensor_present(out val);				
                strRet = IFName + " vacuum_sensor_present <i>=" + val;
            }
            else if (cid == (int)ACTIONS.VACUUM_THRESHOLD)
            {
                double val;
                _comp.vacuum_threshold(out val);				
                strRet = IFName + " vacuum_threshold <kPa>=" + val;
            }
            else if (cid == (int)ACTIONS.VACUUM_CHECK_DELAY)
            {
                double sec;
                _comp.vacuum_check_delay(out sec);				
                strRet = IFName + " vacuum_check_delay <sec>=" + sec;
            }
            else
                strRet = base.process_command(cmd);
            // This is the single exit point. It returns "" for actions that only change state, or
            // the formatted reply for queries.
            return strRet;
        }
    }
}
