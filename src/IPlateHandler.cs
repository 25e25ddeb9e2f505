using System.Linq;

namespace Qualevex.RENNETEC
{
    /// <summary>
    /// Plate handler contract. Most motion commands report refusal through an action_denied out
    /// int. That value is 0 when the command was accepted, and otherwise holds OR-combined flags
    /// naming each blocking condition. It is separate from the returned error code, so a call can
    /// succeed at the transport level and still be refused. Callers have to check both values
    /// before assuming the arm moved. The flag bits are not defined in this interface, so compare
    /// against the same values the implementation sets, and test bits with AND rather than
    /// equality, because several conditions can be reported together. This interface declares reset
    /// with an out parameter while IComponent declares reset with none. These are overloads, not
    /// replacements, and a caller holding IComponent reaches only the parameterless one.
    /// </summary>
    public interface IPlateHandler : IComponent
    {
        /// <summary>
        /// Move the benchbot and manipulator arms into the benchbot teachpoint configuration state
        /// </summary>
        /// <returns>Error code</returns>
        int configure_benchbot_teachpoints();

        /// <summary>
        /// Get a bitmask that indicates the current status of the plate handler.
        /// </summary>
        /// <param name="get_status_bitmask__status">Bitmask of status flags</param>
        /// <returns>Error code</returns>
        int get_status_bitmask(out int get_status_bitmask__status);

        /// <summary>
        /// Determine whether all plate stacks are properly loaded and the gripper
        //  is in a state that is ready for a new run.
        /// </summary>
        /// <param name="is_ready_for_run__is_ready">True=1 or False=0</param>
        /// <returns>Error code</returns>
        int is_ready_for_run(out int is_ready_for_run__is_ready);

        /// <summary>
        /// Set the desired plate configuration.
        /// </summary>
        /// <param name="name">Name of plate configuration such as 384, 1536, etc</param>
        /// <returns>Error code</returns>
        int set_plate_config(string name);

        /// <summary>
        /// Swap plates if they are present before beginning the run.
        /// </summary>
        /// <param name="remove_old_plate_from_stage__action_denied">Assigned OR-FLAGS if action was denied due to plate handler locked status, or port or any stack is full, or any stack is NOT ready.  If none of these conditions are TRUE (or there is no error), then assign 0.</param>
        /// <returns>Error code</returns>
        int remove_old_plate_from_stage(out int remove_old_plate_from_stage__action_denied);

        /// <summary>
        /// Retrieve the next plate from the input stack and place it in the proper rotator/stage station.
        /// </summary>
        /// <param name="put_new_plate_on_stage__action_denied">Assigned OR-FLAGS if action was denied due to plate handler locked status, or port or any stack is full, or any stack is NOT ready.  If none of these conditions are TRUE (or there is NO internal error), then assign 0.</param>
        /// <returns>Error code</returns>
        int put_new_plate_on_stage(out int put_new_plate_on_stage__action_denied);

        /// <summary>
        /// Determine the total number of plates in the input stack
        /// </summary>
        /// <param name="get_num_plates_in_input_stack__p">The number of plates in the input stack</param>
        /// <returns>Error code</returns>
        int get_num_plates_in_input_stack(out int get_num_plates_in_input_stack__p);

        /// <summary>
        /// Determine the total number of plates in the output stack
        /// </summary>
        /// <param name="get_num_plates_in_output_stack__p">The number of plates in the output stack</param>
        /// <returns>Error code</returns>
        int get_num_plates_in_output_stack(out int get_num_plates_in_output_stack__p);

        /// <summary>
        /// Get the maximum number of plates that fit in the output stack
        /// </summary>
        /// <param name="get_max_output_plates__p">The maximum number of plates that fit in the output stack</param>
        /// <returns>Error code</returns>
        int get_max_output_plates(out int get_max_output_plates__p);

