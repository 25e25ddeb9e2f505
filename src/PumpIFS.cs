/*
 * Connects a pump component to the binary and text command channels, with commands for solvent
 * composition, on/off state, reset, flow rate and pressure. The constructor registers twenty
 * command names with ids 12 to 31 and reserves a fixed slot for each query result in the inherited
 * property area. A binary set command reads its arguments from byte 4 onward and calls the pump. A
 * binary query calls the pump, writes its result slots, records the action id and releases the
 * done signal. The text channel makes the same calls with positional Params and returns query
 * results as formatted strings.
 */
using System;
using Qualevex.Utilities;

namespace Qualevex.RENNETEC
{
  public class PumpIFS : ComponentIFS
  {

    /// <summary>
    /// The mass-spec bridge uses some of the same numbers with other meanings. An id is interpreted
    /// only against the enum of the instance that receives it.
    /// </summary>
    private enum ACTIONS
    {
      GET_PUMP_TYPE = 12 ,
      SET_COMPOSITION = 13 ,
      GET_CMD_COMPOSITION = 14 ,
      GET_ACT_COMPOSITION = 15 ,
      GET_MODE = 16 ,
      GET_STATUS = 17 ,
      TURN_ON = 18 ,
      RESET_PUMP = 19 ,
      SET_CMD_FLOW_RATE = 20 ,
      GET_CMD_FLOW_RATE = 21 ,
      GET_ACT_FLOW_RATE = 22 ,
      SET_CMD_PRESSURE = 23 ,
      GET_CMD_PRESSURE = 24 ,
      GET_ACT_PRESSURE = 25 ,
      GET_MAX_RECORDED_PRESSURE = 26 ,
      RESET_MAX_RECORDED_PRESSURE = 27 ,
      SET_MAX_PRESSURE = 28 ,
      GET_MAX_PRESSURE = 29 ,
      SET_MIN_PRESSURE = 30 ,
      GET_MIN_PRESSURE = 31 
    }

    /// <summary>
    /// Composition has three slots (b, c, d) for the commanded values and three more for the actual
    /// values. Each other query has one slot.
    /// </summary>
    private int _get_pump_type__tptr;
    private int _get_cmd_composition__bptr;
    private int _get_cmd_composition__cptr;
    private int _get_cmd_composition__dptr;
    private int _get_act_composition__bptr;
    private int _get_act_composition__cptr;
    private int _get_act_composition__dptr;
    private int _get_mode__mptr;
    private int _get_status__sptr;
    private int _get_cmd_flow_rate__fptr;
    private int _get_act_flow_rate__fptr;
    private int _get_cmd_pressure__pptr;
    private int _get_act_pressure__dptr;
    private int _get_max_recorded_pressure__Pptr;
    private int _get_max_pressure__pptr;
    private int _get_min_pressure__pptr;
    /// <summary>
    /// Kept with the IPump type so the pump calls can be made on it. The same object also goes to
    /// the base constructor.
    /// </summary>
    private IPump _comp;

