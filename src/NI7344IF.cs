/*
 * Wraps eight device commands as calls that send fixed-layout byte messages to a worker through a
 * command queue shared with the base class. Each public method takes this instance's mutex with a
 * timeout and calls its wrapped_ counterpart, which builds the message, pushes it onto _cmdQ and
 * releases _action_start_signal. The five get commands then hold _action_mutex, wait for
 * _action_done_signal, check that the reply carries their own action ID, and read a four-byte
 * result from a slot this class reserved in the _properties buffer. The three free commands only
 * queue and signal, with no wait. process_command maps a parsed Command onto these calls and
 * formats the reply text.
 */
using Qualevex.Utilities;

namespace Qualevex.RENNETEC {
  public class NI7344IF : ComponentIF, INI7344 {
    /// <summary>
    /// Byte offsets into the base class's _properties buffer, one four-byte slot per get command,
    /// where each command's result is read once the reply arrives.
    /// </summary>
    private int _get_ID__IDptr;
    private int _get_new_dir_var__dirvarptr;
    private int _get_new_indir_var__indirvarptr;
    private int _get_new_label__labelptr;
    private int _get_new_prog__progptr;
    /// <summary>
    /// Serializes the public entry points of this instance; a call that cannot get it within
    /// MaxWaitMillis returns -1 without sending anything.
    /// </summary>
    private System.Threading.Mutex mutex = new System.Threading.Mutex();

    /// <summary>
    /// These values are written into the action field of every message and registered under their
    /// command names, so process_command can switch on cmd.CmdId.
    /// </summary>
    private enum ACTIONS {
      GET_ID = 12,
      GET_NEW_DIR_VAR = 13,
      GET_NEW_INDIR_VAR = 14,
      GET_NEW_LABEL = 15,
      GET_NEW_PROG = 16,
      FREE_DIR_VAR = 17,
      FREE_LABEL = 18,
      FREE_PROG = 19 };
    /// <summary>
    /// Registers the command names and reserves 20 bytes of property space, five slots of 4; the
    /// order of the reservations fixes each slot's offset.
    /// </summary>
    public NI7344IF() {
      _cmdName2Int["get_ID"] = (int) ACTIONS.GET_ID;
      _cmdName2Int["get_new_dir_var"] = (int) ACTIONS.GET_NEW_DIR_VAR;
      _cmdName2Int["get_new_indir_var"] = (int) ACTIONS.GET_NEW_INDIR_VAR;
      _cmdName2Int["get_new_label"] = (int) ACTIONS.GET_NEW_LABEL;
      _cmdName2Int["get_new_prog"] = (int) ACTIONS.GET_NEW_PROG;
      _cmdName2Int["free_dir_var"] = (int) ACTIONS.FREE_DIR_VAR;
      _cmdName2Int["free_label"] = (int) ACTIONS.FREE_LABEL;
      _cmdName2Int["free_prog"] = (int) ACTIONS.FREE_PROG;
      // If the base leaves _offset at 40, the ID slot is at 40, dirvar at 44, indirvar at 48,
      // label at 52, prog at 56, and _offset ends at 60.
      _get_ID__IDptr = _offset;
      _offset += 4;
      _get_new_dir_var__dirvarptr = _offset;
      _offset += 4;
      _get_new_indir_var__indirvarptr = _offset;
      _offset += 4;
      _get_new_label__labelptr = _offset;
      _offset += 4;
      _get_new_prog__progptr = _offset;
      _offset += 4;
      _qsize = 1000000;
    }
    /// <summary>
    /// Same registrations and reservations as the parameterless constructor but passes the name to
    /// the base; the two must stay in step, as the order of the slots must match in both.
    /// </summary>
    public NI7344IF(string name)
      : base(name) {
      _cmdName2Int["get_ID"] = (int) ACTIONS.GET_ID;
      _cmdName2Int["get_new_dir_var"] = (int) ACTIONS.GET_NEW_DIR_VAR;
      _cmdName2Int["get_new_indir_var"] = (int) ACTIONS.GET_NEW_INDIR_VAR;
      _cmdName2Int["get_new_label"] = (int) ACTIONS.GET_NEW_LABEL;
      _cmdName2Int["get_new_prog"] = (int) ACTIONS.GET_NEW_PROG;
      _cmdName2Int["free_dir_var"] = (int) ACTIONS.FREE_DIR_VAR;
      _cmdName2Int["free_label"] = (int) ACTIONS.FREE_LABEL;
      _cmdName2Int["free_prog"] = (int) ACTIONS.FREE_PROG;
      _get_ID__IDptr = _offset;
      _offset += 4;
      _get_new_dir_var__dirvarptr = _offset;
      _offset += 4;
      _get_new_indir_var__indirvarptr = _offset;
      _offset += 4;
      _get_new_label__labelptr = _offset;
      _offset += 4;
      _get_new_prog__progptr = _offset;
      _offset += 4;
      _qsize = 1000000;
    }

