/*
 * Connects a mass spectrometer component to two command channels. On the binary channel, a byte
 * array carries a 16-bit command id and fixed-layout arguments. On the text channel, a parsed
 * Command carries an id and positional parameters. The constructor registers each command name
 * against an id and reserves one slot per query result in the inherited property area. Binary
 * queries call the component, store the result in its slot, record the caller's action id and then
 * release the done signal, while text queries return the result as a string. Any id this class
 * does not match is passed to the base class on both channels.
 */
using System;
using Qualevex.Utilities;

namespace Qualevex.RENNETEC
{
  public class MassSpecIFS : ComponentIFS
  {

    /// <summary>
    /// Command ids run from 12 to 24. A subclass that adds ids checks its own ids before deferring
    /// here, so it has to pick values outside this range or it will hide the inherited command.
    /// </summary>
    private enum ACTIONS
    {
      CONNECT_REM_SERVER = 12 ,
      CONNECT_MASS_SPEC = 13 ,
      GET_INSTRUMENT_NAME = 14 ,
      DISCONNECT = 15 ,
      IS_CONNECTED_REM_SERVER = 16 ,
      IS_CONNECTED_MASS_SPEC = 17 ,
      EQUILIBRATE = 18 ,
      MAX_EQUILIBRATE_TIME = 19 ,
      START_ACQ = 20 ,
      STOP_ACQ = 21 ,
      GET_ACQ_STATUS = 22 ,
      SET_SAMPLE = 23 ,
      STANDBY = 24 
    }

    /// <summary>
    /// Byte offsets into the inherited property area where each query result is stored. They are
    /// fixed once in the constructor and not changed afterwards.
    /// </summary>
    private int _get_instrument_name__nameptr;
    private int _is_connected_rem_server__connectedptr;
    private int _is_connected_mass_spec__connectedptr;
    private int _max_equilibrate_time__secptr;
    private int _start_acq__max_delayptr;
    private int _get_acq_status__statusptr;
    /// <summary>
    /// Kept with the IMassSpec type so the mass-spec calls can be made on it. The same object is
    /// also passed to the base constructor.
    /// </summary>
    private IMassSpec _comp;

    public MassSpecIFS (string name, IMassSpec comp) : base(name, comp)
    {
      // Adding a command needs an entry here, a branch in each of the two dispatchers and, for a
      // query, a reserved slot and a setter.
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
      // Slots are packed in order from the current _offset, and each one advances it by the size
      // of its value: MAXSTRLEN bytes for the name, 4 for each int and 8 for the double. From a
      // start B, the name sits at B, the two connection flags at B+MAXSTRLEN and B+MAXSTRLEN+4,
      // the equilibrate time at +8, max_delay at +12 and status at +20. That leaves _offset at
      // B+MAXSTRLEN+24. Reordering or resizing one slot moves every slot after it.
      _get_instrument_name__nameptr = _offset;
      _offset += ComponentInterface.MAXSTRLEN;
      _is_connected_rem_server__connectedptr = _offset;
      _offset += 4;
      _is_connected_mass_spec__connectedptr = _offset;
      _offset += 4;
      _max_equilibrate_time__secptr = _offset;
      _offset += 4;
      _start_acq__max_delayptr = _offset;
      // 8 bytes because max_delay is a double; every other numeric slot here holds a 4-byte int.
      _offset += 8;
      _get_acq_status__statusptr = _offset;
      _offset += 4;
      _comp = comp;
      _qsize = 1000000;
    }

    /// <summary>
    /// The slot reserved for the name is MAXSTRLEN bytes wide, and the first connection flag slot
    /// starts immediately after it.
    /// </summary>
    protected void set_get_instrument_name__name (string get_instrument_name__name)
    {
      _properties.Write(_get_instrument_name__nameptr, BitRoutines.GetBytes(get_instrument_name__name));
    }

    /// <summary>
    /// Each int setter writes the 4 bytes from BitConverter, in the machine's byte order, at its
    /// own slot.
    /// </summary>
    protected void set_is_connected_rem_server__connected (int is_connected_rem_server__connected)
    {
      _properties.Write(_is_connected_rem_server__connectedptr, BitConverter.GetBytes(is_connected_rem_server__connected));
    }

    protected void set_is_connected_mass_spec__connected (int is_connected_mass_spec__connected)
    {
      _properties.Write(_is_connected_mass_spec__connectedptr, BitConverter.GetBytes(is_connected_mass_spec__connected));
    }

    protected void set_max_equilibrate_time__sec (int max_equilibrate_time__sec)
    {
      _properties.Write(_max_equilibrate_time__secptr, BitConverter.GetBytes(max_equilibrate_time__sec));
    }

    /// <summary>
    /// The double is written as 8 bytes, which matches the width reserved for this slot.
    /// </summary>
    protected void set_start_acq__max_delay (double start_acq__max_delay)
    {
      _properties.Write(_start_acq__max_delayptr, BitConverter.GetBytes(start_acq__max_delay));
    }

