/*
 * Turns mass-spectrometer actions into binary commands on a shared queue and reads query replies
 * from a shared property block. Each public method takes this class's mutex and calls its wrapped_
 * form, which writes a 16-bit total length at offset 0, a 16-bit action id at offset 2 and a
 * fixed-width payload, pushes the bytes and releases the start semaphore. Fire-and-forget actions
 * return once queued. Queries also hold the base action mutex, tag the command with a fresh action
 * id, wait for the done signal, match the echoed id and read the result at an offset the
 * constructor reserved. process_command routes parsed commands here.
 */
using Qualevex.Utilities;

namespace Qualevex.RENNETEC
{
  public class MassSpecIF : ComponentIF, IMassSpec
  {
    /// <summary>
    /// Registers the 13 text command names against their ACTIONS ids, then reserves reply slots in
    /// the property block by advancing the base _offset. The getters below read at exactly these
    /// offsets, so slot order and widths must not change unless the getters and the other
    /// constructor change with them.
    /// </summary>
    public MassSpecIF() : base()
    {
      _cmdName2Int["connect_rem_server"] = (int)ACTIONS.CONNECT_REM_SERVER;
      _cmdName2Int["connect_mass_spec"] = (int)ACTIONS.CONNECT_MASS_SPEC;
      _cmdName2Int["get_instrument_name"] = (int)ACTIONS.GET_INSTRUMENT_NAME;
      _cmdName2Int["disconnect"] = (int)ACTIONS.DISCONNECT;
      _cmdName2Int["is_connected_rem_server"] = (int)ACTIONS.IS_CONNECTED_REM_SERVER;
      _cmdName2Int["is_connected_mass_spec"] = (int)ACTIONS.IS_CONNECTED_MASS_SPEC;
      _cmdName2Int["equilibrate"] = (int)ACTIONS.EQUILIBRATE;
      _cmdName2Int["max_equilibrate_time"] = (int)ACTIONS.MAX_EQUILIBRATE_TIME;
      _cmdName2Int["start_acq"] = (int)ACTIONS.START_ACQ;
      _cmdName2Int["stop_acq"] = (int)ACTIONS.STOP_ACQ;
      _cmdName2Int["get_acq_status"] = (int)ACTIONS.GET_ACQ_STATUS;
      _cmdName2Int["set_sample"] = (int)ACTIONS.SET_SAMPLE;
      _cmdName2Int["standby"] = (int)ACTIONS.STANDBY;
      // Slot widths are MAXSTRLEN bytes for the name, 4 for each int and 8 for the double.
      // Starting from an _offset of B, the name sits at B, the rem-server flag at B+MAXSTRLEN, the
      // mass-spec flag at B+MAXSTRLEN+4, seconds at B+MAXSTRLEN+8, max delay at B+MAXSTRLEN+12 and
      // status at B+MAXSTRLEN+20, leaving _offset at B+MAXSTRLEN+24.
      _get_instrument_name__nameptr = this._offset;
        this._offset += Qualevex.Utilities.ComponentInterface.MAXSTRLEN;
      _is_connected_rem_server__connectedptr = this._offset;
        this._offset += 4;
      _is_connected_mass_spec__connectedptr = this._offset;
        this._offset += 4;
      _max_equilibrate_time__secptr = this._offset;
        this._offset += 4;
      // 8 bytes because the start_acq reply is read as a double; the status slot follows it.
      _start_acq__max_delayptr = this._offset;
        this._offset += 8;
      _get_acq_status__statusptr = this._offset;
        this._offset += 4;
      // Runs after the base constructor, so this value replaces any queue size the base assigned.
      this._qsize = 1000000;
    }
    /// <summary>
    /// The named variant repeats the default constructor's registrations and slot layout line for
    /// line, so a change to one must be made to both or the two construction paths will read
    /// replies at different offsets.
    /// </summary>
    public MassSpecIF(string name) : base(name)
    {
      _cmdName2Int["connect_rem_server"] = (int)ACTIONS.CONNECT_REM_SERVER;
      _cmdName2Int["connect_mass_spec"] = (int)ACTIONS.CONNECT_MASS_SPEC;
      _cmdName2Int["get_instrument_name"] = (int)ACTIONS.GET_INSTRUMENT_NAME;
      _cmdName2Int["disconnect"] = (int)ACTIONS.DISCONNECT;
      _cmdName2Int["is_connected_rem_server"] = (int)ACTIONS.IS_CONNECTED_REM_SERVER;
      _cmdName2Int["is_connected_mass_spec"] = (int)ACTIONS.IS_CONNECTED_MASS_SPEC;
      _cmdName2Int["equilibrate"] = (int)ACTIONS.EQUILIBRATE;
      _cmdName2Int["max_equilibrate_time"] = (int)ACTIONS.MAX_EQUILIBRATE_TIME;
      _cmdName2Int["start_acq"] = (int)ACTIONS.START_ACQ;
      _cmdName2Int["stop_acq"] = (int)ACTIONS.STOP_ACQ;
      _cmdName2Int["get_acq_status"] = (int)ACTIONS.GET_ACQ_STATUS;
      _cmdName2Int["set_sample"] = (int)ACTIONS.SET_SAMPLE;
      _cmdName2Int["standby"] = (int)ACTIONS.STANDBY;
      _get_instrument_name__nameptr = this._offset;
        this._offset += Qualevex.Utilities.ComponentInterface.MAXSTRLEN;
      _is_connected_rem_server__connectedptr = this._offset;
        this._offset += 4;
      _is_connected_mass_spec__connectedptr = this._offset;
        this._offset += 4;
      _max_equilibrate_time__secptr = this._offset;
        this._offset += 4;
      _start_acq__max_delayptr = this._offset;
        this._offset += 8;
      _get_acq_status__statusptr = this._offset;
        this._offset += 4;
      this._qsize = 1000000;
    }

