/*
 * Exposes pump operations as numbered actions that go onto a command queue, with results read back
 * from a shared block of properties bytes. Each public method takes the instance mutex with a
 * timeout and calls its wrapped_ counterpart, and returns -1 if it can't get the lock. A wrapped
 * getter serializes through _action_mutex and encodes an 8-byte command with a fresh action id. It
 * then queues the command, releases the start signal, waits for the completion signal, checks the
 * echoed action id and reads its result at an offset fixed by the constructor. A wrapped setter
 * queues its arguments and signals without waiting, and process_command picks the public method by
 * action number and formats getter results as text.
 */
using Qualevex.Utilities;

namespace Qualevex.RENNETEC
{
/// <summary>
/// Return codes used throughout: 0 success, -1 instance mutex not obtained, 2 action mutex not
/// obtained, 3 queue push refused, 4 no completion within MaxWaitMillis, 5 completion carries
/// another action's id, 6 not initialized, 7 releasing the start signal threw.
/// </summary>
public class PumpIF : ComponentIF, Qualevex.RENNETEC.IPump
{
  // toplevel BTI access methods

#region get_pump_type member of Pump
  public  int get_pump_type (out int wpd_get_pump_type__t)
  {
    // Callers see this zero whenever the return value isn't 0, because the wrapped call also
    // zeroes its output and only overwrites it on success.
    wpd_get_pump_type__t = 0; // set return variables to zero
    // -1 is only produced here, when the instance mutex isn't obtained within MaxWaitMillis; every
    // other code comes from the wrapped call.
    int retVal = -1;

    // Every public method waits on this same mutex, so the public calls on one instance run one at
    // a time across threads; a Mutex is reentrant for the thread that already owns it.
    if (mutex.WaitOne (MaxWaitMillis, false)) { // auto lock-unlock was not compatible
      // Getters also take _action_mutex inside the wrapped call, so the lock order is always this
      // mutex first, then _action_mutex.
      retVal = wrapped_get_pump_type (out wpd_get_pump_type__t);
      // A Mutex must be released by the thread that acquired it, which holds here because acquire
      // and release sit in the same call.
      mutex.ReleaseMutex ();
    } 

    return retVal;
  }
  
  /// <summary>
  /// Instance-wide lock used by all twenty public methods, not only get_pump_type, even though it
  /// is declared in that region; the parameterless Mutex constructor creates it unowned.
  /// </summary>
  private System.Threading.Mutex mutex = new System.Threading.Mutex ();
#endregion
#region set_composition member of Pump
  public  int set_composition (double wpd_b, double wpd_c, double wpd_d)
  {
    // For setters, 0 means the command was queued and the start signal released, not that the pump
    // applied it, since the wrapped setter doesn't wait for completion.
    int retVal = -1;

    if (mutex.WaitOne (MaxWaitMillis, false)) { // auto lock-unlock was not compatible
      // b, c and d are passed through without any range or sum check on this side.
      retVal = wrapped_set_composition (wpd_b, wpd_c, wpd_d);
      mutex.ReleaseMutex ();
    } 

    return retVal;
  }
  
#endregion
#region get_cmd_composition member of Pump
  public  int get_cmd_composition (out double wpd_get_cmd_composition__b, out double wpd_get_cmd_composition__c, out double wpd_get_cmd_composition__d)
  {
    // All three outputs start at 0.0, so on any nonzero return the caller gets a zeroed triple
    // rather than stale values.
    wpd_get_cmd_composition__b = 0.0; // set return variables to zero
    wpd_get_cmd_composition__c = 0.0; // set return variables to zero
    wpd_get_cmd_composition__d = 0.0; // set return variables to zero
    int retVal = -1;

    if (mutex.WaitOne (MaxWaitMillis, false)) { // auto lock-unlock was not compatible
      // The three values come from a single round trip and are read from three adjacent 8-byte
      // property slots.
      retVal = wrapped_get_cmd_composition (out wpd_get_cmd_composition__b, out wpd_get_cmd_composition__c, out wpd_get_cmd_composition__d);
      mutex.ReleaseMutex ();
    } 

    return retVal;
  }
  
#endregion
#region get_act_composition member of Pump
  public  int get_act_composition (out double wpd_get_act_composition__b, out double wpd_get_act_composition__c, out double wpd_get_act_composition__d)
  {
    // Zeroed for the same reason as the commanded composition; these are separate variables with
    // separate slots.
    wpd_get_act_composition__b = 0.0; // set return variables to zero
    wpd_get_act_composition__c = 0.0; // set return variables to zero
    wpd_get_act_composition__d = 0.0; // set return variables to zero
    int retVal = -1;

    if (mutex.WaitOne (MaxWaitMillis, false)) { // auto lock-unlock was not compatible
      // Same round trip as get_cmd_composition but with action 15 and its own three slots, so
      // commanded and actual values never share offsets.
      retVal = wrapped_get_act_composition (out wpd_get_act_composition__b, out wpd_get_act_composition__c, out wpd_get_act_composition__d);
      mutex.ReleaseMutex ();
    } 

    return retVal;
  }
  
#endregion
#region get_mode member of Pump
  public  int get_mode (out int wpd_get_mode__m)
  {
    // The caller receives mode 0 on every failure code, so a 0 mode is only meaningful when the
    // return value is 0.
    wpd_get_mode__m = 0; // set return variables to zero
    int retVal = -1;

    if (mutex.WaitOne (MaxWaitMillis, false)) { // auto lock-unlock was not compatible
      // Mode is read back as a 4-byte int slot; its values aren't interpreted in this class.
      retVal = wrapped_get_mode (out wpd_get_mode__m);
      mutex.ReleaseMutex ();
    } 

    return retVal;
  }
  
#endregion
#region get_status member of Pump
  public  int get_status (out int wpd_get_status__s)
  {
    // As with mode, a status of 0 is only meaningful alongside a 0 return value.
    wpd_get_status__s = 0; // set return variables to zero
    int retVal = -1;

    if (mutex.WaitOne (MaxWaitMillis, false)) { // auto lock-unlock was not compatible
      // This call can block for up to three waits of MaxWaitMillis each: the instance mutex,
      // _action_mutex and the completion signal. With 500 ms, for example, the worst case is about
      // 1.5 s.
      retVal = wrapped_get_status (out wpd_get_status__s);
      mutex.ReleaseMutex ();
    } 

    return retVal;
  }
  
#endregion
#region turn_on member of Pump
  public  int turn_on (int wpd_on)
  {
    // -1 here only means the lock timed out; no command was queued.
    int retVal = -1;

    if (mutex.WaitOne (MaxWaitMillis, false)) { // auto lock-unlock was not compatible
      // wpd_on is sent as a 4-byte int with no check on its value.
      retVal = wrapped_turn_on (wpd_on);
      mutex.ReleaseMutex ();
    } 

    return retVal;
  }
  
#endregion
#region reset_pump member of Pump
  public  int reset_pump ()
  {
    // Stays -1 only if the lock wasn't obtained; the reset itself has no argument to validate.
    int retVal = -1;

    if (mutex.WaitOne (MaxWaitMillis, false)) { // auto lock-unlock was not compatible
      // Returns as soon as the reset command is queued and signalled, before the reset has
      // happened.
      retVal = wrapped_reset_pump ();
      mutex.ReleaseMutex ();
    } 

    return retVal;
  }
  
#endregion
#region set_cmd_flow_rate member of Pump
  public  int set_cmd_flow_rate (double wpd_f)
  {
    int retVal = -1;

    // The lock is held only while encoding and queuing, which is short because the setter doesn't
    // wait for completion.
    if (mutex.WaitOne (MaxWaitMillis, false)) { // auto lock-unlock was not compatible
      // This call gives no confirmation of the stored value; reading it back takes a separate
      // get_cmd_flow_rate round trip.
      retVal = wrapped_set_cmd_flow_rate (wpd_f);
      mutex.ReleaseMutex ();
    } 

    return retVal;
  }
  
#endregion
#region get_cmd_flow_rate member of Pump
  public  int get_cmd_flow_rate (out double wpd_get_cmd_flow_rate__f)
  {
    wpd_get_cmd_flow_rate__f = 0.0; // set return variables to zero
    int retVal = -1;

    if (mutex.WaitOne (MaxWaitMillis, false)) { // auto lock-unlock was not compatible
      // Reads the commanded rate from its own slot, which is distinct from the actual rate slot
      // used by get_act_flow_rate.
      retVal = wrapped_get_cmd_flow_rate (out wpd_get_cmd_flow_rate__f);
      mutex.ReleaseMutex ();
    } 

    return retVal;
  }
  
#endregion
#region get_act_flow_rate member of Pump
  public  int get_act_flow_rate (out double wpd_get_act_flow_rate__f)
  {
    wpd_get_act_flow_rate__f = 0.0; // set return variables to zero
    int retVal = -1;

    if (mutex.WaitOne (MaxWaitMillis, false)) { // auto lock-unlock was not compatible
      // Actual flow rate uses action 22 and the slot right after the commanded rate, 8 bytes
      // further on.
      retVal = wrapped_get_act_flow_rate (out wpd_get_act_flow_rate__f);
      mutex.ReleaseMutex ();
    } 

    return retVal;
  }
  
#endregion
#region set_cmd_pressure member of Pump
  public  int set_cmd_pressure (double wpd_P)
  {
    int retVal = -1;

    if (mutex.WaitOne (MaxWaitMillis, false)) { // auto lock-unlock was not compatible
      // wpd_P is encoded as one 8-byte double with no range check here.
      retVal = wrapped_set_cmd_pressure (wpd_P);
      mutex.ReleaseMutex ();
    } 

    return retVal;
  }
  
#endregion
#region get_cmd_pressure member of Pump
  public  int get_cmd_pressure (out double wpd_get_cmd_pressure__p)
  {
    wpd_get_cmd_pressure__p = 0.0; // set return variables to zero
    int retVal = -1;

    if (mutex.WaitOne (MaxWaitMillis, false)) { // auto lock-unlock was not compatible
      // Commanded pressure comes back from the slot at _get_cmd_pressure__pptr after the id check
      // succeeds.
      retVal = wrapped_get_cmd_pressure (out wpd_get_cmd_pressure__p);
      mutex.ReleaseMutex ();
    } 

    return retVal;
  }
  
#endregion
#region get_act_pressure member of Pump
  public  int get_act_pressure (out double wpd_get_act_pressure__d)
  {
    wpd_get_act_pressure__d = 0.0; // set return variables to zero
    int retVal = -1;

    if (mutex.WaitOne (MaxWaitMillis, false)) { // auto lock-unlock was not compatible
      // The out value is named d but holds the actual pressure read from _get_act_pressure__dptr.
      retVal = wrapped_get_act_pressure (out wpd_get_act_pressure__d);
      mutex.ReleaseMutex ();
    } 

    return retVal;
  }
  
#endregion
#region get_max_recorded_pressure member of Pump
  public  int get_max_recorded_pressure (out double wpd_get_max_recorded_pressure__P)
  {
    wpd_get_max_recorded_pressure__P = 0.0; // set return variables to zero
    int retVal = -1;

    if (mutex.WaitOne (MaxWaitMillis, false)) { // auto lock-unlock was not compatible
      // Returns the recorded maximum held in the properties block at the time of this round trip.
      retVal = wrapped_get_max_recorded_pressure (out wpd_get_max_recorded_pressure__P);
      mutex.ReleaseMutex ();
    } 

    return retVal;
  }
  
#endregion
#region reset_max_recorded_pressure member of Pump
  public  int reset_max_recorded_pressure ()
  {
    int retVal = -1;

    if (mutex.WaitOne (MaxWaitMillis, false)) { // auto lock-unlock was not compatible
      // Queues the reset without waiting, so a get_max_recorded_pressure issued right after may be
      // handled before or after it, depending on the worker.
      retVal = wrapped_reset_max_recorded_pressure ();
      mutex.ReleaseMutex ();
    } 

    return retVal;
  }
  
#endregion
#region set_max_pressure member of Pump
  public  int set_max_pressure (double wpd_p)
  {
    int retVal = -1;

    if (mutex.WaitOne (MaxWaitMillis, false)) { // auto lock-unlock was not compatible
      // Sends the upper pressure limit; no ordering against the minimum is checked here.
      retVal = wrapped_set_max_pressure (wpd_p);
      mutex.ReleaseMutex ();
    } 

    return retVal;
  }
  
#endregion
#region get_max_pressure member of Pump
  public  int get_max_pressure (out double wpd_get_max_pressure__p)
  {
    wpd_get_max_pressure__p = 0.0; // set return variables to zero
    int retVal = -1;

    if (mutex.WaitOne (MaxWaitMillis, false)) { // auto lock-unlock was not compatible
      // Reads the limit back through a full round trip rather than from any cached copy in this
      // class.
      retVal = wrapped_get_max_pressure (out wpd_get_max_pressure__p);
      mutex.ReleaseMutex ();
    } 

    return retVal;
  }
  
#endregion
#region set_min_pressure member of Pump
  public  int set_min_pressure (double wpd_p)
  {
    int retVal = -1;

    if (mutex.WaitOne (MaxWaitMillis, false)) { // auto lock-unlock was not compatible
      // No comparison with the maximum is made before sending.
      retVal = wrapped_set_min_pressure (wpd_p);
      mutex.ReleaseMutex ();
    } 

    return retVal;
  }
  
#endregion
#region get_min_pressure member of Pump
  public  int get_min_pressure (out double wpd_get_min_pressure__p)
  {
    wpd_get_min_pressure__p = 0.0; // set return variables to zero
    int retVal = -1;

    if (mutex.WaitOne (MaxWaitMillis, false)) { // auto lock-unlock was not compatible
      // Last public getter; its slot is the final 8 bytes appended by the constructor.
      retVal = wrapped_get_min_pressure (out wpd_get_min_pressure__p);
      mutex.ReleaseMutex ();
    } 

    return retVal;
  }
  
#endregion