    protected void set_get_acq_status__status (int get_acq_status__status)
    {
      _properties.Write(_get_acq_status__statusptr, BitConverter.GetBytes(get_acq_status__status));
    }

    /// <summary>
    /// Bytes 2 and 3 hold the command id low byte first, and arguments or an action id start at
    /// byte 4. For example, cmd[2] = 20 and cmd[3] = 0 give 20, which is START_ACQ. An array
    /// shorter than 4 bytes throws when cmd[3] is indexed.
    /// </summary>
    protected override void process_command_ifs (byte[] cmd)
    {
      // The two bytes combine to at most 65535. The cast to short turns anything above 32767
      // negative, and such values match no id here and go to the base handler.
      short cmdval = (short) ((cmd[3] << 8) + cmd[2]);
      if (cmdval == (int)ACTIONS.CONNECT_REM_SERVER)
      {
        // The host is a fixed MAXSTRLEN-byte string at byte 4, followed by the port as an int at
        // byte 4 + MAXSTRLEN.
        int ptr = 4;
        string host = BitRoutines.GetString(cmd, ptr, ComponentInterface.MAXSTRLEN);
        ptr += ComponentInterface.MAXSTRLEN;
        int port = 0;
        BitRoutines.Memcpy(ref port, cmd, ptr);
        ptr += 4;
        // Connect commands only forward the call; they store no result, record no action id and
        // release no signal.
        _comp.connect_rem_server(ipaddr:host, port:port);
        return;
      }
      if (cmdval == (int)ACTIONS.CONNECT_MASS_SPEC)
      {
        int ptr = 4;
        string host = BitRoutines.GetString(cmd, ptr, ComponentInterface.MAXSTRLEN);
        ptr += ComponentInterface.MAXSTRLEN;
        int port = 0;
        BitRoutines.Memcpy(ref port, cmd, ptr);
        ptr += 4;
        _comp.connect_mass_spec(ipaddr:host, port:port);
        return;
      }
      if (cmdval == (int)ACTIONS.GET_INSTRUMENT_NAME)
      {
        int ptr = 4;
        string name;
        // Every binary query below uses this order: call the component, read the action id from
        // bytes 4 to 7, store the result, store the action id, and release the done signal last.
        // That way the result and the id are both in place before the signal is released. If the
        // component call throws, none of the three steps after it happen.
        _comp.get_instrument_name(out name);
        int action_id = 0;
        BitRoutines.Memcpy(ref action_id, cmd, ptr);
        ptr += 4;
        set_get_instrument_name__name(name);
        SetPropertyActionId(action_id);
        _action_done_signal.Release();
        return;
      }
      // Disconnect, like the other commands with no result, returns straight after the call.
      if (cmdval == (int)ACTIONS.DISCONNECT)
      {
        _comp.disconnect();
        return;
      }
      if (cmdval == (int)ACTIONS.IS_CONNECTED_REM_SERVER)
      {
        int ptr = 4;
        int connected;
        _comp.is_connected_rem_server(out connected);
        int action_id = 0;
        BitRoutines.Memcpy(ref action_id, cmd, ptr);
        ptr += 4;
        set_is_connected_rem_server__connected(connected);
        SetPropertyActionId(action_id);
        _action_done_signal.Release();
        return;
      }
      if (cmdval == (int)ACTIONS.IS_CONNECTED_MASS_SPEC)
      {
        int ptr = 4;
        int connected;
        _comp.is_connected_mass_spec(out connected);
        int action_id = 0;
        BitRoutines.Memcpy(ref action_id, cmd, ptr);
        ptr += 4;
        set_is_connected_mass_spec__connected(connected);
        SetPropertyActionId(action_id);
        _action_done_signal.Release();
        return;
      }
      if (cmdval == (int)ACTIONS.EQUILIBRATE)
      {
        _comp.equilibrate();
        return;
      }
      if (cmdval == (int)ACTIONS.MAX_EQUILIBRATE_TIME)
      {
        int ptr = 4;
        int sec;
        _comp.max_equilibrate_time(out sec);
        int action_id = 0;
        BitRoutines.Memcpy(ref action_id, cmd, ptr);
        ptr += 4;
        set_max_equilibrate_time__sec(sec);
        SetPropertyActionId(action_id);
        _action_done_signal.Release();
        return;
      }
      if (cmdval == (int)ACTIONS.START_ACQ)
      {
        int ptr = 4;
        double max_delay;
        // max_delay comes back as a double, and it is the one query result here that needs the
        // 8-byte slot.
        _comp.start_acq(out max_delay);
        int action_id = 0;
        BitRoutines.Memcpy(ref action_id, cmd, ptr);
        ptr += 4;
        set_start_acq__max_delay(max_delay);
        SetPropertyActionId(action_id);
        _action_done_signal.Release();
        return;
      }
      if (cmdval == (int)ACTIONS.STOP_ACQ)
      {
        _comp.stop_acq();
        return;
      }
      if (cmdval == (int)ACTIONS.GET_ACQ_STATUS)
      {
        int ptr = 4;
        int status;
        _comp.get_acq_status(out status);
        int action_id = 0;
        BitRoutines.Memcpy(ref action_id, cmd, ptr);
        ptr += 4;
        set_get_acq_status__status(status);
        SetPropertyActionId(action_id);
        _action_done_signal.Release();
        return;
      }
      if (cmdval == (int)ACTIONS.SET_SAMPLE)
      {
        // Three fixed-width strings follow the id: sample at byte 4, flowcell at 4 + MAXSTRLEN and
        // method at 4 + 2·MAXSTRLEN. They are passed on as batch_id, seq_name and method_name.
        int ptr = 4;
        string sample;
        sample = BitRoutines.GetString(cmd, ptr, ComponentInterface.MAXSTRLEN);
        ptr += ComponentInterface.MAXSTRLEN;
        string flowcell;
        flowcell = BitRoutines.GetString(cmd, ptr, ComponentInterface.MAXSTRLEN);
        ptr += ComponentInterface.MAXSTRLEN;
        string method;
        method = BitRoutines.GetString(cmd, ptr, ComponentInterface.MAXSTRLEN);
        ptr += ComponentInterface.MAXSTRLEN;
        _comp.set_sample(batch_id:sample, seq_name:flowcell, method_name:method);
        return;
      }
      if (cmdval == (int)ACTIONS.STANDBY)
      {
        _comp.standby();
        return;
      }
      // Unmatched ids, including any outside 12 to 24, are handled by the base class.
      base.process_command_ifs(cmd);
    }