    /// <summary>
    /// Serializes the public methods of one instance: each waits up to MaxWaitMillis for it before
    /// calling its wrapped_ method. Being private, it is a separate object from the mutex a derived
    /// class declares under the same name.
    /// </summary>
    private System.Threading.Mutex mutex = new System.Threading.Mutex();

    /// <summary>
    /// Action ids are written as the 16-bit command id and matched in process_command. They run
    /// from 12 to 24, and a subclass continues its own numbering above 24 so the ids do not
    /// collide.
    /// </summary>
    private enum ACTIONS 
    {
      CONNECT_REM_SERVER = 12,
      CONNECT_MASS_SPEC = 13,
      GET_INSTRUMENT_NAME = 14,
      DISCONNECT = 15,
      IS_CONNECTED_REM_SERVER = 16,
      IS_CONNECTED_MASS_SPEC = 17,
      EQUILIBRATE = 18,
      MAX_EQUILIBRATE_TIME = 19,
      START_ACQ = 20,
      STOP_ACQ = 21,
      GET_ACQ_STATUS = 22,
      SET_SAMPLE = 23,
      STANDBY = 24,
    };

    /// <summary>
    /// Byte offsets into _properties where each query's reply is read, fixed once by the
    /// constructor.
    /// </summary>
    private int _get_instrument_name__nameptr;
    private int _is_connected_rem_server__connectedptr;
    private int _is_connected_mass_spec__connectedptr;
    private int _max_equilibrate_time__secptr;
    private int _start_acq__max_delayptr;
    private int _get_acq_status__statusptr;
    /// <summary>
    /// Reads the reply string from its MAXSTRLEN-wide slot. The value only belongs to the current
    /// call once the done signal fired and the echoed action id matched, which the wrapped_ queries
    /// check first.
    /// </summary>
    private string get_get_instrument_name__name()
    {
      return _properties.UnsafeReadString(_get_instrument_name__nameptr, Qualevex.Utilities.ComponentInterface.MAXSTRLEN);
    }
    private int get_is_connected_rem_server__connected()
    {
      return _properties.UnsafeReadInt(_is_connected_rem_server__connectedptr);
    }
    private int get_is_connected_mass_spec__connected()
    {
      return _properties.UnsafeReadInt(_is_connected_mass_spec__connectedptr);
    }
    private int get_max_equilibrate_time__sec()
    {
      return _properties.UnsafeReadInt(_max_equilibrate_time__secptr);
    }
    /// <summary>
    /// Read as a double, matching the 8-byte slot reserved for it.
    /// </summary>
    private double get_start_acq__max_delay()
    {
      return _properties.UnsafeReadDouble(_start_acq__max_delayptr);
    }
    private int get_get_acq_status__status()
    {
      return _properties.UnsafeReadInt(_get_acq_status__statusptr);
    }