    public PumpIFS (string name, IPump comp) : base(name, comp)
    {
      // Adding a pump command needs a name entry here, a branch in both dispatchers and, for a
      // query, a slot and a setter.
      _cmdName2Int["get_pump_type"] = (int)ACTIONS.GET_PUMP_TYPE;
      _cmdName2Int["set_composition"] = (int)ACTIONS.SET_COMPOSITION;
      _cmdName2Int["get_cmd_composition"] = (int)ACTIONS.GET_CMD_COMPOSITION;
      _cmdName2Int["get_act_composition"] = (int)ACTIONS.GET_ACT_COMPOSITION;
      _cmdName2Int["get_mode"] = (int)ACTIONS.GET_MODE;
      _cmdName2Int["get_status"] = (int)ACTIONS.GET_STATUS;
      _cmdName2Int["turn_on"] = (int)ACTIONS.TURN_ON;
      _cmdName2Int["reset_pump"] = (int)ACTIONS.RESET_PUMP;
      _cmdName2Int["set_cmd_flow_rate"] = (int)ACTIONS.SET_CMD_FLOW_RATE;
      _cmdName2Int["get_cmd_flow_rate"] = (int)ACTIONS.GET_CMD_FLOW_RATE;
      _cmdName2Int["get_act_flow_rate"] = (int)ACTIONS.GET_ACT_FLOW_RATE;
      _cmdName2Int["set_cmd_pressure"] = (int)ACTIONS.SET_CMD_PRESSURE;
      _cmdName2Int["get_cmd_pressure"] = (int)ACTIONS.GET_CMD_PRESSURE;
      _cmdName2Int["get_act_pressure"] = (int)ACTIONS.GET_ACT_PRESSURE;
      _cmdName2Int["get_max_recorded_pressure"] = (int)ACTIONS.GET_MAX_RECORDED_PRESSURE;
      _cmdName2Int["reset_max_recorded_pressure"] = (int)ACTIONS.RESET_MAX_RECORDED_PRESSURE;
      _cmdName2Int["set_max_pressure"] = (int)ACTIONS.SET_MAX_PRESSURE;
      _cmdName2Int["get_max_pressure"] = (int)ACTIONS.GET_MAX_PRESSURE;
      _cmdName2Int["set_min_pressure"] = (int)ACTIONS.SET_MIN_PRESSURE;
      _cmdName2Int["get_min_pressure"] = (int)ACTIONS.GET_MIN_PRESSURE;
      // Slots are packed in declaration order, 4 bytes for an int and 8 for a double. From a start
      // B: the type is at B, commanded b, c and d at B+4, B+12 and B+20, and actual b, c and d at
      // B+28, B+36 and B+44. Mode is at B+52, status at B+56, and the seven doubles run from
      // commanded flow rate at B+60 to minimum pressure at B+108, leaving _offset at B+116.
      _get_pump_type__tptr = _offset;
      _offset += 4;
      _get_cmd_composition__bptr = _offset;
      _offset += 8;
      _get_cmd_composition__cptr = _offset;
      _offset += 8;
      _get_cmd_composition__dptr = _offset;
      _offset += 8;
      _get_act_composition__bptr = _offset;
      _offset += 8;
      _get_act_composition__cptr = _offset;
      _offset += 8;
      _get_act_composition__dptr = _offset;
      _offset += 8;
      // Mode and status are ints and take 4 bytes each, which is why the flow-rate slot after them
      // starts at B+60 rather than on an 8-byte step from the composition slots.
      _get_mode__mptr = _offset;
      _offset += 4;
      _get_status__sptr = _offset;
      _offset += 4;
      _get_cmd_flow_rate__fptr = _offset;
      _offset += 8;
      _get_act_flow_rate__fptr = _offset;
      _offset += 8;
      _get_cmd_pressure__pptr = _offset;
      _offset += 8;
      _get_act_pressure__dptr = _offset;
      _offset += 8;
      _get_max_recorded_pressure__Pptr = _offset;
      _offset += 8;
      _get_max_pressure__pptr = _offset;
      _offset += 8;
      _get_min_pressure__pptr = _offset;
      _offset += 8;
      _comp = comp;
      _qsize = 1000000;
    }

    /// <summary>
    /// Writes the pump type's 4 BitConverter bytes at its slot, in the machine's byte order.
    /// </summary>
    protected void set_get_pump_type__t (int get_pump_type__t)
    {
      _properties.Write(_get_pump_type__tptr, BitConverter.GetBytes(get_pump_type__t));
    }

    /// <summary>
    /// Each composition setter writes one 8-byte double. The three commanded values occupy 24
    /// consecutive bytes, in the order b, c, d.
    /// </summary>
    protected void set_get_cmd_composition__b (double get_cmd_composition__b)
    {
      _properties.Write(_get_cmd_composition__bptr, BitConverter.GetBytes(get_cmd_composition__b));
    }

    protected void set_get_cmd_composition__c (double get_cmd_composition__c)
    {
      _properties.Write(_get_cmd_composition__cptr, BitConverter.GetBytes(get_cmd_composition__c));
    }

    protected void set_get_cmd_composition__d (double get_cmd_composition__d)
    {
      _properties.Write(_get_cmd_composition__dptr, BitConverter.GetBytes(get_cmd_composition__d));
    }

    /// <summary>
    /// The actual composition has its own three slots after the commanded ones, so querying one set
    /// never overwrites the other.
    /// </summary>
    protected void set_get_act_composition__b (double get_act_composition__b)
    {
      _properties.Write(_get_act_composition__bptr, BitConverter.GetBytes(get_act_composition__b));
    }

