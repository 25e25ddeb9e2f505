/*
 * Acts as the client-side proxy for a plate-handling component. Each command packs a small binary
 * message, pushes it onto the inherited _cmdQ and releases _action_start_signal. Commands that
 * return values also hold _action_mutex, tag the message with a fresh action id, wait for
 * _action_done_signal, and check that the property area's action id matches. Only then do they
 * read their answer from fixed offsets in _properties, which the constructors lay out. Commands
 * without results return as soon as the message is queued. Every public command takes the
 * per-instance mutex and delegates to its wrapped_ twin, and process_command dispatches a Command
 * by id and formats the results as text.
 */
using System;
using System.Net.Sockets;
using System.Threading;
using Qualevex.Utilities;
namespace Qualevex.RENNETEC
{
  /// <summary>
  /// Implements IPlateHandler by extending ComponentIF. The inherited queue, signals, property
  /// area, action-id helpers and _initialized flag carry all the traffic. This class adds only the
  /// command ids, the slot offsets, and the per-command packing and reading of messages.
  /// </summary>
  public class PlateHandlerIF: ComponentIF, IPlateHandler
  {
    /// <summary>
    /// Command ids for this component. Each value is cast to short and written at bytes 2–3 of a
    /// command message, and is also matched against cmd.CmdId in process_command. Because the
    /// switch in process_command checks these cases before falling to base.process_command, an id
    /// added here takes over any base handling of the same number.
    /// </summary>
    private enum ACTIONS
    {
      /// <summary>
      /// Numbering is explicit and runs contiguously from 12 to 46. Values travel in a 16-bit
      /// field, so any new id must stay within short range.
      /// </summary>
      CONFIGURE_BENCHBOT_TEACHPOINTS = 12,
      GET_STATUS_BITMASK = 13,
      IS_READY_FOR_RUN = 14,
      SET_PLATE_CONFIG = 15,
      REMOVE_OLD_PLATE_FROM_STAGE = 16,
      PUT_NEW_PLATE_ON_STAGE = 17,
      GET_NUM_PLATES_IN_INPUT_STACK = 18,
      GET_NUM_PLATES_IN_OUTPUT_STACK = 19,
      GET_MAX_OUTPUT_PLATES = 20,
      SWAP_PLATES = 21,
      GOTO_HOME_POS = 22,
      GOTO_BARCODE_SCANNER_POS = 23,
      GOTO_ATTACK_POS = 24,
      GOTO_IDLE_POS = 25,
      EVALUATE_INPUT_STACK = 26,
      IS_EVALUATE_INPUT_STACK_COMPLETE = 27,
      EVALUATE_OUTPUT_STACK = 28,
      IS_EVALUATE_OUTPUT_STACK_COMPLETE = 29,
      IS_SWAP_COMPLETE = 30,
      IS_BUSY = 31,
      RESET = 32,
      GET_PLATENAME = 33,
      SET_PLATENAME = 34,
      USE_BARCODE_SCANNER = 35,
      FORCE_HELD_PLATE_INTO_OUTPUT_STACK = 36,
      PREPARE_FOR_RUN = 37,
      PREPARE_FOR_RESTART = 38,
      STOP_MOTION = 39,
      IS_BARCODE_SCANNER_BEING_USED = 40,
      GET_IS_TWISTER_PRESENT = 41,
      USING_TWISTER = 42,
      SET_GRIPPER_STATE = 43,
      CYCLE_PLATES = 44,
      CLEAR_ERROR = 45,
      SET_INHIBIT_STATE = 46,
    }

    /// <summary>
    /// Default constructor. Its body must stay identical to the named constructor's, because both
    /// build the name table and the property layout. If they drifted apart, instances built the two
    /// ways would read their results from different offsets.
    /// </summary>
    public PlateHandlerIF() : base()
    {
      // Maps each lowercase command name to its ACTIONS id in the inherited _cmdName2Int table,
      // with exactly one entry per enum member. A new command needs a line here as well as an enum
      // value and a case in process_command.
      _cmdName2Int["configure_benchbot_teachpoints"] = (int)PlateHandlerIF.ACTIONS.CONFIGURE_BENCHBOT_TEACHPOINTS;
      _cmdName2Int["get_status_bitmask"] = (int)PlateHandlerIF.ACTIONS.GET_STATUS_BITMASK;
      _cmdName2Int["is_ready_for_run"] = (int)PlateHandlerIF.ACTIONS.IS_READY_FOR_RUN;
      _cmdName2Int["set_plate_config"] = (int)PlateHandlerIF.ACTIONS.SET_PLATE_CONFIG;
      _cmdName2Int["remove_old_plate_from_stage"] = (int)PlateHandlerIF.ACTIONS.REMOVE_OLD_PLATE_FROM_STAGE;
      _cmdName2Int["put_new_plate_on_stage"] = (int)PlateHandlerIF.ACTIONS.PUT_NEW_PLATE_ON_STAGE;
      _cmdName2Int["get_num_plates_in_input_stack"] = (int)PlateHandlerIF.ACTIONS.GET_NUM_PLATES_IN_INPUT_STACK;
      _cmdName2Int["get_num_plates_in_output_stack"] = (int)PlateHandlerIF.ACTIONS.GET_NUM_PLATES_IN_OUTPUT_STACK;
      _cmdName2Int["get_max_output_plates"] = (int)PlateHandlerIF.ACTIONS.GET_MAX_OUTPUT_PLATES;
      _cmdName2Int["swap_plates"] = (int)PlateHandlerIF.ACTIONS.SWAP_PLATES;
      _cmdName2Int["goto_home_pos"] = (int)PlateHandlerIF.ACTIONS.GOTO_HOME_POS;
      _cmdName2Int["goto_barcode_scanner_pos"] = (int)PlateHandlerIF.ACTIONS.GOTO_BARCODE_SCANNER_POS;
      _cmdName2Int["goto_attack_pos"] = (int)PlateHandlerIF.ACTIONS.GOTO_ATTACK_POS;
      _cmdName2Int["goto_idle_pos"] = (int)PlateHandlerIF.ACTIONS.GOTO_IDLE_POS;
      _cmdName2Int["evaluate_input_stack"] = (int)PlateHandlerIF.ACTIONS.EVALUATE_INPUT_STACK;
      _cmdName2Int["is_evaluate_input_stack_complete"] = (int)PlateHandlerIF.ACTIONS.IS_EVALUATE_INPUT_STACK_COMPLETE;
      _cmdName2Int["evaluate_output_stack"] = (int)PlateHandlerIF.ACTIONS.EVALUATE_OUTPUT_STACK;
      _cmdName2Int["is_evaluate_output_stack_complete"] = (int)PlateHandlerIF.ACTIONS.IS_EVALUATE_OUTPUT_STACK_COMPLETE;
      _cmdName2Int["is_swap_complete"] = (int)PlateHandlerIF.ACTIONS.IS_SWAP_COMPLETE;
      _cmdName2Int["is_busy"] = (int)PlateHandlerIF.ACTIONS.IS_BUSY;
      _cmdName2Int["reset"] = (int)PlateHandlerIF.ACTIONS.RESET;
      _cmdName2Int["get_platename"] = (int)PlateHandlerIF.ACTIONS.GET_PLATENAME;
      _cmdName2Int["set_platename"] = (int)PlateHandlerIF.ACTIONS.SET_PLATENAME;
      _cmdName2Int["use_barcode_scanner"] = (int)PlateHandlerIF.ACTIONS.USE_BARCODE_SCANNER;
      _cmdName2Int["force_held_plate_into_output_stack"] = (int)PlateHandlerIF.ACTIONS.FORCE_HELD_PLATE_INTO_OUTPUT_STACK;
      _cmdName2Int["prepare_for_run"] = (int)PlateHandlerIF.ACTIONS.PREPARE_FOR_RUN;
      _cmdName2Int["prepare_for_restart"] = (int)PlateHandlerIF.ACTIONS.PREPARE_FOR_RESTART;
      _cmdName2Int["stop_motion"] = (int)PlateHandlerIF.ACTIONS.STOP_MOTION;
      _cmdName2Int["is_barcode_scanner_being_used"] = (int)PlateHandlerIF.ACTIONS.IS_BARCODE_SCANNER_BEING_USED;
      _cmdName2Int["get_is_twister_present"] = (int)PlateHandlerIF.ACTIONS.GET_IS_TWISTER_PRESENT;
      _cmdName2Int["using_twister"] = (int)PlateHandlerIF.ACTIONS.USING_TWISTER;
      _cmdName2Int["set_gripper_state"] = (int)PlateHandlerIF.ACTIONS.SET_GRIPPER_STATE;
      _cmdName2Int["cycle_plates"] = (int)PlateHandlerIF.ACTIONS.CYCLE_PLATES;
      _cmdName2Int["clear_error"] = (int)PlateHandlerIF.ACTIONS.CLEAR_ERROR;
      _cmdName2Int["set_inhibit_state"] = (int)PlateHandlerIF.ACTIONS.SET_INHIBIT_STATE;
      // Lays out the result slots. Each Int32 result takes the current _offset, and the cursor
      // then moves 4 bytes, so slots are packed back to back in the order of these lines, starting
      // wherever the base constructor left _offset. With that start value B, status sits at B,
      // is_ready at B+4, and reset, the nineteenth slot, at B+72. Reordering or inserting a line
      // shifts every later offset, so both constructors must keep the same order.
      _get_status_bitmask__statusptr = _offset;
      _offset += 4;
      _is_ready_for_run__is_readyptr = _offset;
      _offset += 4;
      _remove_old_plate_from_stage__action_deniedptr = _offset;
      _offset += 4;
      _put_new_plate_on_stage__action_deniedptr = _offset;
      _offset += 4;
      _get_num_plates_in_input_stack__pptr = _offset;
      _offset += 4;
      _get_num_plates_in_output_stack__pptr = _offset;
      _offset += 4;
      _get_max_output_plates__pptr = _offset;
      _offset += 4;
      _swap_plates__action_deniedptr = _offset;
      _offset += 4;
      _goto_home_pos__action_deniedptr = _offset;
      _offset += 4;
      _goto_barcode_scanner_pos__action_deniedptr = _offset;
      _offset += 4;
      _goto_attack_pos__action_deniedptr = _offset;
      _offset += 4;
      _goto_idle_pos__action_deniedptr = _offset;
      _offset += 4;
      _evaluate_input_stack__action_deniedptr = _offset;
      _offset += 4;
      _is_evaluate_input_stack_complete__completeptr = _offset;
      _offset += 4;
      _evaluate_output_stack__action_deniedptr = _offset;
      _offset += 4;
      _is_evaluate_output_stack_complete__completeptr = _offset;
      _offset += 4;
      _is_swap_complete__swap_completeptr = _offset;
      _offset += 4;
      _is_busy__busyptr = _offset;
      _offset += 4;
      _reset__action_deniedptr = _offset;
      _offset += 4;
      // The barcode string slot follows reset at B+76 and spans ComponentInterface.MAXSTRLEN bytes
      // rather than 4. As a result, prepare_for_run lands at B+76+MAXSTRLEN and using_twister, the
      // last slot, at B+100+MAXSTRLEN, leaving _offset at B+104+MAXSTRLEN.
      _get_platename__barcodeptr = _offset;
      _offset += ComponentInterface.MAXSTRLEN;
      _prepare_for_run__action_deniedptr = _offset;
      _offset += 4;
      _prepare_for_restart__action_deniedptr = _offset;
      _offset += 4;
      _stop_motion__action_deniedptr = _offset;
      _offset += 4;
      _is_barcode_scanner_being_used__being_usedptr = _offset;
      _offset += 4;
      _is_barcode_scanner_being_used__availableptr = _offset;
      _offset += 4;
      _get_is_twister_present__being_usedptr = _offset;
      _offset += 4;
      _using_twister__usingptr = _offset;
      _offset += 4;
      _qsize = 1000000;
    }
    /// <summary>
    /// Named constructor. It passes name to the base and then repeats the default constructor's
    /// body line for line, so any change to the name table or the slot layout has to be made in
    /// both places.
    /// </summary>
    public PlateHandlerIF(string name): base(name)
    {
      _cmdName2Int["configure_benchbot_teachpoints"] = (int)PlateHandlerIF.ACTIONS.CONFIGURE_BENCHBOT_TEACHPOINTS;
      _cmdName2Int["get_status_bitmask"] = (int)PlateHandlerIF.ACTIONS.GET_STATUS_BITMASK;
      _cmdName2Int["is_ready_for_run"] = (int)PlateHandlerIF.ACTIONS.IS_READY_FOR_RUN;
      _cmdName2Int["set_plate_config"] = (int)PlateHandlerIF.ACTIONS.SET_PLATE_CONFIG;
      _cmdName2Int["remove_old_plate_from_stage"] = (int)PlateHandlerIF.ACTIONS.REMOVE_OLD_PLATE_FROM_STAGE;
      _cmdName2Int["put_new_plate_on_stage"] = (int)PlateHandlerIF.ACTIONS.PUT_NEW_PLATE_ON_STAGE;
      _cmdName2Int["get_num_plates_in_input_stack"] = (int)PlateHandlerIF.ACTIONS.GET_NUM_PLATES_IN_INPUT_STACK;
      _cmdName2Int["get_num_plates_in_output_stack"] = (int)PlateHandlerIF.ACTIONS.GET_NUM_PLATES_IN_OUTPUT_STACK;
      _cmdName2Int["get_max_output_plates"] = (int)PlateHandlerIF.ACTIONS.GET_MAX_OUTPUT_PLATES;
      _cmdName2Int["swap_plates"] = (int)PlateHandlerIF.ACTIONS.SWAP_PLATES;
      _cmdName2Int["goto_home_pos"] = (int)PlateHandlerIF.ACTIONS.GOTO_HOME_POS;
      _cmdName2Int["goto_barcode_scanner_pos"] = (int)PlateHandlerIF.ACTIONS.GOTO_BARCODE_SCANNER_POS;
      _cmdName2Int["goto_attack_pos"] = (int)PlateHandlerIF.ACTIONS.GOTO_ATTACK_POS;
      _cmdName2Int["goto_idle_pos"] = (int)PlateHandlerIF.ACTIONS.GOTO_IDLE_POS;
      _cmdName2Int["evaluate_input_stack"] = (int)PlateHandlerIF.ACTIONS.EVALUATE_INPUT_STACK;
      _cmdName2Int["is_evaluate_input_stack_complete"] = (int)PlateHandlerIF.ACTIONS.IS_EVALUATE_INPUT_STACK_COMPLETE;
      _cmdName2Int["evaluate_output_stack"] = (int)PlateHandlerIF.ACTIONS.EVALUATE_OUTPUT_STACK;
      _cmdName2Int["is_evaluate_output_stack_complete"] = (int)PlateHandlerIF.ACTIONS.IS_EVALUATE_OUTPUT_STACK_COMPLETE;
      _cmdName2Int["is_swap_complete"] = (int)PlateHandlerIF.ACTIONS.IS_SWAP_COMPLETE;
      _cmdName2Int["is_busy"] = (int)PlateHandlerIF.ACTIONS.IS_BUSY;
      _cmdName2Int["reset"] = (int)PlateHandlerIF.ACTIONS.RESET;
      _cmdName2Int["get_platename"] = (int)PlateHandlerIF.ACTIONS.GET_PLATENAME;
      _cmdName2Int["set_platename"] = (int)PlateHandlerIF.ACTIONS.SET_PLATENAME;
      _cmdName2Int["use_barcode_scanner"] = (int)PlateHandlerIF.ACTIONS.USE_BARCODE_SCANNER;
      _cmdName2Int["force_held_plate_into_output_stack"] = (int)PlateHandlerIF.ACTIONS.FORCE_HELD_PLATE_INTO_OUTPUT_STACK;
      _cmdName2Int["prepare_for_run"] = (int)PlateHandlerIF.ACTIONS.PREPARE_FOR_RUN;
      _cmdName2Int["prepare_for_restart"] = (int)PlateHandlerIF.ACTIONS.PREPARE_FOR_RESTART;
      _cmdName2Int["stop_motion"] = (int)PlateHandlerIF.ACTIONS.STOP_MOTION;
      _cmdName2Int["is_barcode_scanner_being_used"] = (int)PlateHandlerIF.ACTIONS.IS_BARCODE_SCANNER_BEING_USED;
      _cmdName2Int["get_is_twister_present"] = (int)PlateHandlerIF.ACTIONS.GET_IS_TWISTER_PRESENT;
      _cmdName2Int["using_twister"] = (int)PlateHandlerIF.ACTIONS.USING_TWISTER;
      _cmdName2Int["set_gripper_state"] = (int)PlateHandlerIF.ACTIONS.SET_GRIPPER_STATE;
      _cmdName2Int["cycle_plates"] = (int)PlateHandlerIF.ACTIONS.CYCLE_PLATES;
      _cmdName2Int["clear_error"] = (int)PlateHandlerIF.ACTIONS.CLEAR_ERROR;
      _cmdName2Int["set_inhibit_state"] = (int)PlateHandlerIF.ACTIONS.SET_INHIBIT_STATE;
      _get_status_bitmask__statusptr = _offset;
      _offset += 4;
      _is_ready_for_run__is_readyptr = _offset;
      _offset += 4;
      _remove_old_plate_from_stage__action_deniedptr = _offset;
      _offset += 4;
      _put_new_plate_on_stage__action_deniedptr = _offset;
      _offset += 4;
      _get_num_plates_in_input_stack__pptr = _offset;
      _offset += 4;
      _get_num_plates_in_output_stack__pptr = _offset;
      _offset += 4;
      _get_max_output_plates__pptr = _offset;
      _offset += 4;
      _swap_plates__action_deniedptr = _offset;
      _offset += 4;
      _goto_home_pos__action_deniedptr = _offset;
      _offset += 4;
      _goto_barcode_scanner_pos__action_deniedptr = _offset;
      _offset += 4;
      _goto_attack_pos__action_deniedptr = _offset;
      _offset += 4;
      _goto_idle_pos__action_deniedptr = _offset;
      _offset += 4;
      _evaluate_input_stack__action_deniedptr = _offset;
      _offset += 4;
      _is_evaluate_input_stack_complete__completeptr = _offset;
      _offset += 4;
      _evaluate_output_stack__action_deniedptr = _offset;
      _offset += 4;
      _is_evaluate_output_stack_complete__completeptr = _offset;
      _offset += 4;
      _is_swap_complete__swap_completeptr = _offset;
      _offset += 4;
      _is_busy__busyptr = _offset;
      _offset += 4;
      _reset__action_deniedptr = _offset;
      _offset += 4;
      _get_platename__barcodeptr = _offset;
      _offset += ComponentInterface.MAXSTRLEN;
      _prepare_for_run__action_deniedptr = _offset;
      _offset += 4;
      _prepare_for_restart__action_deniedptr = _offset;
      _offset += 4;
      _stop_motion__action_deniedptr = _offset;
      _offset += 4;
      _is_barcode_scanner_being_used__being_usedptr = _offset;
      _offset += 4;
      _is_barcode_scanner_being_used__availableptr = _offset;
      _offset += 4;
      _get_is_twister_present__being_usedptr = _offset;
      _offset += 4;
      _using_twister__usingptr = _offset;
      _offset += 4;
      _qsize = 1000000;
    }
    /// <summary>
    /// Byte offsets into _properties, one per result value, fixed once by the constructors. Each
    /// offset is read only by its matching get_ accessor below, and nine of the commands have no
    /// slot at all because they return nothing.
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
    /// Offset of the only string slot. It is MAXSTRLEN bytes wide, so the next slot begins
    /// MAXSTRLEN bytes later instead of 4.
    /// </summary>
    private int _get_platename__barcodeptr;
    private int _prepare_for_run__action_deniedptr;
    private int _prepare_for_restart__action_deniedptr;
    private int _stop_motion__action_deniedptr;
    private int _is_barcode_scanner_being_used__being_usedptr;
    private int _is_barcode_scanner_being_used__availableptr;
    private int _get_is_twister_present__being_usedptr;
    private int _using_twister__usingptr;
    /// <summary>
    /// Per-instance lock that every public command method takes around its wrapped_ call, so two
    /// threads using the same object cannot interleave commands. If the wait exceeds MaxWaitMillis,
    /// the public method returns -1 without building or queueing anything. The wrapped_ methods are
    /// public too and skip this lock.
    /// </summary>
    private Mutex mutex = new Mutex();
    /// <summary>
    /// Slot accessors. Each reads one 32-bit value from _properties at its fixed offset with
    /// UnsafeReadInt. Each is called only from its own wrapped_ method, after the action-id check
    /// has passed and while _action_mutex is still held, so the slot holds the answer to the
    /// request just sent.
    /// </summary>
    private System.Int32 get_get_status_bitmask__status()
    {
      return _properties.UnsafeReadInt(_get_status_bitmask__statusptr);
    }
    private System.Int32 get_is_ready_for_run__is_ready()
    {
      return _properties.UnsafeReadInt(_is_ready_for_run__is_readyptr);
    }
    private System.Int32 get_remove_old_plate_from_stage__action_denied()
    {
      return _properties.UnsafeReadInt(_remove_old_plate_from_stage__action_deniedptr);
    }
    private System.Int32 get_put_new_plate_on_stage__action_denied()
    {
      return _properties.UnsafeReadInt(_put_new_plate_on_stage__action_deniedptr);
    }
    private System.Int32 get_get_num_plates_in_input_stack__p()
    {
      return _properties.UnsafeReadInt(_get_num_plates_in_input_stack__pptr);
    }
    private System.Int32 get_get_num_plates_in_output_stack__p()
    {
      return _properties.UnsafeReadInt(_get_num_plates_in_output_stack__pptr);
    }
    private System.Int32 get_get_max_output_plates__p()
    {
      return _properties.UnsafeReadInt(_get_max_output_plates__pptr);
    }
    private System.Int32 get_swap_plates__action_denied()
    {
      return _properties.UnsafeReadInt(_swap_plates__action_deniedptr);
    }
    private System.Int32 get_goto_home_pos__action_denied()
    {
      return _properties.UnsafeReadInt(_goto_home_pos__action_deniedptr);
    }
    private System.Int32 get_goto_barcode_scanner_pos__action_denied()
    {
      return _properties.UnsafeReadInt(_goto_barcode_scanner_pos__action_deniedptr);
    }
    private System.Int32 get_goto_attack_pos__action_denied()
    {
      return _properties.UnsafeReadInt(_goto_attack_pos__action_deniedptr);
    }
    private System.Int32 get_goto_idle_pos__action_denied()
    {
      return _properties.UnsafeReadInt(_goto_idle_pos__action_deniedptr);
    }
    private System.Int32 get_evaluate_input_stack__action_denied()
    {
      return _properties.UnsafeReadInt(_evaluate_input_stack__action_deniedptr);
    }
    private System.Int32 get_is_evaluate_input_stack_complete__complete()
    {
      return _properties.UnsafeReadInt(_is_evaluate_input_stack_complete__completeptr);
    }
    private System.Int32 get_evaluate_output_stack__action_denied()
    {
      return _properties.UnsafeReadInt(_evaluate_output_stack__action_deniedptr);
    }
    private System.Int32 get_is_evaluate_output_stack_complete__complete()
    {
      return _properties.UnsafeReadInt(_is_evaluate_output_stack_complete__completeptr);
    }
    private System.Int32 get_is_swap_complete__swap_complete()
    {
      return _properties.UnsafeReadInt(_is_swap_complete__swap_completeptr);
    }
    private System.Int32 get_is_busy__busy()
    {
      return _properties.UnsafeReadInt(_is_busy__busyptr);
    }
    private System.Int32 get_reset__action_denied()
    {
      return _properties.UnsafeReadInt(_reset__action_deniedptr);
    }
    /// <summary>
    /// Reads the barcode slot as a string bounded by MAXSTRLEN bytes, the width reserved for it in
    /// the constructors' layout.
    /// </summary>
    private System.String get_get_platename__barcode()
    {
      return _properties.UnsafeReadString(_get_platename__barcodeptr, ComponentInterface.MAXSTRLEN);
    }
    private System.Int32 get_prepare_for_run__action_denied()
    {
      return _properties.UnsafeReadInt(_prepare_for_run__action_deniedptr);
    }
    private System.Int32 get_prepare_for_restart__action_denied()
    {
      return _properties.UnsafeReadInt(_prepare_for_restart__action_deniedptr);
    }
    private System.Int32 get_stop_motion__action_denied()
    {
      return _properties.UnsafeReadInt(_stop_motion__action_deniedptr);
    }
    private System.Int32 get_is_barcode_scanner_being_used__being_used()
    {
      return _properties.UnsafeReadInt(_is_barcode_scanner_being_used__being_usedptr);
    }
    private System.Int32 get_is_barcode_scanner_being_used__available()
    {
      return _properties.UnsafeReadInt(_is_barcode_scanner_being_used__availableptr);
    }
    private System.Int32 get_get_is_twister_present__being_used()
    {
      return _properties.UnsafeReadInt(_get_is_twister_present__being_usedptr);
    }
    private System.Int32 get_using_twister__using()
    {
      return _properties.UnsafeReadInt(_using_twister__usingptr);
    }
    /// <summary>
    /// Public entry for the teachpoint command. It returns -1 if the instance mutex is not acquired
    /// within MaxWaitMillis, and otherwise returns whatever wrapped_configure_benchbot_teachpoints
    /// returns. The mutex is released as soon as that call comes back.
    /// </summary>
    public System.Int32 configure_benchbot_teachpoints()
    {
      System.Int32 rc = -1;
      if (mutex.WaitOne(this.MaxWaitMillis, false))
      {
        rc = wrapped_configure_benchbot_teachpoints();
        mutex.ReleaseMutex();
      }
      return rc;
    }
    