    /// <summary>
    /// Returns -1 if the instance mutex is not acquired within MaxWaitMillis. Otherwise it returns
    /// the wrapped_ result: 0 for pushed and signalled, 3 if Push returned false, 6 if not
    /// initialized and 7 if the semaphore release threw.
    /// </summary>
    public int connect_rem_server(string   wpd_ipaddr,
                                  int   wpd_port)
    {
      int rc = -1;
      // The second argument false is the exitContext flag. The mutex is released right after the
      // call on the same thread, because a Mutex must be released by the thread that owns it.
      if(mutex.WaitOne(MaxWaitMillis, false))
      {
        rc = wrapped_connect_rem_server(   wpd_ipaddr, wpd_port);
        mutex.ReleaseMutex();
      }
      return rc;
    }
    /// <summary>
    /// Queues a connect request without waiting, so 0 only means the command was pushed and the
    /// worker signalled, not that a connection was made. No action id is written, so no reply can
    /// be matched to this request.
    /// </summary>
    public int wrapped_connect_rem_server(  string   ipaddr,
                                            int   port)
    {
      if(_initialized)
      {
            // declare, allocate, and initialize the request Command.
          short cmd_len = (short)(4+Qualevex.Utilities.ComponentInterface.MAXSTRLEN+4);
        // The layout is bytes 0-1 for the total length, 2-3 for the action id, then the address in
        // a MAXSTRLEN slot and a 4-byte port. With a MAXSTRLEN of 256, for example, the length is
        // 4+256+4 = 264; the total must fit in a short.
        byte[] cmd = new byte[cmd_len];
        short cmd_id = (short)ACTIONS.CONNECT_REM_SERVER;
          BitRoutines.Copy(cmd, 0, cmd_len);
          int offset = 2;
          BitRoutines.Copy(cmd, offset, cmd_id);
            offset += 2;
          // The copy limit is one less than the slot width, and offset then moves by the full slot
          // whatever the string's length, so the port always lands at 4+MAXSTRLEN.
          BitRoutines.Copy(cmd, offset, ipaddr, Qualevex.Utilities.ComponentInterface.MAXSTRLEN - 1);
          offset += Qualevex.Utilities.ComponentInterface.MAXSTRLEN;
          BitRoutines.Copy(cmd, offset, port);
            offset += 4;

            // act
        if(!this._cmdQ.Push(cmd)) { return 3; } // enqueue failure

        // The command is pushed before the semaphore is released so the woken worker finds it
        // already queued. If Release throws, the pushed command is still in the queue but 7 is
        // returned.
        try
          { _action_start_signal.Release(); }
        catch
          { return 7; } // sem post failure
        return 0;
      }
      return 6; // not initialized
    }

    /// <summary>
    /// Same shape as connect_rem_server but with action id 13; the same -1 and wrapped_ codes
    /// apply.
    /// </summary>
    public int connect_mass_spec(string   wpd_ipaddr,
                                 int   wpd_port)
    {
      int rc = -1;
      if(mutex.WaitOne(MaxWaitMillis, false))
      {
        rc = wrapped_connect_mass_spec(   wpd_ipaddr, wpd_port);
        mutex.ReleaseMutex();
      }
      return rc;
    }
    /// <summary>
    /// The layout is identical to the remote-server request and only the action id differs, so the
    /// two are told apart by that id alone.
    /// </summary>
    public int wrapped_connect_mass_spec(  string   ipaddr,
                                           int   port)
    {
      if(_initialized)
      {
            // declare, allocate, and initialize the request Command.
          short cmd_len = (short)(4+Qualevex.Utilities.ComponentInterface.MAXSTRLEN+4);
        byte[] cmd = new byte[cmd_len];
        short cmd_id = (short)ACTIONS.CONNECT_MASS_SPEC;
          BitRoutines.Copy(cmd, 0, cmd_len);
          int offset = 2;
          BitRoutines.Copy(cmd, offset, cmd_id);
            offset += 2;
          BitRoutines.Copy(cmd, offset, ipaddr, Qualevex.Utilities.ComponentInterface.MAXSTRLEN - 1);
          offset += Qualevex.Utilities.ComponentInterface.MAXSTRLEN;
          BitRoutines.Copy(cmd, offset, port);
            offset += 4;

            // act
        if(!this._cmdQ.Push(cmd)) { return 3; } // enqueue failure

        try
          { _action_start_signal.Release(); }
        catch
          { return 7; } // sem post failure
        return 0;
      }
      return 6; // not initialized
    }

