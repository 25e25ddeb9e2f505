/*
 * Connects a plate handler component to two command channels: binary command frames handled by
 * process_command_ifs, and parsed Command objects handled by process_command. Both channels are
 * keyed by the ACTIONS numbers, which are also registered by lower-case name in _cmdName2Int. Each
 * command is forwarded to the IPlateHandler held in _comp. On the binary path, query results are
 * written as bytes into _properties at offsets fixed once by the constructor, followed by the
 * frame's action id and a release of _action_done_signal. On the text path, results are formatted
 * into a reply string. Any id not handled here is passed on to the ComponentIFS base.
 */
using Qualevex.Utilities;
using System;

namespace Qualevex.RENNETEC
{
    /// <summary>
    /// Forwarding layer for one IPlateHandler. It adds action ids 12 to 46 and their output slots
    /// on top of ComponentIFS, and defers every other id to the base class.
    /// </summary>
    public class PlateHandlerIFS : ComponentIFS
    {
        /// <summary>
        /// Numeric action ids shared by both dispatchers and by _cmdName2Int. Only the first member
        /// is given a value, and each later member is one more than the one before, so the list
        /// runs from 12 (CONFIGURE_BENCHBOT_TEACHPOINTS) to 46 (SET_INHIBIT_STATE). Inserting,
        /// removing or reordering a member renumbers every member after it, so the ids carried in
        /// incoming frames and Command objects would have to change to match.
        /// </summary>
        private enum ACTIONS : int
        {
            /// <summary>
            /// Ids below 12 match no branch in either dispatcher here, so commands carrying them
            /// are handled by the base class implementations.
            /// </summary>
            CONFIGURE_BENCHBOT_TEACHPOINTS=12,
            GET_STATUS_BITMASK,
IS_READY_FOR_RUN,
            SET_PLATE_CONFIG,
            REMOVE_OLD_PLATE_FROM_STAGE,
            PUT_NEW_PLATE_ON_STAGE,
            GET_NUM_PLATES_IN_INPUT_STACK,
            GET_NUM_PLATES_IN_OUTPUT_STACK,
            GET_MAX_OUTPUT_PLATES,
            SWAP_PLATES,
            GOTO_HOME_POS,
            GOTO_BARCODE_SCANNER_POS,
            GOTO_ATTACK_POS,
            GOTO_IDLE_POS,
            /// <summary>
            /// EVALUATE_INPUT_STACK (26) reports only action_denied, and its completion is queried
            /// separately through IS_EVALUATE_INPUT_STACK_COMPLETE (27). The output-stack members
            /// at 28 and 29 have the same shape.
            /// </summary>
            EVALUATE_INPUT_STACK,
IS_EVALUATE_INPUT_STACK_COMPLETE,
            EVALUATE_OUTPUT_STACK,
IS_EVALUATE_OUTPUT_STACK_COMPLETE,
            IS_SWAP_COMPLETE,
            IS_BUSY,
            RESET,
            GET_PLATENAME,
SET_PLATENAME,
            USE_BARCODE_SCANNER,
            FORCE_HELD_PLATE_INTO_OUTPUT_STACK,
            PREPARE_FOR_RUN,
            PREPARE_FOR_RESTART,
STOP_MOTION,
            IS_BARCODE_SCANNER_BEING_USED,
            GET_IS_TWISTER_PRESENT,
            USING_TWISTER,
            SET_GRIPPER_STATE,
            CYCLE_PLATES,
            CLEAR_ERROR,
            SET_INHIBIT_STATE
	}