    /// <summary>
    /// Sends a command that has no arguments and expects no result. The message is only the 4-byte
    /// header: size 4 at bytes 0–1 and id 12 at bytes 2–3. It returns 0 once the message is queued
    /// and the start signal released, without waiting for the action to run, so 0 means only that
    /// the request was handed off. No action id is written and _action_mutex is not taken, so
    /// nothing can be matched to a reply.
    /// </summary>
    public System.Int32 wrapped_configure_benchbot_teachpoints()
    {
      // Do not access properties
      if (_initialized == true)
      {
        short msgsize = 4;
        byte[] cmdmsg = new byte[msgsize];
        short act_id = (short)PlateHandlerIF.ACTIONS.CONFIGURE_BENCHBOT_TEACHPOINTS;
        int ii = 0;
        // The first field is the total message length including the header. msgsize and act_id are
        // kept as short because the fixed offsets 0 and 2 assume two 2-byte fields.
        BitRoutines.Copy(cmdmsg, ii, msgsize);
        ii = 2;
        BitRoutines.Copy(cmdmsg, ii, act_id);
        // If the push fails, nothing was queued, so no signal is raised and the caller gets
        // ERR_CMDQ_PUSH.
        if (!_cmdQ.Push(cmdmsg))
          return (int)COMPONENTIF_RC.ERR_CMDQ_PUSH;
        try
        {
          // Any exception from Release becomes ERR_ACTION_SIGNALAMBIGUOUS. By this point the
          // message already sits in the queue, so the caller cannot tell from the return code
          // whether it will be carried out.
          _action_start_signal.Release();
        }
        catch
        {
          return (int)COMPONENTIF_RC.ERR_ACTION_SIGNALAMBIGUOUS;
        }
      }
      else
      {
        // While the inherited _initialized flag is not true, no message is built and
        // ERR_NOT_INITIALIZED is returned.
        return (int)COMPONENTIF_RC.ERR_NOT_INITIALIZED;
      }
      return 0;
    }

    /// <summary>
    /// Zeroes the out value first, so it is defined even when the mutex wait times out and -1 is
    /// returned. On success, the value comes from wrapped_get_status_bitmask.
    /// </summary>
    public System.Int32 get_status_bitmask(out System.Int32 wpd_get_status_bitmask__status)
    {
      wpd_get_status_bitmask__status = 0;
      System.Int32 rc = -1;
      if (mutex.WaitOne(this.MaxWaitMillis, false))
      {
        rc = wrapped_get_status_bitmask(out wpd_get_status_bitmask__status);
        mutex.ReleaseMutex();
      }
      return rc;
    }
    /// <summary>
    /// Performs a request/response round trip. It builds an 8-byte message (size 8, id 13, then a
    /// 4-byte action id at byte 4) and holds _action_mutex for the whole exchange. It waits up to
    /// MaxWaitMillis for _action_done_signal and, if the property area's action id matches, copies
    /// the status slot into the out parameter. Every return after the mutex is taken releases it
    /// first. On any error the out value stays 0; a return of 0 means the value was read.
    /// </summary>
    public System.Int32 wrapped_get_status_bitmask(out System.Int32 get_status_bitmask__status)
    {
      get_status_bitmask__status = 0;
      if (_initialized == true)
      {
        short msgsize = 4 + 4;
        byte[] cmdmsg = new byte[msgsize];
        short act_id = (short)PlateHandlerIF.ACTIONS.GET_STATUS_BITMASK;
        int ii = 0;
        BitRoutines.Copy(cmdmsg, ii, msgsize);
        ii = 2;
        BitRoutines.Copy(cmdmsg, ii, act_id);
        ii = 4;
        // _action_mutex serialises round trips across all request/response commands, because they
        // share one action-id field and one property area. A second request sent before this one's
        // result is read could overwrite that result.
        if (!_action_mutex.WaitOne(this.MaxWaitMillis, false))
          return (int)COMPONENTIF_RC.ERR_ACTION_MUTEXTIMEOUT;
        // The id is drawn only after _action_mutex is held, so no other round trip can draw one in
        // between. It goes at byte 4, directly after the header, and later tells this reply apart
        // from others.
        int actionid = GetNewActionID();
        BitRoutines.Copy(cmdmsg, ii, actionid);
        ii += 4;
        // Polls with a zero timeout until the signal is no longer set. This discards any
        // completion left over from an earlier round trip that timed out, which would otherwise be
        // taken as this request finishing at once.
        while (_action_done_signal.WaitOne(0, false))
        {
        } // clear old action done signals
        // On a failed push, _action_mutex must be released before returning, since nothing was
        // queued and no reply will arrive.
        if (!_cmdQ.Push(cmdmsg))
        {
          _action_mutex.ReleaseMutex();
          return (int)COMPONENTIF_RC.ERR_CMDQ_PUSH;
        }
        try
        {
          // The message is queued before the signal is released, so whatever responds to the
          // signal finds the message already there.
          _action_start_signal.Release();
        }
        catch
        {
          _action_mutex.ReleaseMutex();
          return (int)COMPONENTIF_RC.ERR_ACTION_SIGNALAMBIGUOUS;
        }
        // A timeout returns ERR_ACTION_TIMEDOUT even though the action may still complete later.
        // Its late done signal is what the drain loop at the start of the next round trip clears
        // away.
        if (!_action_done_signal.WaitOne(this.MaxWaitMillis, false))
        {
          _action_mutex.ReleaseMutex();
          return (int)COMPONENTIF_RC.ERR_ACTION_TIMEDOUT;
        }
        // The done signal alone does not prove the reply belongs to this request. The action id
        // stored in the property area must equal the one sent, or the slots may hold another
        // action's results and are left unread. For example, sending id 41 and finding 40 returns
        // ERR_ACTION_ASYNCEVENTOCCURRED with status still 0.
        if (GetPropertyActionID() != actionid)
        {
          _action_mutex.ReleaseMutex();
          return (int)COMPONENTIF_RC.ERR_ACTION_ASYNCEVENTOCCURRED;
        }
        // The slot is read before _action_mutex is released, so no later round trip can overwrite
        // it between the id check and the read.
        get_status_bitmask__status = get_get_status_bitmask__status();
        _action_mutex.ReleaseMutex();
      }
      else
      {
        return (int)COMPONENTIF_RC.ERR_NOT_INITIALIZED;
      }
      return 0;
    }