    /// <summary>
    /// The out value starts as the empty string, which the caller keeps only if the mutex wait
    /// times out. Once wrapped_get_instrument_name runs, it is reset to null and stays null on any
    /// failure code.
    /// </summary>
    public int get_instrument_name(out string wpd_get_instrument_name__name)
    {
      wpd_get_instrument_name__name = "";
      int rc = -1;
      if(mutex.WaitOne(MaxWaitMillis, false))
      {
        rc = wrapped_get_instrument_name( out wpd_get_instrument_name__name);
        mutex.ReleaseMutex();
      }
      return rc;
    }
    /// <summary>
    /// Blocking query. It returns 0 with the name, 2 if the action mutex is not taken in time, 3 if
    /// the push fails, 7 if the semaphore throws, 4 if there is no completion within MaxWaitMillis,
    /// 5 if the completed action's id is not this one, and 6 if not initialized. Every exit after
    /// the action mutex is taken releases it.
    /// </summary>
    public int wrapped_get_instrument_name(  out string   get_instrument_name__name)
    {
      get_instrument_name__name = null;
      if(_initialized)
      {
            // declare, allocate, and initialize the request Command.
          short cmd_len = (short)(4+4);
        // The payload is just the 4-byte action id, giving 8 bytes in all: length, action id,
        // request id.
        byte[] cmd = new byte[cmd_len];
        short cmd_id = (short)ACTIONS.GET_INSTRUMENT_NAME;
          BitRoutines.Copy(cmd, 0, cmd_len);
          int offset = 2;
          BitRoutines.Copy(cmd, offset, cmd_id);
            offset += 2;
          // Held from id allocation through reading the reply, so no other query can drain the
          // done signal or overwrite the echoed id in between.
          if(!_action_mutex.WaitOne(MaxWaitMillis, false))
            { return 2; } // lock failure
          // The fresh id goes into bytes 4-7. The worker's echo of it, read by
          // GetPropertyActionID, is how this call knows the reply in the property block is its
          // own. After it is written, pending done signals are drained with zero-timeout waits so
          // a completion left from an earlier action cannot satisfy the wait below.
          int id = GetNewActionID();
          BitRoutines.Copy(cmd, offset, id);
            offset += 4;

            // clear main signal
          do {} while(this._action_done_signal.WaitOne(0,false));

            // act
        if(!this._cmdQ.Push(cmd)) { _action_mutex.ReleaseMutex(); return 3; } // enqueue failure

        // Release wakes the worker; the command was pushed just before, so it is already queued.
        try
          { _action_start_signal.Release(); }
        catch
          { _action_mutex.ReleaseMutex(); return 7; } // sem post failure
        // Waits up to MaxWaitMillis. On timeout it returns 4 with the name still null, although
        // the queued command may still be carried out later.
        if(!this._action_done_signal.WaitOne(MaxWaitMillis, false))
          { _action_mutex.ReleaseMutex(); return 4; } // timeout
        // A mismatch means the completion belonged to another action, so the reply slot is not
        // read and 5 is returned.
        if(GetPropertyActionID() != id)
          { _action_mutex.ReleaseMutex();  return 5; } // inconsistent
            // bind parameters
          get_instrument_name__name = get_get_instrument_name__name();

        _action_mutex.ReleaseMutex();
        return 0;
      }
      return 6; // not initialized
    }

    /// <summary>
    /// Fire-and-forget; returns -1 on mutex timeout, otherwise the wrapped_ code.
    /// </summary>
    public int disconnect()
    {
      int rc = -1;
      if(mutex.WaitOne(MaxWaitMillis, false))
      {
        rc = wrapped_disconnect();
        mutex.ReleaseMutex();
      }
      return rc;
    }
    /// <summary>
    /// Sends a bare 4-byte header with no payload, so offset is not advanced past the id.
    /// </summary>
    public int wrapped_disconnect()
    {
      if(_initialized)
      {
            // declare, allocate, and initialize the request Command.
          short cmd_len = 4;
        byte[] cmd = new byte[cmd_len];
        short cmd_id = (short)ACTIONS.DISCONNECT;
          BitRoutines.Copy(cmd, 0, cmd_len);
          int offset = 2;
          BitRoutines.Copy(cmd, offset, cmd_id);

            // act
        if(!this._cmdQ.Push(cmd)) { return 3; } // enqueue failure

        try
          { _action_start_signal.Release(); }
        catch
          { return 7; } // sem post failure
        return 0;
      }
      return 6; // not initialized
    }

    public int is_connected_rem_server(out int wpd_is_connected_rem_server__connected)
    {
      // Zero is both the default and a possible reply, so callers must check the return code
      // before trusting it.
      wpd_is_connected_rem_server__connected = 0;
      int rc = -1;
      if(mutex.WaitOne(MaxWaitMillis, false))
      {
        rc = wrapped_is_connected_rem_server( out wpd_is_connected_rem_server__connected);
        mutex.ReleaseMutex();
      }
      return rc;
    }
    /// <summary>
    /// Blocking query for the remote-server connection flag. The out value is 0 on every failure
    /// path, so 0 alone does not mean disconnected.
    /// </summary>
    public int wrapped_is_connected_rem_server(  out int   is_connected_rem_server__connected)
    {
      is_connected_rem_server__connected = 0;
      if(_initialized)
      {
            // declare, allocate, and initialize the request Command.
          short cmd_len = (short)(4+4);
        byte[] cmd = new byte[cmd_len];
        short cmd_id = (short)ACTIONS.IS_CONNECTED_REM_SERVER;
          BitRoutines.Copy(cmd, 0, cmd_len);
          int offset = 2;
          BitRoutines.Copy(cmd, offset, cmd_id);
            offset += 2;
          if(!_action_mutex.WaitOne(MaxWaitMillis, false))
            { return 2; } // lock failure
          int id = GetNewActionID();
          BitRoutines.Copy(cmd, offset, id);
            offset += 4;

            // clear main signal
          do {} while(this._action_done_signal.WaitOne(0,false));

            // act
        if(!this._cmdQ.Push(cmd)) { _action_mutex.ReleaseMutex(); return 3; } // enqueue failure

        try
          { _action_start_signal.Release(); }
        catch
          { _action_mutex.ReleaseMutex(); return 7; } // sem post failure
        // Same timeout and id-match steps as get_instrument_name; on success the int flag is read
        // from its 4-byte slot.
        if(!this._action_done_signal.WaitOne(MaxWaitMillis, false))
          { _action_mutex.ReleaseMutex(); return 4; } // timeout
        if(GetPropertyActionID() != id)
          { _action_mutex.ReleaseMutex();  return 5; } // inconsistent
            // bind parameters
          is_connected_rem_server__connected = get_is_connected_rem_server__connected();

        _action_mutex.ReleaseMutex();
        return 0;
      }
      return 6; // not initialized
    }

