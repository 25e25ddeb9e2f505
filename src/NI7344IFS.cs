/*
 * Exposes an INI7344 component through two command paths. In the binary path, process_command_ifs
 * decodes a byte command and calls the component; for the five get actions it also writes the
 * 32-bit result into the shared _properties block and releases _action_done_signal. In the text
 * path, process_command takes a parsed Command and returns the result as a string. The constructor
 * maps command names to action ids and reserves one 4-byte result slot per get action by advancing
 * the inherited _offset.
 */
namespace Qualevex.RENNETEC
{
using System;

using Qualevex.Error;
using Qualevex.Utilities;

public class NI7344IFS : ComponentIFS
{
  /// <summary>
  /// Kept with its specific interface type so the handlers can call its methods; the same object
  /// also goes to the base constructor.
  /// </summary>
  private INI7344 _comp;

  public NI7344IFS(string name, INI7344 comp)
  : base(name, comp)
  {
    _cmdName2Int["get_ID"] = (int)ACTIONS.GET_ID;
    _cmdName2Int["get_new_dir_var"] = (int)ACTIONS.GET_NEW_DIR_VAR;
    _cmdName2Int["get_new_indir_var"] = (int)ACTIONS.GET_NEW_INDIR_VAR;
    _cmdName2Int["get_new_label"] = (int)ACTIONS.GET_NEW_LABEL;
    _cmdName2Int["get_new_prog"] = (int)ACTIONS.GET_NEW_PROG;
    _cmdName2Int["free_dir_var"] = (int)ACTIONS.FREE_DIR_VAR;
    _cmdName2Int["free_label"] = (int)ACTIONS.FREE_LABEL;
    _cmdName2Int["free_prog"] = (int)ACTIONS.FREE_PROG;

    // Each slot takes the current _offset and advances it by 4, so the slots follow one another in
    // this order after whatever is already reserved; if _offset were 0 here, ID would sit at 0,
    // dirvar at 4, indirvar at 8, label at 12 and prog at 16.
    _get_ID__IDptr = _offset; _offset += 4;
    _get_new_dir_var__dirvarptr = _offset; _offset += 4;
    _get_new_indir_var__indirvarptr = _offset; _offset += 4;
    _get_new_label__labelptr = _offset; _offset += 4;
    _get_new_prog__progptr = _offset; _offset += 4;

    _comp = comp;

    _qsize = 1000000;
  }

  /// <summary>
  /// Ids count up from 12, so GET_ID is 12 and FREE_PROG is 19; only GET_NEW_INDIR_VAR and the
  /// three free actions take an input value.
  /// </summary>
  private enum ACTIONS
  {
    GET_ID = 12,
    GET_NEW_DIR_VAR,
    GET_NEW_INDIR_VAR,
    GET_NEW_LABEL,
    GET_NEW_PROG,
    FREE_DIR_VAR,
    FREE_LABEL,
    FREE_PROG
  }

  private int _get_ID__IDptr;
  /// <summary>
  /// Writes the 4 bytes from BitConverter, in the machine's byte order, into the slot reserved in
  /// the constructor; the four setters below do the same for their own slots.
  /// </summary>
  protected void set_get_ID__ID(System.Int32 get_ID__ID)
  {
    _properties.Write(_get_ID__IDptr,System.BitConverter.GetBytes(get_ID__ID));
  }

  private int _get_new_dir_var__dirvarptr;
  protected void set_get_new_dir_var__dirvar(System.Int32 get_new_dir_var__dirvar)
  {
    _properties.Write(_get_new_dir_var__dirvarptr,System.BitConverter.GetBytes(get_new_dir_var__dirvar));
  }

  private int _get_new_indir_var__indirvarptr;
  protected void set_get_new_indir_var__indirvar(System.Int32 get_new_indir_var__indirvar)
  {
    _properties.Write(_get_new_indir_var__indirvarptr,System.BitConverter.GetBytes(get_new_indir_var__indirvar));
  }

  private int _get_new_label__labelptr;
  protected void set_get_new_label__label(System.Int32 get_new_label__label)
  {
    _properties.Write(_get_new_label__labelptr,System.BitConverter.GetBytes(get_new_label__label));
  }

  private int _get_new_prog__progptr;
  protected void set_get_new_prog__prog(System.Int32 get_new_prog__prog)
  {
    _properties.Write(_get_new_prog__progptr,System.BitConverter.GetBytes(get_new_prog__prog));
  }