        /// <summary>
        /// Determine if plates can be exchanged if they are present before beginning the run.
        /// </summary>
        /// <param name="swap_plates__action_denied">0 or OR-FLAGS if action was denied</param>
        /// <returns>Error code</returns>
        int swap_plates(out int swap_plates__action_denied);

        /// <summary>
        /// Determine if the arm can be moved to "home" position.
        /// </summary>
        /// <param name="goto_home_pos__action_denied">0 or OR-FLAGS if action was denied</param>
        /// <returns>Error code</returns>
        int goto_home_pos(out int goto_home_pos__action_denied);

        /// <summary>
        /// Move the bench bot to the barcode scanning position.
        /// </summary>
        /// <param name="goto_barcode_scanner_pos__action_denied">0 or OR-FLAGS if action was denied</param>
        /// <returns>Error code</returns>
        int goto_barcode_scanner_pos(out int goto_barcode_scanner_pos__action_denied);

        /// <summary>
        /// Move the arm to the "attack" position.
        /// </summary>
        /// <param name="goto_attack_pos__action_denied">0 or OR-FLAGS if action was denied</param>
        /// <returns>Error code</returns>
        int goto_attack_pos(out int goto_attack_pos__action_denied);

        /// <summary>
        /// Determine if action was denied for move to "idle" position command
        /// </summary>
        /// <param name="goto_idle_pos__action_denied">0 or OR-FLAGS if action was denied</param>
        /// <returns>Error status</returns>
        int goto_idle_pos(out int goto_idle_pos__action_denied);

        /// <summary>
        /// Determine if actin can be taken to start the process of moving each plate in the input stack to the output stack.
        /// </summary>
        /// <param name="evaluate_input_stack__action_denied">0 or OR-FLAGS if action was denied</param>
        /// <returns>Error code</returns>
        int evaluate_input_stack(out int evaluate_input_stack__action_denied);

        /// <summary>
        /// Completion poll paired with evaluate_input_stack. Starting the evaluation only reports
        /// whether it was accepted, so callers must poll this until it reports complete before
        /// touching the stacks again. The result comes back as an int flag in the out parameter.
        /// </summary>
        int is_evaluate_input_stack_complete(out int is_evaluate_input_stack_complete__complete);

        /// <summary>
        /// Determine if action can be taken to start moving each plate in the output stack to the input stack.
        /// </summary>
        /// <param name="evaluate_output_stack__action_denied">0 or OR-FLAGS if action was denied</param>
        /// <returns>Error code</returns>
        int evaluate_output_stack(out int evaluate_output_stack__action_denied);

        /// <summary>
        /// Completion poll paired with evaluate_output_stack. It follows the same rule as the input
        /// stack: accepting the start is not completion. Keep the two polls symmetric if either
        /// changes, because supervisors drive both the same way.
        /// </summary>
        int is_evaluate_output_stack_complete(out int is_evaluate_output_stack_complete__complete);
        
        /// <summary>
        /// Determine if the plate handler is still busy swapping plates before a new run
        /// </summary>
        /// <param name="is_swap_complete__swap_complete">True=1 or False=0</param>
        /// <returns>Error code</returns>
        int is_swap_complete(out int is_swap_complete__swap_complete);

        /// <summary>
        /// Determine if the plate handler is busy doing something
        /// </summary>
        /// <param name="is_busy__busy">True = 1 or False = 0.</param>
        int is_busy(out int is_busy__busy);

        /// <summary>
        /// Reset plate handler to its idle state from its current state
        /// </summary>
        /// <param name="reset__action_denied">0 or OR-FLAGS if action was denied</param>
        /// <returns>Error code</returns>
        int reset(out int reset__action_denied);

        /// <summary>
        /// Get the name of the plate on gripper (or function barcode that was scanned)
        /// </summary>
        /// <param name="get_platename__barcode">Name of plate on the stage</param>
        /// <returns>Error code</returns>
        int get_platename(out string get_platename__barcode);