    /// <summary>
    /// Returns -1 if the instance mutex times out, with the out value left at 0.
    /// </summary>
    public int is_connected_mass_spec(out int wpd_is_connected_mass_spec__connected)
    {
      wpd_is_connected_mass_spec__connected = 0;
      int rc = -1;
      if(mutex.WaitOne(MaxWaitMillis, false))
      {
        rc = wrapped_is_connected_mass_spec( out wpd_is_connected_mass_spec__connected);
        mutex.ReleaseMutex();
      }
      return rc;
    }
    /// <summary>
    /// Identical to the remote-server query except for action id 17 and the slot it reads.
    /// </summary>
    public int wrapped_is_connected_mass_spec(  out int   is_connected_mass_spec__connected)
    {
      is_connected_mass_spec__connected = 0;
      if(_initialized)
      {
            // declare, allocate, and initialize the request Command.
          short cmd_len = (short)(4+4);
        byte[] cmd = new byte[cmd_len];
        short cmd_id = (short)ACTIONS.IS_CONNECTED_MASS_SPEC;
          BitRoutines.Copy(cmd, 0, cmd_len);
          int offset = 2;
          BitRoutines.Copy(cmd, offset, cmd_id);
            offset += 2;
          if(!_action_mutex.WaitOne(MaxWaitMillis, false))
            { return 2; } // lock failure
          int id = GetNewActionID();
          BitRoutines.Copy(cmd, offset, id);
            offset += 4;

            // clear main signal
          do {} while(this._action_done_signal.WaitOne(0,false));

            // act
        if(!this._cmdQ.Push(cmd)) { _action_mutex.ReleaseMutex(); return 3; } // enqueue failure

        try
          { _action_start_signal.Release(); }
        catch
          { _action_mutex.ReleaseMutex(); return 7; } // sem post failure
        if(!this._action_done_signal.WaitOne(MaxWaitMillis, false))
          { _action_mutex.ReleaseMutex(); return 4; } // timeout
        if(GetPropertyActionID() != id)
          { _action_mutex.ReleaseMutex();  return 5; } // inconsistent
            // bind parameters
          is_connected_mass_spec__connected = get_is_connected_mass_spec__connected();

        _action_mutex.ReleaseMutex();
        return 0;
      }
      return 6; // not initialized
    }

    public int equilibrate()
    {
      int rc = -1;
      if(mutex.WaitOne(MaxWaitMillis, false))
      {
        rc = wrapped_equilibrate();
        mutex.ReleaseMutex();
      }
      return rc;
    }
    /// <summary>
    /// Queues the equilibrate request and returns at once, so 0 does not mean equilibration has
    /// finished; max_equilibrate_time is a separate blocking query.
    /// </summary>
    public int wrapped_equilibrate()
    {
      if(_initialized)
      {
            // declare, allocate, and initialize the request Command.
          short cmd_len = 4;
        byte[] cmd = new byte[cmd_len];
        short cmd_id = (short)ACTIONS.EQUILIBRATE;
          BitRoutines.Copy(cmd, 0, cmd_len);
          int offset = 2;
          BitRoutines.Copy(cmd, offset, cmd_id);

            // act
        if(!this._cmdQ.Push(cmd)) { return 3; } // enqueue failure

        try
          { _action_start_signal.Release(); }
        catch
          { return 7; } // sem post failure
        return 0;
      }
      return 6; // not initialized
    }