    /// <summary>
    /// Follows the same public pattern as get_status_bitmask: it takes the instance mutex,
    /// delegates, defaults the out value to 0, and returns -1 on a mutex timeout.
    /// </summary>
    public System.Int32 is_ready_for_run(out System.Int32 wpd_is_ready_for_run__is_ready)
    {
      wpd_is_ready_for_run__is_ready = 0;
      System.Int32 rc = -1;
      if (mutex.WaitOne(this.MaxWaitMillis, false))
      {
        rc = wrapped_is_ready_for_run(out wpd_is_ready_for_run__is_ready);
        mutex.ReleaseMutex();
      }
      return rc;
    }
    /// <summary>
    /// Same round trip as wrapped_get_status_bitmask, using id 14. On a matched reply, is_ready
    /// comes from the second Int32 slot, 4 bytes past the first.
    /// </summary>
    public System.Int32 wrapped_is_ready_for_run(out System.Int32 is_ready_for_run__is_ready)
    {
      is_ready_for_run__is_ready = 0;
      if (_initialized == true)
      {
        short msgsize = 4 + 4;
        byte[] cmdmsg = new byte[msgsize];
        short act_id = (short)PlateHandlerIF.ACTIONS.IS_READY_FOR_RUN;
        int ii = 0;
        BitRoutines.Copy(cmdmsg, ii, msgsize);
        ii = 2;
        BitRoutines.Copy(cmdmsg, ii, act_id);
        ii = 4;
        if (!_action_mutex.WaitOne(this.MaxWaitMillis, false))
          return (int)COMPONENTIF_RC.ERR_ACTION_MUTEXTIMEOUT;
        int actionid = GetNewActionID();
        BitRoutines.Copy(cmdmsg, ii, actionid);
        ii += 4;
        while (_action_done_signal.WaitOne(0, false))
        {
        } // clear old action done signals
        if (!_cmdQ.Push(cmdmsg))
        {
          _action_mutex.ReleaseMutex();
          return (int)COMPONENTIF_RC.ERR_CMDQ_PUSH;
        }
        try
        {
          _action_start_signal.Release();
        }
        catch
        {
          _action_mutex.ReleaseMutex();
          return (int)COMPONENTIF_RC.ERR_ACTION_SIGNALAMBIGUOUS;
        }
        if (!_action_done_signal.WaitOne(this.MaxWaitMillis, false))
        {
          _action_mutex.ReleaseMutex();
          return (int)COMPONENTIF_RC.ERR_ACTION_TIMEDOUT;
        }
        if (GetPropertyActionID() != actionid)
        {
          _action_mutex.ReleaseMutex();
          return (int)COMPONENTIF_RC.ERR_ACTION_ASYNCEVENTOCCURRED;
        }
        is_ready_for_run__is_ready = get_is_ready_for_run__is_ready();
        _action_mutex.ReleaseMutex();
      }
      else
      {
        return (int)COMPONENTIF_RC.ERR_NOT_INITIALIZED;
      }
      return 0;
    }

    /// <summary>
    /// Forwards the configuration name under the instance mutex, returning -1 if the mutex is not
    /// acquired in time. No result value comes back.
    /// </summary>
    public System.Int32 set_plate_config(System.String wpd_name)
    {
      System.Int32 rc = -1;
      if (mutex.WaitOne(this.MaxWaitMillis, false))
      {
        rc = wrapped_set_plate_config(wpd_name);
        mutex.ReleaseMutex();
      }
      return rc;
    }
    
    /// <summary>
    /// Queues a fixed-size message of 4+MAXSTRLEN bytes: the header with id 15, then the name in a
    /// MAXSTRLEN-byte field. The size does not depend on the name's length. Like the other one-way
    /// commands, it returns 0 once the message is queued and signalled.
    /// </summary>
    public System.Int32 wrapped_set_plate_config(System.String name)
    {
      // Do not access properties
      if (_initialized == true)
      {
        short msgsize = (short)(4 + ComponentInterface.MAXSTRLEN);
        byte[] cmdmsg = new byte[msgsize];
        short act_id = (short)PlateHandlerIF.ACTIONS.SET_PLATE_CONFIG;
        int ii = 0;
        BitRoutines.Copy(cmdmsg, ii, msgsize);
        ii = 2;
        BitRoutines.Copy(cmdmsg, ii, act_id);
        ii = 4;
        // At most MAXSTRLEN-1 characters are passed to the copy. As long as the copy stays within
        // that limit, the field's last byte keeps the zero that the new array started with and
        // serves as a terminator.
        BitRoutines.Copy(cmdmsg, ii, name, ComponentInterface.MAXSTRLEN-1);
        ii += ComponentInterface.MAXSTRLEN;
        if (!_cmdQ.Push(cmdmsg))
          return (int)COMPONENTIF_RC.ERR_CMDQ_PUSH;
        try
        {
          _action_start_signal.Release();
        }
        catch
        {
          return (int)COMPONENTIF_RC.ERR_ACTION_SIGNALAMBIGUOUS;
        }
      }
      else
      {
        return (int)COMPONENTIF_RC.ERR_NOT_INITIALIZED;
      }
      return 0;
    }

    /// <summary>
    /// Public entry with one result. The out value is defaulted to 0, and -1 is returned if the
    /// instance mutex is not acquired.
    /// </summary>
    public System.Int32 remove_old_plate_from_stage(out System.Int32 wpd_remove_old_plate_from_stage__action_denied)
    {
      wpd_remove_old_plate_from_stage__action_denied = 0;
      System.Int32 rc = -1;
      if (mutex.WaitOne(this.MaxWaitMillis, false))
      {
        rc = wrapped_remove_old_plate_from_stage(out wpd_remove_old_plate_from_stage__action_denied);
        mutex.ReleaseMutex();
      }
      return rc;
    }
    /// <summary>
    /// Round trip with id 16. On a matched reply, action_denied is read from the third Int32 slot,
    /// at offset B+8 in the constructors' layout. The value is passed through as written and not
    /// interpreted here.
    /// </summary>
    public System.Int32 wrapped_remove_old_plate_from_stage(out System.Int32 remove_old_plate_from_stage__action_denied)
    {
      remove_old_plate_from_stage__action_denied = 0;
      if (_initialized == true)
      {
        short msgsize = 4 + 4;
        byte[] cmdmsg = new byte[msgsize];
        short act_id = (short)PlateHandlerIF.ACTIONS.REMOVE_OLD_PLATE_FROM_STAGE;
        int ii = 0;
        BitRoutines.Copy(cmdmsg, ii, msgsize);
        ii = 2;
        BitRoutines.Copy(cmdmsg, ii, act_id);
        ii = 4;
        if (!_action_mutex.WaitOne(this.MaxWaitMillis, false))
          return (int)COMPONENTIF_RC.ERR_ACTION_MUTEXTIMEOUT;
        int actionid = GetNewActionID();
        BitRoutines.Copy(cmdmsg, ii, actionid);
        ii += 4;
        while (_action_done_signal.WaitOne(0, false))
        {
        } // clear old action done signals
        if (!_cmdQ.Push(cmdmsg))
        {
          _action_mutex.ReleaseMutex();
          return (int)COMPONENTIF_RC.ERR_CMDQ_PUSH;
        }
        try
        {
          _action_start_signal.Release();
        }
        catch
        {
          _action_mutex.ReleaseMutex();
          return (int)COMPONENTIF_RC.ERR_ACTION_SIGNALAMBIGUOUS;
        }
        if (!_action_done_signal.WaitOne(this.MaxWaitMillis, false))
        {
          _action_mutex.ReleaseMutex();
          return (int)COMPONENTIF_RC.ERR_ACTION_TIMEDOUT;
        }
        if (GetPropertyActionID() != actionid)
        {
          _action_mutex.ReleaseMutex();
          return (int)COMPONENTIF_RC.ERR_ACTION_ASYNCEVENTOCCURRED;
        }
        // This read is the only place the slot is consumed. A caller that ignores the out value
        // loses it once the next round trip overwrites the slot.
        remove_old_plate_from_stage__action_denied = get_remove_old_plate_from_stage__action_denied();
        _action_mutex.ReleaseMutex();
      }
      else
      {
        return (int)COMPONENTIF_RC.ERR_NOT_INITIALIZED;
      }
      return 0;
    }

    /// <summary>
    /// Public entry with one result; it behaves like remove_old_plate_from_stage apart from the
    /// command sent.
    /// </summary>
    public System.Int32 put_new_plate_on_stage(out System.Int32 wpd_put_new_plate_on_stage__action_denied)
    {
      wpd_put_new_plate_on_stage__action_denied = 0;
      System.Int32 rc = -1;
      if (mutex.WaitOne(this.MaxWaitMillis, false))
      {
        rc = wrapped_put_new_plate_on_stage(out wpd_put_new_plate_on_stage__action_denied);
        mutex.ReleaseMutex();
      }
      return rc;
    }
    /// <summary>
    /// Round trip with id 17. On a matched reply, action_denied comes from the fourth slot, at
    /// B+12.
    /// </summary>
    public System.Int32 wrapped_put_new_plate_on_stage(out System.Int32 put_new_plate_on_stage__action_denied)
    {
      put_new_plate_on_stage__action_denied = 0;
      if (_initialized == true)
      {
        short msgsize = 4 + 4;
        byte[] cmdmsg = new byte[msgsize];
        short act_id = (short)PlateHandlerIF.ACTIONS.PUT_NEW_PLATE_ON_STAGE;
        int ii = 0;
        BitRoutines.Copy(cmdmsg, ii, msgsize);
        ii = 2;
        BitRoutines.Copy(cmdmsg, ii, act_id);
        ii = 4;
        if (!_action_mutex.WaitOne(this.MaxWaitMillis, false))
          return (int)COMPONENTIF_RC.ERR_ACTION_MUTEXTIMEOUT;
        int actionid = GetNewActionID();
        BitRoutines.Copy(cmdmsg, ii, actionid);
        ii += 4;
        while (_action_done_signal.WaitOne(0, false))
        {
        } // clear old action done signals
        if (!_cmdQ.Push(cmdmsg))
        {
          _action_mutex.ReleaseMutex();
          return (int)COMPONENTIF_RC.ERR_CMDQ_PUSH;
        }
        try
        {
          _action_start_signal.Release();
        }
        catch
        {
          _action_mutex.ReleaseMutex();
          return (int)COMPONENTIF_RC.ERR_ACTION_SIGNALAMBIGUOUS;
        }
        if (!_action_done_signal.WaitOne(this.MaxWaitMillis, false))
        {
          _action_mutex.ReleaseMutex();
          return (int)COMPONENTIF_RC.ERR_ACTION_TIMEDOUT;
        }
        if (GetPropertyActionID() != actionid)
        {
          _action_mutex.ReleaseMutex();
          return (int)COMPONENTIF_RC.ERR_ACTION_ASYNCEVENTOCCURRED;
        }
        put_new_plate_on_stage__action_denied = get_put_new_plate_on_stage__action_denied();
        _action_mutex.ReleaseMutex();
      }
      else
      {
        return (int)COMPONENTIF_RC.ERR_NOT_INITIALIZED;
      }
      return 0;
    }

    /// <summary>
    /// Public entry returning a count through the out parameter. The count stays 0 if the mutex
    /// wait times out.
    /// </summary>
    public System.Int32 get_num_plates_in_input_stack(out System.Int32 wpd_get_num_plates_in_input_stack__p)
    {
      wpd_get_num_plates_in_input_stack__p = 0;
      System.Int32 rc = -1;
      if (mutex.WaitOne(this.MaxWaitMillis, false))
      {
        rc = wrapped_get_num_plates_in_input_stack(out wpd_get_num_plates_in_input_stack__p);
        mutex.ReleaseMutex();
      }
      return rc;
    }
    /// <summary>
    /// Round trip with id 18. On a matched reply, the value p comes from the fifth slot, at B+16. A
    /// result of 0 from this method is distinct from p being 0: the first means the read succeeded,
    /// the second is the value read.
    /// </summary>
    public System.Int32 wrapped_get_num_plates_in_input_stack(out System.Int32 get_num_plates_in_input_stack__p)
    {
      get_num_plates_in_input_stack__p = 0;
      if (_initialized == true)
      {
        short msgsize = 4 + 4;
        byte[] cmdmsg = new byte[msgsize];
        short act_id = (short)PlateHandlerIF.ACTIONS.GET_NUM_PLATES_IN_INPUT_STACK;
        int ii = 0;
        BitRoutines.Copy(cmdmsg, ii, msgsize);
        ii = 2;
        BitRoutines.Copy(cmdmsg, ii, act_id);
        ii = 4;
        if (!_action_mutex.WaitOne(this.MaxWaitMillis, false))
          return (int)COMPONENTIF_RC.ERR_ACTION_MUTEXTIMEOUT;
        int actionid = GetNewActionID();
        BitRoutines.Copy(cmdmsg, ii, actionid);
        ii += 4;
        while (_action_done_signal.WaitOne(0, false))
        {
        } // clear old action done signals
        if (!_cmdQ.Push(cmdmsg))
        {
          _action_mutex.ReleaseMutex();
          return (int)COMPONENTIF_RC.ERR_CMDQ_PUSH;
        }
        try
        {
          _action_start_signal.Release();
        }
        catch
        {
          _action_mutex.ReleaseMutex();
          return (int)COMPONENTIF_RC.ERR_ACTION_SIGNALAMBIGUOUS;
        }
        if (!_action_done_signal.WaitOne(this.MaxWaitMillis, false))
        {
          _action_mutex.ReleaseMutex();
          return (int)COMPONENTIF_RC.ERR_ACTION_TIMEDOUT;
        }
        if (GetPropertyActionID() != actionid)
        {
          _action_mutex.ReleaseMutex();
          return (int)COMPONENTIF_RC.ERR_ACTION_ASYNCEVENTOCCURRED;
        }
        get_num_plates_in_input_stack__p = get_get_num_plates_in_input_stack__p();
        _action_mutex.ReleaseMutex();
      }
      else
      {
        return (int)COMPONENTIF_RC.ERR_NOT_INITIALIZED;
      }
      return 0;
    }

    /// <summary>
    /// Public entry returning the output-side count through the out parameter, defaulting to 0.
    /// </summary>
    public System.Int32 get_num_plates_in_output_stack(out System.Int32 wpd_get_num_plates_in_output_stack__p)
    {
      wpd_get_num_plates_in_output_stack__p = 0;
      System.Int32 rc = -1;
      if (mutex.WaitOne(this.MaxWaitMillis, false))
      {
        rc = wrapped_get_num_plates_in_output_stack(out wpd_get_num_plates_in_output_stack__p);
        mutex.ReleaseMutex();
      }
      return rc;
    }
    /// <summary>
    /// Round trip with id 19. On a matched reply, p comes from the sixth slot, at B+20.
    /// </summary>
    public System.Int32 wrapped_get_num_plates_in_output_stack(out System.Int32 get_num_plates_in_output_stack__p)
    {
      get_num_plates_in_output_stack__p = 0;
      if (_initialized == true)
      {
        short msgsize = 4 + 4;
        byte[] cmdmsg = new byte[msgsize];
        short act_id = (short)PlateHandlerIF.ACTIONS.GET_NUM_PLATES_IN_OUTPUT_STACK;
        int ii = 0;
        BitRoutines.Copy(cmdmsg, ii, msgsize);
        ii = 2;
        BitRoutines.Copy(cmdmsg, ii, act_id);
        ii = 4;
        if (!_action_mutex.WaitOne(this.MaxWaitMillis, false))
          return (int)COMPONENTIF_RC.ERR_ACTION_MUTEXTIMEOUT;
        int actionid = GetNewActionID();
        BitRoutines.Copy(cmdmsg, ii, actionid);
        ii += 4;
        while (_action_done_signal.WaitOne(0, false))
        {
        } // clear old action done signals
        if (!_cmdQ.Push(cmdmsg))
        {
          _action_mutex.ReleaseMutex();
          return (int)COMPONENTIF_RC.ERR_CMDQ_PUSH;
        }
        try
        {
          _action_start_signal.Release();
        }
        catch
        {
          _action_mutex.ReleaseMutex();
          return (int)COMPONENTIF_RC.ERR_ACTION_SIGNALAMBIGUOUS;
        }
        if (!_action_done_signal.WaitOne(this.MaxWaitMillis, false))
        {
          _action_mutex.ReleaseMutex();
          return (int)COMPONENTIF_RC.ERR_ACTION_TIMEDOUT;
        }
        if (GetPropertyActionID() != actionid)
        {
          _action_mutex.ReleaseMutex();
          return (int)COMPONENTIF_RC.ERR_ACTION_ASYNCEVENTOCCURRED;
        }
        get_num_plates_in_output_stack__p = get_get_num_plates_in_output_stack__p();
        _action_mutex.ReleaseMutex();
      }
      else
      {
        return (int)COMPONENTIF_RC.ERR_NOT_INITIALIZED;
      }
      return 0;
    }