        /// <summary>
        /// The base constructor runs first, so _offset starts at whatever value ComponentIFS left
        /// in it. This constructor then registers every action name and lays out this class's
        /// output slots in _properties by advancing _offset past each one.
        /// </summary>
        public PlateHandlerIFS(string name, IPlateHandler comp) :
            base(name, comp)
        {

            // Names are stored in lower case with underscores, the same spelling as the
            // IPlateHandler methods, and each maps to the number the dispatchers compare against.
            // Commands with no outputs, such as set_plate_config or clear_error, get a name here
            // but no slot below.
            _cmdName2Int["configure_benchbot_teachpoints"] = (int) ACTIONS.CONFIGURE_BENCHBOT_TEACHPOINTS;
            _cmdName2Int["get_status_bitmask"] = (int) ACTIONS.GET_STATUS_BITMASK;
_cmdName2Int["is_ready_for_run"] = (int) ACTIONS.IS_READY_FOR_RUN;
            _cmdName2Int["set_plate_config"] = (int) ACTIONS.SET_PLATE_CONFIG;
            _cmdName2Int["remove_old_plate_from_stage"] = (int) ACTIONS.REMOVE_OLD_PLATE_FROM_STAGE;
            _cmdName2Int["put_new_plate_on_stage"] = (int) ACTIONS.PUT_NEW_PLATE_ON_STAGE;
            _cmdName2Int["get_num_plates_in_input_stack"] = (int) ACTIONS.GET_NUM_PLATES_IN_INPUT_STACK;
            _cmdName2Int["get_num_plates_in_output_stack"] = (int) ACTIONS.GET_NUM_PLATES_IN_OUTPUT_STACK;
            _cmdName2Int["get_max_output_plates"] = (int) ACTIONS.GET_MAX_OUTPUT_PLATES;
            _cmdName2Int["swap_plates"] = (int) ACTIONS.SWAP_PLATES;
            _cmdName2Int["goto_home_pos"] = (int) ACTIONS.GOTO_HOME_POS;
            _cmdName2Int["goto_barcode_scanner_pos"] = (int) ACTIONS.GOTO_BARCODE_SCANNER_POS;
            _cmdName2Int["goto_attack_pos"] = (int) ACTIONS.GOTO_ATTACK_POS;
            _cmdName2Int["goto_idle_pos"] = (int) ACTIONS.GOTO_IDLE_POS;
            _cmdName2Int["evaluate_input_stack"] = (int) ACTIONS.EVALUATE_INPUT_STACK;
_cmdName2Int["is_evaluate_input_stack_complete"] = (int) ACTIONS.IS_EVALUATE_INPUT_STACK_COMPLETE;
            _cmdName2Int["evaluate_output_stack"] = (int) ACTIONS.EVALUATE_OUTPUT_STACK;
_cmdName2Int["is_evaluate_output_stack_complete"] = (int) ACTIONS.IS_EVALUATE_OUTPUT_STACK_COMPLETE;
            _cmdName2Int["is_swap_complete"] = (int) ACTIONS.IS_SWAP_COMPLETE;
            _cmdName2Int["is_busy"] = (int) ACTIONS.IS_BUSY;
            _cmdName2Int["reset"] = (int) ACTIONS.RESET;
            _cmdName2Int["get_platename"] = (int) ACTIONS.GET_PLATENAME;
_cmdName2Int["set_platename"] = (int) ACTIONS.SET_PLATENAME;
            _cmdName2Int["use_barcode_scanner"] = (int) ACTIONS.USE_BARCODE_SCANNER;
            _cmdName2Int["force_held_plate_into_output_stack"] = (int) ACTIONS.FORCE_HELD_PLATE_INTO_OUTPUT_STACK;
            _cmdName2Int["prepare_for_run"] = (int) ACTIONS.PREPARE_FOR_RUN;
            _cmdName2Int["prepare_for_restart"] = (int) ACTIONS.PREPARE_FOR_RESTART;
_cmdName2Int["stop_motion"] = (int) ACTIONS.STOP_MOTION;
            _cmdName2Int["is_barcode_scanner_being_used"] = (int) ACTIONS.IS_BARCODE_SCANNER_BEING_USED;
            _cmdName2Int["get_is_twister_present"] = (int) ACTIONS.GET_IS_TWISTER_PRESENT;
            _cmdName2Int["using_twister"] = (int) ACTIONS.USING_TWISTER;
            _cmdName2Int["set_gripper_state"] = (int) ACTIONS.SET_GRIPPER_STATE;
            _cmdName2Int["cycle_plates"] = (int) ACTIONS.CYCLE_PLATES;
            _cmdName2Int["clear_error"] = (int) ACTIONS.CLEAR_ERROR;
            _cmdName2Int["set_inhibit_state"] = (int) ACTIONS.SET_INHIBIT_STATE;
// Each int output gets a 4-byte slot at the current _offset, and _offset then moves past it, so
// the order of these lines is the layout. With B as _offset on entry, status sits at B, is_ready
// at B+4, and so on up to reset__action_denied at B+72, the nineteenth slot.
_get_status_bitmask__statusptr = _offset; _offset += 4;
            _is_ready_for_run__is_readyptr = _offset; _offset += 4;
            _remove_old_plate_from_stage__action_deniedptr = _offset; _offset += 4;
            _put_new_plate_on_stage__action_deniedptr = _offset; _offset += 4;
            _get_num_plates_in_input_stack__pptr = _offset; _offset += 4;
            _get_num_plates_in_output_stack__pptr = _offset; _offset += 4;
            _get_max_output_plates__pptr = _offset; _offset += 4;
            _swap_plates__action_deniedptr = _offset; _offset += 4;
            _goto_home_pos__action_deniedptr = _offset; _offset += 4;
            _goto_barcode_scanner_pos__action_deniedptr = _offset; _offset += 4;
            _goto_attack_pos__action_deniedptr = _offset; _offset += 4;
            _goto_idle_pos__action_deniedptr = _offset; _offset += 4;
            _evaluate_input_stack__action_deniedptr = _offset; _offset += 4;
            _is_evaluate_input_stack_complete__completeptr = _offset; _offset += 4;
            _evaluate_output_stack__action_deniedptr = _offset; _offset += 4;
            _is_evaluate_output_stack_complete__completeptr = _offset; _offset += 4;
            _is_swap_complete__swap_completeptr = _offset; _offset += 4;
            _is_busy__busyptr = _offset; _offset += 4;
            _reset__action_deniedptr = _offset; _offset += 4;
            // This is the only string slot, and it is MAXSTRLEN bytes wide instead of 4. With B as
            // above, it starts at B+76, and every later slot is shifted by MAXSTRLEN rather than
            // by 4.
            _get_platename__barcodeptr = _offset; _offset += ComponentInterface.MAXSTRLEN;
            // Seven more 4-byte slots follow: prepare_for_run at B+76+MAXSTRLEN through
            // using_twister at B+100+MAXSTRLEN. That leaves _offset at B+104+MAXSTRLEN.
            _prepare_for_run__action_deniedptr = _offset; _offset += 4;
            _prepare_for_restart__action_deniedptr = _offset; _offset += 4;
            _stop_motion__action_deniedptr = _offset; _offset += 4;
            // One command owns two consecutive slots here: is_barcode_scanner_being_used reports
            // being_used at this offset and available four bytes later.
            _is_barcode_scanner_being_used__being_usedptr = _offset; _offset += 4;
            _is_barcode_scanner_being_used__availableptr = _offset; _offset += 4;
            _get_is_twister_present__being_usedptr = _offset; _offset += 4;
            _using_twister__usingptr = _offset; _offset += 4;
            // _comp is kept typed as IPlateHandler so the dispatchers can call the plate-handler
            // methods directly. The base class was given the same object.
            _comp = comp;
            _qsize = 1000000;
       }

/// <summary>
/// Each int setter copies the four bytes from BitConverter.GetBytes, in the platform's byte order,
/// into its slot in _properties. Within this class, the setters are called from process_command_ifs
/// just before the action id is recorded.
/// </summary>
protected void set_get_status_bitmask__status(int get_status_bitmask__status)
        {
            _properties.Write(_get_status_bitmask__statusptr, BitConverter.GetBytes(get_status_bitmask__status));
        }

protected void set_is_ready_for_run__is_ready(int is_ready_for_run__is_ready)
        {
            _properties.Write(_is_ready_for_run__is_readyptr, BitConverter.GetBytes(is_ready_for_run__is_ready));
        }

/// <summary>
/// The action_denied setters all share this shape. The stored value is whatever the component
/// returned, and nothing here checks or interprets it.
/// </summary>
protected void set_remove_old_plate_from_stage__action_denied(int remove_old_plate_from_stage__action_denied)
        {
            _properties.Write(_remove_old_plate_from_stage__action_deniedptr, BitConverter.GetBytes(remove_old_plate_from_stage__action_denied));
        }

protected void set_put_new_plate_on_stage__action_denied(int put_new_plate_on_stage__action_denied)
        {
            _properties.Write(_put_new_plate_on_stage__action_deniedptr, BitConverter.GetBytes(put_new_plate_on_stage__action_denied));
        }

protected void set_get_num_plates_in_input_stack__p(int get_num_plates_in_input_stack__p)
        {
            _properties.Write(_get_num_plates_in_input_stack__pptr, BitConverter.GetBytes(get_num_plates_in_input_stack__p));
        }

protected void set_get_num_plates_in_output_stack__p(int get_num_plates_in_output_stack__p)
        {
            _properties.Write(_get_num_plates_in_output_stack__pptr, BitConverter.GetBytes(get_num_plates_in_output_stack__p));
        }

protected void set_get_max_output_plates__p(int get_max_output_plates__p)
        {
            _properties.Write(_get_max_output_plates__pptr, BitConverter.GetBytes(get_max_output_plates__p));
        }

protected void set_swap_plates__action_denied(int swap_plates__action_denied)
        {
            _properties.Write(_swap_plates__action_deniedptr, BitConverter.GetBytes(swap_plates__action_denied));
        }

protected void set_goto_home_pos__action_denied(int goto_home_pos__action_denied)
        {
            _properties.Write(_goto_home_pos__action_deniedptr, BitConverter.GetBytes(goto_home_pos__action_denied));
        }

protected void set_goto_barcode_scanner_pos__action_denied(int goto_barcode_scanner_pos__action_denied)
        {
            _properties.Write(_goto_barcode_scanner_pos__action_deniedptr, BitConverter.GetBytes(goto_barcode_scanner_pos__action_denied));
        }

protected void set_goto_attack_pos__action_denied(int goto_attack_pos__action_denied)
        {
            _properties.Write(_goto_attack_pos__action_deniedptr, BitConverter.GetBytes(goto_attack_pos__action_denied));
        }

protected void set_goto_idle_pos__action_denied(int goto_idle_pos__action_denied)
        {
            _properties.Write(_goto_idle_pos__action_deniedptr, BitConverter.GetBytes(goto_idle_pos__action_denied));
        }

protected void set_evaluate_input_stack__action_denied(int evaluate_input_stack__action_denied)
        {
            _properties.Write(_evaluate_input_stack__action_deniedptr, BitConverter.GetBytes(evaluate_input_stack__action_denied));
        }

protected void set_is_evaluate_input_stack_complete__complete(int is_evaluate_input_stack_complete__complete)
        {
            _properties.Write(_is_evaluate_input_stack_complete__completeptr, BitConverter.GetBytes(is_evaluate_input_stack_complete__complete));
        }

protected void set_evaluate_output_stack__action_denied(int evaluate_output_stack__action_denied)
        {
            _properties.Write(_evaluate_output_stack__action_deniedptr, BitConverter.GetBytes(evaluate_output_stack__action_denied));
        }

protected void set_is_evaluate_output_stack_complete__complete(int is_evaluate_output_stack_complete__complete)
        {
            _properties.Write(_is_evaluate_output_stack_complete__completeptr, BitConverter.GetBytes(is_evaluate_output_stack_complete__complete));
        }

protected void set_is_swap_complete__swap_complete(int is_swap_complete__swap_complete)
        {
            _properties.Write(_is_swap_complete__swap_completeptr, BitConverter.GetBytes(is_swap_complete__swap_complete));
        }

protected void set_is_busy__busy(int is_busy__busy)
        {
            _properties.Write(_is_busy__busyptr, BitConverter.GetBytes(is_busy__busy));
        }

protected void set_reset__action_denied(int reset__action_denied)
        {
            _properties.Write(_reset__action_deniedptr, BitConverter.GetBytes(reset__action_denied));
        }

/// <summary>
/// Writes the bytes produced by BitRoutines.GetBytes into the slot reserved with MAXSTRLEN bytes.
/// This is the counterpart of the GetString calls that read MAXSTRLEN-wide string fields out of
/// incoming frames.
/// </summary>
protected void set_get_platename__barcode(string get_platename__barcode)
        {
            _properties.Write(_get_platename__barcodeptr, BitRoutines.GetBytes(get_platename__barcode));
        }

protected void set_prepare_for_run__action_denied(int prepare_for_run__action_denied)
        {
            _properties.Write(_prepare_for_run__action_deniedptr, BitConverter.GetBytes(prepare_for_run__action_denied));
        }

protected void set_prepare_for_restart__action_denied(int prepare_for_restart__action_denied)
        {
            _properties.Write(_prepare_for_restart__action_deniedptr, BitConverter.GetBytes(prepare_for_restart__action_denied));
        }

protected void set_stop_motion__action_denied(int stop_motion__action_denied)
        {
            _properties.Write(_stop_motion__action_deniedptr, BitConverter.GetBytes(stop_motion__action_denied));
        }

/// <summary>
/// Fills the first of the two is_barcode_scanner_being_used slots. The next setter fills available
/// at the offset four bytes further on.
/// </summary>
protected void set_is_barcode_scanner_being_used__being_used(int is_barcode_scanner_being_used__being_used)
        {
            _properties.Write(_is_barcode_scanner_being_used__being_usedptr, BitConverter.GetBytes(is_barcode_scanner_being_used__being_used));
        }

protected void set_is_barcode_scanner_being_used__available(int is_barcode_scanner_being_used__available)
        {
            _properties.Write(_is_barcode_scanner_being_used__availableptr, BitConverter.GetBytes(is_barcode_scanner_being_used__available));
        }

/// <summary>
/// The output of get_is_twister_present is named being_used, and it lives in its own slot, apart
/// from the using_twister slot.
/// </summary>
protected void set_get_is_twister_present__being_used(int get_is_twister_present__being_used)
        {
            _properties.Write(_get_is_twister_present__being_usedptr, BitConverter.GetBytes(get_is_twister_present__being_used));
        }

protected void set_using_twister__using(int using_twister__using)
        {
            _properties.Write(_using_twister__usingptr, BitConverter.GetBytes(using_twister__using));
        }