    public int max_equilibrate_time(out int wpd_max_equilibrate_time__sec)
    {
      wpd_max_equilibrate_time__sec = 0;
      int rc = -1;
      if(mutex.WaitOne(MaxWaitMillis, false))
      {
        rc = wrapped_max_equilibrate_time( out wpd_max_equilibrate_time__sec);
        mutex.ReleaseMutex();
      }
      return rc;
    }
    /// <summary>
    /// Blocking query for an int number of seconds read from its 4-byte slot; 0 is also what a
    /// failed call leaves in the out value.
    /// </summary>
    public int wrapped_max_equilibrate_time(  out int   max_equilibrate_time__sec)
    {
      max_equilibrate_time__sec = 0;
      if(_initialized)
      {
            // declare, allocate, and initialize the request Command.
          short cmd_len = (short)(4+4);
        byte[] cmd = new byte[cmd_len];
        short cmd_id = (short)ACTIONS.MAX_EQUILIBRATE_TIME;
          BitRoutines.Copy(cmd, 0, cmd_len);
          int offset = 2;
          BitRoutines.Copy(cmd, offset, cmd_id);
            offset += 2;
          if(!_action_mutex.WaitOne(MaxWaitMillis, false))
            { return 2; } // lock failure
          int id = GetNewActionID();
          BitRoutines.Copy(cmd, offset, id);
            offset += 4;

            // clear main signal
          do {} while(this._action_done_signal.WaitOne(0,false));

            // act
        if(!this._cmdQ.Push(cmd)) { _action_mutex.ReleaseMutex(); return 3; } // enqueue failure

        try
          { _action_start_signal.Release(); }
        catch
          { _action_mutex.ReleaseMutex(); return 7; } // sem post failure
        if(!this._action_done_signal.WaitOne(MaxWaitMillis, false))
          { _action_mutex.ReleaseMutex(); return 4; } // timeout
        if(GetPropertyActionID() != id)
          { _action_mutex.ReleaseMutex();  return 5; } // inconsistent
            // bind parameters
          max_equilibrate_time__sec = get_max_equilibrate_time__sec();

        _action_mutex.ReleaseMutex();
        return 0;
      }
      return 6; // not initialized
    }

    /// <summary>
    /// Returns -1 on mutex timeout, leaving the out value at 0.0.
    /// </summary>
    public int start_acq(out double wpd_start_acq__max_delay)
    {
      wpd_start_acq__max_delay = 0.0;
      int rc = -1;
      if(mutex.WaitOne(MaxWaitMillis, false))
      {
        rc = wrapped_start_acq( out wpd_start_acq__max_delay);
        mutex.ReleaseMutex();
      }
      return rc;
    }
    /// <summary>
    /// Although it starts an action, this is a blocking query. It waits for completion and returns
    /// a double from the 8-byte slot, and leaves 0.0 on any failure.
    /// </summary>
    public int wrapped_start_acq(  out double   start_acq__max_delay)
    {
      start_acq__max_delay = 0.0;
      if(_initialized)
      {
            // declare, allocate, and initialize the request Command.
          short cmd_len = (short)(4+4);
        byte[] cmd = new byte[cmd_len];
        short cmd_id = (short)ACTIONS.START_ACQ;
          BitRoutines.Copy(cmd, 0, cmd_len);
          int offset = 2;
          BitRoutines.Copy(cmd, offset, cmd_id);
            offset += 2;
          if(!_action_mutex.WaitOne(MaxWaitMillis, false))
            { return 2; } // lock failure
          int id = GetNewActionID();
          BitRoutines.Copy(cmd, offset, id);
            offset += 4;

            // clear main signal
          do {} while(this._action_done_signal.WaitOne(0,false));

            // act
        if(!this._cmdQ.Push(cmd)) { _action_mutex.ReleaseMutex(); return 3; } // enqueue failure

        try
          { _action_start_signal.Release(); }
        catch
          { _action_mutex.ReleaseMutex(); return 7; } // sem post failure
        // A timeout returns 4 even though the start request was already queued for the worker.
        if(!this._action_done_signal.WaitOne(MaxWaitMillis, false))
          { _action_mutex.ReleaseMutex(); return 4; } // timeout
        if(GetPropertyActionID() != id)
          { _action_mutex.ReleaseMutex();  return 5; } // inconsistent
            // bind parameters
          start_acq__max_delay = get_start_acq__max_delay();

        _action_mutex.ReleaseMutex();
        return 0;
      }
      return 6; // not initialized
    }

    /// <summary>
    /// Fire-and-forget counterpart of start_acq: it returns once the 4-byte header is queued and
    /// signalled.
    /// </summary>
    public int stop_acq()
    {
      int rc = -1;
      if(mutex.WaitOne(MaxWaitMillis, false))
      {
        rc = wrapped_stop_acq();
        mutex.ReleaseMutex();
      }
      return rc;
    }
    public int wrapped_stop_acq()
    {
      if(_initialized)
      {
            // declare, allocate, and initialize the request Command.
          short cmd_len = 4;
        byte[] cmd = new byte[cmd_len];
        short cmd_id = (short)ACTIONS.STOP_ACQ;
          BitRoutines.Copy(cmd, 0, cmd_len);
          int offset = 2;
          BitRoutines.Copy(cmd, offset, cmd_id);

            // act
        if(!this._cmdQ.Push(cmd)) { return 3; } // enqueue failure

        try
          { _action_start_signal.Release(); }
        catch
          { return 7; } // sem post failure
        return 0;
      }
      return 6; // not initialized
    }