    protected void set_get_act_composition__c (double get_act_composition__c)
    {
      _properties.Write(_get_act_composition__cptr, BitConverter.GetBytes(get_act_composition__c));
    }

    protected void set_get_act_composition__d (double get_act_composition__d)
    {
      _properties.Write(_get_act_composition__dptr, BitConverter.GetBytes(get_act_composition__d));
    }

    /// <summary>
    /// The mode and status slots are 4 bytes each, matching the int that BitConverter produces.
    /// </summary>
    protected void set_get_mode__m (int get_mode__m)
    {
      _properties.Write(_get_mode__mptr, BitConverter.GetBytes(get_mode__m));
    }

    protected void set_get_status__s (int get_status__s)
    {
      _properties.Write(_get_status__sptr, BitConverter.GetBytes(get_status__s));
    }

    /// <summary>
    /// The flow-rate and pressure setters each write an 8-byte double into a slot of the same size.
    /// </summary>
    protected void set_get_cmd_flow_rate__f (double get_cmd_flow_rate__f)
    {
      _properties.Write(_get_cmd_flow_rate__fptr, BitConverter.GetBytes(get_cmd_flow_rate__f));
    }

    protected void set_get_act_flow_rate__f (double get_act_flow_rate__f)
    {
      _properties.Write(_get_act_flow_rate__fptr, BitConverter.GetBytes(get_act_flow_rate__f));
    }

    protected void set_get_cmd_pressure__p (double get_cmd_pressure__p)
    {
      _properties.Write(_get_cmd_pressure__pptr, BitConverter.GetBytes(get_cmd_pressure__p));
    }

    /// <summary>
    /// Stores the value returned by get_act_pressure in its own slot.
    /// </summary>
    protected void set_get_act_pressure__d (double get_act_pressure__d)
    {
      _properties.Write(_get_act_pressure__dptr, BitConverter.GetBytes(get_act_pressure__d));
    }

    /// <summary>
    /// Stores the value returned by get_max_recorded_pressure. reset_max_recorded_pressure writes
    /// nothing here, so this slot keeps the last queried value until the next query.
    /// </summary>
    protected void set_get_max_recorded_pressure__P (double get_max_recorded_pressure__P)
    {
      _properties.Write(_get_max_recorded_pressure__Pptr, BitConverter.GetBytes(get_max_recorded_pressure__P));
    }

    /// <summary>
    /// The limit slots are separate from the recorded maximum. set_max_pressure and
    /// set_min_pressure do not update them; only the matching get queries do.
    /// </summary>
    protected void set_get_max_pressure__p (double get_max_pressure__p)
    {
      _properties.Write(_get_max_pressure__pptr, BitConverter.GetBytes(get_max_pressure__p));
    }

    protected void set_get_min_pressure__p (double get_min_pressure__p)
    {
      _properties.Write(_get_min_pressure__pptr, BitConverter.GetBytes(get_min_pressure__p));
    }