        /// <summary>
        /// Decodes one binary command frame: bytes 2 and 3 give the action, and any fields start at
        /// byte 4. Three frame shapes occur. The first has no payload
        /// (configure_benchbot_teachpoints, clear_error). The second has an input field at byte 4
        /// and produces no reply. The third has a 4-byte action id (at byte 4, or byte 8 for the
        /// prepare commands) that is echoed through SetPropertyActionId after the outputs are
        /// written. Branches are tried in enum order, each ending in return.
        /// </summary>
        protected override void process_command_ifs(byte [] cmd)
        {
            // The action is built from byte 2 as the low byte and byte 3 as the high byte. For
            // example, cmd[2]=0x1F and cmd[3]=0x00 give 31, which is IS_BUSY. The cast to short
            // makes any high byte of 0x80 or above negative; such a value matches no branch and
            // reaches the base class. Bytes 0 and 1 are not read here.
            short action = (short) ((cmd[3] << 8) + cmd[2]);
            // No payload and no reply: the component is called, but no action id is read, no slot
            // is written and _action_done_signal is not released.
            if(action == (int) ACTIONS.CONFIGURE_BENCHBOT_TEACHPOINTS) {
                _comp.configure_benchbot_teachpoints();
                return;
            }
            // Pattern for every query below: call the component, read the action id from bytes 4
            // to 7, store the output in its slot, record the id, then release the signal. For
            // example, a frame with action 13 and the value 5 in bytes 4 to 7 ends with the status
            // in its slot, 5 recorded as the action id, and one release.
            if(action == (int) ACTIONS.GET_STATUS_BITMASK) {
                int off = 4;
                // If the component call throws, nothing after it in the branch runs. No slot is
                // written, no id is recorded, and the signal is not released for this frame.
                int status;_comp.get_status_bitmask(out status);
                int action_id = 0;
                BitRoutines.Memcpy(ref action_id, cmd, off);
                off += 4;
                set_get_status_bitmask__status(status);
                // The id is recorded after the output slot is written, and the signal is released
                // only after both. Both are therefore already in place at the moment of the
                // release.
                SetPropertyActionId(action_id);
                _action_done_signal.Release(); 
                return;
            }
            if(action == (int) ACTIONS.IS_READY_FOR_RUN) {
                int off = 4;
                int is_ready;_comp.is_ready_for_run(out is_ready);
                int action_id = 0;
                BitRoutines.Memcpy(ref action_id, cmd, off);
                off += 4;
                set_is_ready_for_run__is_ready(is_ready);
                SetPropertyActionId(action_id);
                _action_done_signal.Release(); 
                return;
            }
            // Input-only command: a string field MAXSTRLEN bytes wide, starting at byte 4, holds
            // the file name. The component is called with it, and no id is read and no signal is
            // released.
            if(action == (int) ACTIONS.SET_PLATE_CONFIG) {
                int off = 4;
                string file_name;
                // In the frame, the field always takes up MAXSTRLEN bytes, whatever the length of
                // the name stored in it.
                file_name = BitRoutines.GetString(cmd, off, ComponentInterface.MAXSTRLEN);
                off += ComponentInterface.MAXSTRLEN;
                _comp.set_plate_config(file_name);
                return;
            }
            // From here through reset, and again for stop_motion, the commands follow the query
            // pattern with a single action_denied output. Each writes the component's value
            // unchanged into that command's own slot.
            if(action == (int) ACTIONS.REMOVE_OLD_PLATE_FROM_STAGE) {
                int off = 4;
                int action_denied;_comp.remove_old_plate_from_stage(out action_denied);
                int action_id = 0;
                BitRoutines.Memcpy(ref action_id, cmd, off);
                off += 4;
                set_remove_old_plate_from_stage__action_denied(action_denied);
                SetPropertyActionId(action_id);
                _action_done_signal.Release(); 
                return;
            }
            if(action == (int) ACTIONS.PUT_NEW_PLATE_ON_STAGE) {
                int off = 4;
                int action_denied;_comp.put_new_plate_on_stage(out action_denied);
                int action_id = 0;
                BitRoutines.Memcpy(ref action_id, cmd, off);
                off += 4;
                set_put_new_plate_on_stage__action_denied(action_denied);
                SetPropertyActionId(action_id);
                _action_done_signal.Release(); 
                return;
            }
            if(action == (int) ACTIONS.GET_NUM_PLATES_IN_INPUT_STACK) {
                int off = 4;
                int p;_comp.get_num_plates_in_input_stack(out p);
                int action_id = 0;
                BitRoutines.Memcpy(ref action_id, cmd, off);
                off += 4;
                set_get_num_plates_in_input_stack__p(p);
                SetPropertyActionId(action_id);
                _action_done_signal.Release(); 
                return;
            }
            if(action == (int) ACTIONS.GET_NUM_PLATES_IN_OUTPUT_STACK) {
                int off = 4;
                int p;_comp.get_num_plates_in_output_stack(out p);
                int action_id = 0;
                BitRoutines.Memcpy(ref action_id, cmd, off);
                off += 4;
                set_get_num_plates_in_output_stack__p(p);
                SetPropertyActionId(action_id);
                _action_done_signal.Release(); 
                return;
            }
            if(action == (int) ACTIONS.GET_MAX_OUTPUT_PLATES) {
                int off = 4;
                int p;_comp.get_max_output_plates(out p);
                int action_id = 0;
                BitRoutines.Memcpy(ref action_id, cmd, off);
                off += 4;
                set_get_max_output_plates__p(p);
                SetPropertyActionId(action_id);
                _action_done_signal.Release(); 
                return;
            }
            if(action == (int) ACTIONS.SWAP_PLATES) {
                int off = 4;
                int action_denied;_comp.swap_plates(out action_denied);
                int action_id = 0;
                BitRoutines.Memcpy(ref action_id, cmd, off);
                off += 4;
                set_swap_plates__action_denied(action_denied);
                SetPropertyActionId(action_id);
                _action_done_signal.Release(); 
                return;
            }
            if(action == (int) ACTIONS.GOTO_HOME_POS) {
                int off = 4;
                int action_denied;_comp.goto_home_pos(out action_denied);
                int action_id = 0;
                BitRoutines.Memcpy(ref action_id, cmd, off);
                off += 4;
                set_goto_home_pos__action_denied(action_denied);
                SetPropertyActionId(action_id);
                _action_done_signal.Release(); 
                return;
            }
            if(action == (int) ACTIONS.GOTO_BARCODE_SCANNER_POS) {
                int off = 4;
                int action_denied;_comp.goto_barcode_scanner_pos(out action_denied);
                int action_id = 0;
                BitRoutines.Memcpy(ref action_id, cmd, off);
                off += 4;
                set_goto_barcode_scanner_pos__action_denied(action_denied);
                SetPropertyActionId(action_id);
                _action_done_signal.Release(); 
                return;
            }
            if(action == (int) ACTIONS.GOTO_ATTACK_POS) {
                int off = 4;
                int action_denied;_comp.goto_attack_pos(out action_denied);
                int action_id = 0;
                BitRoutines.Memcpy(ref action_id, cmd, off);
                off += 4;
                set_goto_attack_pos__action_denied(action_denied);
                SetPropertyActionId(action_id);
                _action_done_signal.Release(); 
                return;
            }
            if(action == (int) ACTIONS.GOTO_IDLE_POS) {
                int off = 4;
                int action_denied;_comp.goto_idle_pos(out action_denied);
                int action_id = 0;
                BitRoutines.Memcpy(ref action_id, cmd, off);
                off += 4;
                set_goto_idle_pos__action_denied(action_denied);
                SetPropertyActionId(action_id);
                _action_done_signal.Release(); 
                return;
            }
            if(action == (int) ACTIONS.EVALUATE_INPUT_STACK) {
                int off = 4;
                int action_denied;_comp.evaluate_input_stack(out action_denied);
                int action_id = 0;
                BitRoutines.Memcpy(ref action_id, cmd, off);
                off += 4;
                set_evaluate_input_stack__action_denied(action_denied);
                SetPropertyActionId(action_id);
                _action_done_signal.Release(); 
                return;
            }
            // Completion of the input-stack evaluation is read by its own action and kept in its
            // own slot. The evaluate_input_stack branch above never writes it.
            if(action == (int) ACTIONS.IS_EVALUATE_INPUT_STACK_COMPLETE) {
                int off = 4;
                int complete;_comp.is_evaluate_input_stack_complete(out complete);
                int action_id = 0;
                BitRoutines.Memcpy(ref action_id, cmd, off);
                off += 4;
                set_is_evaluate_input_stack_complete__complete(complete);
                SetPropertyActionId(action_id);
                _action_done_signal.Release(); 
                return;
            }
            if(action == (int) ACTIONS.EVALUATE_OUTPUT_STACK) {
                int off = 4;
                int action_denied;_comp.evaluate_output_stack(out action_denied);
                int action_id = 0;
                BitRoutines.Memcpy(ref action_id, cmd, off);
                off += 4;
                set_evaluate_output_stack__action_denied(action_denied);
                SetPropertyActionId(action_id);
                _action_done_signal.Release(); 
                return;
            }
            if(action == (int) ACTIONS.IS_EVALUATE_OUTPUT_STACK_COMPLETE) {
                int off = 4;
                int complete;_comp.is_evaluate_output_stack_complete(out complete);
                int action_id = 0;
                BitRoutines.Memcpy(ref action_id, cmd, off);
                off += 4;
                set_is_evaluate_output_stack_complete__complete(complete);
                SetPropertyActionId(action_id);
                _action_done_signal.Release(); 
                return;
            }
            if(action == (int) ACTIONS.IS_SWAP_COMPLETE) {
                int off = 4;
                int swap_complete;_comp.is_swap_complete(out swap_complete);
                int action_id = 0;
                BitRoutines.Memcpy(ref action_id, cmd, off);
                off += 4;
                set_is_swap_complete__swap_complete(swap_complete);
                SetPropertyActionId(action_id);
                _action_done_signal.Release(); 
                return;
            }
            if(action == (int) ACTIONS.IS_BUSY) {
                int off = 4;
                int busy;_comp.is_busy(out busy);
                int action_id = 0;
                BitRoutines.Memcpy(ref action_id, cmd, off);
                off += 4;
                set_is_busy__busy(busy);
                SetPropertyActionId(action_id);
                _action_done_signal.Release(); 
                return;
            }
            if(action == (int) ACTIONS.RESET) {
                int off = 4;
                int action_denied;_comp.reset(out action_denied);
                int action_id = 0;
                BitRoutines.Memcpy(ref action_id, cmd, off);
                off += 4;
                set_reset__action_denied(action_denied);
                SetPropertyActionId(action_id);
                _action_done_signal.Release(); 
                return;
            }
            // Same pattern as the int queries, except that the output is a string and goes through
            // set_get_platename__barcode into the MAXSTRLEN-wide slot.
            if(action == (int) ACTIONS.GET_PLATENAME) {
                int off = 4;
                string barcode;
                _comp.get_platename(out barcode);
                int action_id = 0;
                BitRoutines.Memcpy(ref action_id, cmd, off);
                off += 4;
                set_get_platename__barcode(barcode);
                SetPropertyActionId(action_id);
                _action_done_signal.Release(); 
                return;
            }
            // Mirror of get_platename: the barcode arrives as a MAXSTRLEN-byte field at byte 4 and
            // is passed on without a reply. This branch does not write the get_platename slot.
            if(action == (int) ACTIONS.SET_PLATENAME) {
                int off = 4;
                string barcode;
                barcode = BitRoutines.GetString(cmd, off, ComponentInterface.MAXSTRLEN);
                off += ComponentInterface.MAXSTRLEN;
                _comp.set_platename(barcode);
                return;
            }
            // The use_scanner flag is read from bytes 4–7, and off then advances by 8. No further
            // field is read from this frame.
            if(action == (int) ACTIONS.USE_BARCODE_SCANNER) {
                int off = 4;
                int use_scanner = 0;
                BitRoutines.Memcpy(ref use_scanner, cmd, off);
                off += 8;
                _comp.use_barcode_scanner(use_scanner);
                return;
            }
            // Input-only int commands (force here; gripper state, plate count and inhibit state
            // further down) read one 4-byte value at byte 4 and pass it on unchanged. No range is
            // checked here, so a num_plates of 0 or a negative number reaches the component as it
            // is.
            if(action == (int) ACTIONS.FORCE_HELD_PLATE_INTO_OUTPUT_STACK) {
                int off = 4;
                int force = 0;
                BitRoutines.Memcpy(ref force, cmd, off);
                off += 4;
                _comp.force_held_plate_into_output_stack(force);
                return;
            }
            // Frame layout here: use_twister in bytes 4–7, then the action id in bytes 8–11. The
            // action id is therefore not at byte 4 as it is for the plain queries.
            if(action == (int) ACTIONS.PREPARE_FOR_RUN) {
                int off = 4;
                int action_denied;
                int use_twister = 0;
                BitRoutines.Memcpy(ref use_twister, cmd, off);
                off += 4;
                // The component is called before the action id at byte 8 is read. The id is used
                // only when recording the reply.
                _comp.prepare_for_run(out action_denied, use_twister);
                int action_id = 0;
                BitRoutines.Memcpy(ref action_id, cmd, off);
                off += 4;
                set_prepare_for_run__action_denied(action_denied);
                SetPropertyActionId(action_id);
                _action_done_signal.Release(); 
                return;
            }
            // Same layout as prepare_for_run: use_twister at byte 4 and the action id at byte 8.
            if(action == (int) ACTIONS.PREPARE_FOR_RESTART) {
                int off = 4;
                int action_denied;
                int use_twister = 0;
                BitRoutines.Memcpy(ref use_twister, cmd, off);
                off += 4;
                _comp.prepare_for_restart(out action_denied, use_twister);
                int action_id = 0;
                BitRoutines.Memcpy(ref action_id, cmd, off);
                off += 4;
                set_prepare_for_restart__action_denied(action_denied);
                SetPropertyActionId(action_id);
                _action_done_signal.Release(); 
                return;
            }
            if(action == (int) ACTIONS.STOP_MOTION) {
                int off = 4;
                int action_denied;_comp.stop_motion(out action_denied);
                int action_id = 0;
                BitRoutines.Memcpy(ref action_id, cmd, off);
                off += 4;
                set_stop_motion__action_denied(action_denied);
                SetPropertyActionId(action_id);
                _action_done_signal.Release(); 
                return;
            }
            // The only query with two outputs. Both slots are written, being_used first, before
            // the action id is recorded and the signal is released.
            if(action == (int) ACTIONS.IS_BARCODE_SCANNER_BEING_USED) {
                int off = 4;
                int being_used;
                int available;
                _comp.is_barcode_scanner_being_used(out being_used, out available);
                int action_id = 0;
                BitRoutines.Memcpy(ref action_id, cmd, off);
                off += 4;
                set_is_barcode_scanner_being_used__being_used(being_used);
                set_is_barcode_scanner_being_used__available(available);
                SetPropertyActionId(action_id);
                _action_done_signal.Release(); 
                return;
            }
            // The twister presence value is named being_used here and in the text reply. It goes
            // to the get_is_twister_present slot, which is separate from the slot the
            // using_twister branch below writes.
            if(action == (int) ACTIONS.GET_IS_TWISTER_PRESENT) {
                int off = 4;
                int being_used;_comp.get_is_twister_present(out being_used);
                int action_id = 0;
                BitRoutines.Memcpy(ref action_id, cmd, off);
                off += 4;
                set_get_is_twister_present__being_used(being_used);
                SetPropertyActionId(action_id);
                _action_done_signal.Release(); 
                return;
            }
            if(action == (int) ACTIONS.USING_TWISTER) {
                int off = 4;
                // @using escapes the C# keyword so it can serve as a local name. Its value is
                // stored in the using_twister slot.
                int @using;_comp.using_twister(out @using);
                int action_id = 0;
                BitRoutines.Memcpy(ref action_id, cmd, off);
                off += 4;
                set_using_twister__using(@using);
                SetPropertyActionId(action_id);
                _action_done_signal.Release(); 
                return;
            }
            if(action == (int) ACTIONS.SET_GRIPPER_STATE) {
                int off = 4;
                int state = 0;
                BitRoutines.Memcpy(ref state, cmd, off);
                off += 4;
                _comp.set_gripper_state(state);
                return;
            }
            if(action == (int) ACTIONS.CYCLE_PLATES) {
                int off = 4;
                int num_plates = 0;
                BitRoutines.Memcpy(ref num_plates, cmd, off);
                off += 4;
                _comp.cycle_plates(num_plates);
                return;
            }
            // Like configure_benchbot_teachpoints, this is a bare call: no fields are read, no
            // slot is written and no signal is released.
            if(action == (int) ACTIONS.CLEAR_ERROR) {
                _comp.clear_error();
                return;
            }
            if(action == (int) ACTIONS.SET_INHIBIT_STATE) {
                int off = 4;
                int state = 0;
                BitRoutines.Memcpy(ref state, cmd, off);
                off += 4;
                _comp.set_inhibit_state(state);
                return;
            }
             // Reached only when no id from 12 to 46 matched. The whole frame, not just the
             // decoded action, is handed to ComponentIFS.
             base.process_command_ifs(cmd);
       }