    public int get_acq_status(out int wpd_get_acq_status__status)
    {
      wpd_get_acq_status__status = 0;
      int rc = -1;
      if(mutex.WaitOne(MaxWaitMillis, false))
      {
        rc = wrapped_get_acq_status( out wpd_get_acq_status__status);
        mutex.ReleaseMutex();
      }
      return rc;
    }
    /// <summary>
    /// Blocking query for the int status slot, which is the last slot the constructor reserved; 0
    /// is left on any failure.
    /// </summary>
    public int wrapped_get_acq_status(  out int   get_acq_status__status)
    {
      get_acq_status__status = 0;
      if(_initialized)
      {
            // declare, allocate, and initialize the request Command.
          short cmd_len = (short)(4+4);
        byte[] cmd = new byte[cmd_len];
        short cmd_id = (short)ACTIONS.GET_ACQ_STATUS;
          BitRoutines.Copy(cmd, 0, cmd_len);
          int offset = 2;
          BitRoutines.Copy(cmd, offset, cmd_id);
            offset += 2;
          if(!_action_mutex.WaitOne(MaxWaitMillis, false))
            { return 2; } // lock failure
          int id = GetNewActionID();
          BitRoutines.Copy(cmd, offset, id);
            offset += 4;

            // clear main signal
          do {} while(this._action_done_signal.WaitOne(0,false));

            // act
        if(!this._cmdQ.Push(cmd)) { _action_mutex.ReleaseMutex(); return 3; } // enqueue failure

        try
          { _action_start_signal.Release(); }
        catch
          { _action_mutex.ReleaseMutex(); return 7; } // sem post failure
        // Waits for the worker's completion, up to MaxWaitMillis, after the action mutex and id
        // are in place.
        if(!this._action_done_signal.WaitOne(MaxWaitMillis, false))
          { _action_mutex.ReleaseMutex(); return 4; } // timeout
        if(GetPropertyActionID() != id)
          { _action_mutex.ReleaseMutex();  return 5; } // inconsistent
            // bind parameters
          get_acq_status__status = get_get_acq_status__status();

        _action_mutex.ReleaseMutex();
        return 0;
      }
      return 6; // not initialized
    }

    /// <summary>
    /// Fire-and-forget; the three strings are passed through unchanged to the wrapped_ encoder.
    /// </summary>
    public int set_sample(string   wpd_batch_id,
                          string   wpd_seq_name,
                          string   wpd_method_name)
    {
      int rc = -1;
      if(mutex.WaitOne(MaxWaitMillis, false))
      {
        rc = wrapped_set_sample(   wpd_batch_id,    wpd_seq_name,    wpd_method_name);
        mutex.ReleaseMutex();
      }
      return rc;
    }
    public int wrapped_set_sample(  string   batch_id,
                                    string   seq_name,
                                    string   method_name)
    {
      if(_initialized)
      {
            // declare, allocate, and initialize the request Command.
          short cmd_len = (short)(4+Qualevex.Utilities.ComponentInterface.MAXSTRLEN+Qualevex.Utilities.ComponentInterface.MAXSTRLEN+Qualevex.Utilities.ComponentInterface.MAXSTRLEN);
        // Three MAXSTRLEN slots follow the header: batch id at 4, sequence name at 4+MAXSTRLEN and
        // method name at 4+2*MAXSTRLEN. With a MAXSTRLEN of 256 the total is 772 bytes, and it
        // must stay within a short's 32767.
        byte[] cmd = new byte[cmd_len];
        short cmd_id = (short)ACTIONS.SET_SAMPLE;
          BitRoutines.Copy(cmd, 0, cmd_len);
          int offset = 2;
          BitRoutines.Copy(cmd, offset, cmd_id);
            offset += 2;
          // Each string is capped one below its slot width, and the offset moves by the full width
          // so later fields stay at fixed positions.
          BitRoutines.Copy(cmd, offset, batch_id, Qualevex.Utilities.ComponentInterface.MAXSTRLEN - 1);
          offset += Qualevex.Utilities.ComponentInterface.MAXSTRLEN;
          BitRoutines.Copy(cmd, offset, seq_name, Qualevex.Utilities.ComponentInterface.MAXSTRLEN - 1);
          offset += Qualevex.Utilities.ComponentInterface.MAXSTRLEN;
          BitRoutines.Copy(cmd, offset, method_name, Qualevex.Utilities.ComponentInterface.MAXSTRLEN - 1);
          offset += Qualevex.Utilities.ComponentInterface.MAXSTRLEN;

            // act
        if(!this._cmdQ.Push(cmd)) { return 3; } // enqueue failure

        try
          { _action_start_signal.Release(); }
        catch
          { return 7; } // sem post failure
        return 0;
      }
      return 6; // not initialized
    }