  // wrapped components
#region get_pump_type member of Pump
  public  int wrapped_get_pump_type (out int get_pump_type__t)

  {
     // Zeroed before any early return, so codes 2 through 7 hand back 0.
     get_pump_type__t = 0; // set return variables to zero

    // Checked once without a lock; if false, nothing is queued and code 6 is returned.
    if (_initialized) {
      // Header layout: bytes 0–1 hold the total size, 2–3 the action number and 4–7 the action id,
      // so a getter with no arguments needs exactly 8 bytes.
      short cmd_sz = 8; // size of the base class + attributes
      byte [] cmd_buf = new byte [cmd_sz];
      short cmd_id = (int) ACTIONS.GET_PUMP_TYPE;
      // The buffer size is written first, as a short at offset 0, so the receiver knows how many
      // bytes belong to this command.
      BitRoutines.Copy (cmd_buf, 0, cmd_sz);
      int offset = 2;
      // The action number goes at bytes 2–3; for this getter it is 12.
      BitRoutines.Copy (cmd_buf, offset, cmd_id);
      offset += 2;
      // Taken before the id is created, so only one getter round trip per instance is in flight
      // through this path at a time. Setters don't take this lock.
      if (! _action_mutex.WaitOne (MaxWaitMillis, false)) {
        return 2;
      }
      // A fresh id for each request is what lets the completion below be matched to this command.
      int action_id = GetNewActionID ();
      // Written at bytes 4–7, which fills the 8-byte buffer exactly.
      BitRoutines.Copy (cmd_buf, offset, action_id);
      offset += 4;
      // Spins until a zero-timeout wait on the completion signal fails. This discards completions
      // still pending from earlier actions, for example one that arrived after a previous caller
      // gave up with code 4, so the wait below only ends on a signal raised after this push.
      do {} while (_action_done_signal.WaitOne (0, false)); 
      // The command must be queued before the start signal is released, so that whatever is woken
      // finds it; a refused push returns 3 after freeing the lock.
      if (! _cmdQ.Push (cmd_buf)) {
        _action_mutex.ReleaseMutex ();
        return 3;
      }
      try {
        // If releasing throws, code 7 is returned, but the command is already in the queue and may
        // still run.
        _action_start_signal.Release ();
      } catch {
        _action_mutex.ReleaseMutex ();
        return 7;
      }
      // Blocks up to MaxWaitMillis. On timeout, code 4 leaves the command pending, and its late
      // completion signal is what the next getter's drain loop removes.
      if (!_action_done_signal.WaitOne (MaxWaitMillis, false)) {
        _action_mutex.ReleaseMutex ();
        return 4;
      }
      // The action id stored alongside the properties must equal this request's id. Otherwise the
      // slots hold another action's results, and code 5 is returned without reading them.
      if (GetPropertyActionID () != action_id) {
        _action_mutex.ReleaseMutex ();
        return 5;
      }
      // Read only after the id check, from the 4-byte slot at _get_pump_type__tptr.
      get_pump_type__t = get_get_pump_type__t ();
      // Released only after the read, so no other getter using this path can start a new round
      // trip between the id check and the read.
      _action_mutex.ReleaseMutex ();
      return 0;
    } else {
      return 6;
    }
  }