    /// <summary>
    /// The id is read from bytes 2 and 3, low byte first, and argument bytes start at 4. Set
    /// commands carry their values there, while queries carry a 4-byte action id there. Anything
    /// unmatched goes to the base class.
    /// </summary>
    protected override void process_command_ifs (byte[] cmd)
    {
      // Values above 32767 turn negative through the short cast and fall through to the base
      // handler. cmd needs at least 4 bytes for this line.
      short cmdval = (short) ((cmd[3] << 8) + cmd[2]);
      if (cmdval == (int)ACTIONS.GET_PUMP_TYPE)
      {
        int ptr = 4;
        int t;
        // The pump is called before the action id is read. A pump call that throws therefore
        // leaves the result slot, the action id and the done signal untouched.
        _comp.get_pump_type(out t);
        int action_id = 0;
        BitRoutines.Memcpy(ref action_id, cmd, ptr);
        ptr += 4;
        set_get_pump_type__t(t);
        SetPropertyActionId(action_id);
        _action_done_signal.Release();
        return;
      }
      if (cmdval == (int)ACTIONS.SET_COMPOSITION)
      {
        // Three doubles sit at bytes 4, 12 and 20, so the payload spans bytes 4 to 27.
        int ptr = 4;
        double b = 0;
        BitRoutines.Memcpy(ref b, cmd, ptr);
        ptr += 8;
        double c = 0;
        BitRoutines.Memcpy(ref c, cmd, ptr);
        ptr += 8;
        double d = 0;
        BitRoutines.Memcpy(ref d, cmd, ptr);
        ptr += 8;
        _comp.set_composition(b:b, c:c, d:d);
        return;
      }
      if (cmdval == (int)ACTIONS.GET_CMD_COMPOSITION)
      {
        int ptr = 4;
        double b;
        double c;
        double d;
        // All three values are stored before the action id is recorded and the signal released, so
        // the full b, c, d triple is in place first.
        _comp.get_cmd_composition(out b, out c, out d);
        int action_id = 0;
        BitRoutines.Memcpy(ref action_id, cmd, ptr);
        ptr += 4;
        set_get_cmd_composition__b(b);
        set_get_cmd_composition__c(c);
        set_get_cmd_composition__d(d);
        SetPropertyActionId(action_id);
        _action_done_signal.Release();
        return;
      }
      if (cmdval == (int)ACTIONS.GET_ACT_COMPOSITION)
      {
        int ptr = 4;
        double b;
        double c;
        double d;
        // Same steps as the commanded composition, but the results go into the actual-composition
        // slots.
        _comp.get_act_composition(out b, out c, out d);
        int action_id = 0;
        BitRoutines.Memcpy(ref action_id, cmd, ptr);
        ptr += 4;
        set_get_act_composition__b(b);
        set_get_act_composition__c(c);
        set_get_act_composition__d(d);
        SetPropertyActionId(action_id);
        _action_done_signal.Release();
        return;
      }
      if (cmdval == (int)ACTIONS.GET_MODE)
      {
        int ptr = 4;
        int m;
        _comp.get_mode(out m);
        int action_id = 0;
        BitRoutines.Memcpy(ref action_id, cmd, ptr);
        ptr += 4;
        set_get_mode__m(m);
        SetPropertyActionId(action_id);
        _action_done_signal.Release();
        return;
      }
      if (cmdval == (int)ACTIONS.GET_STATUS)
      {
        int ptr = 4;
        int s;
        _comp.get_status(out s);
        int action_id = 0;
        BitRoutines.Memcpy(ref action_id, cmd, ptr);
        ptr += 4;
        set_get_status__s(s);
        SetPropertyActionId(action_id);
        _action_done_signal.Release();
        return;
      }
      if (cmdval == (int)ACTIONS.TURN_ON)
      {
        // The 4-byte int at byte 4 is passed as the on argument exactly as received; nothing
        // limits it to particular values.
        int ptr = 4;
        int onoff = 0;
        BitRoutines.Memcpy(ref onoff, cmd, ptr);
        ptr += 4;
        _comp.turn_on(on:onoff);
        return;
      }
      if (cmdval == (int)ACTIONS.RESET_PUMP)
      {
        // This command takes no arguments. Like every binary set command here, it sets no slot and
        // releases no signal.
        _comp.reset_pump();
        return;
      }
      if (cmdval == (int)ACTIONS.SET_CMD_FLOW_RATE)
      {
        // The flow rate is a single 8-byte double at bytes 4 to 11.
        int ptr = 4;
        double f = 0;
        BitRoutines.Memcpy(ref f, cmd, ptr);
        ptr += 8;
        _comp.set_cmd_flow_rate(f:f);
        return;
      }
      // Commanded and actual flow rate are separate queries with separate slots.
      if (cmdval == (int)ACTIONS.GET_CMD_FLOW_RATE)
      {
        int ptr = 4;
        double f;
        _comp.get_cmd_flow_rate(out f);
        int action_id = 0;
        BitRoutines.Memcpy(ref action_id, cmd, ptr);
        ptr += 4;
        set_get_cmd_flow_rate__f(f);
        SetPropertyActionId(action_id);
        _action_done_signal.Release();
        return;
      }
      if (cmdval == (int)ACTIONS.GET_ACT_FLOW_RATE)
      {
        int ptr = 4;
        double f;
        _comp.get_act_flow_rate(out f);
        int action_id = 0;
        BitRoutines.Memcpy(ref action_id, cmd, ptr);
        ptr += 4;
        set_get_act_flow_rate__f(f);
        SetPropertyActionId(action_id);
        _action_done_signal.Release();
        return;
      }
      if (cmdval == (int)ACTIONS.SET_CMD_PRESSURE)
      {
        // The pressure setpoint is read the same way as the flow rate: one double at byte 4.
        int ptr = 4;
        double p = 0;
        BitRoutines.Memcpy(ref p, cmd, ptr);
        ptr += 8;
        _comp.set_cmd_pressure(P:p);
        return;
      }
      if (cmdval == (int)ACTIONS.GET_CMD_PRESSURE)
      {
        int ptr = 4;
        double p;
        _comp.get_cmd_pressure(out p);
        int action_id = 0;
        BitRoutines.Memcpy(ref action_id, cmd, ptr);
        ptr += 4;
        set_get_cmd_pressure__p(p);
        SetPropertyActionId(action_id);
        _action_done_signal.Release();
        return;
      }
      if (cmdval == (int)ACTIONS.GET_ACT_PRESSURE)
      {
        int ptr = 4;
        double d;
        _comp.get_act_pressure(out d);
        int action_id = 0;
        BitRoutines.Memcpy(ref action_id, cmd, ptr);
        ptr += 4;
        set_get_act_pressure__d(d);
        SetPropertyActionId(action_id);
        _action_done_signal.Release();
        return;
      }
      if (cmdval == (int)ACTIONS.GET_MAX_RECORDED_PRESSURE)
      {
        int ptr = 4;
        double P;
        _comp.get_max_recorded_pressure(out P);
        int action_id = 0;
        BitRoutines.Memcpy(ref action_id, cmd, ptr);
        ptr += 4;
        set_get_max_recorded_pressure__P(P);
        SetPropertyActionId(action_id);
        _action_done_signal.Release();
        return;
      }
      if (cmdval == (int)ACTIONS.RESET_MAX_RECORDED_PRESSURE)
      {
        _comp.reset_max_recorded_pressure();
        return;
      }
      // The maximum and minimum limit setters share one layout, a double at byte 4.
      if (cmdval == (int)ACTIONS.SET_MAX_PRESSURE)
      {
        int ptr = 4;
        double p = 0;
        BitRoutines.Memcpy(ref p, cmd, ptr);
        ptr += 8;
        _comp.set_max_pressure(p:p);
        return;
      }
      if (cmdval == (int)ACTIONS.GET_MAX_PRESSURE)
      {
        int ptr = 4;
        double p;
        _comp.get_max_pressure(out p);
        int action_id = 0;
        BitRoutines.Memcpy(ref action_id, cmd, ptr);
        ptr += 4;
        set_get_max_pressure__p(p);
        SetPropertyActionId(action_id);
        _action_done_signal.Release();
        return;
      }
      if (cmdval == (int)ACTIONS.SET_MIN_PRESSURE)
      {
        int ptr = 4;
        double p = 0;
        BitRoutines.Memcpy(ref p, cmd, ptr);
        ptr += 8;
        _comp.set_min_pressure(p:p);
        return;
      }
      if (cmdval == (int)ACTIONS.GET_MIN_PRESSURE)
      {
        int ptr = 4;
        double p;
        _comp.get_min_pressure(out p);
        int action_id = 0;
        BitRoutines.Memcpy(ref action_id, cmd, ptr);
        ptr += 4;
        set_get_min_pressure__p(p);
        SetPropertyActionId(action_id);
        _action_done_signal.Release();
        return;
      }
      // Ids outside 12 to 31 reach the base class.
      base.process_command_ifs(cmd);
    }