    /// <summary>
    /// Public entry returning p through the out parameter. Like the other getters, it gives -1 and
    /// p=0 on a mutex timeout.
    /// </summary>
    public System.Int32 get_max_output_plates(out System.Int32 wpd_get_max_output_plates__p)
    {
      wpd_get_max_output_plates__p = 0;
      System.Int32 rc = -1;
      if (mutex.WaitOne(this.MaxWaitMillis, false))
      {
        rc = wrapped_get_max_output_plates(out wpd_get_max_output_plates__p);
        mutex.ReleaseMutex();
      }
      return rc;
    }
    /// <summary>
    /// Round trip with id 20. On a matched reply, p comes from the seventh slot, at B+24.
    /// </summary>
    public System.Int32 wrapped_get_max_output_plates(out System.Int32 get_max_output_plates__p)
    {
      get_max_output_plates__p = 0;
      if (_initialized == true)
      {
        short msgsize = 4 + 4;
        byte[] cmdmsg = new byte[msgsize];
        short act_id = (short)PlateHandlerIF.ACTIONS.GET_MAX_OUTPUT_PLATES;
        int ii = 0;
        BitRoutines.Copy(cmdmsg, ii, msgsize);
        ii = 2;
        BitRoutines.Copy(cmdmsg, ii, act_id);
        ii = 4;
        if (!_action_mutex.WaitOne(this.MaxWaitMillis, false))
          return (int)COMPONENTIF_RC.ERR_ACTION_MUTEXTIMEOUT;
        int actionid = GetNewActionID();
        BitRoutines.Copy(cmdmsg, ii, actionid);
        ii += 4;
        while (_action_done_signal.WaitOne(0, false))
        {
        } // clear old action done signals
        if (!_cmdQ.Push(cmdmsg))
        {
          _action_mutex.ReleaseMutex();
          return (int)COMPONENTIF_RC.ERR_CMDQ_PUSH;
        }
        try
        {
          _action_start_signal.Release();
        }
        catch
        {
          _action_mutex.ReleaseMutex();
          return (int)COMPONENTIF_RC.ERR_ACTION_SIGNALAMBIGUOUS;
        }
        if (!_action_done_signal.WaitOne(this.MaxWaitMillis, false))
        {
          _action_mutex.ReleaseMutex();
          return (int)COMPONENTIF_RC.ERR_ACTION_TIMEDOUT;
        }
        if (GetPropertyActionID() != actionid)
        {
          _action_mutex.ReleaseMutex();
          return (int)COMPONENTIF_RC.ERR_ACTION_ASYNCEVENTOCCURRED;
        }
        get_max_output_plates__p = get_get_max_output_plates__p();
        _action_mutex.ReleaseMutex();
      }
      else
      {
        return (int)COMPONENTIF_RC.ERR_NOT_INITIALIZED;
      }
      return 0;
    }

    /// <summary>
    /// Public entry for the swap command. The returned code reports the round trip, and
    /// action_denied carries the component's own answer.
    /// </summary>
    public System.Int32 swap_plates(out System.Int32 wpd_swap_plates__action_denied)
    {
      wpd_swap_plates__action_denied = 0;
      System.Int32 rc = -1;
      if (mutex.WaitOne(this.MaxWaitMillis, false))
      {
        rc = wrapped_swap_plates(out wpd_swap_plates__action_denied);
        mutex.ReleaseMutex();
      }
      return rc;
    }
    /// <summary>
    /// Round trip with id 21. This method returns as soon as the reply arrives and does not wait
    /// for the swap itself; is_swap_complete is a separate round trip. action_denied comes from the
    /// eighth slot, at B+28.
    /// </summary>
    public System.Int32 wrapped_swap_plates(out System.Int32 swap_plates__action_denied)
    {
      swap_plates__action_denied = 0;
      if (_initialized == true)
      {
        short msgsize = 4 + 4;
        byte[] cmdmsg = new byte[msgsize];
        short act_id = (short)PlateHandlerIF.ACTIONS.SWAP_PLATES;
        int ii = 0;
        BitRoutines.Copy(cmdmsg, ii, msgsize);
        ii = 2;
        BitRoutines.Copy(cmdmsg, ii, act_id);
        ii = 4;
        if (!_action_mutex.WaitOne(this.MaxWaitMillis, false))
          return (int)COMPONENTIF_RC.ERR_ACTION_MUTEXTIMEOUT;
        int actionid = GetNewActionID();
        BitRoutines.Copy(cmdmsg, ii, actionid);
        ii += 4;
        while (_action_done_signal.WaitOne(0, false))
        {
        } // clear old action done signals
        if (!_cmdQ.Push(cmdmsg))
        {
          _action_mutex.ReleaseMutex();
          return (int)COMPONENTIF_RC.ERR_CMDQ_PUSH;
        }
        try
        {
          _action_start_signal.Release();
        }
        catch
        {
          _action_mutex.ReleaseMutex();
          return (int)COMPONENTIF_RC.ERR_ACTION_SIGNALAMBIGUOUS;
        }
        if (!_action_done_signal.WaitOne(this.MaxWaitMillis, false))
        {
          _action_mutex.ReleaseMutex();
          return (int)COMPONENTIF_RC.ERR_ACTION_TIMEDOUT;
        }
        if (GetPropertyActionID() != actionid)
        {
          _action_mutex.ReleaseMutex();
          return (int)COMPONENTIF_RC.ERR_ACTION_ASYNCEVENTOCCURRED;
        }
        swap_plates__action_denied = get_swap_plates__action_denied();
        _action_mutex.ReleaseMutex();
      }
      else
      {
        return (int)COMPONENTIF_RC.ERR_NOT_INITIALIZED;
      }
      return 0;
    }

    /// <summary>
    /// Public entry for the home-position command with one result, defaulting to 0.
    /// </summary>
    public System.Int32 goto_home_pos(out System.Int32 wpd_goto_home_pos__action_denied)
    {
      wpd_goto_home_pos__action_denied = 0;
      System.Int32 rc = -1;
      if (mutex.WaitOne(this.MaxWaitMillis, false))
      {
        rc = wrapped_goto_home_pos(out wpd_goto_home_pos__action_denied);
        mutex.ReleaseMutex();
      }
      return rc;
    }
    /// <summary>
    /// Round trip with id 22. On a matched reply, action_denied comes from the ninth slot, at B+32.
    /// </summary>
    public System.Int32 wrapped_goto_home_pos(out System.Int32 goto_home_pos__action_denied)
    {
      goto_home_pos__action_denied = 0;
      if (_initialized == true)
      {
        short msgsize = 4 + 4;
        byte[] cmdmsg = new byte[msgsize];
        short act_id = (short)PlateHandlerIF.ACTIONS.GOTO_HOME_POS;
        int ii = 0;
        BitRoutines.Copy(cmdmsg, ii, msgsize);
        ii = 2;
        BitRoutines.Copy(cmdmsg, ii, act_id);
        ii = 4;
        if (!_action_mutex.WaitOne(this.MaxWaitMillis, false))
          return (int)COMPONENTIF_RC.ERR_ACTION_MUTEXTIMEOUT;
        int actionid = GetNewActionID();
        BitRoutines.Copy(cmdmsg, ii, actionid);
        ii += 4;
        while (_action_done_signal.WaitOne(0, false))
        {
        } // clear old action done signals
        if (!_cmdQ.Push(cmdmsg))
        {
          _action_mutex.ReleaseMutex();
          return (int)COMPONENTIF_RC.ERR_CMDQ_PUSH;
        }
        try
        {
          _action_start_signal.Release();
        }
        catch
        {
          _action_mutex.ReleaseMutex();
          return (int)COMPONENTIF_RC.ERR_ACTION_SIGNALAMBIGUOUS;
        }
        if (!_action_done_signal.WaitOne(this.MaxWaitMillis, false))
        {
          _action_mutex.ReleaseMutex();
          return (int)COMPONENTIF_RC.ERR_ACTION_TIMEDOUT;
        }
        if (GetPropertyActionID() != actionid)
        {
          _action_mutex.ReleaseMutex();
          return (int)COMPONENTIF_RC.ERR_ACTION_ASYNCEVENTOCCURRED;
        }
        goto_home_pos__action_denied = get_goto_home_pos__action_denied();
        _action_mutex.ReleaseMutex();
      }
      else
      {
        return (int)COMPONENTIF_RC.ERR_NOT_INITIALIZED;
      }
      return 0;
    }

    /// <summary>
    /// Public entry for the barcode-scanner-position command with one result, defaulting to 0.
    /// </summary>
    public System.Int32 goto_barcode_scanner_pos(out System.Int32 wpd_goto_barcode_scanner_pos__action_denied)
    {
      wpd_goto_barcode_scanner_pos__action_denied = 0;
      System.Int32 rc = -1;
      if (mutex.WaitOne(this.MaxWaitMillis, false))
      {
        rc = wrapped_goto_barcode_scanner_pos(out wpd_goto_barcode_scanner_pos__action_denied);
        mutex.ReleaseMutex();
      }
      return rc;
    }
    /// <summary>
    /// Round trip with id 23. On a matched reply, action_denied comes from the tenth slot, at B+36.
    /// </summary>
    public System.Int32 wrapped_goto_barcode_scanner_pos(out System.Int32 goto_barcode_scanner_pos__action_denied)
    {
      goto_barcode_scanner_pos__action_denied = 0;
      if (_initialized == true)
      {
        short msgsize = 4 + 4;
        byte[] cmdmsg = new byte[msgsize];
        short act_id = (short)PlateHandlerIF.ACTIONS.GOTO_BARCODE_SCANNER_POS;
        int ii = 0;
        BitRoutines.Copy(cmdmsg, ii, msgsize);
        ii = 2;
        BitRoutines.Copy(cmdmsg, ii, act_id);
        ii = 4;
        if (!_action_mutex.WaitOne(this.MaxWaitMillis, false))
          return (int)COMPONENTIF_RC.ERR_ACTION_MUTEXTIMEOUT;
        int actionid = GetNewActionID();
        BitRoutines.Copy(cmdmsg, ii, actionid);
        ii += 4;
        while (_action_done_signal.WaitOne(0, false))
        {
        } // clear old action done signals
        if (!_cmdQ.Push(cmdmsg))
        {
          _action_mutex.ReleaseMutex();
          return (int)COMPONENTIF_RC.ERR_CMDQ_PUSH;
        }
        try
        {
          _action_start_signal.Release();
        }
        catch
        {
          _action_mutex.ReleaseMutex();
          return (int)COMPONENTIF_RC.ERR_ACTION_SIGNALAMBIGUOUS;
        }
        if (!_action_done_signal.WaitOne(this.MaxWaitMillis, false))
        {
          _action_mutex.ReleaseMutex();
          return (int)COMPONENTIF_RC.ERR_ACTION_TIMEDOUT;
        }
        if (GetPropertyActionID() != actionid)
        {
          _action_mutex.ReleaseMutex();
          return (int)COMPONENTIF_RC.ERR_ACTION_ASYNCEVENTOCCURRED;
        }
        goto_barcode_scanner_pos__action_denied = get_goto_barcode_scanner_pos__action_denied();
        _action_mutex.ReleaseMutex();
      }
      else
      {
        return (int)COMPONENTIF_RC.ERR_NOT_INITIALIZED;
      }
      return 0;
    }

    /// <summary>
    /// Public entry for the attack-position command with one result, defaulting to 0.
    /// </summary>
    public System.Int32 goto_attack_pos(out System.Int32 wpd_goto_attack_pos__action_denied)
    {
      wpd_goto_attack_pos__action_denied = 0;
      System.Int32 rc = -1;
      if (mutex.WaitOne(this.MaxWaitMillis, false))
      {
        rc = wrapped_goto_attack_pos(out wpd_goto_attack_pos__action_denied);
        mutex.ReleaseMutex();
      }
      return rc;
    }
    /// <summary>
    /// Round trip with id 24. On a matched reply, action_denied comes from the eleventh slot, at
    /// B+40.
    /// </summary>
    public System.Int32 wrapped_goto_attack_pos(out System.Int32 goto_attack_pos__action_denied)
    {
      goto_attack_pos__action_denied = 0;
      if (_initialized == true)
      {
        short msgsize = 4 + 4;
        byte[] cmdmsg = new byte[msgsize];
        short act_id = (short)PlateHandlerIF.ACTIONS.GOTO_ATTACK_POS;
        int ii = 0;
        BitRoutines.Copy(cmdmsg, ii, msgsize);
        ii = 2;
        BitRoutines.Copy(cmdmsg, ii, act_id);
        ii = 4;
        if (!_action_mutex.WaitOne(this.MaxWaitMillis, false))
          return (int)COMPONENTIF_RC.ERR_ACTION_MUTEXTIMEOUT;
        int actionid = GetNewActionID();
        BitRoutines.Copy(cmdmsg, ii, actionid);
        ii += 4;
        while (_action_done_signal.WaitOne(0, false))
        {
        } // clear old action done signals
        if (!_cmdQ.Push(cmdmsg))
        {
          _action_mutex.ReleaseMutex();
          return (int)COMPONENTIF_RC.ERR_CMDQ_PUSH;
        }
        try
        {
          _action_start_signal.Release();
        }
        catch
        {
          _action_mutex.ReleaseMutex();
          return (int)COMPONENTIF_RC.ERR_ACTION_SIGNALAMBIGUOUS;
        }
        if (!_action_done_signal.WaitOne(this.MaxWaitMillis, false))
        {
          _action_mutex.ReleaseMutex();
          return (int)COMPONENTIF_RC.ERR_ACTION_TIMEDOUT;
        }
        if (GetPropertyActionID() != actionid)
        {
          _action_mutex.ReleaseMutex();
          return (int)COMPONENTIF_RC.ERR_ACTION_ASYNCEVENTOCCURRED;
        }
        goto_attack_pos__action_denied = get_goto_attack_pos__action_denied();
        _action_mutex.ReleaseMutex();
      }
      else
      {
        return (int)COMPONENTIF_RC.ERR_NOT_INITIALIZED;
      }
      return 0;
    }

    /// <summary>
    /// Public entry for the idle-position command with one result, defaulting to 0.
    /// </summary>
    public System.Int32 goto_idle_pos(out System.Int32 wpd_goto_idle_pos__action_denied)
    {
      wpd_goto_idle_pos__action_denied = 0;
      System.Int32 rc = -1;
      if (mutex.WaitOne(this.MaxWaitMillis, false))
      {
        rc = wrapped_goto_idle_pos(out wpd_goto_idle_pos__action_denied);
        mutex.ReleaseMutex();
      }
      return rc;
    }
    /// <summary>
    /// Round trip with id 25. On a matched reply, action_denied comes from the twelfth slot, at
    /// B+44.
    /// </summary>
    public System.Int32 wrapped_goto_idle_pos(out System.Int32 goto_idle_pos__action_denied)
    {
      goto_idle_pos__action_denied = 0;
      if (_initialized == true)
      {
        short msgsize = 4 + 4;
        byte[] cmdmsg = new byte[msgsize];
        short act_id = (short)PlateHandlerIF.ACTIONS.GOTO_IDLE_POS;
        int ii = 0;
        BitRoutines.Copy(cmdmsg, ii, msgsize);
        ii = 2;
        BitRoutines.Copy(cmdmsg, ii, act_id);
        ii = 4;
        if (!_action_mutex.WaitOne(this.MaxWaitMillis, false))
          return (int)COMPONENTIF_RC.ERR_ACTION_MUTEXTIMEOUT;
        int actionid = GetNewActionID();
        BitRoutines.Copy(cmdmsg, ii, actionid);
        ii += 4;
        while (_action_done_signal.WaitOne(0, false))
        {
        } // clear old action done signals
        if (!_cmdQ.Push(cmdmsg))
        {
          _action_mutex.ReleaseMutex();
          return (int)COMPONENTIF_RC.ERR_CMDQ_PUSH;
        }
        try
        {
          _action_start_signal.Release();
        }
        catch
        {
          _action_mutex.ReleaseMutex();
          return (int)COMPONENTIF_RC.ERR_ACTION_SIGNALAMBIGUOUS;
        }
        if (!_action_done_signal.WaitOne(this.MaxWaitMillis, false))
        {
          _action_mutex.ReleaseMutex();
          return (int)COMPONENTIF_RC.ERR_ACTION_TIMEDOUT;
        }
        if (GetPropertyActionID() != actionid)
        {
          _action_mutex.ReleaseMutex();
          return (int)COMPONENTIF_RC.ERR_ACTION_ASYNCEVENTOCCURRED;
        }
        goto_idle_pos__action_denied = get_goto_idle_pos__action_denied();
        _action_mutex.ReleaseMutex();
      }
      else
      {
        return (int)COMPONENTIF_RC.ERR_NOT_INITIALIZED;
      }
      return 0;
    }