  /// <summary>
  /// Raw int read at a fixed byte offset into _properties; the offset must stay in step with the
  /// constructor layout or a neighbouring slot is read.
  /// </summary>
  private int get_get_pump_type__t ()
  {
    return _properties.UnsafeReadInt (_get_pump_type__tptr);
  }
  /// <summary>
  /// Byte offset of the pump type result, assigned once in the constructor.
  /// </summary>
  private int _get_pump_type__tptr;

#endregion
#region set_composition member of Pump
  /// <summary>
  /// Fire-and-forget: encodes the three doubles, queues them and releases the start signal, with no
  /// _action_mutex, no action id and no completion wait.
  /// </summary>
  public  int wrapped_set_composition (double b, double c, double d)

  {
    if (_initialized) {
      // 28 = 2 for the size, 2 for the action number and 3 × 8 for the doubles; setters carry no
      // action id.
      short cmd_sz = 28; // size of the base class + action args
      byte [] cmd_buf = new byte [cmd_sz];
      short cmd_id = (int) ACTIONS.SET_COMPOSITION;
      BitRoutines.Copy (cmd_buf, 0, cmd_sz);
      int offset = 2;
      BitRoutines.Copy (cmd_buf, offset, cmd_id);
      offset += 2;
      // b lands at bytes 4–11, c at 12–19 and d at 20–27.
      BitRoutines.Copy (cmd_buf, offset, b);
      offset += 8 /* rt */;
      BitRoutines.Copy (cmd_buf, offset, c);
      offset += 8 /* rt */;
      BitRoutines.Copy (cmd_buf, offset, d);
      offset += 8 /* rt */;
      // No lock is held in this method, so a refused push returns 3 straight away with nothing to
      // release.
      if (!_cmdQ.Push (cmd_buf)) {
        return 3;
      }
      try {
        _action_start_signal.Release ();
      } catch {
        return 7;
      }
      // 0 means queued and signalled; whether the composition was accepted isn't reported back.
      return 0;
    } else {
      return 6;
    }
  }

#endregion
#region get_cmd_composition member of Pump
  /// <summary>
  /// Same handshake as wrapped_get_pump_type, using action 14 and returning three doubles instead
  /// of one int.
  /// </summary>
  public  int wrapped_get_cmd_composition (out double get_cmd_composition__b, out double get_cmd_composition__c, out double get_cmd_composition__d)

  {
     get_cmd_composition__b = 0.0; // set return variables to zero
     get_cmd_composition__c = 0.0; // set return variables to zero
     get_cmd_composition__d = 0.0; // set return variables to zero

    if (_initialized) {
      short cmd_sz = 8; // size of the base class + attributes
      byte [] cmd_buf = new byte [cmd_sz];
      short cmd_id = (int) ACTIONS.GET_CMD_COMPOSITION;
      BitRoutines.Copy (cmd_buf, 0, cmd_sz);
      int offset = 2;
      BitRoutines.Copy (cmd_buf, offset, cmd_id);
      offset += 2;
      // Code 2 means another getter round trip held _action_mutex for longer than MaxWaitMillis.
      if (! _action_mutex.WaitOne (MaxWaitMillis, false)) {
        return 2;
      }
      int action_id = GetNewActionID ();
      BitRoutines.Copy (cmd_buf, offset, action_id);
      offset += 4;
      // Without this drain, a leftover completion could end the wait below at once, and the id
      // check would then fail with 5 because the properties still carry the older id.
      do {} while (_action_done_signal.WaitOne (0, false)); 
      if (! _cmdQ.Push (cmd_buf)) {
        _action_mutex.ReleaseMutex ();
        return 3;
      }
      try {
        _action_start_signal.Release ();
      } catch {
        _action_mutex.ReleaseMutex ();
        return 7;
      }
      if (!_action_done_signal.WaitOne (MaxWaitMillis, false)) {
        _action_mutex.ReleaseMutex ();
        return 4;
      }
      // One id check covers all three values read below.
      if (GetPropertyActionID () != action_id) {
        _action_mutex.ReleaseMutex ();
        return 5;
      }
      // The three reads run in sequence while _action_mutex is still held.
      get_cmd_composition__b = get_get_cmd_composition__b ();
      get_cmd_composition__c = get_get_cmd_composition__c ();
      get_cmd_composition__d = get_get_cmd_composition__d ();
      _action_mutex.ReleaseMutex ();
      return 0;
    } else {
      return 6;
    }
  }

  /// <summary>
  /// b, c and d each have their own 8-byte slot, with c 8 bytes after b and d 16 bytes after b.
  /// </summary>
  private double get_get_cmd_composition__b ()
  {
    return _properties.UnsafeReadDouble (_get_cmd_composition__bptr);
  }
  private int _get_cmd_composition__bptr;
  private double get_get_cmd_composition__c ()
  {
    return _properties.UnsafeReadDouble (_get_cmd_composition__cptr);
  }
  private int _get_cmd_composition__cptr;
  private double get_get_cmd_composition__d ()
  {
    return _properties.UnsafeReadDouble (_get_cmd_composition__dptr);
  }
  private int _get_cmd_composition__dptr;

#endregion
#region get_act_composition member of Pump
  /// <summary>
  /// Same handshake as the commanded composition, using action 15 and the three actual-composition
  /// slots.
  /// </summary>
  public  int wrapped_get_act_composition (out double get_act_composition__b, out double get_act_composition__c, out double get_act_composition__d)

  {
     get_act_composition__b = 0.0; // set return variables to zero
     get_act_composition__c = 0.0; // set return variables to zero
     get_act_composition__d = 0.0; // set return variables to zero

    if (_initialized) {
      short cmd_sz = 8; // size of the base class + attributes
      byte [] cmd_buf = new byte [cmd_sz];
      short cmd_id = (int) ACTIONS.GET_ACT_COMPOSITION;
      BitRoutines.Copy (cmd_buf, 0, cmd_sz);
      int offset = 2;
      BitRoutines.Copy (cmd_buf, offset, cmd_id);
      offset += 2;
      if (! _action_mutex.WaitOne (MaxWaitMillis, false)) {
        return 2;
      }
      int action_id = GetNewActionID ();
      BitRoutines.Copy (cmd_buf, offset, action_id);
      offset += 4;
      // Stale completions are cleared here exactly as in the other getters, before the push.
      do {} while (_action_done_signal.WaitOne (0, false)); 
      if (! _cmdQ.Push (cmd_buf)) {
        _action_mutex.ReleaseMutex ();
        return 3;
      }
      try {
        _action_start_signal.Release ();
      } catch {
        _action_mutex.ReleaseMutex ();
        return 7;
      }
      if (!_action_done_signal.WaitOne (MaxWaitMillis, false)) {
        _action_mutex.ReleaseMutex ();
        return 4;
      }
      // A mismatch returns 5 and leaves all three outputs at 0.0.
      if (GetPropertyActionID () != action_id) {
        _action_mutex.ReleaseMutex ();
        return 5;
      }
      // Values come from the slots at _get_act_composition__bptr, __cptr and __dptr, which sit 24
      // bytes after the commanded composition.
      get_act_composition__b = get_get_act_composition__b ();
      get_act_composition__c = get_get_act_composition__c ();
      get_act_composition__d = get_get_act_composition__d ();
      _action_mutex.ReleaseMutex ();
      return 0;
    } else {
      return 6;
    }
  }

  private double get_get_act_composition__b ()
  {
    return _properties.UnsafeReadDouble (_get_act_composition__bptr);
  }
  private int _get_act_composition__bptr;
  private double get_get_act_composition__c ()
  {
    return _properties.UnsafeReadDouble (_get_act_composition__cptr);
  }
  private int _get_act_composition__cptr;
  private double get_get_act_composition__d ()
  {
    return _properties.UnsafeReadDouble (_get_act_composition__dptr);
  }
  private int _get_act_composition__dptr;

#endregion
#region get_mode member of Pump
  /// <summary>
  /// Same handshake as wrapped_get_pump_type, using action 16 and one int result.
  /// </summary>
  public  int wrapped_get_mode (out int get_mode__m)