    /// <summary>
    /// These readers return whatever is at the slot; the value only belongs to the current call
    /// after the done signal and the action ID check have passed.
    /// </summary>
    private int get_get_ID__ID() {
      return _properties.UnsafeReadInt(_get_ID__IDptr);
    }
    private int get_get_new_dir_var__dirvar() {
      return _properties.UnsafeReadInt(_get_new_dir_var__dirvarptr);
    }
    private int get_get_new_indir_var__indirvar() {
      return _properties.UnsafeReadInt(_get_new_indir_var__indirvarptr);
    }
    private int get_get_new_label__label() {
      return _properties.UnsafeReadInt(_get_new_label__labelptr);
    }
    private int get_get_new_prog__prog() {
      return _properties.UnsafeReadInt(_get_new_prog__progptr);
    }
    /// <summary>
    /// On an outer mutex timeout this returns -1 with the out value left at 0; otherwise it passes
    /// on the wrapped result code.
    /// </summary>
    public int get_ID(out int wpd_get_ID__ID) {
      wpd_get_ID__ID = 0;
      int ret = -1;
      if (mutex.WaitOne(this.MaxWaitMillis, false)) {
        ret = wrapped_get_ID(out wpd_get_ID__ID);
        mutex.ReleaseMutex();
      }
      return ret;
    }
    /// <summary>
    /// Returns 0 on success, 6 if not initialized, 2 if _action_mutex times out, 3 if the queue
    /// push fails, 7 if releasing the start signal throws, 4 if no done signal arrives in time, 5
    /// if the reply's action ID differs.
    /// </summary>
    public int wrapped_get_ID(out int get_ID__ID) {
      get_ID__ID = 0;
      if (!_initialized) {
        return 6;
      }
      // Message layout is two bytes of total length (8), two bytes of action (12), then the
      // four-byte action ID written below.
      short msgLen = 8;
      byte[] cmdMsg = new byte[msgLen];
      short action = (short) ACTIONS.GET_ID;
      BitRoutines.Copy( cmdMsg, 0, msgLen);
      int wpos = 2;
      BitRoutines.Copy( cmdMsg, wpos, action);
      wpos += 2;
      // From here on _action_mutex is held, and every return path releases it before leaving, so
      // only one awaited action is in flight at a time.
      if (!_action_mutex.WaitOne( this.MaxWaitMillis, false)) {
        return 2;
      }
      // The fresh ID goes into the message so the reply can be matched to this request.
      int actionID = GetNewActionID();
      BitRoutines.Copy( cmdMsg, wpos, actionID);
      wpos += 4;
      // empty the signal queue on the way in
      while ( _action_done_signal.WaitOne(0, false)) { }
      if (!_cmdQ.Push(cmdMsg)) {
        _action_mutex.ReleaseMutex();
        return 3;
      }
      try {
        _action_start_signal.Release();
      }
      catch {
        _action_mutex.ReleaseMutex();
        return 7;
      }
      // A timeout here leaves the command queued; the drain loop on the next call clears any late
      // signal it produces.
      if (!_action_done_signal.WaitOne( this.MaxWaitMillis, false)) {
        _action_mutex.ReleaseMutex();
        return 4;
      }
      // A mismatch means the property buffer holds another action's reply, so the slot is not
      // read.
      int propActionID = GetPropertyActionID();
      if (propActionID != actionID) {
        _action_mutex.ReleaseMutex();
        return 5;
      }
      get_ID__ID = get_get_ID__ID();
      _action_mutex.ReleaseMutex();
      return 0;
    }
    public int get_new_dir_var(out int wpd_get_new_dir_var__dirvar) {
      wpd_get_new_dir_var__dirvar = 0;
      int ret = -1;
      if (mutex.WaitOne(this.MaxWaitMillis, false)) {
        ret = wrapped_get_new_dir_var(out wpd_get_new_dir_var__dirvar);
        mutex.ReleaseMutex();
      }
      return ret;
    }
    /// <summary>
    /// Same sequence and result codes as wrapped_get_ID, with action 13 and the result read from
    /// the dirvar slot.
    /// </summary>
    public int wrapped_get_new_dir_var(out int get_new_dir_var__dirvar) {
      get_new_dir_var__dirvar = 0;
      if (!_initialized) {
        return 6;
      }
      short msgLen = 8;
      byte[] cmdMsg = new byte[msgLen];
      short action = (short) ACTIONS.GET_NEW_DIR_VAR;
      BitRoutines.Copy( cmdMsg, 0, msgLen);
      int wpos = 2;
      BitRoutines.Copy( cmdMsg, wpos, action);
      wpos += 2;
      if (!_action_mutex.WaitOne( this.MaxWaitMillis, false)) {
        return 2;
      }
      int actionID = GetNewActionID();
      BitRoutines.Copy( cmdMsg, wpos, actionID);
      wpos += 4;
      // empty the signal queue on the way in
      while ( _action_done_signal.WaitOne(0, false)) { }
      if (!_cmdQ.Push(cmdMsg)) {
        _action_mutex.ReleaseMutex();
        return 3;
      }
      try {
        _action_start_signal.Release();
      }
      catch {
        _action_mutex.ReleaseMutex();
        return 7;
      }
      if (!_action_done_signal.WaitOne( this.MaxWaitMillis, false)) {
        _action_mutex.ReleaseMutex();
        return 4;
      }
      int propActionID = GetPropertyActionID();
      if (propActionID != actionID) {
        _action_mutex.ReleaseMutex();
        return 5;
      }
      get_new_dir_var__dirvar = get_get_new_dir_var__dirvar();
      _action_mutex.ReleaseMutex();
      return 0;
    }
    public int get_new_indir_var(int wpd_dirvar, out int wpd_get_new_indir_var__indirvar) {
      wpd_get_new_indir_var__indirvar = 0;
      int ret = -1;
      if (mutex.WaitOne(this.MaxWaitMillis, false)) {
        ret = wrapped_get_new_indir_var(wpd_dirvar, out wpd_get_new_indir_var__indirvar);
        mutex.ReleaseMutex();
      }
      return ret;
    }
    /// <summary>
    /// Twelve-byte message: length 12, action 14, the caller's dirvar in bytes 4 to 7, then the
    /// action ID in bytes 8 to 11.
    /// </summary>
    public int wrapped_get_new_indir_var(int dirvar, out int get_new_indir_var__indirvar) {
      get_new_indir_var__indirvar = 0;
      if (!_initialized) {
        return 6;
      }
      short msgLen = 12;
      byte[] cmdMsg = new byte[msgLen];
      short action = (short) ACTIONS.GET_NEW_INDIR_VAR;
      BitRoutines.Copy( cmdMsg, 0, msgLen);
      int wpos = 2;
      BitRoutines.Copy( cmdMsg, wpos, action);
      wpos += 2;
      // The parameter is written before _action_mutex is taken, so only the ID and the send happen
      // under the lock.
      BitRoutines.Copy( cmdMsg, wpos, dirvar);
      wpos += 4;
      if (!_action_mutex.WaitOne( this.MaxWaitMillis, false)) {
        return 2;
      }
      int actionID = GetNewActionID();
      BitRoutines.Copy( cmdMsg, wpos, actionID);
      wpos += 4;
      // empty the signal queue on the way in
      while ( _action_done_signal.WaitOne(0, false)) { }
      if (!_cmdQ.Push(cmdMsg)) {
        _action_mutex.ReleaseMutex();
        return 3;
      }
      try {
        _action_start_signal.Release();
      }
      catch {
        _action_mutex.ReleaseMutex();
        return 7;
      }
      if (!_action_done_signal.WaitOne( this.MaxWaitMillis, false)) {
        _action_mutex.ReleaseMutex();
        return 4;
      }
      int propActionID = GetPropertyActionID();
      if (propActionID != actionID) {
        _action_mutex.ReleaseMutex();
        return 5;
      }
      get_new_indir_var__indirvar = get_get_new_indir_var__indirvar();
      _action_mutex.ReleaseMutex();
      return 0;
    }
    public int get_new_label(out int wpd_get_new_label__label) {
      wpd_get_new_label__label = 0;
      int ret = -1;
      if (mutex.WaitOne(this.MaxWaitMillis, false)) {
        ret = wrapped_get_new_label(out wpd_get_new_label__label);
        mutex.ReleaseMutex();
      }
      return ret;
    }
    /// <summary>
    /// Same sequence as wrapped_get_ID, with action 15 and the label slot.
    /// </summary>
    public int wrapped_get_new_label(out int get_new_label__label) {
      get_new_label__label = 0;
      if (!_initialized) {
        return 6;
      }
      short msgLen = 8;
      byte[] cmdMsg = new byte[msgLen];
      short action = (short) ACTIONS.GET_NEW_LABEL;
      BitRoutines.Copy( cmdMsg, 0, msgLen);
      int wpos = 2;
      BitRoutines.Copy( cmdMsg, wpos, action);
      wpos += 2;
      if (!_action_mutex.WaitOne( this.MaxWaitMillis, false)) {
        return 2;
      }
      int actionID = GetNewActionID();
      BitRoutines.Copy( cmdMsg, wpos, actionID);
      wpos += 4;
      // empty the signal queue on the way in
      while ( _action_done_signal.WaitOne(0, false)) { }
      if (!_cmdQ.Push(cmdMsg)) {
        _action_mutex.ReleaseMutex();
        return 3;
      }
      try {
        _action_start_signal.Release();
      }
      catch {
        _action_mutex.ReleaseMutex();
        return 7;
      }
      if (!_action_done_signal.WaitOne( this.MaxWaitMillis, false)) {
        _action_mutex.ReleaseMutex();
        return 4;
      }
      int propActionID = GetPropertyActionID();
      if (propActionID != actionID) {
        _action_mutex.ReleaseMutex();
        return 5;
      }
      get_new_label__label = get_get_new_label__label();
      _action_mutex.ReleaseMutex();
      return 0;
    }
    public int get_new_prog(out int wpd_get_new_prog__prog) {
      wpd_get_new_prog__prog = 0;
      int ret = -1;
      if (mutex.WaitOne(this.MaxWaitMillis, false)) {
        ret = wrapped_get_new_prog(out wpd_get_new_prog__prog);
        mutex.ReleaseMutex();
      }
      return ret;
    }
    /// <summary>
    /// Same sequence as wrapped_get_ID, with action 16 and the prog slot.
    /// </summary>
    public int wrapped_get_new_prog(out int get_new_prog__prog) {
      get_new_prog__prog = 0;
      if (!_initialized) {
        return 6;
      }
      short msgLen = 8;
      byte[] cmdMsg = new byte[msgLen];
      short action = (short) ACTIONS.GET_NEW_PROG;
      BitRoutines.Copy( cmdMsg, 0, msgLen);
      int wpos = 2;
      BitRoutines.Copy( cmdMsg, wpos, action);
      wpos += 2;
      if (!_action_mutex.WaitOne( this.MaxWaitMillis, false)) {
        return 2;
      }
      int actionID = GetNewActionID();
      BitRoutines.Copy( cmdMsg, wpos, actionID);
      wpos += 4;
      // empty the signal queue on the way in
      while ( _action_done_signal.WaitOne(0, false)) { }
      if (!_cmdQ.Push(cmdMsg)) {
        _action_mutex.ReleaseMutex();
        return 3;
      }
      try {
        _action_start_signal.Release();
      }
      catch {
        _action_mutex.ReleaseMutex();
        return 7;
      }
      if (!_action_done_signal.WaitOne( this.MaxWaitMillis, false)) {
        _action_mutex.ReleaseMutex();
        return 4;
      }
      int propActionID = GetPropertyActionID();
      if (propActionID != actionID) {
        _action_mutex.ReleaseMutex();
        return 5;
      }
      get_new_prog__prog = get_get_new_prog__prog();
      _action_mutex.ReleaseMutex();
      return 0;
    }
    /// <summary>
    /// Outer wrapper: -1 if this instance's mutex times out, else the wrapped code.
    /// </summary>
    public int free_dir_var(int wpd_dirvar) {
      int ret = -1;
      if (mutex.WaitOne(this.MaxWaitMillis, false)) {
        ret = wrapped_free_dir_var(wpd_dirvar);
        mutex.ReleaseMutex();
      }
      return ret;
    }
    /// <summary>
    /// Queues the command and signals the worker without taking _action_mutex, adding an action ID
    /// or waiting for the done signal, so 0 means only that the message was queued and signalled.
    /// </summary>
    public int wrapped_free_dir_var(int dirvar) {
      if (!_initialized) {
        return 6;
      }
      // Eight bytes: length 8, action 17, then the dirvar to release in bytes 4 to 7.
      short msgLen = 8;
      byte[] cmdMsg = new byte[msgLen];
      short action = (short) ACTIONS.FREE_DIR_VAR;
      BitRoutines.Copy( cmdMsg, 0, msgLen);
      int wpos = 2;
      BitRoutines.Copy( cmdMsg, wpos, action);
      wpos += 2;
      BitRoutines.Copy( cmdMsg, wpos, dirvar);
      wpos += 4;
      if (!_cmdQ.Push(cmdMsg)) {
        return 3;
      }
      try {
        _action_start_signal.Release();
      }
      catch {
        return 7;
      }
      return 0;
    }
    public int free_label(int wpd_label) {
      int ret = -1;
      if (mutex.WaitOne(this.MaxWaitMillis, false)) {
        ret = wrapped_free_label(wpd_label);
        mutex.ReleaseMutex();
      }
      return ret;
    }
    /// <summary>
    /// Same as wrapped_free_dir_var with action 18 and the label in bytes 4 to 7.
    /// </summary>
    public int wrapped_free_label(int label) {
      if (!_initialized) {
        return 6;
      }
      short msgLen = 8;
      byte[] cmdMsg = new byte[msgLen];
      short action = (short) ACTIONS.FREE_LABEL;
      BitRoutines.Copy( cmdMsg, 0, msgLen);
      int wpos = 2;
      BitRoutines.Copy( cmdMsg, wpos, action);
      wpos += 2;
      BitRoutines.Copy( cmdMsg, wpos, label);
      wpos += 4;
      if (!_cmdQ.Push(cmdMsg)) {
        return 3;
      }
      try {
        _action_start_signal.Release();
      }
      catch {
        return 7;
      }
      return 0;
    }
    public int free_prog(int wpd_prog) {
      int ret = -1;
      if (mutex.WaitOne(this.MaxWaitMillis, false)) {
        ret = wrapped_free_prog(wpd_prog);
        mutex.ReleaseMutex();
      }
      return ret;
    }
    /// <summary>
    /// Same as wrapped_free_dir_var with action 19 and the prog in bytes 4 to 7.
    /// </summary>
    public int wrapped_free_prog(int prog) {
      if (!_initialized) {
        return 6;
      }
      short msgLen = 8;
      byte[] cmdMsg = new byte[msgLen];
      short action = (short) ACTIONS.FREE_PROG;
      BitRoutines.Copy( cmdMsg, 0, msgLen);
      int wpos = 2;
      BitRoutines.Copy( cmdMsg, wpos, action);
      wpos += 2;
      BitRoutines.Copy( cmdMsg, wpos, prog);
      wpos += 4;
      if (!_cmdQ.Push(cmdMsg)) {
        return 3;
      }
      try {
        _action_start_signal.Release();
      }
      catch {
        return 7;
      }
      return 0;
    }