    /// <summary>
    /// Public entry that starts an input-stack evaluation. Its completion is queried separately
    /// through is_evaluate_input_stack_complete.
    /// </summary>
    public System.Int32 evaluate_input_stack(out System.Int32 wpd_evaluate_input_stack__action_denied)
    {
      wpd_evaluate_input_stack__action_denied = 0;
      System.Int32 rc = -1;
      if (mutex.WaitOne(this.MaxWaitMillis, false))
      {
        rc = wrapped_evaluate_input_stack(out wpd_evaluate_input_stack__action_denied);
        mutex.ReleaseMutex();
      }
      return rc;
    }
    /// <summary>
    /// Round trip with id 26. On a matched reply, action_denied comes from the thirteenth slot, at
    /// B+48. A return of 0 here does not mean the evaluation has finished.
    /// </summary>
    public System.Int32 wrapped_evaluate_input_stack(out System.Int32 evaluate_input_stack__action_denied)
    {
      evaluate_input_stack__action_denied = 0;
      if (_initialized == true)
      {
        short msgsize = 4 + 4;
        byte[] cmdmsg = new byte[msgsize];
        short act_id = (short)PlateHandlerIF.ACTIONS.EVALUATE_INPUT_STACK;
        int ii = 0;
        BitRoutines.Copy(cmdmsg, ii, msgsize);
        ii = 2;
        BitRoutines.Copy(cmdmsg, ii, act_id);
        ii = 4;
        if (!_action_mutex.WaitOne(this.MaxWaitMillis, false))
          return (int)COMPONENTIF_RC.ERR_ACTION_MUTEXTIMEOUT;
        int actionid = GetNewActionID();
        BitRoutines.Copy(cmdmsg, ii, actionid);
        ii += 4;
        while (_action_done_signal.WaitOne(0, false))
        {
        } // clear old action done signals
        if (!_cmdQ.Push(cmdmsg))
        {
          _action_mutex.ReleaseMutex();
          return (int)COMPONENTIF_RC.ERR_CMDQ_PUSH;
        }
        try
        {
          _action_start_signal.Release();
        }
        catch
        {
          _action_mutex.ReleaseMutex();
          return (int)COMPONENTIF_RC.ERR_ACTION_SIGNALAMBIGUOUS;
        }
        if (!_action_done_signal.WaitOne(this.MaxWaitMillis, false))
        {
          _action_mutex.ReleaseMutex();
          return (int)COMPONENTIF_RC.ERR_ACTION_TIMEDOUT;
        }
        if (GetPropertyActionID() != actionid)
        {
          _action_mutex.ReleaseMutex();
          return (int)COMPONENTIF_RC.ERR_ACTION_ASYNCEVENTOCCURRED;
        }
        evaluate_input_stack__action_denied = get_evaluate_input_stack__action_denied();
        _action_mutex.ReleaseMutex();
      }
      else
      {
        return (int)COMPONENTIF_RC.ERR_NOT_INITIALIZED;
      }
      return 0;
    }

    /// <summary>
    /// Public entry for polling the input-stack evaluation. Each poll is a full round trip under
    /// both locks.
    /// </summary>
    public System.Int32 is_evaluate_input_stack_complete(out System.Int32 wpd_is_evaluate_input_stack_complete__complete)
    {
      wpd_is_evaluate_input_stack_complete__complete = 0;
      System.Int32 rc = -1;
      if (mutex.WaitOne(this.MaxWaitMillis, false))
      {
        rc = wrapped_is_evaluate_input_stack_complete(out wpd_is_evaluate_input_stack_complete__complete);
        mutex.ReleaseMutex();
      }
      return rc;
    }
    /// <summary>
    /// Round trip with id 27. On a matched reply, complete comes from the fourteenth slot, at B+52.
    /// A timeout or id mismatch leaves complete at 0, which looks the same as an unfinished
    /// evaluation unless the return code is checked.
    /// </summary>
    public System.Int32 wrapped_is_evaluate_input_stack_complete(out System.Int32 is_evaluate_input_stack_complete__complete)
    {
      is_evaluate_input_stack_complete__complete = 0;
      if (_initialized == true)
      {
        short msgsize = 4 + 4;
        byte[] cmdmsg = new byte[msgsize];
        short act_id = (short)PlateHandlerIF.ACTIONS.IS_EVALUATE_INPUT_STACK_COMPLETE;
        int ii = 0;
        BitRoutines.Copy(cmdmsg, ii, msgsize);
        ii = 2;
        BitRoutines.Copy(cmdmsg, ii, act_id);
        ii = 4;
        if (!_action_mutex.WaitOne(this.MaxWaitMillis, false))
          return (int)COMPONENTIF_RC.ERR_ACTION_MUTEXTIMEOUT;
        int actionid = GetNewActionID();
        BitRoutines.Copy(cmdmsg, ii, actionid);
        ii += 4;
        while (_action_done_signal.WaitOne(0, false))
        {
        } // clear old action done signals
        if (!_cmdQ.Push(cmdmsg))
        {
          _action_mutex.ReleaseMutex();
          return (int)COMPONENTIF_RC.ERR_CMDQ_PUSH;
        }
        try
        {
          _action_start_signal.Release();
        }
        catch
        {
          _action_mutex.ReleaseMutex();
          return (int)COMPONENTIF_RC.ERR_ACTION_SIGNALAMBIGUOUS;
        }
        if (!_action_done_signal.WaitOne(this.MaxWaitMillis, false))
        {
          _action_mutex.ReleaseMutex();
          return (int)COMPONENTIF_RC.ERR_ACTION_TIMEDOUT;
        }
        if (GetPropertyActionID() != actionid)
        {
          _action_mutex.ReleaseMutex();
          return (int)COMPONENTIF_RC.ERR_ACTION_ASYNCEVENTOCCURRED;
        }
        is_evaluate_input_stack_complete__complete = get_is_evaluate_input_stack_complete__complete();
        _action_mutex.ReleaseMutex();
      }
      else
      {
        return (int)COMPONENTIF_RC.ERR_NOT_INITIALIZED;
      }
      return 0;
    }

    /// <summary>
    /// Public entry that starts an output-stack evaluation, paired with
    /// is_evaluate_output_stack_complete for polling.
    /// </summary>
    public System.Int32 evaluate_output_stack(out System.Int32 wpd_evaluate_output_stack__action_denied)
    {
      wpd_evaluate_output_stack__action_denied = 0;
      System.Int32 rc = -1;
      if (mutex.WaitOne(this.MaxWaitMillis, false))
      {
        rc = wrapped_evaluate_output_stack(out wpd_evaluate_output_stack__action_denied);
        mutex.ReleaseMutex();
      }
      return rc;
    }
    /// <summary>
    /// Round trip with id 28. On a matched reply, action_denied comes from the fifteenth slot, at
    /// B+56.
    /// </summary>
    public System.Int32 wrapped_evaluate_output_stack(out System.Int32 evaluate_output_stack__action_denied)
    {
      evaluate_output_stack__action_denied = 0;
      if (_initialized == true)
      {
        short msgsize = 4 + 4;
        byte[] cmdmsg = new byte[msgsize];
        short act_id = (short)PlateHandlerIF.ACTIONS.EVALUATE_OUTPUT_STACK;
        int ii = 0;
        BitRoutines.Copy(cmdmsg, ii, msgsize);
        ii = 2;
        BitRoutines.Copy(cmdmsg, ii, act_id);
        ii = 4;
        if (!_action_mutex.WaitOne(this.MaxWaitMillis, false))
          return (int)COMPONENTIF_RC.ERR_ACTION_MUTEXTIMEOUT;
        int actionid = GetNewActionID();
        BitRoutines.Copy(cmdmsg, ii, actionid);
        ii += 4;
        while (_action_done_signal.WaitOne(0, false))
        {
        } // clear old action done signals
        if (!_cmdQ.Push(cmdmsg))
        {
          _action_mutex.ReleaseMutex();
          return (int)COMPONENTIF_RC.ERR_CMDQ_PUSH;
        }
        try
        {
          _action_start_signal.Release();
        }
        catch
        {
          _action_mutex.ReleaseMutex();
          return (int)COMPONENTIF_RC.ERR_ACTION_SIGNALAMBIGUOUS;
        }
        if (!_action_done_signal.WaitOne(this.MaxWaitMillis, false))
        {
          _action_mutex.ReleaseMutex();
          return (int)COMPONENTIF_RC.ERR_ACTION_TIMEDOUT;
        }
        if (GetPropertyActionID() != actionid)
        {
          _action_mutex.ReleaseMutex();
          return (int)COMPONENTIF_RC.ERR_ACTION_ASYNCEVENTOCCURRED;
        }
        evaluate_output_stack__action_denied = get_evaluate_output_stack__action_denied();
        _action_mutex.ReleaseMutex();
      }
      else
      {
        return (int)COMPONENTIF_RC.ERR_NOT_INITIALIZED;
      }
      return 0;
    }

    /// <summary>
    /// Public entry for polling the output-stack evaluation, defaulting the out value to 0.
    /// </summary>
    public System.Int32 is_evaluate_output_stack_complete(out System.Int32 wpd_is_evaluate_output_stack_complete__complete)
    {
      wpd_is_evaluate_output_stack_complete__complete = 0;
      System.Int32 rc = -1;
      if (mutex.WaitOne(this.MaxWaitMillis, false))
      {
        rc = wrapped_is_evaluate_output_stack_complete(out wpd_is_evaluate_output_stack_complete__complete);
        mutex.ReleaseMutex();
      }
      return rc;
    }
    /// <summary>
    /// Round trip with id 29. On a matched reply, complete comes from the sixteenth slot, at B+60.
    /// As with the input-side poll, check the return code before trusting a 0.
    /// </summary>
    public System.Int32 wrapped_is_evaluate_output_stack_complete(out System.Int32 is_evaluate_output_stack_complete__complete)
    {
      is_evaluate_output_stack_complete__complete = 0;
      if (_initialized == true)
      {
        short msgsize = 4 + 4;
        byte[] cmdmsg = new byte[msgsize];
        short act_id = (short)PlateHandlerIF.ACTIONS.IS_EVALUATE_OUTPUT_STACK_COMPLETE;
        int ii = 0;
        BitRoutines.Copy(cmdmsg, ii, msgsize);
        ii = 2;
        BitRoutines.Copy(cmdmsg, ii, act_id);
        ii = 4;
        if (!_action_mutex.WaitOne(this.MaxWaitMillis, false))
          return (int)COMPONENTIF_RC.ERR_ACTION_MUTEXTIMEOUT;
        int actionid = GetNewActionID();
        BitRoutines.Copy(cmdmsg, ii, actionid);
        ii += 4;
        while (_action_done_signal.WaitOne(0, false))
        {
        } // clear old action done signals
        if (!_cmdQ.Push(cmdmsg))
        {
          _action_mutex.ReleaseMutex();
          return (int)COMPONENTIF_RC.ERR_CMDQ_PUSH;
        }
        try
        {
          _action_start_signal.Release();
        }
        catch
        {
          _action_mutex.ReleaseMutex();
          return (int)COMPONENTIF_RC.ERR_ACTION_SIGNALAMBIGUOUS;
        }
        if (!_action_done_signal.WaitOne(this.MaxWaitMillis, false))
        {
          _action_mutex.ReleaseMutex();
          return (int)COMPONENTIF_RC.ERR_ACTION_TIMEDOUT;
        }
        if (GetPropertyActionID() != actionid)
        {
          _action_mutex.ReleaseMutex();
          return (int)COMPONENTIF_RC.ERR_ACTION_ASYNCEVENTOCCURRED;
        }
        is_evaluate_output_stack_complete__complete = get_is_evaluate_output_stack_complete__complete();
        _action_mutex.ReleaseMutex();
      }
      else
      {
        return (int)COMPONENTIF_RC.ERR_NOT_INITIALIZED;
      }
      return 0;
    }

    /// <summary>
    /// Public entry for polling whether a swap started by swap_plates has finished.
    /// </summary>
    public System.Int32 is_swap_complete(out System.Int32 wpd_is_swap_complete__swap_complete)
    {
      wpd_is_swap_complete__swap_complete = 0;
      System.Int32 rc = -1;
      if (mutex.WaitOne(this.MaxWaitMillis, false))
      {
        rc = wrapped_is_swap_complete(out wpd_is_swap_complete__swap_complete);
        mutex.ReleaseMutex();
      }
      return rc;
    }
    /// <summary>
    /// Round trip with id 30. On a matched reply, swap_complete comes from the seventeenth slot, at
    /// B+64.
    /// </summary>
    public System.Int32 wrapped_is_swap_complete(out System.Int32 is_swap_complete__swap_complete)
    {
      is_swap_complete__swap_complete = 0;
      if (_initialized == true)
      {
        short msgsize = 4 + 4;
        byte[] cmdmsg = new byte[msgsize];
        short act_id = (short)PlateHandlerIF.ACTIONS.IS_SWAP_COMPLETE;
        int ii = 0;
        BitRoutines.Copy(cmdmsg, ii, msgsize);
        ii = 2;
        BitRoutines.Copy(cmdmsg, ii, act_id);
        ii = 4;
        if (!_action_mutex.WaitOne(this.MaxWaitMillis, false))
          return (int)COMPONENTIF_RC.ERR_ACTION_MUTEXTIMEOUT;
        int actionid = GetNewActionID();
        BitRoutines.Copy(cmdmsg, ii, actionid);
        ii += 4;
        while (_action_done_signal.WaitOne(0, false))
        {
        } // clear old action done signals
        if (!_cmdQ.Push(cmdmsg))
        {
          _action_mutex.ReleaseMutex();
          return (int)COMPONENTIF_RC.ERR_CMDQ_PUSH;
        }
        try
        {
          _action_start_signal.Release();
        }
        catch
        {
          _action_mutex.ReleaseMutex();
          return (int)COMPONENTIF_RC.ERR_ACTION_SIGNALAMBIGUOUS;
        }
        if (!_action_done_signal.WaitOne(this.MaxWaitMillis, false))
        {
          _action_mutex.ReleaseMutex();
          return (int)COMPONENTIF_RC.ERR_ACTION_TIMEDOUT;
        }
        if (GetPropertyActionID() != actionid)
        {
          _action_mutex.ReleaseMutex();
          return (int)COMPONENTIF_RC.ERR_ACTION_ASYNCEVENTOCCURRED;
        }
        is_swap_complete__swap_complete = get_is_swap_complete__swap_complete();
        _action_mutex.ReleaseMutex();
      }
      else
      {
        return (int)COMPONENTIF_RC.ERR_NOT_INITIALIZED;
      }
      return 0;
    }

    /// <summary>
    /// Public entry returning the busy value through the out parameter, defaulting to 0.
    /// </summary>
    public System.Int32 is_busy(out System.Int32 wpd_is_busy__busy)
    {
      wpd_is_busy__busy = 0;
      System.Int32 rc = -1;
      if (mutex.WaitOne(this.MaxWaitMillis, false))
      {
        rc = wrapped_is_busy(out wpd_is_busy__busy);
        mutex.ReleaseMutex();
      }
      return rc;
    }
    /// <summary>
    /// Round trip with id 31. On a matched reply, busy comes from the eighteenth slot, at B+68.
    /// Because the query waits on _action_mutex, it cannot run while another round trip on this
    /// object is in progress.
    /// </summary>
    public System.Int32 wrapped_is_busy(out System.Int32 is_busy__busy)
    {
      is_busy__busy = 0;
      if (_initialized == true)
      {
        short msgsize = 4 + 4;
        byte[] cmdmsg = new byte[msgsize];
        short act_id = (short)PlateHandlerIF.ACTIONS.IS_BUSY;
        int ii = 0;
        BitRoutines.Copy(cmdmsg, ii, msgsize);
        ii = 2;
        BitRoutines.Copy(cmdmsg, ii, act_id);
        ii = 4;
        if (!_action_mutex.WaitOne(this.MaxWaitMillis, false))
          return (int)COMPONENTIF_RC.ERR_ACTION_MUTEXTIMEOUT;
        int actionid = GetNewActionID();
        BitRoutines.Copy(cmdmsg, ii, actionid);
        ii += 4;
        while (_action_done_signal.WaitOne(0, false))
        {
        } // clear old action done signals
        if (!_cmdQ.Push(cmdmsg))
        {
          _action_mutex.ReleaseMutex();
          return (int)COMPONENTIF_RC.ERR_CMDQ_PUSH;
        }
        try
        {
          _action_start_signal.Release();
        }
        catch
        {
          _action_mutex.ReleaseMutex();
          return (int)COMPONENTIF_RC.ERR_ACTION_SIGNALAMBIGUOUS;
        }
        if (!_action_done_signal.WaitOne(this.MaxWaitMillis, false))
        {
          _action_mutex.ReleaseMutex();
          return (int)COMPONENTIF_RC.ERR_ACTION_TIMEDOUT;
        }
        if (GetPropertyActionID() != actionid)
        {
          _action_mutex.ReleaseMutex();
          return (int)COMPONENTIF_RC.ERR_ACTION_ASYNCEVENTOCCURRED;
        }
        is_busy__busy = get_is_busy__busy();
        _action_mutex.ReleaseMutex();
      }
      else
      {
        return (int)COMPONENTIF_RC.ERR_NOT_INITIALIZED;
      }
      return 0;
    }