  {
     get_mode__m = 0; // set return variables to zero

    if (_initialized) {
      short cmd_sz = 8; // size of the base class + attributes
      byte [] cmd_buf = new byte [cmd_sz];
      short cmd_id = (int) ACTIONS.GET_MODE;
      BitRoutines.Copy (cmd_buf, 0, cmd_sz);
      int offset = 2;
      BitRoutines.Copy (cmd_buf, offset, cmd_id);
      offset += 2;
      if (! _action_mutex.WaitOne (MaxWaitMillis, false)) {
        return 2;
      }
      int action_id = GetNewActionID ();
      BitRoutines.Copy (cmd_buf, offset, action_id);
      offset += 4;
      do {} while (_action_done_signal.WaitOne (0, false)); 
      if (! _cmdQ.Push (cmd_buf)) {
        _action_mutex.ReleaseMutex ();
        return 3;
      }
      try {
        _action_start_signal.Release ();
      } catch {
        _action_mutex.ReleaseMutex ();
        return 7;
      }
      if (!_action_done_signal.WaitOne (MaxWaitMillis, false)) {
        _action_mutex.ReleaseMutex ();
        return 4;
      }
      // Mode is only read when the stored action id matches the one written at bytes 4–7 of this
      // command.
      if (GetPropertyActionID () != action_id) {
        _action_mutex.ReleaseMutex ();
        return 5;
      }
      get_mode__m = get_get_mode__m ();
      _action_mutex.ReleaseMutex ();
      return 0;
    } else {
      return 6;
    }
  }

  /// <summary>
  /// 4-byte int read from the slot placed right after the actual-composition doubles.
  /// </summary>
  private int get_get_mode__m ()
  {
    return _properties.UnsafeReadInt (_get_mode__mptr);
  }
  private int _get_mode__mptr;

#endregion
#region get_status member of Pump
  /// <summary>
  /// Same handshake, using action 17 and one int result read from the slot after mode.
  /// </summary>
  public  int wrapped_get_status (out int get_status__s)

  {
     get_status__s = 0; // set return variables to zero

    if (_initialized) {
      short cmd_sz = 8; // size of the base class + attributes
      byte [] cmd_buf = new byte [cmd_sz];
      short cmd_id = (int) ACTIONS.GET_STATUS;
      BitRoutines.Copy (cmd_buf, 0, cmd_sz);
      int offset = 2;
      BitRoutines.Copy (cmd_buf, offset, cmd_id);
      offset += 2;
      if (! _action_mutex.WaitOne (MaxWaitMillis, false)) {
        return 2;
      }
      int action_id = GetNewActionID ();
      BitRoutines.Copy (cmd_buf, offset, action_id);
      offset += 4;
      do {} while (_action_done_signal.WaitOne (0, false)); 
      if (! _cmdQ.Push (cmd_buf)) {
        _action_mutex.ReleaseMutex ();
        return 3;
      }
      try {
        _action_start_signal.Release ();
      } catch {
        _action_mutex.ReleaseMutex ();
        return 7;
      }
      if (!_action_done_signal.WaitOne (MaxWaitMillis, false)) {
        _action_mutex.ReleaseMutex ();
        return 4;
      }
      // On a mismatch the status slot may hold a value from some other action, which is why it
      // isn't read.
      if (GetPropertyActionID () != action_id) {
        _action_mutex.ReleaseMutex ();
        return 5;
      }
      get_status__s = get_get_status__s ();
      _action_mutex.ReleaseMutex ();
      return 0;
    } else {
      return 6;
    }
  }

  private int get_get_status__s ()
  {
    return _properties.UnsafeReadInt (_get_status__sptr);
  }
  private int _get_status__sptr;

#endregion
#region turn_on member of Pump
  /// <summary>
  /// Fire-and-forget setter for action 18 carrying one int.
  /// </summary>
  public  int wrapped_turn_on (int on)

  {
    if (_initialized) {
      // 8 = 2 + 2 + 4 for the int argument. This is the same size as a getter header, but bytes
      // 4–7 hold the argument instead of an action id.
      short cmd_sz = 8; // size of the base class + action args
      byte [] cmd_buf = new byte [cmd_sz];
      short cmd_id = (int) ACTIONS.TURN_ON;
      BitRoutines.Copy (cmd_buf, 0, cmd_sz);
      int offset = 2;
      BitRoutines.Copy (cmd_buf, offset, cmd_id);
      offset += 2;
      // on is written at bytes 4–7 as a 4-byte int.
      BitRoutines.Copy (cmd_buf, offset, on);
      offset += 4 /* int */;
      if (!_cmdQ.Push (cmd_buf)) {
        return 3;
      }
      try {
        _action_start_signal.Release ();
      } catch {
        return 7;
      }
      return 0;
    } else {
      return 6;
    }
  }

#endregion
#region reset_pump member of Pump
  /// <summary>
  /// Fire-and-forget command for action 19 with no arguments.
  /// </summary>
  public  int wrapped_reset_pump ()

  {
    if (_initialized) {
      // 4 bytes hold only the size and the action number.
      short cmd_sz = 4; // size of the base class + action args
      byte [] cmd_buf = new byte [cmd_sz];
      short cmd_id = (int) ACTIONS.RESET_PUMP;
      BitRoutines.Copy (cmd_buf, 0, cmd_sz);
      int offset = 2;
      BitRoutines.Copy (cmd_buf, offset, cmd_id);
      if (!_cmdQ.Push (cmd_buf)) {
        return 3;
      }
      try {
        _action_start_signal.Release ();
      } catch {
        return 7;
      }
      return 0;
    } else {
      return 6;
    }
  }

#endregion
#region set_cmd_flow_rate member of Pump
  /// <summary>
  /// Fire-and-forget setter for action 20 carrying one double.
  /// </summary>
  public  int wrapped_set_cmd_flow_rate (double f)

  {
    if (_initialized) {
      // 12 = 2 for the size, 2 for the action number and 8 for the double.
      short cmd_sz = 12; // size of the base class + action args
      byte [] cmd_buf = new byte [cmd_sz];
      short cmd_id = (int) ACTIONS.SET_CMD_FLOW_RATE;
      BitRoutines.Copy (cmd_buf, 0, cmd_sz);
      int offset = 2;
      BitRoutines.Copy (cmd_buf, offset, cmd_id);
      offset += 2;
      // f occupies bytes 4–11.
      BitRoutines.Copy (cmd_buf, offset, f);
      offset += 8 /* rt */;
      if (!_cmdQ.Push (cmd_buf)) {
        return 3;
      }
      try {
        _action_start_signal.Release ();
      } catch {
        return 7;
      }
      return 0;
    } else {
      return 6;
    }
  }

#endregion
#region get_cmd_flow_rate member of Pump
  /// <summary>
  /// Same handshake as wrapped_get_pump_type, using action 21 and one double result.
  /// </summary>
  public  int wrapped_get_cmd_flow_rate (out double get_cmd_flow_rate__f)

  {
     get_cmd_flow_rate__f = 0.0; // set return variables to zero

    if (_initialized) {
      short cmd_sz = 8; // size of the base class + attributes
      byte [] cmd_buf = new byte [cmd_sz];
      short cmd_id = (int) ACTIONS.GET_CMD_FLOW_RATE;
      BitRoutines.Copy (cmd_buf, 0, cmd_sz);
      int offset = 2;
      BitRoutines.Copy (cmd_buf, offset, cmd_id);
      offset += 2;
      if (! _action_mutex.WaitOne (MaxWaitMillis, false)) {
        return 2;
      }
      int action_id = GetNewActionID ();
      BitRoutines.Copy (cmd_buf, offset, action_id);
      offset += 4;
      do {} while (_action_done_signal.WaitOne (0, false)); 
      if (! _cmdQ.Push (cmd_buf)) {
        _action_mutex.ReleaseMutex ();
        return 3;
      }
      try {
        _action_start_signal.Release ();
      } catch {
        _action_mutex.ReleaseMutex ();
        return 7;
      }
      if (!_action_done_signal.WaitOne (MaxWaitMillis, false)) {
        _action_mutex.ReleaseMutex ();
        return 4;
      }
      if (GetPropertyActionID () != action_id) {
        _action_mutex.ReleaseMutex ();
        return 5;
      }
      // Read from the 8-byte slot at _get_cmd_flow_rate__fptr after the id check.
      get_cmd_flow_rate__f = get_get_cmd_flow_rate__f ();
      _action_mutex.ReleaseMutex ();
      return 0;
    } else {
      return 6;
    }
  }

