/*
 * Exposes an IValve component through a binary and a text command path. process_command_ifs reads
 * the action id from bytes 2 and 3 and calls the component. For get_status and get_position it
 * also writes the 32-bit result into its reserved 4-byte slot in _properties, records the action
 * id and releases _action_done_signal; reset_valve and set_position do none of this.
 * process_command makes the same calls from a parsed Command and returns a text line, which is
 * empty for the two actions without a result.
 */
namespace Qualevex.RENNETEC
{
using System;

using Qualevex.Error;
using Qualevex.Utilities;

public class ValveIFS : ComponentIFS
{
  private IValve _comp;

  public ValveIFS(string name, IValve comp)
  : base(name, comp)
  {
    _cmdName2Int["reset_valve"] = (int)ACTIONS.RESET_VALVE;
    _cmdName2Int["get_status"] = (int)ACTIONS.GET_STATUS;
    _cmdName2Int["set_position"] = (int)ACTIONS.SET_POSITION;
    _cmdName2Int["get_position"] = (int)ACTIONS.GET_POSITION;

    // Two result slots of 4 bytes each are reserved in this order from the inherited _offset.
    _get_status__sptr = _offset; _offset += 4;
    _get_position__pptr = _offset; _offset += 4;

    _comp = comp;

    _qsize = 1000000;
  }

  /// <summary>
  /// Values run RESET_VALVE 12, GET_STATUS 13, SET_POSITION 14, GET_POSITION 15.
  /// </summary>
  private enum ACTIONS
  {
    RESET_VALVE = 12,
    GET_STATUS,
    SET_POSITION,
    GET_POSITION
  }

  private int _get_status__sptr;
  protected void set_get_status__s(System.Int32 get_status__s)
  {
    _properties.Write(_get_status__sptr,System.BitConverter.GetBytes(get_status__s));
  }

  private int _get_position__pptr;
  protected void set_get_position__p(System.Int32 get_position__p)
  {
    _properties.Write(_get_position__pptr,System.BitConverter.GetBytes(get_position__p));
  }

  protected override void process_command_ifs(byte[] cmd)
  {
    short cmdId = (short)((cmd[3] << 8) + cmd[2]);
    
    // Reset uses no payload, so it acts on the id alone.
    if (cmdId == (int)ACTIONS.RESET_VALVE)
    {
      _comp.reset_valve();

      return;
    }
    else if (cmdId == (int)ACTIONS.GET_STATUS)
    {
      int pc = 4;

      System.Int32 mget_status__s; 
      _comp.get_status(out mget_status__s);
      System.Int32 id = 0;
      BitRoutines.Memcpy(ref id, cmd, pc); pc += 4;

      set_get_status__s(mget_status__s);

      base.SetPropertyActionId(id);

      // Released only after the result and the action id are written.
      _action_done_signal.Release();
      return;
    }
    else if (cmdId == (int)ACTIONS.SET_POSITION)
    {
      int pc = 4;

      System.Int32 p = 0;
      // The position is the 4-byte value at byte 4; in the get branches those same bytes hold the
      // action id.
      BitRoutines.Memcpy(ref p, cmd, pc); pc += 4;

      _comp.set_position(p);

      return;
    }
    else if (cmdId == (int)ACTIONS.GET_POSITION)
    {
      int pc = 4;

      System.Int32 mget_position__p; 
      _comp.get_position(out mget_position__p);
      System.Int32 id = 0;
      BitRoutines.Memcpy(ref id, cmd, pc); pc += 4;

      set_get_position__p(mget_position__p);

      base.SetPropertyActionId(id);

      _action_done_signal.Release();
      return;
    }
    // Any id not matched above goes to the base handler.
    base.process_command_ifs(cmd);
  }

  public override string process_command(Command cmd)
  {
    string ret = "";
    int ind = cmd.CmdId;
    switch (ind)
    {
      case (int)ACTIONS.RESET_VALVE:
      {
        // Call routine
        _comp.reset_valve();

        break;
      }
      case (int)ACTIONS.GET_STATUS:
      {
        // Call routine
        System.Int32 get_status__s;
        _comp.get_status(out get_status__s);

        ret = IFName + " get_status <s>=" + (get_status__s).ToString();
        break;
      }
      case (int)ACTIONS.SET_POSITION:
      {
        // Call routine
        _comp.set_position(cmd.Params[0].Int);

        break;
      }
      case (int)ACTIONS.GET_POSITION:
      {
        // Call routine
        System.Int32 get_position__p;
        _comp.get_position(out get_position__p);

        ret = IFName + " get_position <p>=" + (get_position__p).ToString();
        break;
      }
      default:
        ret = base.process_command(cmd);
        break;
    }
    return ret;
  }
}
}