    /// <summary>
    /// Public entry for the reset command with one result, defaulting to 0.
    /// </summary>
    public System.Int32 reset(out System.Int32 wpd_reset__action_denied)
    {
      wpd_reset__action_denied = 0;
      System.Int32 rc = -1;
      if (mutex.WaitOne(this.MaxWaitMillis, false))
      {
        rc = wrapped_reset(out wpd_reset__action_denied);
        mutex.ReleaseMutex();
      }
      return rc;
    }
    /// <summary>
    /// Round trip with id 32. On a matched reply, action_denied comes from the nineteenth and last
    /// Int32 slot before the string, at B+72.
    /// </summary>
    public System.Int32 wrapped_reset(out System.Int32 reset__action_denied)
    {
      reset__action_denied = 0;
      if (_initialized == true)
      {
        short msgsize = 4 + 4;
        byte[] cmdmsg = new byte[msgsize];
        short act_id = (short)PlateHandlerIF.ACTIONS.RESET;
        int ii = 0;
        BitRoutines.Copy(cmdmsg, ii, msgsize);
        ii = 2;
        BitRoutines.Copy(cmdmsg, ii, act_id);
        ii = 4;
        if (!_action_mutex.WaitOne(this.MaxWaitMillis, false))
          return (int)COMPONENTIF_RC.ERR_ACTION_MUTEXTIMEOUT;
        int actionid = GetNewActionID();
        BitRoutines.Copy(cmdmsg, ii, actionid);
        ii += 4;
        while (_action_done_signal.WaitOne(0, false))
        {
        } // clear old action done signals
        if (!_cmdQ.Push(cmdmsg))
        {
          _action_mutex.ReleaseMutex();
          return (int)COMPONENTIF_RC.ERR_CMDQ_PUSH;
        }
        try
        {
          _action_start_signal.Release();
        }
        catch
        {
          _action_mutex.ReleaseMutex();
          return (int)COMPONENTIF_RC.ERR_ACTION_SIGNALAMBIGUOUS;
        }
        if (!_action_done_signal.WaitOne(this.MaxWaitMillis, false))
        {
          _action_mutex.ReleaseMutex();
          return (int)COMPONENTIF_RC.ERR_ACTION_TIMEDOUT;
        }
        if (GetPropertyActionID() != actionid)
        {
          _action_mutex.ReleaseMutex();
          return (int)COMPONENTIF_RC.ERR_ACTION_ASYNCEVENTOCCURRED;
        }
        reset__action_denied = get_reset__action_denied();
        _action_mutex.ReleaseMutex();
      }
      else
      {
        return (int)COMPONENTIF_RC.ERR_NOT_INITIALIZED;
      }
      return 0;
    }

    /// <summary>
    /// Defaults the out string to an empty string, which is what the caller sees if the instance
    /// mutex times out. Once the wrapped method runs, it replaces that default with its own.
    /// </summary>
    public System.Int32 get_platename(out System.String wpd_get_platename__barcode)
    {
      wpd_get_platename__barcode = "";
      System.Int32 rc = -1;
      if (mutex.WaitOne(this.MaxWaitMillis, false))
      {
        rc = wrapped_get_platename(out wpd_get_platename__barcode);
        mutex.ReleaseMutex();
      }
      return rc;
    }
    /// <summary>
    /// Round trip with id 33 and an 8-byte request; the barcode travels back through the property
    /// area, not the message. The out string starts as null, so any error after the instance mutex
    /// was taken yields null rather than an empty string.
    /// </summary>
    public System.Int32 wrapped_get_platename(out System.String get_platename__barcode)
    {
      get_platename__barcode = null;
      if (_initialized == true)
      {
        short msgsize = 4 + 4;
        byte[] cmdmsg = new byte[msgsize];
        short act_id = (short)PlateHandlerIF.ACTIONS.GET_PLATENAME;
        int ii = 0;
        BitRoutines.Copy(cmdmsg, ii, msgsize);
        ii = 2;
        BitRoutines.Copy(cmdmsg, ii, act_id);
        ii = 4;
        if (!_action_mutex.WaitOne(this.MaxWaitMillis, false))
          return (int)COMPONENTIF_RC.ERR_ACTION_MUTEXTIMEOUT;
        int actionid = GetNewActionID();
        BitRoutines.Copy(cmdmsg, ii, actionid);
        ii += 4;
        while (_action_done_signal.WaitOne(0, false))
        {
        } // clear old action done signals
        if (!_cmdQ.Push(cmdmsg))
        {
          _action_mutex.ReleaseMutex();
          return (int)COMPONENTIF_RC.ERR_CMDQ_PUSH;
        }
        try
        {
          _action_start_signal.Release();
        }
        catch
        {
          _action_mutex.ReleaseMutex();
          return (int)COMPONENTIF_RC.ERR_ACTION_SIGNALAMBIGUOUS;
        }
        if (!_action_done_signal.WaitOne(this.MaxWaitMillis, false))
        {
          _action_mutex.ReleaseMutex();
          return (int)COMPONENTIF_RC.ERR_ACTION_TIMEDOUT;
        }
        if (GetPropertyActionID() != actionid)
        {
          _action_mutex.ReleaseMutex();
          return (int)COMPONENTIF_RC.ERR_ACTION_ASYNCEVENTOCCURRED;
        }
        // The string slot at B+76 is read through get_get_platename__barcode, bounded by
        // MAXSTRLEN.
        get_platename__barcode = get_get_platename__barcode();
        _action_mutex.ReleaseMutex();
      }
      else
      {
        return (int)COMPONENTIF_RC.ERR_NOT_INITIALIZED;
      }
      return 0;
    }

    /// <summary>
    /// Forwards the barcode text under the instance mutex, returning -1 if the mutex is not
    /// acquired in time.
    /// </summary>
    public System.Int32 set_platename(System.String wpd_barcode)
    {
      System.Int32 rc = -1;
      if (mutex.WaitOne(this.MaxWaitMillis, false))
      {
        rc = wrapped_set_platename(wpd_barcode);
        mutex.ReleaseMutex();
      }
      return rc;
    }
    
    /// <summary>
    /// One-way command with id 34, packed exactly like wrapped_set_plate_config: a 4+MAXSTRLEN-byte
    /// message with the text in the MAXSTRLEN-byte field after the header. It returns once the
    /// message is queued and signalled.
    /// </summary>
    public System.Int32 wrapped_set_platename(System.String barcode)
    {
      // Do not access properties
      if (_initialized == true)
      {
        short msgsize = (short)(4 + ComponentInterface.MAXSTRLEN);
        byte[] cmdmsg = new byte[msgsize];
        short act_id = (short)PlateHandlerIF.ACTIONS.SET_PLATENAME;
        int ii = 0;
        BitRoutines.Copy(cmdmsg, ii, msgsize);
        ii = 2;
        BitRoutines.Copy(cmdmsg, ii, act_id);
        ii = 4;
        // The same MAXSTRLEN-1 limit applies as in wrapped_set_plate_config, keeping the field's
        // final byte at its initial zero when the copy respects the limit.
        BitRoutines.Copy(cmdmsg, ii, barcode, ComponentInterface.MAXSTRLEN-1);
        ii += ComponentInterface.MAXSTRLEN;
        if (!_cmdQ.Push(cmdmsg))
          return (int)COMPONENTIF_RC.ERR_CMDQ_PUSH;
        try
        {
          _action_start_signal.Release();
        }
        catch
        {
          return (int)COMPONENTIF_RC.ERR_ACTION_SIGNALAMBIGUOUS;
        }
      }
      else
      {
        return (int)COMPONENTIF_RC.ERR_NOT_INITIALIZED;
      }
      return 0;
    }

    /// <summary>
    /// Forwards the use_scanner flag under the instance mutex; there is no result value.
    /// </summary>
    public System.Int32 use_barcode_scanner(System.Int32 wpd_use_scanner)
    {
      System.Int32 rc = -1;
      if (mutex.WaitOne(this.MaxWaitMillis, false))
      {
        rc = wrapped_use_barcode_scanner(wpd_use_scanner);
        mutex.ReleaseMutex();
      }
      return rc;
    }
    
    /// <summary>
    /// One-way command with id 35 and an 8-byte message: the header, then use_scanner as a 32-bit
    /// value at byte 4. Byte 4 holds the argument here rather than an action id, because one-way
    /// commands carry none.
    /// </summary>
    public System.Int32 wrapped_use_barcode_scanner(System.Int32 use_scanner)
    {
      // Do not access properties
      if (_initialized == true)
      {
        short msgsize = 4 + 4;
        byte[] cmdmsg = new byte[msgsize];
        short act_id = (short)PlateHandlerIF.ACTIONS.USE_BARCODE_SCANNER;
        int ii = 0;
        BitRoutines.Copy(cmdmsg, ii, msgsize);
        ii = 2;
        BitRoutines.Copy(cmdmsg, ii, act_id);
        ii = 4;
        BitRoutines.Copy(cmdmsg, ii, use_scanner);
        ii += 4;
        if (!_cmdQ.Push(cmdmsg))
          return (int)COMPONENTIF_RC.ERR_CMDQ_PUSH;
        try
        {
          _action_start_signal.Release();
        }
        catch
        {
          return (int)COMPONENTIF_RC.ERR_ACTION_SIGNALAMBIGUOUS;
        }
      }
      else
      {
        return (int)COMPONENTIF_RC.ERR_NOT_INITIALIZED;
      }
      return 0;
    }

    /// <summary>
    /// Forwards the force value under the instance mutex; there is no result value.
    /// </summary>
    public System.Int32 force_held_plate_into_output_stack(System.Int32 wpd_force)
    {
      System.Int32 rc = -1;
      if (mutex.WaitOne(this.MaxWaitMillis, false))
      {
        rc = wrapped_force_held_plate_into_output_stack(wpd_force);
        mutex.ReleaseMutex();
      }
      return rc;
    }
    
    /// <summary>
    /// One-way command with id 36. The force value sits at byte 4 of an 8-byte message, and the
    /// method returns once it is queued and signalled.
    /// </summary>
    public System.Int32 wrapped_force_held_plate_into_output_stack(System.Int32 force)
    {
      // Do not access properties
      if (_initialized == true)
      {
        short msgsize = 4 + 4;
        byte[] cmdmsg = new byte[msgsize];
        short act_id = (short)PlateHandlerIF.ACTIONS.FORCE_HELD_PLATE_INTO_OUTPUT_STACK;
        int ii = 0;
        BitRoutines.Copy(cmdmsg, ii, msgsize);
        ii = 2;
        BitRoutines.Copy(cmdmsg, ii, act_id);
        ii = 4;
        BitRoutines.Copy(cmdmsg, ii, force);
        ii += 4;
        if (!_cmdQ.Push(cmdmsg))
          return (int)COMPONENTIF_RC.ERR_CMDQ_PUSH;
        try
        {
          _action_start_signal.Release();
        }
        catch
        {
          return (int)COMPONENTIF_RC.ERR_ACTION_SIGNALAMBIGUOUS;
        }
      }
      else
      {
        return (int)COMPONENTIF_RC.ERR_NOT_INITIALIZED;
      }
      return 0;
    }

    /// <summary>
    /// Public entry that sends use_twister and receives action_denied. The out value is defaulted
    /// to 0, and -1 is returned on a mutex timeout.
    /// </summary>
    public System.Int32 prepare_for_run(out System.Int32 wpd_prepare_for_run__action_denied, System.Int32 wpd_use_twister)
    {
      wpd_prepare_for_run__action_denied = 0;
      System.Int32 rc = -1;
      if (mutex.WaitOne(this.MaxWaitMillis, false))
      {
        rc = wrapped_prepare_for_run(out wpd_prepare_for_run__action_denied, wpd_use_twister);
        mutex.ReleaseMutex();
      }
      return rc;
    }
    /// <summary>
    /// Round trip with id 37 and a 12-byte message. Arguments come before the action id, so the
    /// layout is: size 12 at bytes 0–1, id 37 at bytes 2–3, use_twister at bytes 4–7, and the
    /// action id at bytes 8–11. On a matched reply, action_denied comes from the slot at
    /// B+76+MAXSTRLEN, the first slot after the string.
    /// </summary>
    public System.Int32 wrapped_prepare_for_run(out System.Int32 prepare_for_run__action_denied, System.Int32 use_twister)
    {
      prepare_for_run__action_denied = 0;
      if (_initialized == true)
      {
        short msgsize = 4 + 4 + 4;
        byte[] cmdmsg = new byte[msgsize];
        short act_id = (short)PlateHandlerIF.ACTIONS.PREPARE_FOR_RUN;
        int ii = 0;
        BitRoutines.Copy(cmdmsg, ii, msgsize);
        ii = 2;
        BitRoutines.Copy(cmdmsg, ii, act_id);
        ii = 4;
        // The argument is written before _action_mutex is taken. Only the action id, at byte 8,
        // has to be drawn under the lock.
        BitRoutines.Copy(cmdmsg, ii, use_twister);
        ii += 4;
        if (!_action_mutex.WaitOne(this.MaxWaitMillis, false))
          return (int)COMPONENTIF_RC.ERR_ACTION_MUTEXTIMEOUT;
        int actionid = GetNewActionID();
        BitRoutines.Copy(cmdmsg, ii, actionid);
        ii += 4;
        while (_action_done_signal.WaitOne(0, false))
        {
        } // clear old action done signals
        if (!_cmdQ.Push(cmdmsg))
        {
          _action_mutex.ReleaseMutex();
          return (int)COMPONENTIF_RC.ERR_CMDQ_PUSH;
        }
        try
        {
          _action_start_signal.Release();
        }
        catch
        {
          _action_mutex.ReleaseMutex();
          return (int)COMPONENTIF_RC.ERR_ACTION_SIGNALAMBIGUOUS;
        }
        if (!_action_done_signal.WaitOne(this.MaxWaitMillis, false))
        {
          _action_mutex.ReleaseMutex();
          return (int)COMPONENTIF_RC.ERR_ACTION_TIMEDOUT;
        }
        if (GetPropertyActionID() != actionid)
        {
          _action_mutex.ReleaseMutex();
          return (int)COMPONENTIF_RC.ERR_ACTION_ASYNCEVENTOCCURRED;
        }
        prepare_for_run__action_denied = get_prepare_for_run__action_denied();
        _action_mutex.ReleaseMutex();
      }
      else
      {
        return (int)COMPONENTIF_RC.ERR_NOT_INITIALIZED;
      }
      return 0;
    }