  private double get_get_cmd_flow_rate__f ()
  {
    return _properties.UnsafeReadDouble (_get_cmd_flow_rate__fptr);
  }
  private int _get_cmd_flow_rate__fptr;

#endregion
#region get_act_flow_rate member of Pump
  /// <summary>
  /// Same handshake, using action 22; the result slot follows the commanded flow rate slot.
  /// </summary>
  public  int wrapped_get_act_flow_rate (out double get_act_flow_rate__f)

  {
     get_act_flow_rate__f = 0.0; // set return variables to zero

    if (_initialized) {
      short cmd_sz = 8; // size of the base class + attributes
      byte [] cmd_buf = new byte [cmd_sz];
      short cmd_id = (int) ACTIONS.GET_ACT_FLOW_RATE;
      BitRoutines.Copy (cmd_buf, 0, cmd_sz);
      int offset = 2;
      BitRoutines.Copy (cmd_buf, offset, cmd_id);
      offset += 2;
      if (! _action_mutex.WaitOne (MaxWaitMillis, false)) {
        return 2;
      }
      int action_id = GetNewActionID ();
      BitRoutines.Copy (cmd_buf, offset, action_id);
      offset += 4;
      do {} while (_action_done_signal.WaitOne (0, false)); 
      if (! _cmdQ.Push (cmd_buf)) {
        _action_mutex.ReleaseMutex ();
        return 3;
      }
      try {
        _action_start_signal.Release ();
      } catch {
        _action_mutex.ReleaseMutex ();
        return 7;
      }
      if (!_action_done_signal.WaitOne (MaxWaitMillis, false)) {
        _action_mutex.ReleaseMutex ();
        return 4;
      }
      // A mismatch returns 5 and leaves the actual rate at 0.0.
      if (GetPropertyActionID () != action_id) {
        _action_mutex.ReleaseMutex ();
        return 5;
      }
      get_act_flow_rate__f = get_get_act_flow_rate__f ();
      _action_mutex.ReleaseMutex ();
      return 0;
    } else {
      return 6;
    }
  }

  private double get_get_act_flow_rate__f ()
  {
    return _properties.UnsafeReadDouble (_get_act_flow_rate__fptr);
  }
  private int _get_act_flow_rate__fptr;

#endregion
#region set_cmd_pressure member of Pump
  /// <summary>
  /// Fire-and-forget setter for action 23; the layout matches set_cmd_flow_rate, with P at bytes
  /// 4–11.
  /// </summary>
  public  int wrapped_set_cmd_pressure (double P)

  {
    if (_initialized) {
      short cmd_sz = 12; // size of the base class + action args
      byte [] cmd_buf = new byte [cmd_sz];
      short cmd_id = (int) ACTIONS.SET_CMD_PRESSURE;
      BitRoutines.Copy (cmd_buf, 0, cmd_sz);
      int offset = 2;
      BitRoutines.Copy (cmd_buf, offset, cmd_id);
      offset += 2;
      BitRoutines.Copy (cmd_buf, offset, P);
      offset += 8 /* rt */;
      if (!_cmdQ.Push (cmd_buf)) {
        return 3;
      }
      try {
        _action_start_signal.Release ();
      } catch {
        return 7;
      }
      return 0;
    } else {
      return 6;
    }
  }

#endregion
#region get_cmd_pressure member of Pump
  /// <summary>
  /// Same handshake, using action 24 and one double result.
  /// </summary>
  public  int wrapped_get_cmd_pressure (out double get_cmd_pressure__p)

  {
     get_cmd_pressure__p = 0.0; // set return variables to zero

    if (_initialized) {
      short cmd_sz = 8; // size of the base class + attributes
      byte [] cmd_buf = new byte [cmd_sz];
      short cmd_id = (int) ACTIONS.GET_CMD_PRESSURE;
      BitRoutines.Copy (cmd_buf, 0, cmd_sz);
      int offset = 2;
      BitRoutines.Copy (cmd_buf, offset, cmd_id);
      offset += 2;
      if (! _action_mutex.WaitOne (MaxWaitMillis, false)) {
        return 2;
      }
      int action_id = GetNewActionID ();
      BitRoutines.Copy (cmd_buf, offset, action_id);
      offset += 4;
      do {} while (_action_done_signal.WaitOne (0, false)); 
      if (! _cmdQ.Push (cmd_buf)) {
        _action_mutex.ReleaseMutex ();
        return 3;
      }
      try {
        _action_start_signal.Release ();
      } catch {
        _action_mutex.ReleaseMutex ();
        return 7;
      }
      if (!_action_done_signal.WaitOne (MaxWaitMillis, false)) {
        _action_mutex.ReleaseMutex ();
        return 4;
      }
      if (GetPropertyActionID () != action_id) {
        _action_mutex.ReleaseMutex ();
        return 5;
      }
      // Read from _get_cmd_pressure__pptr while _action_mutex is held.
      get_cmd_pressure__p = get_get_cmd_pressure__p ();
      _action_mutex.ReleaseMutex ();
      return 0;
    } else {
      return 6;
    }
  }

  private double get_get_cmd_pressure__p ()
  {
    return _properties.UnsafeReadDouble (_get_cmd_pressure__pptr);
  }
  private int _get_cmd_pressure__pptr;

#endregion
#region get_act_pressure member of Pump
  /// <summary>
  /// Same handshake, using action 25; the result lives in the slot named with d.
  /// </summary>
  public  int wrapped_get_act_pressure (out double get_act_pressure__d)

  {
     get_act_pressure__d = 0.0; // set return variables to zero

    if (_initialized) {
      short cmd_sz = 8; // size of the base class + attributes
      byte [] cmd_buf = new byte [cmd_sz];
      short cmd_id = (int) ACTIONS.GET_ACT_PRESSURE;
      BitRoutines.Copy (cmd_buf, 0, cmd_sz);
      int offset = 2;
      BitRoutines.Copy (cmd_buf, offset, cmd_id);
      offset += 2;
      if (! _action_mutex.WaitOne (MaxWaitMillis, false)) {
        return 2;
      }
      int action_id = GetNewActionID ();
      BitRoutines.Copy (cmd_buf, offset, action_id);
      offset += 4;
      do {} while (_action_done_signal.WaitOne (0, false)); 
      if (! _cmdQ.Push (cmd_buf)) {
        _action_mutex.ReleaseMutex ();
        return 3;
      }
      try {
        _action_start_signal.Release ();
      } catch {
        _action_mutex.ReleaseMutex ();
        return 7;
      }
      if (!_action_done_signal.WaitOne (MaxWaitMillis, false)) {
        _action_mutex.ReleaseMutex ();
        return 4;
      }
      if (GetPropertyActionID () != action_id) {
        _action_mutex.ReleaseMutex ();
        return 5;
      }
      // Only reached after the completion wait and the id check have both succeeded.
      get_act_pressure__d = get_get_act_pressure__d ();
      _action_mutex.ReleaseMutex ();
      return 0;
    } else {
      return 6;
    }
  }

  private double get_get_act_pressure__d ()
  {
    return _properties.UnsafeReadDouble (_get_act_pressure__dptr);
  }
  private int _get_act_pressure__dptr;

#endregion
#region get_max_recorded_pressure member of Pump
  /// <summary>
  /// Same handshake, using action 26 and one double result.
  /// </summary>
  public  int wrapped_get_max_recorded_pressure (out double get_max_recorded_pressure__P)