       /// <summary>
       /// Text-channel counterpart of process_command_ifs: the same ids select the same component
       /// calls. Inputs come from cmd.Params, and outputs are formatted into the returned string
       /// instead of being written to _properties. No action id is read and no signal is released
       /// on this path.
       /// </summary>
       public override string process_command(Qualevex.Utilities.Command cmd)
       {
            // Stays empty for commands with no output, such as set_plate_config, set_gripper_state
            // or clear_error, so their callers get an empty string back.
            string reply = "";
            int cmdId = cmd.CmdId;
            // cmd.CmdId is compared against the ACTIONS values one after another in enum order.
            // The first match runs, and every later test is skipped.
            if(cmdId == (int) ACTIONS.CONFIGURE_BENCHBOT_TEACHPOINTS) {_comp.configure_benchbot_teachpoints();
}
            else if(cmdId == (int) ACTIONS.GET_STATUS_BITMASK) {int status;
 _comp.get_status_bitmask(out status);
                // Every query reply has the same shape: IFName, a space, the command name, then
                // each output as <name>=value. With IFName "ph" and status 3, the reply is "ph
                // get_status_bitmask <status>=3".
                reply = "" + IFName + " get_status_bitmask <status>=" + status + "";
}
            else if(cmdId == (int) ACTIONS.IS_READY_FOR_RUN) {int is_ready;
 _comp.is_ready_for_run(out is_ready);
                reply = "" + IFName + " is_ready_for_run <is_ready>=" + is_ready + "";
}
            else if(cmdId == (int) ACTIONS.SET_PLATE_CONFIG) {_comp.set_plate_config(cmd.Params[0].Str);
}
            else if(cmdId == (int) ACTIONS.REMOVE_OLD_PLATE_FROM_STAGE) {int action_denied;
 _comp.remove_old_plate_from_stage(out action_denied);
                reply = "" + IFName + " remove_old_plate_from_stage <action_denied>=" + action_denied + "";
}
            else if(cmdId == (int) ACTIONS.PUT_NEW_PLATE_ON_STAGE) {int action_denied;
 _comp.put_new_plate_on_stage(out action_denied);
                reply = "" + IFName + " put_new_plate_on_stage <action_denied>=" + action_denied + "";
}
            else if(cmdId == (int) ACTIONS.GET_NUM_PLATES_IN_INPUT_STACK) {int p;
 _comp.get_num_plates_in_input_stack(out p);
                reply = "" + IFName + " get_num_plates_in_input_stack <p>=" + p + "";
}
            else if(cmdId == (int) ACTIONS.GET_NUM_PLATES_IN_OUTPUT_STACK) {int p;
 _comp.get_num_plates_in_output_stack(out p);
                reply = "" + IFName + " get_num_plates_in_output_stack <p>=" + p + "";
}
            else if(cmdId == (int) ACTIONS.GET_MAX_OUTPUT_PLATES) {int p;
 _comp.get_max_output_plates(out p);
                reply = "" + IFName + " get_max_output_plates <p>=" + p + "";
}
            else if(cmdId == (int) ACTIONS.SWAP_PLATES) {int action_denied;
 _comp.swap_plates(out action_denied);
                reply = "" + IFName + " swap_plates <action_denied>=" + action_denied + "";
}
            else if(cmdId == (int) ACTIONS.GOTO_HOME_POS) {int action_denied;
 _comp.goto_home_pos(out action_denied);
                reply = "" + IFName + " goto_home_pos <action_denied>=" + action_denied + "";
}
            else if(cmdId == (int) ACTIONS.GOTO_BARCODE_SCANNER_POS) {int action_denied;
 _comp.goto_barcode_scanner_pos(out action_denied);
                reply = "" + IFName + " goto_barcode_scanner_pos <action_denied>=" + action_denied + "";
}
            else if(cmdId == (int) ACTIONS.GOTO_ATTACK_POS) {int action_denied;
 _comp.goto_attack_pos(out action_denied);
                reply = "" + IFName + " goto_attack_pos <action_denied>=" + action_denied + "";
}
            else if(cmdId == (int) ACTIONS.GOTO_IDLE_POS) {int action_denied;
 _comp.goto_idle_pos(out action_denied);
                reply = "" + IFName + " goto_idle_pos <action_denied>=" + action_denied + "";
}
            else if(cmdId == (int) ACTIONS.EVALUATE_INPUT_STACK) {int action_denied;
 _comp.evaluate_input_stack(out action_denied);
                reply = "" + IFName + " evaluate_input_stack <action_denied>=" + action_denied + "";
}
            else if(cmdId == (int) ACTIONS.IS_EVALUATE_INPUT_STACK_COMPLETE) {int complete;
 _comp.is_evaluate_input_stack_complete(out complete);
                reply = "" + IFName + " is_evaluate_input_stack_complete <complete>=" + complete + "";
}
            else if(cmdId == (int) ACTIONS.EVALUATE_OUTPUT_STACK) {int action_denied;
 _comp.evaluate_output_stack(out action_denied);
                reply = "" + IFName + " evaluate_output_stack <action_denied>=" + action_denied + "";
}
            else if(cmdId == (int) ACTIONS.IS_EVALUATE_OUTPUT_STACK_COMPLETE) {int complete;
 _comp.is_evaluate_output_stack_complete(out complete);
                reply = "" + IFName + " is_evaluate_output_stack_complete <complete>=" + complete + "";
}
            else if(cmdId == (int) ACTIONS.IS_SWAP_COMPLETE) {int swap_complete;
 _comp.is_swap_complete(out swap_complete);
                reply = "" + IFName + " is_swap_complete <swap_complete>=" + swap_complete + "";
}
            else if(cmdId == (int) ACTIONS.IS_BUSY) {int busy;
 _comp.is_busy(out busy);
                reply = "" + IFName + " is_busy <busy>=" + busy + "";
}
            else if(cmdId == (int) ACTIONS.RESET) {int action_denied;
 _comp.reset(out action_denied);
                reply = "" + IFName + " reset <action_denied>=" + action_denied + "";
}
            else if(cmdId == (int) ACTIONS.GET_PLATENAME) {string barcode;
 _comp.get_platename(out barcode);
                // The barcode is the only value wrapped in double quotes. A barcode of AB 1 yields
                // <barcode>="AB 1" at the end of the reply.
                reply = "" + IFName + " get_platename <barcode>=\"" + barcode + "\"";
}
            else if(cmdId == (int) ACTIONS.SET_PLATENAME) {_comp.set_platename(cmd.Params[0].Str);
}
            else if(cmdId == (int) ACTIONS.USE_BARCODE_SCANNER) {_comp.use_barcode_scanner(cmd.Params[0].Int);
}
            else if(cmdId == (int) ACTIONS.FORCE_HELD_PLATE_INTO_OUTPUT_STACK) {_comp.force_held_plate_into_output_stack(cmd.Params[0].Int);
}
            else if(cmdId == (int) ACTIONS.PREPARE_FOR_RUN) {int action_denied;
 // Params[0].Int is the use_twister value. It is passed to the component and then echoed after
 // action_denied, so with action_denied 0 and use_twister 1 the reply ends in "<action_denied>=0
 // <use_twister>=1".
 _comp.prepare_for_run(out action_denied, cmd.Params[0].Int);
                reply = "" + IFName + " prepare_for_run <action_denied>=" + action_denied + " <use_twister>=" + cmd.Params[0].Int + "";
}
            else if(cmdId == (int) ACTIONS.PREPARE_FOR_RESTART) {int action_denied;
 _comp.prepare_for_restart(out action_denied, cmd.Params[0].Int);
                reply = "" + IFName + " prepare_for_restart <action_denied>=" + action_denied + " <use_twister>=" + cmd.Params[0].Int + "";
}
            else if(cmdId == (int) ACTIONS.STOP_MOTION) {int action_denied;
 _comp.stop_motion(out action_denied);
                reply = "" + IFName + " stop_motion <action_denied>=" + action_denied + "";
}
            else if(cmdId == (int) ACTIONS.IS_BARCODE_SCANNER_BEING_USED) {int being_used;int available;
 // Both outputs are reported in one reply, being_used before available, in the same order the
 // binary path writes their slots.
 _comp.is_barcode_scanner_being_used(out being_used, out available);
                reply = "" + IFName + " is_barcode_scanner_being_used <being_used>=" + being_used + " <available>=" + available + "";
}
            else if(cmdId == (int) ACTIONS.GET_IS_TWISTER_PRESENT) {int being_used;
 _comp.get_is_twister_present(out being_used);
                reply = "" + IFName + " get_is_twister_present <being_used>=" + being_used + "";
}
            else if(cmdId == (int) ACTIONS.USING_TWISTER) {int @using;
 _comp.using_twister(out @using);
                reply = "" + IFName + " using_twister <using>=" + @using + "";
}
            else if(cmdId == (int) ACTIONS.SET_GRIPPER_STATE) {_comp.set_gripper_state(cmd.Params[0].Int);
}
            else if(cmdId == (int) ACTIONS.CYCLE_PLATES) {_comp.cycle_plates(cmd.Params[0].Int);
}
            else if(cmdId == (int) ACTIONS.CLEAR_ERROR) {_comp.clear_error();
}
            else if(cmdId == (int) ACTIONS.SET_INHIBIT_STATE) {_comp.set_inhibit_state(cmd.Params[0].Int);
}
               else reply = base.process_command(cmd);
             // Returns either the reply built above or, for an id outside 12 to 46, whatever the
             // base class returned.
             return reply;
        }
/// <summary>
/// Byte offsets into _properties, one per output field, assigned once in the constructor. Each
/// setter writes at its own offset, and these values are not changed afterwards in this class.
/// </summary>
private int _get_status_bitmask__statusptr;
private int _is_ready_for_run__is_readyptr;
private int _remove_old_plate_from_stage__action_deniedptr;
private int _put_new_plate_on_stage__action_deniedptr;
private int _get_num_plates_in_input_stack__pptr;
private int _get_num_plates_in_output_stack__pptr;
private int _get_max_output_plates__pptr;
private int _swap_plates__action_deniedptr;
private int _goto_home_pos__action_deniedptr;
private int _goto_barcode_scanner_pos__action_deniedptr;
private int _goto_attack_pos__action_deniedptr;
private int _goto_idle_pos__action_deniedptr;
private int _evaluate_input_stack__action_deniedptr;
private int _is_evaluate_input_stack_complete__completeptr;
private int _evaluate_output_stack__action_deniedptr;
private int _is_evaluate_output_stack_complete__completeptr;
private int _is_swap_complete__swap_completeptr;
private int _is_busy__busyptr;
private int _reset__action_deniedptr;
/// <summary>
/// Offset of the single string slot, which spans MAXSTRLEN bytes; every other offset here marks a
/// 4-byte slot.
/// </summary>
private int _get_platename__barcodeptr;
private int _prepare_for_run__action_deniedptr;
private int _prepare_for_restart__action_deniedptr;
private int _stop_motion__action_deniedptr;
/// <summary>
/// The available offset that follows lies exactly four bytes after this one, since the constructor
/// assigns them back to back.
/// </summary>
private int _is_barcode_scanner_being_used__being_usedptr;
private int _is_barcode_scanner_being_used__availableptr;
private int _get_is_twister_present__being_usedptr;
private int _using_twister__usingptr;
  /// <summary>
  /// Target of every command this class handles. It is assigned in the constructor after the slot
  /// layout and is not reassigned anywhere in the class.
  /// </summary>
  private IPlateHandler _comp;
    }
}