    /// <summary>
    /// Public entry mirroring prepare_for_run, with the same use_twister argument and one result.
    /// </summary>
    public System.Int32 prepare_for_restart(out System.Int32 wpd_prepare_for_restart__action_denied, System.Int32 wpd_use_twister)
    {
      wpd_prepare_for_restart__action_denied = 0;
      System.Int32 rc = -1;
      if (mutex.WaitOne(this.MaxWaitMillis, false))
      {
        rc = wrapped_prepare_for_restart(out wpd_prepare_for_restart__action_denied, wpd_use_twister);
        mutex.ReleaseMutex();
      }
      return rc;
    }
    /// <summary>
    /// Round trip with id 38, packed exactly like wrapped_prepare_for_run, with use_twister at byte
    /// 4 and the action id at byte 8. On a matched reply, action_denied comes from the slot at
    /// B+80+MAXSTRLEN.
    /// </summary>
    public System.Int32 wrapped_prepare_for_restart(out System.Int32 prepare_for_restart__action_denied, System.Int32 use_twister)
    {
      prepare_for_restart__action_denied = 0;
      if (_initialized == true)
      {
        short msgsize = 4 + 4 + 4;
        byte[] cmdmsg = new byte[msgsize];
        short act_id = (short)PlateHandlerIF.ACTIONS.PREPARE_FOR_RESTART;
        int ii = 0;
        BitRoutines.Copy(cmdmsg, ii, msgsize);
        ii = 2;
        BitRoutines.Copy(cmdmsg, ii, act_id);
        ii = 4;
        BitRoutines.Copy(cmdmsg, ii, use_twister);
        ii += 4;
        if (!_action_mutex.WaitOne(this.MaxWaitMillis, false))
          return (int)COMPONENTIF_RC.ERR_ACTION_MUTEXTIMEOUT;
        int actionid = GetNewActionID();
        BitRoutines.Copy(cmdmsg, ii, actionid);
        ii += 4;
        while (_action_done_signal.WaitOne(0, false))
        {
        } // clear old action done signals
        if (!_cmdQ.Push(cmdmsg))
        {
          _action_mutex.ReleaseMutex();
          return (int)COMPONENTIF_RC.ERR_CMDQ_PUSH;
        }
        try
        {
          _action_start_signal.Release();
        }
        catch
        {
          _action_mutex.ReleaseMutex();
          return (int)COMPONENTIF_RC.ERR_ACTION_SIGNALAMBIGUOUS;
        }
        if (!_action_done_signal.WaitOne(this.MaxWaitMillis, false))
        {
          _action_mutex.ReleaseMutex();
          return (int)COMPONENTIF_RC.ERR_ACTION_TIMEDOUT;
        }
        if (GetPropertyActionID() != actionid)
        {
          _action_mutex.ReleaseMutex();
          return (int)COMPONENTIF_RC.ERR_ACTION_ASYNCEVENTOCCURRED;
        }
        prepare_for_restart__action_denied = get_prepare_for_restart__action_denied();
        _action_mutex.ReleaseMutex();
      }
      else
      {
        return (int)COMPONENTIF_RC.ERR_NOT_INITIALIZED;
      }
      return 0;
    }

    /// <summary>
    /// Public entry for the stop command. It still waits for the instance mutex first, so it cannot
    /// overtake a command already running on this object through the public methods.
    /// </summary>
    public System.Int32 stop_motion(out System.Int32 wpd_stop_motion__action_denied)
    {
      wpd_stop_motion__action_denied = 0;
      System.Int32 rc = -1;
      if (mutex.WaitOne(this.MaxWaitMillis, false))
      {
        rc = wrapped_stop_motion(out wpd_stop_motion__action_denied);
        mutex.ReleaseMutex();
      }
      return rc;
    }
    /// <summary>
    /// Round trip with id 39. On a matched reply, action_denied comes from the slot at
    /// B+84+MAXSTRLEN. The request still queues behind any round trip holding _action_mutex.
    /// </summary>
    public System.Int32 wrapped_stop_motion(out System.Int32 stop_motion__action_denied)
    {
      stop_motion__action_denied = 0;
      if (_initialized == true)
      {
        short msgsize = 4 + 4;
        byte[] cmdmsg = new byte[msgsize];
        short act_id = (short)PlateHandlerIF.ACTIONS.STOP_MOTION;
        int ii = 0;
        BitRoutines.Copy(cmdmsg, ii, msgsize);
        ii = 2;
        BitRoutines.Copy(cmdmsg, ii, act_id);
        ii = 4;
        if (!_action_mutex.WaitOne(this.MaxWaitMillis, false))
          return (int)COMPONENTIF_RC.ERR_ACTION_MUTEXTIMEOUT;
        int actionid = GetNewActionID();
        BitRoutines.Copy(cmdmsg, ii, actionid);
        ii += 4;
        while (_action_done_signal.WaitOne(0, false))
        {
        } // clear old action done signals
        if (!_cmdQ.Push(cmdmsg))
        {
          _action_mutex.ReleaseMutex();
          return (int)COMPONENTIF_RC.ERR_CMDQ_PUSH;
        }
        try
        {
          _action_start_signal.Release();
        }
        catch
        {
          _action_mutex.ReleaseMutex();
          return (int)COMPONENTIF_RC.ERR_ACTION_SIGNALAMBIGUOUS;
        }
        if (!_action_done_signal.WaitOne(this.MaxWaitMillis, false))
        {
          _action_mutex.ReleaseMutex();
          return (int)COMPONENTIF_RC.ERR_ACTION_TIMEDOUT;
        }
        if (GetPropertyActionID() != actionid)
        {
          _action_mutex.ReleaseMutex();
          return (int)COMPONENTIF_RC.ERR_ACTION_ASYNCEVENTOCCURRED;
        }
        stop_motion__action_denied = get_stop_motion__action_denied();
        _action_mutex.ReleaseMutex();
      }
      else
      {
        return (int)COMPONENTIF_RC.ERR_NOT_INITIALIZED;
      }
      return 0;
    }

    /// <summary>
    /// Public entry with two results. Both out values are defaulted to 0 before the mutex wait, so
    /// a timeout leaves both at 0.
    /// </summary>
    public System.Int32 is_barcode_scanner_being_used(out System.Int32 wpd_is_barcode_scanner_being_used__being_used, out System.Int32 wpd_is_barcode_scanner_being_used__available)
    {
      wpd_is_barcode_scanner_being_used__being_used = 0;
      wpd_is_barcode_scanner_being_used__available = 0;
      System.Int32 rc = -1;
      if (mutex.WaitOne(this.MaxWaitMillis, false))
      {
        rc = wrapped_is_barcode_scanner_being_used(out wpd_is_barcode_scanner_being_used__being_used, out wpd_is_barcode_scanner_being_used__available);
        mutex.ReleaseMutex();
      }
      return rc;
    }
    /// <summary>
    /// Round trip with id 40. It is the only command that reads two slots: being_used at
    /// B+88+MAXSTRLEN and available at B+92+MAXSTRLEN.
    /// </summary>
    public System.Int32 wrapped_is_barcode_scanner_being_used(out System.Int32 is_barcode_scanner_being_used__being_used, out System.Int32 is_barcode_scanner_being_used__available)
    {
      is_barcode_scanner_being_used__being_used = 0;
      is_barcode_scanner_being_used__available = 0;
      if (_initialized == true)
      {
        short msgsize = 4 + 4;
        byte[] cmdmsg = new byte[msgsize];
        short act_id = (short)PlateHandlerIF.ACTIONS.IS_BARCODE_SCANNER_BEING_USED;
        int ii = 0;
        BitRoutines.Copy(cmdmsg, ii, msgsize);
        ii = 2;
        BitRoutines.Copy(cmdmsg, ii, act_id);
        ii = 4;
        if (!_action_mutex.WaitOne(this.MaxWaitMillis, false))
          return (int)COMPONENTIF_RC.ERR_ACTION_MUTEXTIMEOUT;
        int actionid = GetNewActionID();
        BitRoutines.Copy(cmdmsg, ii, actionid);
        ii += 4;
        while (_action_done_signal.WaitOne(0, false))
        {
        } // clear old action done signals
        if (!_cmdQ.Push(cmdmsg))
        {
          _action_mutex.ReleaseMutex();
          return (int)COMPONENTIF_RC.ERR_CMDQ_PUSH;
        }
        try
        {
          _action_start_signal.Release();
        }
        catch
        {
          _action_mutex.ReleaseMutex();
          return (int)COMPONENTIF_RC.ERR_ACTION_SIGNALAMBIGUOUS;
        }
        if (!_action_done_signal.WaitOne(this.MaxWaitMillis, false))
        {
          _action_mutex.ReleaseMutex();
          return (int)COMPONENTIF_RC.ERR_ACTION_TIMEDOUT;
        }
        if (GetPropertyActionID() != actionid)
        {
          _action_mutex.ReleaseMutex();
          return (int)COMPONENTIF_RC.ERR_ACTION_ASYNCEVENTOCCURRED;
        }
        // Both slots are read while _action_mutex is still held, so the pair comes from the same
        // reply and cannot mix values from two round trips.
        is_barcode_scanner_being_used__being_used = get_is_barcode_scanner_being_used__being_used();
        is_barcode_scanner_being_used__available = get_is_barcode_scanner_being_used__available();
        _action_mutex.ReleaseMutex();
      }
      else
      {
        return (int)COMPONENTIF_RC.ERR_NOT_INITIALIZED;
      }
      return 0;
    }

    /// <summary>
    /// Public entry returning one value, which the code names being_used, through the out
    /// parameter.
    /// </summary>
    public System.Int32 get_is_twister_present(out System.Int32 wpd_get_is_twister_present__being_used)
    {
      wpd_get_is_twister_present__being_used = 0;
      System.Int32 rc = -1;
      if (mutex.WaitOne(this.MaxWaitMillis, false))
      {
        rc = wrapped_get_is_twister_present(out wpd_get_is_twister_present__being_used);
        mutex.ReleaseMutex();
      }
      return rc;
    }
    /// <summary>
    /// Round trip with id 41. On a matched reply, the value comes from the slot at B+96+MAXSTRLEN.
    /// </summary>
    public System.Int32 wrapped_get_is_twister_present(out System.Int32 get_is_twister_present__being_used)
    {
      get_is_twister_present__being_used = 0;
      if (_initialized == true)
      {
        short msgsize = 4 + 4;
        byte[] cmdmsg = new byte[msgsize];
        short act_id = (short)PlateHandlerIF.ACTIONS.GET_IS_TWISTER_PRESENT;
        int ii = 0;
        BitRoutines.Copy(cmdmsg, ii, msgsize);
        ii = 2;
        BitRoutines.Copy(cmdmsg, ii, act_id);
        ii = 4;
        if (!_action_mutex.WaitOne(this.MaxWaitMillis, false))
          return (int)COMPONENTIF_RC.ERR_ACTION_MUTEXTIMEOUT;
        int actionid = GetNewActionID();
        BitRoutines.Copy(cmdmsg, ii, actionid);
        ii += 4;
        while (_action_done_signal.WaitOne(0, false))
        {
        } // clear old action done signals
        if (!_cmdQ.Push(cmdmsg))
        {
          _action_mutex.ReleaseMutex();
          return (int)COMPONENTIF_RC.ERR_CMDQ_PUSH;
        }
        try
        {
          _action_start_signal.Release();
        }
        catch
        {
          _action_mutex.ReleaseMutex();
          return (int)COMPONENTIF_RC.ERR_ACTION_SIGNALAMBIGUOUS;
        }
        if (!_action_done_signal.WaitOne(this.MaxWaitMillis, false))
        {
          _action_mutex.ReleaseMutex();
          return (int)COMPONENTIF_RC.ERR_ACTION_TIMEDOUT;
        }
        if (GetPropertyActionID() != actionid)
        {
          _action_mutex.ReleaseMutex();
          return (int)COMPONENTIF_RC.ERR_ACTION_ASYNCEVENTOCCURRED;
        }
        get_is_twister_present__being_used = get_get_is_twister_present__being_used();
        _action_mutex.ReleaseMutex();
      }
      else
      {
        return (int)COMPONENTIF_RC.ERR_NOT_INITIALIZED;
      }
      return 0;
    }

    /// <summary>
    /// Public entry returning the using value through the out parameter, defaulting to 0.
    /// </summary>
    public System.Int32 using_twister(out System.Int32 wpd_using_twister__using)
    {
      wpd_using_twister__using = 0;
      System.Int32 rc = -1;
      if (mutex.WaitOne(this.MaxWaitMillis, false))
      {
        rc = wrapped_using_twister(out wpd_using_twister__using);
        mutex.ReleaseMutex();
      }
      return rc;
    }
    /// <summary>
    /// Round trip with id 42. On a matched reply, using comes from the last slot, at
    /// B+100+MAXSTRLEN.
    /// </summary>
    public System.Int32 wrapped_using_twister(out System.Int32 using_twister__using)
    {
      using_twister__using = 0;
      if (_initialized == true)
      {
        short msgsize = 4 + 4;
        byte[] cmdmsg = new byte[msgsize];
        short act_id = (short)PlateHandlerIF.ACTIONS.USING_TWISTER;
        int ii = 0;
        BitRoutines.Copy(cmdmsg, ii, msgsize);
        ii = 2;
        BitRoutines.Copy(cmdmsg, ii, act_id);
        ii = 4;
        if (!_action_mutex.WaitOne(this.MaxWaitMillis, false))
          return (int)COMPONENTIF_RC.ERR_ACTION_MUTEXTIMEOUT;
        int actionid = GetNewActionID();
        BitRoutines.Copy(cmdmsg, ii, actionid);
        ii += 4;
        while (_action_done_signal.WaitOne(0, false))
        {
        } // clear old action done signals
        if (!_cmdQ.Push(cmdmsg))
        {
          _action_mutex.ReleaseMutex();
          return (int)COMPONENTIF_RC.ERR_CMDQ_PUSH;
        }
        try
        {
          _action_start_signal.Release();
        }
        catch
        {
          _action_mutex.ReleaseMutex();
          return (int)COMPONENTIF_RC.ERR_ACTION_SIGNALAMBIGUOUS;
        }
        if (!_action_done_signal.WaitOne(this.MaxWaitMillis, false))
        {
          _action_mutex.ReleaseMutex();
          return (int)COMPONENTIF_RC.ERR_ACTION_TIMEDOUT;
        }
        if (GetPropertyActionID() != actionid)
        {
          _action_mutex.ReleaseMutex();
          return (int)COMPONENTIF_RC.ERR_ACTION_ASYNCEVENTOCCURRED;
        }
        using_twister__using = get_using_twister__using();
        _action_mutex.ReleaseMutex();
      }
      else
      {
        return (int)COMPONENTIF_RC.ERR_NOT_INITIALIZED;
      }
      return 0;
    }

    /// <summary>
    /// Forwards the state value under the instance mutex; there is no result value.
    /// </summary>
    public System.Int32 set_gripper_state(System.Int32 wpd_state)
    {
      System.Int32 rc = -1;
      if (mutex.WaitOne(this.MaxWaitMillis, false))
      {
        rc = wrapped_set_gripper_state(wpd_state);
        mutex.ReleaseMutex();
      }
      return rc;
    }
    
    /// <summary>
    /// One-way command with id 43. state is placed at byte 4 of an 8-byte message, and the method
    /// returns once the message is queued and signalled.
    /// </summary>
    public System.Int32 wrapped_set_gripper_state(System.Int32 state)
    {
      // Do not access properties
      if (_initialized == true)
      {
        short msgsize = 4 + 4;
        byte[] cmdmsg = new byte[msgsize];
        short act_id = (short)PlateHandlerIF.ACTIONS.SET_GRIPPER_STATE;
        int ii = 0;
        BitRoutines.Copy(cmdmsg, ii, msgsize);
        ii = 2;
        BitRoutines.Copy(cmdmsg, ii, act_id);
        ii = 4;
        BitRoutines.Copy(cmdmsg, ii, state);
        ii += 4;
        if (!_cmdQ.Push(cmdmsg))
          return (int)COMPONENTIF_RC.ERR_CMDQ_PUSH;
        try
        {
          _action_start_signal.Release();
        }
        catch
        {
          return (int)COMPONENTIF_RC.ERR_ACTION_SIGNALAMBIGUOUS;
        }
      }
      else
      {
        return (int)COMPONENTIF_RC.ERR_NOT_INITIALIZED;
      }
      return 0;
    }

    /// <summary>
    /// Forwards cnt under the instance mutex; there is no result value.
    /// </summary>
    public System.Int32 cycle_plates(System.Int32 wpd_cnt)
    {
      System.Int32 rc = -1;
      if (mutex.WaitOne(this.MaxWaitMillis, false))
      {
        rc = wrapped_cycle_plates(wpd_cnt);
        mutex.ReleaseMutex();
      }
      return rc;
    }
    