  {
     get_max_recorded_pressure__P = 0.0; // set return variables to zero

    if (_initialized) {
      short cmd_sz = 8; // size of the base class + attributes
      byte [] cmd_buf = new byte [cmd_sz];
      short cmd_id = (int) ACTIONS.GET_MAX_RECORDED_PRESSURE;
      BitRoutines.Copy (cmd_buf, 0, cmd_sz);
      int offset = 2;
      BitRoutines.Copy (cmd_buf, offset, cmd_id);
      offset += 2;
      if (! _action_mutex.WaitOne (MaxWaitMillis, false)) {
        return 2;
      }
      int action_id = GetNewActionID ();
      BitRoutines.Copy (cmd_buf, offset, action_id);
      offset += 4;
      do {} while (_action_done_signal.WaitOne (0, false)); 
      if (! _cmdQ.Push (cmd_buf)) {
        _action_mutex.ReleaseMutex ();
        return 3;
      }
      try {
        _action_start_signal.Release ();
      } catch {
        _action_mutex.ReleaseMutex ();
        return 7;
      }
      if (!_action_done_signal.WaitOne (MaxWaitMillis, false)) {
        _action_mutex.ReleaseMutex ();
        return 4;
      }
      if (GetPropertyActionID () != action_id) {
        _action_mutex.ReleaseMutex ();
        return 5;
      }
      // Returns the value held in the recorded-maximum slot at completion time.
      get_max_recorded_pressure__P = get_get_max_recorded_pressure__P ();
      _action_mutex.ReleaseMutex ();
      return 0;
    } else {
      return 6;
    }
  }

  private double get_get_max_recorded_pressure__P ()
  {
    return _properties.UnsafeReadDouble (_get_max_recorded_pressure__Pptr);
  }
  private int _get_max_recorded_pressure__Pptr;

#endregion
#region reset_max_recorded_pressure member of Pump
  /// <summary>
  /// Fire-and-forget command for action 27, 4 bytes long with no arguments.
  /// </summary>
  public  int wrapped_reset_max_recorded_pressure ()

  {
    if (_initialized) {
      short cmd_sz = 4; // size of the base class + action args
      byte [] cmd_buf = new byte [cmd_sz];
      short cmd_id = (int) ACTIONS.RESET_MAX_RECORDED_PRESSURE;
      BitRoutines.Copy (cmd_buf, 0, cmd_sz);
      int offset = 2;
      BitRoutines.Copy (cmd_buf, offset, cmd_id);
      if (!_cmdQ.Push (cmd_buf)) {
        return 3;
      }
      try {
        _action_start_signal.Release ();
      } catch {
        return 7;
      }
      return 0;
    } else {
      return 6;
    }
  }

#endregion
#region set_max_pressure member of Pump
  /// <summary>
  /// Fire-and-forget setter for action 28 with one double at bytes 4–11.
  /// </summary>
  public  int wrapped_set_max_pressure (double p)

  {
    if (_initialized) {
      short cmd_sz = 12; // size of the base class + action args
      byte [] cmd_buf = new byte [cmd_sz];
      short cmd_id = (int) ACTIONS.SET_MAX_PRESSURE;
      BitRoutines.Copy (cmd_buf, 0, cmd_sz);
      int offset = 2;
      BitRoutines.Copy (cmd_buf, offset, cmd_id);
      offset += 2;
      BitRoutines.Copy (cmd_buf, offset, p);
      offset += 8 /* rt */;
      if (!_cmdQ.Push (cmd_buf)) {
        return 3;
      }
      try {
        _action_start_signal.Release ();
      } catch {
        return 7;
      }
      return 0;
    } else {
      return 6;
    }
  }

#endregion
#region get_max_pressure member of Pump
  /// <summary>
  /// Same handshake, using action 29 and one double result.
  /// </summary>
  public  int wrapped_get_max_pressure (out double get_max_pressure__p)

  {
     get_max_pressure__p = 0.0; // set return variables to zero

    if (_initialized) {
      short cmd_sz = 8; // size of the base class + attributes
      byte [] cmd_buf = new byte [cmd_sz];
      short cmd_id = (int) ACTIONS.GET_MAX_PRESSURE;
      BitRoutines.Copy (cmd_buf, 0, cmd_sz);
      int offset = 2;
      BitRoutines.Copy (cmd_buf, offset, cmd_id);
      offset += 2;
      if (! _action_mutex.WaitOne (MaxWaitMillis, false)) {
        return 2;
      }
      int action_id = GetNewActionID ();
      BitRoutines.Copy (cmd_buf, offset, action_id);
      offset += 4;
      do {} while (_action_done_signal.WaitOne (0, false)); 
      if (! _cmdQ.Push (cmd_buf)) {
        _action_mutex.ReleaseMutex ();
        return 3;
      }
      try {
        _action_start_signal.Release ();
      } catch {
        _action_mutex.ReleaseMutex ();
        return 7;
      }
      if (!_action_done_signal.WaitOne (MaxWaitMillis, false)) {
        _action_mutex.ReleaseMutex ();
        return 4;
      }
      if (GetPropertyActionID () != action_id) {
        _action_mutex.ReleaseMutex ();
        return 5;
      }
      // Read from _get_max_pressure__pptr after the id check.
      get_max_pressure__p = get_get_max_pressure__p ();
      _action_mutex.ReleaseMutex ();
      return 0;
    } else {
      return 6;
    }
  }

  private double get_get_max_pressure__p ()
  {
    return _properties.UnsafeReadDouble (_get_max_pressure__pptr);
  }
  private int _get_max_pressure__pptr;

#endregion
#region set_min_pressure member of Pump
  /// <summary>
  /// Fire-and-forget setter for action 30 with one double at bytes 4–11.
  /// </summary>
  public  int wrapped_set_min_pressure (double p)

  {
    if (_initialized) {
      short cmd_sz = 12; // size of the base class + action args
      byte [] cmd_buf = new byte [cmd_sz];
      short cmd_id = (int) ACTIONS.SET_MIN_PRESSURE;
      BitRoutines.Copy (cmd_buf, 0, cmd_sz);
      int offset = 2;
      BitRoutines.Copy (cmd_buf, offset, cmd_id);
      offset += 2;
      BitRoutines.Copy (cmd_buf, offset, p);
      offset += 8 /* rt */;
      if (!_cmdQ.Push (cmd_buf)) {
        return 3;
      }
      try {
        _action_start_signal.Release ();
      } catch {
        return 7;
      }
      return 0;
    } else {
      return 6;
    }
  }

#endregion
#region get_min_pressure member of Pump
  /// <summary>
  /// Same handshake, using action 31; its slot is the last one the constructor appends.
  /// </summary>
  public  int wrapped_get_min_pressure (out double get_min_pressure__p)

  {
     get_min_pressure__p = 0.0; // set return variables to zero

    if (_initialized) {
      short cmd_sz = 8; // size of the base class + attributes
      byte [] cmd_buf = new byte [cmd_sz];
      short cmd_id = (int) ACTIONS.GET_MIN_PRESSURE;
      BitRoutines.Copy (cmd_buf, 0, cmd_sz);
      int offset = 2;
      BitRoutines.Copy (cmd_buf, offset, cmd_id);
      offset += 2;
      if (! _action_mutex.WaitOne (MaxWaitMillis, false)) {
        return 2;
      }
      int action_id = GetNewActionID ();
      BitRoutines.Copy (cmd_buf, offset, action_id);
      offset += 4;
      do {} while (_action_done_signal.WaitOne (0, false)); 
      if (! _cmdQ.Push (cmd_buf)) {
        _action_mutex.ReleaseMutex ();
        return 3;
      }
      try {
        _action_start_signal.Release ();
      } catch {
        _action_mutex.ReleaseMutex ();
        return 7;
      }
      if (!_action_done_signal.WaitOne (MaxWaitMillis, false)) {
        _action_mutex.ReleaseMutex ();
        return 4;
      }
      if (GetPropertyActionID () != action_id) {
        _action_mutex.ReleaseMutex ();
        return 5;
      }
      // Read from _get_min_pressure__pptr, the final 8 bytes of this class's block.
      get_min_pressure__p = get_get_min_pressure__p ();
      _action_mutex.ReleaseMutex ();
      return 0;
    } else {
      return 6;
    }
  }