  protected override void process_command_ifs(byte[] cmd)
  {
    // Bytes 2 and 3 hold the action id, low byte first; for example cmd[2]=0x0E and cmd[3]=0x00
    // give 14, GET_NEW_INDIR_VAR.
    short cmdId = (short)((cmd[3] << 8) + cmd[2]);
    
    if (cmdId == (int)ACTIONS.GET_ID)
    {
      int pc = 4;

      System.Int32 mget_ID__ID; 
      _comp.get_ID(out mget_ID__ID);
      System.Int32 id = 0;
      // With no input value, the action id is the 4-byte value starting at byte 4.
      BitRoutines.Memcpy(ref id, cmd, pc); pc += 4;

      // Result and action id are both written before the signal is released, so a waiter finds
      // them already in place.
      set_get_ID__ID(mget_ID__ID);

      base.SetPropertyActionId(id);

      _action_done_signal.Release();
      return;
    }
    else if (cmdId == (int)ACTIONS.GET_NEW_DIR_VAR)
    {
      int pc = 4;

      System.Int32 mget_new_dir_var__dirvar; 
      _comp.get_new_dir_var(out mget_new_dir_var__dirvar);
      System.Int32 id = 0;
      BitRoutines.Memcpy(ref id, cmd, pc); pc += 4;

      set_get_new_dir_var__dirvar(mget_new_dir_var__dirvar);

      base.SetPropertyActionId(id);

      _action_done_signal.Release();
      return;
    }
    else if (cmdId == (int)ACTIONS.GET_NEW_INDIR_VAR)
    {
      int pc = 4;

      System.Int32 indirvar = 0;
      // Here the input takes bytes 4 to 7, which moves the action id to bytes 8 to 11.
      BitRoutines.Memcpy(ref indirvar, cmd, pc); pc += 4;
      System.Int32 mget_new_indir_var__indirvar; 
      _comp.get_new_indir_var(indirvar, out mget_new_indir_var__indirvar);
      System.Int32 id = 0;
      BitRoutines.Memcpy(ref id, cmd, pc); pc += 4;

      set_get_new_indir_var__indirvar(mget_new_indir_var__indirvar);

      base.SetPropertyActionId(id);

      _action_done_signal.Release();
      return;
    }
    else if (cmdId == (int)ACTIONS.GET_NEW_LABEL)
    {
      int pc = 4;

      System.Int32 mget_new_label__label; 
      _comp.get_new_label(out mget_new_label__label);
      System.Int32 id = 0;
      BitRoutines.Memcpy(ref id, cmd, pc); pc += 4;

      set_get_new_label__label(mget_new_label__label);

      base.SetPropertyActionId(id);

      _action_done_signal.Release();
      return;
    }
    else if (cmdId == (int)ACTIONS.GET_NEW_PROG)
    {
      int pc = 4;

      System.Int32 mget_new_prog__prog; 
      _comp.get_new_prog(out mget_new_prog__prog);
      System.Int32 id = 0;
      BitRoutines.Memcpy(ref id, cmd, pc); pc += 4;

      set_get_new_prog__prog(mget_new_prog__prog);

      base.SetPropertyActionId(id);

      _action_done_signal.Release();
      return;
    }
    else if (cmdId == (int)ACTIONS.FREE_DIR_VAR)
    {
      // Free actions read one 4-byte input at byte 4, and they neither write a result nor release
      // _action_done_signal.
      int pc = 4;

      System.Int32 dirvar = 0;
      BitRoutines.Memcpy(ref dirvar, cmd, pc); pc += 4;

      _comp.free_dir_var(dirvar);

      return;
    }
    else if (cmdId == (int)ACTIONS.FREE_LABEL)
    {
      int pc = 4;

      System.Int32 label = 0;
      BitRoutines.Memcpy(ref label, cmd, pc); pc += 4;

      _comp.free_label(label);

      return;
    }
    else if (cmdId == (int)ACTIONS.FREE_PROG)
    {
      int pc = 4;

      System.Int32 prog = 0;
      BitRoutines.Memcpy(ref prog, cmd, pc); pc += 4;

      _comp.free_prog(prog);

      return;
    }
    base.process_command_ifs(cmd);
  }

  /// <summary>
  /// Makes the same component calls with inputs from cmd.Params and returns a line naming the
  /// interface, the action and the values; the free actions return an empty string.
  /// </summary>
  public override string process_command(Command cmd)
  {
    string ret = "";
    int ind = cmd.CmdId;
    switch (ind)
    {
      case (int)ACTIONS.GET_ID:
      {
        // Call routine
        System.Int32 get_ID__ID;
        _comp.get_ID(out get_ID__ID);

        ret = IFName + " get_ID <ID>=" + (get_ID__ID).ToString();
        break;
      }
      case (int)ACTIONS.GET_NEW_DIR_VAR:
      {
        // Call routine
        System.Int32 get_new_dir_var__dirvar;
        _comp.get_new_dir_var(out get_new_dir_var__dirvar);

        ret = IFName + " get_new_dir_var <dirvar>=" + (get_new_dir_var__dirvar).ToString();
        break;
      }
      case (int)ACTIONS.GET_NEW_INDIR_VAR:
      {
        // Call routine
        System.Int32 get_new_indir_var__indirvar;
        _comp.get_new_indir_var(cmd.Params[0].Int, out get_new_indir_var__indirvar);

        // The input is printed under the <dirvar> tag and the result under <indirvar>.
        ret = IFName + " get_new_indir_var <dirvar>=" + cmd.Params[0].Int.ToString()+" <indirvar>="+(get_new_indir_var__indirvar).ToString();
        break;
      }
      case (int)ACTIONS.GET_NEW_LABEL:
      {
        // Call routine
        System.Int32 get_new_label__label;
        _comp.get_new_label(out get_new_label__label);

        ret = IFName + " get_new_label <label>=" + (get_new_label__label).ToString();
        break;
      }
      case (int)ACTIONS.GET_NEW_PROG:
      {
        // Call routine
        System.Int32 get_new_prog__prog;
        _comp.get_new_prog(out get_new_prog__prog);

        ret = IFName + " get_new_prog <prog>=" + (get_new_prog__prog).ToString();
        break;
      }
      case (int)ACTIONS.FREE_DIR_VAR:
      {
        // Call routine
        _comp.free_dir_var(cmd.Params[0].Int);

        break;
      }
      case (int)ACTIONS.FREE_LABEL:
      {
        // Call routine
        _comp.free_label(cmd.Params[0].Int);

        break;
      }
      case (int)ACTIONS.FREE_PROG:
      {
        // Call routine
        _comp.free_prog(cmd.Params[0].Int);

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