    /// <summary>
    /// One-way command with id 44. cnt is placed at byte 4 of an 8-byte message and passed along
    /// without any range check, so a 0 or negative count is sent as given.
    /// </summary>
    public System.Int32 wrapped_cycle_plates(System.Int32 cnt)
    {
      // Do not access properties
      if (_initialized == true)
      {
        short msgsize = 4 + 4;
        byte[] cmdmsg = new byte[msgsize];
        short act_id = (short)PlateHandlerIF.ACTIONS.CYCLE_PLATES;
        int ii = 0;
        BitRoutines.Copy(cmdmsg, ii, msgsize);
        ii = 2;
        BitRoutines.Copy(cmdmsg, ii, act_id);
        ii = 4;
        BitRoutines.Copy(cmdmsg, ii, cnt);
        ii += 4;
        if (!_cmdQ.Push(cmdmsg))
          return (int)COMPONENTIF_RC.ERR_CMDQ_PUSH;
        try
        {
          _action_start_signal.Release();
        }
        catch
        {
          return (int)COMPONENTIF_RC.ERR_ACTION_SIGNALAMBIGUOUS;
        }
      }
      else
      {
        return (int)COMPONENTIF_RC.ERR_NOT_INITIALIZED;
      }
      return 0;
    }

    /// <summary>
    /// Public entry for the error-clearing command. It takes no argument and returns no result.
    /// </summary>
    public System.Int32 clear_error()
    {
      System.Int32 rc = -1;
      if (mutex.WaitOne(this.MaxWaitMillis, false))
      {
        rc = wrapped_clear_error();
        mutex.ReleaseMutex();
      }
      return rc;
    }
    
    /// <summary>
    /// One-way command with id 45 and only the 4-byte header, like
    /// wrapped_configure_benchbot_teachpoints. A return of 0 means the message was queued, not that
    /// anything was cleared.
    /// </summary>
    public System.Int32 wrapped_clear_error()
    {
      // Do not access properties
      if (_initialized == true)
      {
        short msgsize = 4;
        byte[] cmdmsg = new byte[msgsize];
        short act_id = (short)PlateHandlerIF.ACTIONS.CLEAR_ERROR;
        int ii = 0;
        BitRoutines.Copy(cmdmsg, ii, msgsize);
        ii = 2;
        BitRoutines.Copy(cmdmsg, ii, act_id);
        if (!_cmdQ.Push(cmdmsg))
          return (int)COMPONENTIF_RC.ERR_CMDQ_PUSH;
        try
        {
          _action_start_signal.Release();
        }
        catch
        {
          return (int)COMPONENTIF_RC.ERR_ACTION_SIGNALAMBIGUOUS;
        }
      }
      else
      {
        return (int)COMPONENTIF_RC.ERR_NOT_INITIALIZED;
      }
      return 0;
    }

    /// <summary>
    /// Forwards the state value under the instance mutex; there is no result value.
    /// </summary>
    public System.Int32 set_inhibit_state(System.Int32 wpd_state)
    {
      System.Int32 rc = -1;
      if (mutex.WaitOne(this.MaxWaitMillis, false))
      {
        rc = wrapped_set_inhibit_state(wpd_state);
        mutex.ReleaseMutex();
      }
      return rc;
    }
    
    /// <summary>
    /// One-way command with id 46. state is placed at byte 4 of an 8-byte message, and the method
    /// returns once it is queued and signalled.
    /// </summary>
    public System.Int32 wrapped_set_inhibit_state(System.Int32 state)
    {
      // Do not access properties
      if (_initialized == true)
      {
        short msgsize = 4 + 4;
        byte[] cmdmsg = new byte[msgsize];
        short act_id = (short)PlateHandlerIF.ACTIONS.SET_INHIBIT_STATE;
        int ii = 0;
        BitRoutines.Copy(cmdmsg, ii, msgsize);
        ii = 2;
        BitRoutines.Copy(cmdmsg, ii, act_id);
        ii = 4;
        BitRoutines.Copy(cmdmsg, ii, state);
        ii += 4;
        if (!_cmdQ.Push(cmdmsg))
          return (int)COMPONENTIF_RC.ERR_CMDQ_PUSH;
        try
        {
          _action_start_signal.Release();
        }
        catch
        {
          return (int)COMPONENTIF_RC.ERR_ACTION_SIGNALAMBIGUOUS;
        }
      }
      else
      {
        return (int)COMPONENTIF_RC.ERR_NOT_INITIALIZED;
      }
      return 0;
    }

    /// <summary>
    /// Dispatches a parsed Command by its numeric id to the matching public method and returns a
    /// text response. For commands with results, the response is built only when rc is 0, in the
    /// form IFName, the command name, then each value as &lt;name&gt;=value. If IFName were "ph"
    /// and is_busy read 1, the response would be "ph is_busy &lt;busy&gt;=1". A nonzero rc, and
    /// every one-way command, gives an empty string, since rc itself is not returned.
    /// </summary>
    public override string process_command(Command cmd)
    {
      int rc;
      string response = "";
      // Each case calls the public method, so commands arriving here go through the instance mutex
      // like direct calls.
      switch (cmd.CmdId)
      {
        case (int)ACTIONS.CONFIGURE_BENCHBOT_TEACHPOINTS:
          rc = configure_benchbot_teachpoints();
          break;
        case (int)ACTIONS.GET_STATUS_BITMASK:
          Int32 temp_get_status_bitmask__status;
          rc = get_status_bitmask(out temp_get_status_bitmask__status);
          if (rc==0)
          {
            response = IFName + " get_status_bitmask <status>=" + temp_get_status_bitmask__status;
          }
          break;
        case (int)ACTIONS.IS_READY_FOR_RUN:
          Int32 temp_is_ready_for_run__is_ready;
          rc = is_ready_for_run(out temp_is_ready_for_run__is_ready);
          if (rc==0)
          {
            response = IFName + " is_ready_for_run <is_ready>=" + temp_is_ready_for_run__is_ready;
          }
          break;
        case (int)ACTIONS.SET_PLATE_CONFIG:
          // Single-argument commands take their value from cmd.Params[0], using .Str for text and
          // .Int for numbers.
          rc = set_plate_config(cmd.Params[0].Str);
          break;
        case (int)ACTIONS.REMOVE_OLD_PLATE_FROM_STAGE:
          Int32 temp_remove_old_plate_from_stage__action_denied;
          rc = remove_old_plate_from_stage(out temp_remove_old_plate_from_stage__action_denied);
          if (rc==0)
          {
            response = IFName + " remove_old_plate_from_stage <action_denied>=" + temp_remove_old_plate_from_stage__action_denied;
          }
          break;
        case (int)ACTIONS.PUT_NEW_PLATE_ON_STAGE:
          Int32 temp_put_new_plate_on_stage__action_denied;
          rc = put_new_plate_on_stage(out temp_put_new_plate_on_stage__action_denied);
          if (rc==0)
          {
            response = IFName + " put_new_plate_on_stage <action_denied>=" + temp_put_new_plate_on_stage__action_denied;
          }
          break;
        case (int)ACTIONS.GET_NUM_PLATES_IN_INPUT_STACK:
          Int32 temp_get_num_plates_in_input_stack__p;
          rc = get_num_plates_in_input_stack(out temp_get_num_plates_in_input_stack__p);
          if (rc==0)
          {
            response = IFName + " get_num_plates_in_input_stack <p>=" + temp_get_num_plates_in_input_stack__p;
          }
          break;
        case (int)ACTIONS.GET_NUM_PLATES_IN_OUTPUT_STACK:
          Int32 temp_get_num_plates_in_output_stack__p;
          rc = get_num_plates_in_output_stack(out temp_get_num_plates_in_output_stack__p);
          if (rc==0)
          {
            response = IFName + " get_num_plates_in_output_stack <p>=" + temp_get_num_plates_in_output_stack__p;
          }
          break;
        case (int)ACTIONS.GET_MAX_OUTPUT_PLATES:
          Int32 temp_get_max_output_plates__p;
          rc = get_max_output_plates(out temp_get_max_output_plates__p);
          if (rc==0)
          {
            response = IFName + " get_max_output_plates <p>=" + temp_get_max_output_plates__p;
          }
          break;
        case (int)ACTIONS.SWAP_PLATES:
          Int32 temp_swap_plates__action_denied;
          rc = swap_plates(out temp_swap_plates__action_denied);
          if (rc==0)
          {
            response = IFName + " swap_plates <action_denied>=" + temp_swap_plates__action_denied;
          }
          break;
        case (int)ACTIONS.GOTO_HOME_POS:
          Int32 temp_goto_home_pos__action_denied;
          rc = goto_home_pos(out temp_goto_home_pos__action_denied);
          if (rc==0)
          {
            response = IFName + " goto_home_pos <action_denied>=" + temp_goto_home_pos__action_denied;
          }
          break;
        case (int)ACTIONS.GOTO_BARCODE_SCANNER_POS:
          Int32 temp_goto_barcode_scanner_pos__action_denied;
          rc = goto_barcode_scanner_pos(out temp_goto_barcode_scanner_pos__action_denied);
          if (rc==0)
          {
            response = IFName + " goto_barcode_scanner_pos <action_denied>=" + temp_goto_barcode_scanner_pos__action_denied;
          }
          break;
        case (int)ACTIONS.GOTO_ATTACK_POS:
          Int32 temp_goto_attack_pos__action_denied;
          rc = goto_attack_pos(out temp_goto_attack_pos__action_denied);
          if (rc==0)
          {
            response = IFName + " goto_attack_pos <action_denied>=" + temp_goto_attack_pos__action_denied;
          }
          break;
        case (int)ACTIONS.GOTO_IDLE_POS:
          Int32 temp_goto_idle_pos__action_denied;
          rc = goto_idle_pos(out temp_goto_idle_pos__action_denied);
          if (rc==0)
          {
            response = IFName + " goto_idle_pos <action_denied>=" + temp_goto_idle_pos__action_denied;
          }
          break;
        case (int)ACTIONS.EVALUATE_INPUT_STACK:
          Int32 temp_evaluate_input_stack__action_denied;
          rc = evaluate_input_stack(out temp_evaluate_input_stack__action_denied);
          if (rc==0)
          {
            response = IFName + " evaluate_input_stack <action_denied>=" + temp_evaluate_input_stack__action_denied;
          }
          break;
        case (int)ACTIONS.IS_EVALUATE_INPUT_STACK_COMPLETE:
          Int32 temp_is_evaluate_input_stack_complete__complete;
          rc = is_evaluate_input_stack_complete(out temp_is_evaluate_input_stack_complete__complete);
          if (rc==0)
          {
            response = IFName + " is_evaluate_input_stack_complete <complete>=" + temp_is_evaluate_input_stack_complete__complete;
          }
          break;
        case (int)ACTIONS.EVALUATE_OUTPUT_STACK:
          Int32 temp_evaluate_output_stack__action_denied;
          rc = evaluate_output_stack(out temp_evaluate_output_stack__action_denied);
          if (rc==0)
          {
            response = IFName + " evaluate_output_stack <action_denied>=" + temp_evaluate_output_stack__action_denied;
          }
          break;
        case (int)ACTIONS.IS_EVALUATE_OUTPUT_STACK_COMPLETE:
          Int32 temp_is_evaluate_output_stack_complete__complete;
          rc = is_evaluate_output_stack_complete(out temp_is_evaluate_output_stack_complete__complete);
          if (rc==0)
          {
            response = IFName + " is_evaluate_output_stack_complete <complete>=" + temp_is_evaluate_output_stack_complete__complete;
          }
          break;
        case (int)ACTIONS.IS_SWAP_COMPLETE:
          Int32 temp_is_swap_complete__swap_complete;
          rc = is_swap_complete(out temp_is_swap_complete__swap_complete);
          if (rc==0)
          {
            response = IFName + " is_swap_complete <swap_complete>=" + temp_is_swap_complete__swap_complete;
          }
          break;
        case (int)ACTIONS.IS_BUSY:
          Int32 temp_is_busy__busy;
          rc = is_busy(out temp_is_busy__busy);
          if (rc==0)
          {
            response = IFName + " is_busy <busy>=" + temp_is_busy__busy;
          }
          break;
        case (int)ACTIONS.RESET:
          Int32 temp_reset__action_denied;
          rc = reset(out temp_reset__action_denied);
          if (rc==0)
          {
            response = IFName + " reset <action_denied>=" + temp_reset__action_denied;
          }
          break;
        case (int)ACTIONS.GET_PLATENAME:
          String temp_get_platename__barcode;
          rc = get_platename(out temp_get_platename__barcode);
          if (rc==0)
          {
            // The barcode is wrapped in double quotes so that empty text or text with spaces stays
            // readable in the response line.
            response = IFName + " get_platename <barcode>=\"" + temp_get_platename__barcode + "\"";
          }
          break;
        case (int)ACTIONS.SET_PLATENAME:
          rc = set_platename(cmd.Params[0].Str);
          break;
        case (int)ACTIONS.USE_BARCODE_SCANNER:
          rc = use_barcode_scanner(cmd.Params[0].Int);
          break;
        case (int)ACTIONS.FORCE_HELD_PLATE_INTO_OUTPUT_STACK:
          rc = force_held_plate_into_output_stack(cmd.Params[0].Int);
          break;
        case (int)ACTIONS.PREPARE_FOR_RUN:
          Int32 temp_prepare_for_run__action_denied;
          rc = prepare_for_run(out temp_prepare_for_run__action_denied, cmd.Params[0].Int);
          if (rc==0)
          {
            // The response echoes the use_twister argument taken from the command next to the
            // result read back.
            response = IFName + " prepare_for_run <action_denied>=" + temp_prepare_for_run__action_denied + " <use_twister>=" + cmd.Params[0].Int;
          }
          break;
        case (int)ACTIONS.PREPARE_FOR_RESTART:
          Int32 temp_prepare_for_restart__action_denied;
          rc = prepare_for_restart(out temp_prepare_for_restart__action_denied, cmd.Params[0].Int);
          if (rc==0)
          {
            response = IFName + " prepare_for_restart <action_denied>=" + temp_prepare_for_restart__action_denied + " <use_twister>=" + cmd.Params[0].Int;
          }
          break;
        case (int)ACTIONS.STOP_MOTION:
          Int32 temp_stop_motion__action_denied;
          rc = stop_motion(out temp_stop_motion__action_denied);
          if (rc==0)
          {
            response = IFName + " stop_motion <action_denied>=" + temp_stop_motion__action_denied;
          }
          break;
        case (int)ACTIONS.IS_BARCODE_SCANNER_BEING_USED:
          Int32 temp_is_barcode_scanner_being_used__being_used;
          Int32 temp_is_barcode_scanner_being_used__available;
          rc = is_barcode_scanner_being_used(out temp_is_barcode_scanner_being_used__being_used, out temp_is_barcode_scanner_being_used__available);
          if (rc==0)
          {
            // Both values from the one round trip appear in a single line, being_used first and
            // then available.
            response = IFName + " is_barcode_scanner_being_used <being_used>=" + temp_is_barcode_scanner_being_used__being_used + " <available>=" + temp_is_barcode_scanner_being_used__available;
          }
          break;
        case (int)ACTIONS.GET_IS_TWISTER_PRESENT:
          Int32 temp_get_is_twister_present__being_used;
          rc = get_is_twister_present(out temp_get_is_twister_present__being_used);
          if (rc==0)
          {
            response = IFName + " get_is_twister_present <being_used>=" + temp_get_is_twister_present__being_used;
          }
          break;
        case (int)ACTIONS.USING_TWISTER:
          Int32 temp_using_twister__using;
          rc = using_twister(out temp_using_twister__using);
          if (rc==0)
          {
            response = IFName + " using_twister <using>=" + temp_using_twister__using;
          }
          break;
        case (int)ACTIONS.SET_GRIPPER_STATE:
          rc = set_gripper_state(cmd.Params[0].Int);
          break;
        case (int)ACTIONS.CYCLE_PLATES:
          rc = cycle_plates(cmd.Params[0].Int);
          break;
        case (int)ACTIONS.CLEAR_ERROR:
          rc = clear_error();
          break;
        case (int)ACTIONS.SET_INHIBIT_STATE:
          rc = set_inhibit_state(cmd.Params[0].Int);
          break;
        default:
          // Any id not listed in ACTIONS is handed to the base class, and its response is passed
          // back unchanged.
          response = base.process_command(cmd);
          break;
      }
      return response;
    }
  }
}