  private double get_get_min_pressure__p ()
  {
    return _properties.UnsafeReadDouble (_get_min_pressure__pptr);
  }
  private int _get_min_pressure__pptr;

#endregion
  /// <summary>
  /// Action numbers 12 through 31, one per operation, consecutive in declaration order. They go
  /// into commands as a short at bytes 2–3 and are the values process_command switches on; ids
  /// outside this set fall through to the base class.
  /// </summary>
  enum ACTIONS {
    GET_PUMP_TYPE = 12, SET_COMPOSITION = 13, GET_CMD_COMPOSITION = 14, GET_ACT_COMPOSITION = 15, GET_MODE = 16, GET_STATUS = 17, TURN_ON = 18, RESET_PUMP = 19, SET_CMD_FLOW_RATE = 20, GET_CMD_FLOW_RATE = 21, GET_ACT_FLOW_RATE = 22, SET_CMD_PRESSURE = 23, GET_CMD_PRESSURE = 24, GET_ACT_PRESSURE = 25, GET_MAX_RECORDED_PRESSURE = 26, RESET_MAX_RECORDED_PRESSURE = 27, SET_MAX_PRESSURE = 28, GET_MAX_PRESSURE = 29, SET_MIN_PRESSURE = 30, GET_MIN_PRESSURE = 31
  }
  /// <summary>
  /// Registers the twenty operation names, then appends this class's result slots after the current
  /// _offset.
  /// </summary>
  public PumpIF () 
  {
    // _cmdName2Int links each text name to the same number that the switch in process_command
    // handles.
    _cmdName2Int ["get_pump_type"] = (int) ACTIONS.GET_PUMP_TYPE;
    _cmdName2Int ["set_composition"] = (int) ACTIONS.SET_COMPOSITION;
    _cmdName2Int ["get_cmd_composition"] = (int) ACTIONS.GET_CMD_COMPOSITION;
    _cmdName2Int ["get_act_composition"] = (int) ACTIONS.GET_ACT_COMPOSITION;
    _cmdName2Int ["get_mode"] = (int) ACTIONS.GET_MODE;
    _cmdName2Int ["get_status"] = (int) ACTIONS.GET_STATUS;
    _cmdName2Int ["turn_on"] = (int) ACTIONS.TURN_ON;
    _cmdName2Int ["reset_pump"] = (int) ACTIONS.RESET_PUMP;
    _cmdName2Int ["set_cmd_flow_rate"] = (int) ACTIONS.SET_CMD_FLOW_RATE;
    _cmdName2Int ["get_cmd_flow_rate"] = (int) ACTIONS.GET_CMD_FLOW_RATE;
    _cmdName2Int ["get_act_flow_rate"] = (int) ACTIONS.GET_ACT_FLOW_RATE;
    _cmdName2Int ["set_cmd_pressure"] = (int) ACTIONS.SET_CMD_PRESSURE;
    _cmdName2Int ["get_cmd_pressure"] = (int) ACTIONS.GET_CMD_PRESSURE;
    _cmdName2Int ["get_act_pressure"] = (int) ACTIONS.GET_ACT_PRESSURE;
    _cmdName2Int ["get_max_recorded_pressure"] = (int) ACTIONS.GET_MAX_RECORDED_PRESSURE;
    _cmdName2Int ["reset_max_recorded_pressure"] = (int) ACTIONS.RESET_MAX_RECORDED_PRESSURE;
    _cmdName2Int ["set_max_pressure"] = (int) ACTIONS.SET_MAX_PRESSURE;
    _cmdName2Int ["get_max_pressure"] = (int) ACTIONS.GET_MAX_PRESSURE;
    _cmdName2Int ["set_min_pressure"] = (int) ACTIONS.SET_MIN_PRESSURE;
    _cmdName2Int ["get_min_pressure"] = (int) ACTIONS.GET_MIN_PRESSURE;

    // Slots are laid out back to back from a base B = the current _offset: pump type at B,
    // commanded composition at B+4, B+12 and B+20, actual composition at B+28, B+36 and B+44.
    // Reordering or resizing any entry shifts every later offset.
    _get_pump_type__tptr = _offset;
    _offset += 4; /* int */
    _get_cmd_composition__bptr = _offset;
    _offset += 8; /* rt */
    _get_cmd_composition__cptr = _offset;
    _offset += 8; /* rt */
    _get_cmd_composition__dptr = _offset;
    _offset += 8; /* rt */
    _get_act_composition__bptr = _offset;
    _offset += 8; /* rt */
    _get_act_composition__cptr = _offset;
    _offset += 8; /* rt */
    _get_act_composition__dptr = _offset;
    _offset += 8; /* rt */
    // mode at B+52, status at B+56, each 4 bytes.
    _get_mode__mptr = _offset;
    _offset += 4; /* int */
    _get_status__sptr = _offset;
    _offset += 4; /* int */
    // Then commanded flow rate at B+60, actual flow rate at B+68, commanded pressure at B+76,
    // actual pressure at B+84 and recorded maximum at B+92.
    _get_cmd_flow_rate__fptr = _offset;
    _offset += 8; /* rt */
    _get_act_flow_rate__fptr = _offset;
    _offset += 8; /* rt */
    _get_cmd_pressure__pptr = _offset;
    _offset += 8; /* rt */
    _get_act_pressure__dptr = _offset;
    _offset += 8; /* rt */
    _get_max_recorded_pressure__Pptr = _offset;
    _offset += 8; /* rt */
    _get_max_pressure__pptr = _offset;
    _offset += 8; /* rt */
    // max pressure at B+100, min pressure at B+108; _offset ends at B+116, so this class adds 116
    // bytes.
    _get_min_pressure__pptr = _offset;
    _offset += 8; /* rt */
    // Both constructors set the same value; nothing in this class reads it.
    _qsize = 1000000; 
  }
  /// <summary>
  /// Named variant: base(name) runs first, so B is whatever _offset the named base constructor
  /// leaves. The body repeats the parameterless constructor and must be edited in step with it.
  /// </summary>
  public PumpIF (string name) :
    base(name)
  {
    _cmdName2Int ["get_pump_type"] = (int) ACTIONS.GET_PUMP_TYPE;
    _cmdName2Int ["set_composition"] = (int) ACTIONS.SET_COMPOSITION;
    _cmdName2Int ["get_cmd_composition"] = (int) ACTIONS.GET_CMD_COMPOSITION;
    _cmdName2Int ["get_act_composition"] = (int) ACTIONS.GET_ACT_COMPOSITION;
    _cmdName2Int ["get_mode"] = (int) ACTIONS.GET_MODE;
    _cmdName2Int ["get_status"] = (int) ACTIONS.GET_STATUS;
    _cmdName2Int ["turn_on"] = (int) ACTIONS.TURN_ON;
    _cmdName2Int ["reset_pump"] = (int) ACTIONS.RESET_PUMP;
    _cmdName2Int ["set_cmd_flow_rate"] = (int) ACTIONS.SET_CMD_FLOW_RATE;
    _cmdName2Int ["get_cmd_flow_rate"] = (int) ACTIONS.GET_CMD_FLOW_RATE;
    _cmdName2Int ["get_act_flow_rate"] = (int) ACTIONS.GET_ACT_FLOW_RATE;
    _cmdName2Int ["set_cmd_pressure"] = (int) ACTIONS.SET_CMD_PRESSURE;
    _cmdName2Int ["get_cmd_pressure"] = (int) ACTIONS.GET_CMD_PRESSURE;
    _cmdName2Int ["get_act_pressure"] = (int) ACTIONS.GET_ACT_PRESSURE;
    _cmdName2Int ["get_max_recorded_pressure"] = (int) ACTIONS.GET_MAX_RECORDED_PRESSURE;
    _cmdName2Int ["reset_max_recorded_pressure"] = (int) ACTIONS.RESET_MAX_RECORDED_PRESSURE;
    _cmdName2Int ["set_max_pressure"] = (int) ACTIONS.SET_MAX_PRESSURE;
    _cmdName2Int ["get_max_pressure"] = (int) ACTIONS.GET_MAX_PRESSURE;
    _cmdName2Int ["set_min_pressure"] = (int) ACTIONS.SET_MIN_PRESSURE;
    _cmdName2Int ["get_min_pressure"] = (int) ACTIONS.GET_MIN_PRESSURE;

    // Same layout as the parameterless constructor; any change to slot order has to be made in
    // both bodies.
    _get_pump_type__tptr = _offset;
    _offset += 4; /* int */
    _get_cmd_composition__bptr = _offset;
    _offset += 8; /* rt */
    _get_cmd_composition__cptr = _offset;
    _offset += 8; /* rt */
    _get_cmd_composition__dptr = _offset;
    _offset += 8; /* rt */
    _get_act_composition__bptr = _offset;
    _offset += 8; /* rt */
    _get_act_composition__cptr = _offset;
    _offset += 8; /* rt */
    _get_act_composition__dptr = _offset;
    _offset += 8; /* rt */
    _get_mode__mptr = _offset;
    _offset += 4; /* int */
    _get_status__sptr = _offset;
    _offset += 4; /* int */
    _get_cmd_flow_rate__fptr = _offset;
    _offset += 8; /* rt */
    _get_act_flow_rate__fptr = _offset;
    _offset += 8; /* rt */
    _get_cmd_pressure__pptr = _offset;
    _offset += 8; /* rt */
    _get_act_pressure__dptr = _offset;
    _offset += 8; /* rt */
    _get_max_recorded_pressure__Pptr = _offset;
    _offset += 8; /* rt */
    _get_max_pressure__pptr = _offset;
    _offset += 8; /* rt */
    _get_min_pressure__pptr = _offset;
    _offset += 8; /* rt */
    // Same queue size value as the parameterless constructor.
    _qsize = 1000000; 
  }
  /// <summary>
  /// Dispatches by cmd.CmdId to the locked public methods. A getter returning 0 produces IFName,
  /// the operation name and each value as &lt;name&gt;=value. Any nonzero code, and every setter or
  /// reset, yields an empty string, so the return code itself isn't carried in the text.
  /// </summary>
  public override string process_command (Qualevex.Utilities.Command cmd)
  {
    int retVal;
    string retStr = "";
    // Case labels are the ACTIONS values, so a command whose id was resolved through _cmdName2Int
    // lands in the matching case.
    switch (cmd.CmdId) { 
    case (int) ACTIONS.GET_PUMP_TYPE:
    {
      int wpd_get_pump_type__t;
      // For example, with IFName pump1 and a type of 2, the text is "pump1 get_pump_type <t>=2".
      retVal = get_pump_type (out wpd_get_pump_type__t);
      if (retVal == 0) 
        retStr = IFName + " get_pump_type" + " <t>=" + wpd_get_pump_type__t;
      break;
    }
    case (int) ACTIONS.SET_COMPOSITION:
    {
      // Parameters 0, 1 and 2 are read as reals in the order b, c, d; their count isn't checked
      // here.
      retVal = set_composition (cmd.Params[0].Real, cmd.Params[1].Real, cmd.Params[2].Real);
      break;
    }
    case (int) ACTIONS.GET_CMD_COMPOSITION:
    {
      double wpd_get_cmd_composition__b;
      double wpd_get_cmd_composition__c;
      double wpd_get_cmd_composition__d;
      retVal = get_cmd_composition (out wpd_get_cmd_composition__b, out wpd_get_cmd_composition__c, out wpd_get_cmd_composition__d);
      // Doubles are turned into text by string concatenation, which formats them with the current
      // culture, so 0.25 may appear as 0,25.
      if (retVal == 0) 
        retStr = IFName + " get_cmd_composition" + " <b>=" + wpd_get_cmd_composition__b + " <c>=" + wpd_get_cmd_composition__c + " <d>=" + wpd_get_cmd_composition__d;
      break;
    }
    case (int) ACTIONS.GET_ACT_COMPOSITION:
    {
      double wpd_get_act_composition__b;
      double wpd_get_act_composition__c;
      double wpd_get_act_composition__d;
      retVal = get_act_composition (out wpd_get_act_composition__b, out wpd_get_act_composition__c, out wpd_get_act_composition__d);
      if (retVal == 0) 
        retStr = IFName + " get_act_composition" + " <b>=" + wpd_get_act_composition__b + " <c>=" + wpd_get_act_composition__c + " <d>=" + wpd_get_act_composition__d;
      break;
    }
    case (int) ACTIONS.GET_MODE:
    {
      int wpd_get_mode__m;
      retVal = get_mode (out wpd_get_mode__m);
      if (retVal == 0) 
        retStr = IFName + " get_mode" + " <m>=" + wpd_get_mode__m;
      break;
    }
    case (int) ACTIONS.GET_STATUS:
    {
      int wpd_get_status__s;
      retVal = get_status (out wpd_get_status__s);
      if (retVal == 0) 
        retStr = IFName + " get_status" + " <s>=" + wpd_get_status__s;
      break;
    }
    case (int) ACTIONS.TURN_ON:
    {
      // Parameter 0 is read as an int and forwarded unchanged.
      retVal = turn_on (cmd.Params[0].Int);
      break;
    }
    case (int) ACTIONS.RESET_PUMP:
    {
      retVal = reset_pump ();
      break;
    }
    case (int) ACTIONS.SET_CMD_FLOW_RATE:
    {
      // Parameter 0 is read as a real; the setter's result code is discarded from the returned
      // text.
      retVal = set_cmd_flow_rate (cmd.Params[0].Real);
      break;
    }
    case (int) ACTIONS.GET_CMD_FLOW_RATE:
    {
      double wpd_get_cmd_flow_rate__f;
      retVal = get_cmd_flow_rate (out wpd_get_cmd_flow_rate__f);
      if (retVal == 0) 
        retStr = IFName + " get_cmd_flow_rate" + " <f>=" + wpd_get_cmd_flow_rate__f;
      break;
    }
    case (int) ACTIONS.GET_ACT_FLOW_RATE:
    {
      double wpd_get_act_flow_rate__f;
      retVal = get_act_flow_rate (out wpd_get_act_flow_rate__f);
      if (retVal == 0) 
        retStr = IFName + " get_act_flow_rate" + " <f>=" + wpd_get_act_flow_rate__f;
      break;
    }
    case (int) ACTIONS.SET_CMD_PRESSURE:
    {
      // Same pattern as the flow rate setter: one real parameter, an empty string back.
      retVal = set_cmd_pressure (cmd.Params[0].Real);
      break;
    }
    case (int) ACTIONS.GET_CMD_PRESSURE:
    {
      double wpd_get_cmd_pressure__p;
      retVal = get_cmd_pressure (out wpd_get_cmd_pressure__p);
      if (retVal == 0) 
        retStr = IFName + " get_cmd_pressure" + " <p>=" + wpd_get_cmd_pressure__p;
      break;
    }
    case (int) ACTIONS.GET_ACT_PRESSURE:
    {
      double wpd_get_act_pressure__d;
      retVal = get_act_pressure (out wpd_get_act_pressure__d);
      if (retVal == 0) 
        retStr = IFName + " get_act_pressure" + " <d>=" + wpd_get_act_pressure__d;
      break;
    }
    case (int) ACTIONS.GET_MAX_RECORDED_PRESSURE:
    {
      double wpd_get_max_recorded_pressure__P;
      retVal = get_max_recorded_pressure (out wpd_get_max_recorded_pressure__P);
      if (retVal == 0) 
        retStr = IFName + " get_max_recorded_pressure" + " <P>=" + wpd_get_max_recorded_pressure__P;
      break;
    }
    case (int) ACTIONS.RESET_MAX_RECORDED_PRESSURE:
    {
      // Takes no parameters, so any that are supplied are ignored.
      retVal = reset_max_recorded_pressure ();
      break;
    }
    case (int) ACTIONS.SET_MAX_PRESSURE:
    {
      // Max and min pressure are set by separate commands; nothing here relates the two.
      retVal = set_max_pressure (cmd.Params[0].Real);
      break;
    }
    case (int) ACTIONS.GET_MAX_PRESSURE:
    {
      double wpd_get_max_pressure__p;
      retVal = get_max_pressure (out wpd_get_max_pressure__p);
      if (retVal == 0) 
        retStr = IFName + " get_max_pressure" + " <p>=" + wpd_get_max_pressure__p;
      break;
    }
    case (int) ACTIONS.SET_MIN_PRESSURE:
    {
      retVal = set_min_pressure (cmd.Params[0].Real);
      break;
    }
    case (int) ACTIONS.GET_MIN_PRESSURE:
    {
      double wpd_get_min_pressure__p;
      retVal = get_min_pressure (out wpd_get_min_pressure__p);
      // The formatted text is only built when the full round trip returned 0.
      if (retVal == 0) 
        retStr = IFName + " get_min_pressure" + " <p>=" + wpd_get_min_pressure__p;
      break;
    }
    default:
  {
      // Unknown ids go to the base class's process_command, and its string is returned unchanged.
      retStr = base.process_command (cmd);
      break;
    }
    }
    // Empty unless a getter succeeded or the base class returned text.
    return retStr;
  }
}
}