    /// <summary>
    /// Handles the same commands for the text channel. Arguments come from Params by position, with
    /// Real for doubles and Int for the on flag, and only queries produce a reply.
    /// </summary>
    public override string process_command (Command cmd)
    {
      string return_msg = "";
      switch (cmd.CmdId)
      {
        case (int)ACTIONS.GET_PUMP_TYPE:
        {
          int t;
          _comp.get_pump_type(out t);
          return_msg = IFName + " get_pump_type <t>=" + t;
          break;
        }
        case (int)ACTIONS.SET_COMPOSITION:
        {
          // Params 0, 1 and 2 map to b, c and d in that order, so at least three are expected.
          _comp.set_composition(b: cmd.Params[0].Real, c: cmd.Params[1].Real, d: cmd.Params[2].Real);
          break;
        }
        case (int)ACTIONS.GET_CMD_COMPOSITION:
        {
          double b;
          double c;
          double d;
          _comp.get_cmd_composition(out b, out c, out d);
          // Composition replies list the three values in order. For example, pump p1 with b = 20,
          // c = 30 and d = 0 gives "p1 get_cmd_composition <b>=20 <c>=30 <d>=0", with doubles
          // formatted in the current culture.
          return_msg = IFName + " get_cmd_composition <b>=" + b + " <c>=" + c + " <d>=" + d;
          break;
        }
        case (int)ACTIONS.GET_ACT_COMPOSITION:
        {
          double b;
          double c;
          double d;
          _comp.get_act_composition(out b, out c, out d);
          return_msg = IFName + " get_act_composition <b>=" + b + " <c>=" + c + " <d>=" + d;
          break;
        }
        case (int)ACTIONS.GET_MODE:
        {
          int m;
          _comp.get_mode(out m);
          return_msg = IFName + " get_mode <m>=" + m;
          break;
        }
        case (int)ACTIONS.GET_STATUS:
        {
          int s;
          _comp.get_status(out s);
          return_msg = IFName + " get_status <s>=" + s;
          break;
        }
        case (int)ACTIONS.TURN_ON:
        {
          // Params[0] is read as Int and passed unchanged as on.
          _comp.turn_on(on: cmd.Params[0].Int);
          break;
        }
        case (int)ACTIONS.RESET_PUMP:
        {
          _comp.reset_pump();
          break;
        }
        case (int)ACTIONS.SET_CMD_FLOW_RATE:
        {
          _comp.set_cmd_flow_rate(f: cmd.Params[0].Real);
          break;
        }
        case (int)ACTIONS.GET_CMD_FLOW_RATE:
        {
          double f;
          _comp.get_cmd_flow_rate(out f);
          return_msg = IFName + " get_cmd_flow_rate <f>=" + f;
          break;
        }
        case (int)ACTIONS.GET_ACT_FLOW_RATE:
        {
          double f;
          _comp.get_act_flow_rate(out f);
          return_msg = IFName + " get_act_flow_rate <f>=" + f;
          break;
        }
        case (int)ACTIONS.SET_CMD_PRESSURE:
        {
          // Params[0].Real becomes the P argument of the pump call.
          _comp.set_cmd_pressure(P: cmd.Params[0].Real);
          break;
        }
        case (int)ACTIONS.GET_CMD_PRESSURE:
        {
          double p;
          _comp.get_cmd_pressure(out p);
          return_msg = IFName + " get_cmd_pressure <p>=" + p;
          break;
        }
        case (int)ACTIONS.GET_ACT_PRESSURE:
        {
          double d;
          _comp.get_act_pressure(out d);
          // The reply labels the actual pressure <d>, not <p>, so a parser expecting the same
          // label as the other pressure replies will not find it.
          return_msg = IFName + " get_act_pressure <d>=" + d;
          break;
        }
        case (int)ACTIONS.GET_MAX_RECORDED_PRESSURE:
        {
          double P;
          _comp.get_max_recorded_pressure(out P);
          // The label is an upper-case <P>, unlike the lower-case <p> in the commanded and limit
          // pressure replies.
          return_msg = IFName + " get_max_recorded_pressure <P>=" + P;
          break;
        }
        case (int)ACTIONS.RESET_MAX_RECORDED_PRESSURE:
        {
          _comp.reset_max_recorded_pressure();
          break;
        }
        case (int)ACTIONS.SET_MAX_PRESSURE:
        {
          _comp.set_max_pressure(p: cmd.Params[0].Real);
          break;
        }
        case (int)ACTIONS.GET_MAX_PRESSURE:
        {
          double p;
          _comp.get_max_pressure(out p);
          return_msg = IFName + " get_max_pressure <p>=" + p;
          break;
        }
        case (int)ACTIONS.SET_MIN_PRESSURE:
        {
          _comp.set_min_pressure(p: cmd.Params[0].Real);
          break;
        }
        case (int)ACTIONS.GET_MIN_PRESSURE:
        {
          double p;
          _comp.get_min_pressure(out p);
          return_msg = IFName + " get_min_pressure <p>=" + p;
          break;
        }
        default:
          // Unknown ids are passed to the base class, and its reply is returned.
          return_msg = base.process_command(cmd);
          break;
      }
      return return_msg;
    }
  }
}