        /// <summary>
        /// Set the plate name of the plate on gripper (or function barcode that was scanned).
        /// </summary>
        /// <param name="barcode">Name of plate on the stage</param>
        /// <returns>Error code</returns>
        int set_platename(string barcode);

        /// <summary>
        /// If present, tell the plate handler whether or not a barcode is to be used to extract the plate name.
        /// </summary>
        /// <param name="use_scanner">True = 1 or False = 0</param>
        /// <returns>Error code</returns>
        int use_barcode_scanner(int use_scanner);

        /// <summary>
        /// Extract the plate from the gripper and place it into the appropriate output stack location.
        /// </summary>
        /// <param name="force">True = 1 or False = 0</param>
        /// <returns>Error code</returns>
        int force_held_plate_into_output_stack(int force);

        /// <summary>
        /// Command the PH subsystem to transition to supporting running of the PH steps.
        /// </summary>
        /// <param name="prepare_for_run__action_denied">0 or OR-FLAGS if action is denied</param>
        /// <param name="use_twister">does twister exist physically</param>
        /// <returns>Error code</returns>
        int prepare_for_run(out int prepare_for_run__action_denied, int use_twister);

        /// <summary>
        /// Command the PH subsystem to transition to continuing or restarting a paused batch run.
        /// </summary>
        /// <param name="prepare_for_restart__action_denied">0 or OR-FLAGS if action is denied</param>
        /// <param name="use_twister">does twister exist physically</param>
        /// <returns>Error code</returns>
        int prepare_for_restart(out int prepare_for_restart__action_denied, int use_twister);
      
        /// <summary>
        /// Stop motion if required before trying to put a new plate on the stage.
        /// </summary>
        /// <param name="stop_motion__action_denied">Assigned OR-FLAGS if action was denied due to plate handler locked status, or port or any stack is full, or any stack is NOT ready.  If none of these conditions are TRUE, then assign 0.  If the gripper is not currently in motion, then do not consider the command denied, and assign action_denied = 0. </param>
        /// <returns>Error code</returns>
        int stop_motion(out int stop_motion__action_denied);

        /// <summary>
        /// Determine if the barcode scanner is present and running.
        /// </summary>
        /// <param name="is_barcode_scanner_being_used__being_used">1 if present and 0 if not</param>
        /// <param name="is_barcode_scanner_being_used__available">1 if desired mode is accepted</param>
        /// <returns>Error code</returns>
        int is_barcode_scanner_being_used(out int is_barcode_scanner_being_used__being_used, out int is_barcode_scanner_being_used__available);

        /// <summary>
        /// Determine if twister is present
        /// </summary>
        /// <param name="get_is_twister_present__being_used">Yes = 1 or No = 0</param>
        /// <returns>Error code</returns>
        int get_is_twister_present(out int get_is_twister_present__being_used);

        /// <summary>
        /// Determine if twister will be used. It should only be set true if a twister is present.
        /// </summary>
        /// <param name="using_twister__using">Yes = 1 or No = 0</param>
        /// <returns>Error code</returns>
        int using_twister(out int using_twister__using);

        /// <summary>
        /// Open/close Benchbot gripper
        /// </summary>
        /// <param name="state">OPEN or CLOSED (enum BB_GRIPPER_STATE)</param>
        /// <returns>Error code</returns>
        int set_gripper_state(int state);

        /// <summary>
        /// cycle a number of plates from pallet 1 to pallet 9 then back to 1
        /// </summary>
        int cycle_plates(int cnt);

        /// <summary>
        /// Clears the handler's error condition. Only an int code comes back, with no out value, so
        /// the outcome must be judged from that code alone. Subsequent action_denied checks may
        /// still report other blocking flags that are unrelated to the cleared error.
        /// </summary>
        int clear_error();
        /// <summary>
        /// The inhibit state is a plain int. The supervisor can turn it into text through
        /// get_inhibit_message, so any value set here should be one that lookup understands.
        /// Changing its numbering affects both interfaces.
        /// </summary>
        int set_inhibit_state(int state);
        
    }
}