    public int standby()
    {
      int rc = -1;
      if(mutex.WaitOne(MaxWaitMillis, false))
      {
        rc = wrapped_standby();
        mutex.ReleaseMutex();
      }
      return rc;
    }
    /// <summary>
    /// Header-only command like disconnect; it returns once queued, not once the instrument is in
    /// standby.
    /// </summary>
    public int wrapped_standby()
    {
      if(_initialized)
      {
            // declare, allocate, and initialize the request Command.
          short cmd_len = 4;
        byte[] cmd = new byte[cmd_len];
        short cmd_id = (short)ACTIONS.STANDBY;
          BitRoutines.Copy(cmd, 0, cmd_len);
          int offset = 2;
          BitRoutines.Copy(cmd, offset, cmd_id);

            // act
        if(!this._cmdQ.Push(cmd)) { return 3; } // enqueue failure

        try
          { _action_start_signal.Release(); }
        catch
          { return 7; } // sem post failure
        return 0;
      }
      return 6; // not initialized
    }

    /// <summary>
    /// Dispatches a parsed command by its id. Query actions put a text reply of the form IFName,
    /// action name, then &lt;param&gt;=value into the result, and only when the call returned 0;
    /// the name is quoted and numbers are not. Other actions and failed queries yield an empty
    /// string. Ids not listed here go to the base class.
    /// </summary>
    public override string process_command(Command cmd)
    {
      int rc = 0;
      string outcmd = "";
      switch(cmd.CmdId)
      {
        case (int)ACTIONS.CONNECT_REM_SERVER:
          // Params are read by position: the address string first, then the port int.
          rc = connect_rem_server(cmd.Params[0].Str, cmd.Params[1].Int);
          break;
        case (int)ACTIONS.CONNECT_MASS_SPEC:
          rc = connect_mass_spec(cmd.Params[0].Str, cmd.Params[1].Int);
          break;
        case (int)ACTIONS.GET_INSTRUMENT_NAME:
          string name;
          rc = get_instrument_name(out name);
          if(rc == 0)
            { outcmd = IFName+" get_instrument_name <name>=\""+name+"\""; }
          break;
        case (int)ACTIONS.DISCONNECT:
          rc = disconnect();
          break;
        case (int)ACTIONS.IS_CONNECTED_REM_SERVER:
          int connected;
          rc = is_connected_rem_server(out connected);
          if(rc == 0)
            { outcmd = IFName+" is_connected_rem_server <connected>="+connected; }
          break;
        case (int)ACTIONS.IS_CONNECTED_MASS_SPEC:
          // Reuses the connected local declared in the previous case; switch sections share one
          // scope, and the out argument assigns it before use.
          rc = is_connected_mass_spec(out connected);
          if(rc == 0)
            { outcmd = IFName+" is_connected_mass_spec <connected>="+connected; }
          break;
        case (int)ACTIONS.EQUILIBRATE:
          rc = equilibrate();
          break;
        case (int)ACTIONS.MAX_EQUILIBRATE_TIME:
          int sec;
          rc = max_equilibrate_time(out sec);
          if(rc == 0)
            { outcmd = IFName+" max_equilibrate_time <sec>="+sec; }
          break;
        case (int)ACTIONS.START_ACQ:
          double max_delay;
          rc = start_acq(out max_delay);
          // String concatenation formats the double with the current culture.
          if(rc == 0)
            { outcmd = IFName+" start_acq <max_delay>="+max_delay; }
          break;
        case (int)ACTIONS.STOP_ACQ:
          rc = stop_acq();
          break;
        case (int)ACTIONS.GET_ACQ_STATUS:
          int status;
          rc = get_acq_status(out status);
          if(rc == 0)
            { outcmd = IFName+" get_acq_status <status>="+status; }
          break;
        case (int)ACTIONS.SET_SAMPLE:
          // Params are read in order as batch id, sequence name, method name.
          rc = set_sample(cmd.Params[0].Str, cmd.Params[1].Str, cmd.Params[2].Str);
          break;
        case (int)ACTIONS.STANDBY:
          rc = standby();
          break;
        default: // not found
          // Unknown ids, including ones a subclass does not handle, return whatever the base
          // dispatch produces.
          outcmd = base.process_command(cmd);
          break;
      }
      return outcmd;
    }

  }
}