    /// <summary>
    /// Switches on the already parsed CmdId and reads arguments from Params by position. It returns
    /// a reply only for queries; commands with no result return an empty string.
    /// </summary>
    public override string process_command (Command cmd)
    {
      string return_msg = "";
      switch (cmd.CmdId)
      {
        case (int)ACTIONS.CONNECT_REM_SERVER:
        {
          // Expects the host string in Params[0] and the port int in Params[1].
          _comp.connect_rem_server(ipaddr: cmd.Params[0].Str, port: cmd.Params[1].Int);
          break;
        }
        case (int)ACTIONS.CONNECT_MASS_SPEC:
        {
          _comp.connect_mass_spec(ipaddr: cmd.Params[0].Str, port: cmd.Params[1].Int);
          break;
        }
        case (int)ACTIONS.GET_INSTRUMENT_NAME:
        {
          string name;
          _comp.get_instrument_name(out name);
          // The name is wrapped in quotes, while numeric results are not. With IFName "ms" and
          // name "X", the reply is ms get_instrument_name <name>="X".
          return_msg = IFName + " get_instrument_name <name>=\"" + name + "\"" ;
          break;
        }
        case (int)ACTIONS.DISCONNECT:
        {
          _comp.disconnect();
          break;
        }
        case (int)ACTIONS.IS_CONNECTED_REM_SERVER:
        {
          int connected;
          _comp.is_connected_rem_server(out connected);
          // The int is appended with its default ToString, so connected = 1 gives "<IFName>
          // is_connected_rem_server <connected>=1".
          return_msg = IFName + " is_connected_rem_server <connected>=" + connected;
          break;
        }
        case (int)ACTIONS.IS_CONNECTED_MASS_SPEC:
        {
          int connected;
          _comp.is_connected_mass_spec(out connected);
          return_msg = IFName + " is_connected_mass_spec <connected>=" + connected;
          break;
        }
        case (int)ACTIONS.EQUILIBRATE:
        {
          _comp.equilibrate();
          break;
        }
        case (int)ACTIONS.MAX_EQUILIBRATE_TIME:
        {
          int sec;
          _comp.max_equilibrate_time(out sec);
          return_msg = IFName + " max_equilibrate_time <sec>=" + sec;
          break;
        }
        case (int)ACTIONS.START_ACQ:
        {
          double max_delay;
          _comp.start_acq(out max_delay);
          // Concatenating a double formats it with the current culture, so the decimal separator
          // in this reply can differ between machines.
          return_msg = IFName + " start_acq <max_delay>=" + max_delay;
          break;
        }
        case (int)ACTIONS.STOP_ACQ:
        {
          _comp.stop_acq();
          break;
        }
        case (int)ACTIONS.GET_ACQ_STATUS:
        {
          int status;
          _comp.get_acq_status(out status);
          return_msg = IFName + " get_acq_status <status>=" + status;
          break;
        }
        case (int)ACTIONS.SET_SAMPLE:
        {
          // Params are read by position, so at least three are expected: 0 is the sample, 1 the
          // flowcell and 2 the method.
          _comp.set_sample(batch_id: cmd.Params[0].Str, seq_name: cmd.Params[1].Str, method_name: cmd.Params[2].Str);
          break;
        }
        case (int)ACTIONS.STANDBY:
        {
          _comp.standby();
          break;
        }
        default:
          // The base class's reply is returned unchanged.
          return_msg = base.process_command(cmd);
          break;
      }
      return return_msg;
    }
  }
}