    /// <summary>
    /// Runs the matching public method, so the outer mutex applies; on success a get command
    /// returns the interface name, the command and its values, e.g. "&lt;IFName&gt; get_new_label
    /// &lt;label&gt;=3", and on any nonzero code the reply stays empty.
    /// </summary>
    public override string process_command(Qualevex.Utilities.Command cmd) {
      string ret = "";
      int err = 0;
      switch ( cmd.CmdId) {
        case (int) ACTIONS.GET_ID:
          int wpd_get_ID__ID;
          err = get_ID( out wpd_get_ID__ID);
          if (err == 0) {
            ret = this.IFName + " get_ID <ID>=" + wpd_get_ID__ID;
          }
          break;
        case (int) ACTIONS.GET_NEW_DIR_VAR:
          int wpd_get_new_dir_var__dirvar;
          err = get_new_dir_var( out wpd_get_new_dir_var__dirvar);
          if (err == 0) {
            ret = this.IFName + " get_new_dir_var <dirvar>=" + wpd_get_new_dir_var__dirvar;
          }
          break;
        case (int) ACTIONS.GET_NEW_INDIR_VAR:
          int wpd_get_new_indir_var__indirvar;
          // Takes the dirvar from the first parameter, so this command needs at least one
          // parameter, and echoes it back in the reply.
          err = get_new_indir_var( cmd.Params[0].Int, out wpd_get_new_indir_var__indirvar);
          if (err == 0) {
            ret = this.IFName + " get_new_indir_var <dirvar>=" + cmd.Params[0].Int + " <indirvar>=" + wpd_get_new_indir_var__indirvar;
          }
          break;
        case (int) ACTIONS.GET_NEW_LABEL:
          int wpd_get_new_label__label;
          err = get_new_label( out wpd_get_new_label__label);
          if (err == 0) {
            ret = this.IFName + " get_new_label <label>=" + wpd_get_new_label__label;
          }
          break;
        case (int) ACTIONS.GET_NEW_PROG:
          int wpd_get_new_prog__prog;
          err = get_new_prog( out wpd_get_new_prog__prog);
          if (err == 0) {
            ret = this.IFName + " get_new_prog <prog>=" + wpd_get_new_prog__prog;
          }
          break;
        // The free commands return an empty string whether they succeed or fail.
        case (int) ACTIONS.FREE_DIR_VAR:
          err = free_dir_var( cmd.Params[0].Int);
          break;
        case (int) ACTIONS.FREE_LABEL:
          err = free_label( cmd.Params[0].Int);
          break;
        case (int) ACTIONS.FREE_PROG:
          err = free_prog( cmd.Params[0].Int);
          break;
        // Command IDs not listed here go to the base class's handler.
        default:
          ret = base.process_command(cmd);
          break;
      }
      return ret;
    }
  } // class NI7344IF
} // namespace Qualevex.RENNETEC
