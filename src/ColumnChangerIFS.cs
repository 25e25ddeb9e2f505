/*
 * Exposes a column-changer component (IColumnChanger) through two paths: a binary command path
 * (process_command_ifs) and a text/Command path (process_command). The constructor links each
 * command name to a numeric action id and reserves a fixed byte slot in the shared _properties
 * area for every value a query returns. In the binary path, a query calls the component, writes
 * the result into its slot, stores the caller's action id, and releases _action_done_signal. Set
 * and move commands only forward their parameters and signal nothing. Any id not handled here is
 * passed to the base class in both paths.
 */
using System;
using Qualevex.Utilities;

namespace Qualevex.RENNETEC {
  public class ColumnChangerIFS : ComponentIFS {
    /// <summary>
    /// Both tables are filled here: _cmdName2Int maps text names to ACTIONS values, and the offsets
    /// below place each result slot in _properties. The ACTIONS values are the ids carried in
    /// binary commands, so renaming or reordering enum members changes what arrives on the wire.
    /// </summary>
    public ColumnChangerIFS( string name, IColumnChanger comp ) : base( name, comp ) {
      _cmdName2Int["device_present"] = ( int )ACTIONS.DEVICE_PRESENT;
      _cmdName2Int["get_capacity"] = ( int )ACTIONS.GET_CAPACITY;
      _cmdName2Int["get_current_column"] = ( int )ACTIONS.GET_CURRENT_COLUMN;
      _cmdName2Int["set_current_column"] = ( int )ACTIONS.SET_CURRENT_COLUMN;
      _cmdName2Int["get_column_type"] = ( int )ACTIONS.GET_COLUMN_TYPE;
      _cmdName2Int["set_column_type"] = ( int )ACTIONS.SET_COLUMN_TYPE;
      _cmdName2Int["get_sample_count"] = ( int )ACTIONS.GET_SAMPLE_COUNT;
      _cmdName2Int["get_sample_limit"] = ( int )ACTIONS.GET_SAMPLE_LIMIT;
      _cmdName2Int["get_auto_column_switch"] = ( int )ACTIONS.GET_AUTO_COLUMN_SWITCH;
      _cmdName2Int["set_auto_column_switch"] = ( int )ACTIONS.SET_AUTO_COLUMN_SWITCH;
      _cmdName2Int["get_pres_limits"] = ( int )ACTIONS.GET_PRES_LIMITS;
      _cmdName2Int["set_pres_limits"] = ( int )ACTIONS.SET_PRES_LIMITS;
      _cmdName2Int["increment_sample_count"] = ( int )ACTIONS.INCREMENT_SAMPLE_COUNT;
      _cmdName2Int["reset_sample_count"] = ( int )ACTIONS.RESET_SAMPLE_COUNT;
      _cmdName2Int["set_sample_count"] = ( int )ACTIONS.SET_SAMPLE_COUNT;
      _cmdName2Int["home"] = ( int )ACTIONS.HOME;
      _cmdName2Int["homed"] = ( int )ACTIONS.HOMED;
      _cmdName2Int["is_busy"] = ( int )ACTIONS.IS_BUSY;
      _cmdName2Int["get_rotor_position"] = ( int )ACTIONS.GET_ROTOR_POSITION;

      // Result slots are laid out one after another from the base class's current _offset. Ints
      // take 4 bytes, doubles 8, and strings MAXSTRLEN. Relative to the start, device_present is
      // at +0, capacity at +4, current column at +8, and column type at +12. Sample count follows
      // at +12+MAXSTRLEN. In total the block grows by 36+16+MAXSTRLEN bytes, and a slot added here
      // must also advance _offset.
      _device_present__bvalptr = _offset; _offset += 4;
      _get_capacity__numptr = _offset; _offset += 4;
      _get_current_column__numptr = _offset; _offset += 4;
      // The column type slot is fixed at MAXSTRLEN bytes wide, matching the fixed-width string
      // field read from SET_COLUMN_TYPE commands.
      _get_column_type__col_typeptr = _offset; _offset += Qualevex.Utilities.ComponentInterface.MAXSTRLEN;
      _get_sample_count__num_samplesptr = _offset; _offset += 4;
      _get_sample_limit__limitptr = _offset; _offset += 4;
      _get_auto_column_switch__iptr = _offset; _offset += 4;
      // Each pressure limit is a double, so it gets an 8-byte slot, not 4.
      _get_pres_limits__p1_limptr = _offset; _offset += 8;
      _get_pres_limits__p3_limptr = _offset; _offset += 8;
      _homed__iptr = _offset; _offset += 4;
      _is_busy__iptr = _offset; _offset += 4;
      _get_rotor_position__stepsptr = _offset; _offset += 4;
      _comp = comp;
      _qsize = 1000000;
    }

    /// <summary>
    /// Each setter writes a single result into its reserved slot. Ints go through
    /// BitConverter.GetBytes, which gives exactly 4 bytes in the machine's byte order, so a setter
    /// never spills into the next slot.
    /// </summary>
    protected void set_device_present__bval( int device_present__bval ) {
      _properties.Write( _device_present__bvalptr, BitConverter.GetBytes( device_present__bval ) );
    }
    protected void set_get_capacity__num( int get_capacity__num ) {
      _properties.Write( _get_capacity__numptr, BitConverter.GetBytes( get_capacity__num ) );
    }
    protected void set_get_current_column__num( int get_current_column__num ) {
      _properties.Write( _get_current_column__numptr, BitConverter.GetBytes( get_current_column__num ) );
    }
    /// <summary>
    /// The string is encoded with BitRoutines.GetBytes and written at the column type offset,
    /// inside the MAXSTRLEN bytes reserved for it.
    /// </summary>
    protected void set_get_column_type__col_type( string get_column_type__col_type ) {
      _properties.Write( _get_column_type__col_typeptr, Qualevex.Utilities.BitRoutines.GetBytes( get_column_type__col_type ) );
    }
    protected void set_get_sample_count__num_samples( int get_sample_count__num_samples ) {
      _properties.Write( _get_sample_count__num_samplesptr, BitConverter.GetBytes( get_sample_count__num_samples ) );
    }
    protected void set_get_sample_limit__limit( int get_sample_limit__limit ) {
      _properties.Write( _get_sample_limit__limitptr, BitConverter.GetBytes( get_sample_limit__limit ) );
    }
    protected void set_get_auto_column_switch__i( int get_auto_column_switch__i ) {
      _properties.Write( _get_auto_column_switch__iptr, BitConverter.GetBytes( get_auto_column_switch__i ) );
    }
    /// <summary>
    /// BitConverter.GetBytes on a double yields 8 bytes, which fills this slot exactly.
    /// </summary>
    protected void set_get_pres_limits__p1_lim( double get_pres_limits__p1_lim ) {
      _properties.Write( _get_pres_limits__p1_limptr, BitConverter.GetBytes( get_pres_limits__p1_lim ) );
    }
    protected void set_get_pres_limits__p3_lim( double get_pres_limits__p3_lim ) {
      _properties.Write( _get_pres_limits__p3_limptr, BitConverter.GetBytes( get_pres_limits__p3_lim ) );
    }
    protected void set_homed__i( int homed__i ) {
      _properties.Write( _homed__iptr, BitConverter.GetBytes( homed__i ) );
    }
    protected void set_is_busy__i( int is_busy__i ) {
      _properties.Write( _is_busy__iptr, BitConverter.GetBytes( is_busy__i ) );
    }
    protected void set_get_rotor_position__steps( int get_rotor_position__steps ) {
      _properties.Write( _get_rotor_position__stepsptr, BitConverter.GetBytes( get_rotor_position__steps ) );
    }

    /// <summary>
    /// Decodes one binary command and runs it. Bytes 2–3 hold the action id and parameters start at
    /// byte 4. Each branch returns after handling, so at most one branch runs. Queries read the
    /// action id after their inputs, and only queries set it or release the signal.
    /// </summary>
    protected override void process_command_ifs( byte[] cmd ) {
      // The id is assembled little-endian: cmd[2] is the low byte and cmd[3] the high byte. For
      // example, cmd[2]=0x0C and cmd[3]=0x00 give 12, which is DEVICE_PRESENT. Because the result
      // is cast to short, a high byte of 0x80 or more produces a negative value, which matches no
      // branch here and goes to the base class.
      short cmdValue = ( short )( ( cmd[3] << 8 ) + cmd[2] );
      int paramPos;
      // Query with no inputs: the action id sits directly at byte 4. The result is stored in its
      // slot, then the action id is recorded, and only then is the signal released. This order
      // means the value and id are both written by the time the signal is released.
      if( ( int )ACTIONS.DEVICE_PRESENT == cmdValue ) {
        int actionId = 0; int device_present__bval;
        paramPos = 4;
        _comp.device_present( out device_present__bval );
        Qualevex.Utilities.BitRoutines.Memcpy( ref actionId, cmd, paramPos ); paramPos += 4;
        set_device_present__bval( device_present__bval );
        SetPropertyActionId( actionId );
        _action_done_signal.Release();
        return;
      }
      if( ( int )ACTIONS.GET_CAPACITY == cmdValue ) {
        int actionId = 0; int get_capacity__num;
        paramPos = 4;
        _comp.get_capacity( out get_capacity__num );
        Qualevex.Utilities.BitRoutines.Memcpy( ref actionId, cmd, paramPos ); paramPos += 4;
        set_get_capacity__num( get_capacity__num );
        SetPropertyActionId( actionId );
        _action_done_signal.Release();
        return;
      }
      if( ( int )ACTIONS.GET_CURRENT_COLUMN == cmdValue ) {
        int actionId = 0; int get_current_column__num;
        paramPos = 4;
        _comp.get_current_column( out get_current_column__num );
        Qualevex.Utilities.BitRoutines.Memcpy( ref actionId, cmd, paramPos ); paramPos += 4;
        set_get_current_column__num( get_current_column__num );
        SetPropertyActionId( actionId );
        _action_done_signal.Release();
        return;
      }
      // Set commands carry no action id and do not release _action_done_signal. The column number
      // is read from byte 4 and passed straight to the component.
      if( ( int )ACTIONS.SET_CURRENT_COLUMN == cmdValue ) {
        int num = 0;
        paramPos = 4;
        Qualevex.Utilities.BitRoutines.Memcpy( ref num, cmd, paramPos ); paramPos += 4;
        _comp.set_current_column( num );
        return;
      }
      // Query with one input: the column number is at byte 4 and the action id follows at byte 8.
      // The component is called with that number before the action id is read.
      if( ( int )ACTIONS.GET_COLUMN_TYPE == cmdValue ) {
        int num = 0; string col_type;
        paramPos = 4;
        Qualevex.Utilities.BitRoutines.Memcpy( ref num, cmd, paramPos ); paramPos += 4;
        _comp.get_column_type( num, out col_type );
        int actionId = 0;
        Qualevex.Utilities.BitRoutines.Memcpy( ref actionId, cmd, paramPos ); paramPos += 4;
        set_get_column_type__col_type( col_type );
        SetPropertyActionId( actionId );
        _action_done_signal.Release();
        return;
      }
      if( ( int )ACTIONS.SET_COLUMN_TYPE == cmdValue ) {
        int num = 0; string col_type;
        paramPos = 4;
        Qualevex.Utilities.BitRoutines.Memcpy( ref num, cmd, paramPos ); paramPos += 4;
        // The column type is read as a fixed MAXSTRLEN-byte field starting at byte 8, the same
        // width as the result slot for get_column_type.
        col_type = Qualevex.Utilities.BitRoutines.GetString( cmd, paramPos, Qualevex.Utilities.ComponentInterface.MAXSTRLEN ); paramPos += Qualevex.Utilities.ComponentInterface.MAXSTRLEN;
        _comp.set_column_type( num, col_type );
        return;
      }
      // Same layout as get_column_type: the column number is at byte 4 and the action id at byte
      // 8.
      if( ( int )ACTIONS.GET_SAMPLE_COUNT == cmdValue ) {
        int num = 0; int num_samples;
        paramPos = 4;
        Qualevex.Utilities.BitRoutines.Memcpy( ref num, cmd, paramPos ); paramPos += 4;
        _comp.get_sample_count( num, out num_samples );
        int actionId = 0;
        Qualevex.Utilities.BitRoutines.Memcpy( ref actionId, cmd, paramPos ); paramPos += 4;
        set_get_sample_count__num_samples( num_samples );
        SetPropertyActionId( actionId );
        _action_done_signal.Release();
        return;
      }
      if( ( int )ACTIONS.GET_SAMPLE_LIMIT == cmdValue ) {
        int actionId = 0; int limit;
        paramPos = 4;
        _comp.get_sample_limit( out limit );
        Qualevex.Utilities.BitRoutines.Memcpy( ref actionId, cmd, paramPos ); paramPos += 4;
        set_get_sample_limit__limit( limit );
        SetPropertyActionId( actionId );
        _action_done_signal.Release();
        return;
      }
      if( ( int )ACTIONS.GET_AUTO_COLUMN_SWITCH == cmdValue ) {
        int actionId = 0; int i;
        paramPos = 4;
        _comp.get_auto_column_switch( out i );
        Qualevex.Utilities.BitRoutines.Memcpy( ref actionId, cmd, paramPos ); paramPos += 4;
        set_get_auto_column_switch__i( i );
        SetPropertyActionId( actionId );
        _action_done_signal.Release();
        return;
      }
      if( ( int )ACTIONS.SET_AUTO_COLUMN_SWITCH == cmdValue ) {
        int i = 0;
        paramPos = 4;
        Qualevex.Utilities.BitRoutines.Memcpy( ref i, cmd, paramPos ); paramPos += 4;
        _comp.set_auto_column_switch( i );
        return;
      }
      // Both limits are written to their own slots before the action id is set and the signal is
      // released.
      if( ( int )ACTIONS.GET_PRES_LIMITS == cmdValue ) {
        int actionId = 0; double p1_lim, p3_lim;
        paramPos = 4;
        _comp.get_pres_limits( out p1_lim, out p3_lim );
        Qualevex.Utilities.BitRoutines.Memcpy( ref actionId, cmd, paramPos ); paramPos += 4;
        set_get_pres_limits__p1_lim( p1_lim );
        set_get_pres_limits__p3_lim( p3_lim );
        SetPropertyActionId( actionId );
        _action_done_signal.Release();
        return;
      }
      // Two doubles are read back to back: p1_lim at bytes 4–11 and p3_lim at bytes 12–19.
      if( ( int )ACTIONS.SET_PRES_LIMITS == cmdValue ) {
        double p1_lim = 0, p3_lim = 0;
        paramPos = 4;
        Qualevex.Utilities.BitRoutines.Memcpy( ref p1_lim, cmd, paramPos ); paramPos += 8;
        Qualevex.Utilities.BitRoutines.Memcpy( ref p3_lim, cmd, paramPos ); paramPos += 8;
        _comp.set_pres_limits( p1_lim, p3_lim );
        return;
      }
      // Takes no parameters, so nothing after byte 3 is read.
      if( ( int )ACTIONS.INCREMENT_SAMPLE_COUNT == cmdValue ) {
        _comp.increment_sample_count();
        return;
      }
      // One int at byte 4 selects which count the component resets.
      if( ( int )ACTIONS.RESET_SAMPLE_COUNT == cmdValue ) {
        int num = 0;
        paramPos = 4;
        Qualevex.Utilities.BitRoutines.Memcpy( ref num, cmd, paramPos ); paramPos += 4;
        _comp.reset_sample_count( num );
        return;
      }
      // Two ints are read: the column number at byte 4 and the new sample count at byte 8.
      if( ( int )ACTIONS.SET_SAMPLE_COUNT == cmdValue ) {
        int num = 0; int num_samples = 0;
        paramPos = 4;
        Qualevex.Utilities.BitRoutines.Memcpy( ref num, cmd, paramPos ); paramPos += 4;
        Qualevex.Utilities.BitRoutines.Memcpy( ref num_samples, cmd, paramPos ); paramPos += 4;
        _comp.set_sample_count( num, num_samples );
        return;
      }
      // Like increment_sample_count, this reads no parameters and releases no signal.
      if( ( int )ACTIONS.HOME == cmdValue ) {
        _comp.home();
        return;
      }
      // Query with no inputs; the action id is at byte 4, as in device_present.
      if( ( int )ACTIONS.HOMED == cmdValue ) {
        int actionId = 0; int i;
        paramPos = 4;
        _comp.homed( out i );
        Qualevex.Utilities.BitRoutines.Memcpy( ref actionId, cmd, paramPos ); paramPos += 4;
        set_homed__i( i );
        SetPropertyActionId( actionId );
        _action_done_signal.Release();
        return;
      }
      if( ( int )ACTIONS.IS_BUSY == cmdValue ) {
        int actionId = 0; int i;
        paramPos = 4;
        _comp.is_busy( out i );
        Qualevex.Utilities.BitRoutines.Memcpy( ref actionId, cmd, paramPos ); paramPos += 4;
        set_is_busy__i( i );
        SetPropertyActionId( actionId );
        _action_done_signal.Release();
        return;
      }
      if( ( int )ACTIONS.GET_ROTOR_POSITION == cmdValue ) {
        int actionId = 0; int steps;
        paramPos = 4;
        _comp.get_rotor_position( out steps );
        Qualevex.Utilities.BitRoutines.Memcpy( ref actionId, cmd, paramPos ); paramPos += 4;
        set_get_rotor_position__steps( steps );
        SetPropertyActionId( actionId );
        _action_done_signal.Release();
        return;
      }
      // Ids not matched above fall through to the base class.
      base.process_command_ifs( cmd );
    }
    /// <summary>
    /// Text path: parameters come from cmd.Params by position, not from a byte layout. Queries
    /// return a line made of IFName, the command name, and &lt;field&gt;=value pairs. Set and move
    /// commands leave s empty, so they return "".
    /// </summary>
    public override string process_command( Qualevex.Utilities.Command cmd ) {
      string s = "";
      switch( cmd.CmdId ) {
        case ( int )ACTIONS.DEVICE_PRESENT: {
            int device_present__bval;
            _comp.device_present( out device_present__bval );
            s = IFName + " device_present <bval>=" + ( device_present__bval );
          }
          break;
        case ( int )ACTIONS.GET_CAPACITY: {
            int get_capacity__num;
            _comp.get_capacity( out get_capacity__num );
            s = IFName + " get_capacity <num>=" + ( get_capacity__num );
          }
          break;
        case ( int )ACTIONS.GET_CURRENT_COLUMN: {
            int get_current_column__num;
            _comp.get_current_column( out get_current_column__num );
            s = IFName + " get_current_column <num>=" + ( get_current_column__num );
          }
          break;
        case ( int )ACTIONS.SET_CURRENT_COLUMN: {
            // Params[0] is read as an int. This path does no bounds or type checks, so those
            // depend on the Command object.
            _comp.set_current_column( cmd.Params[0].Int );
          }
          break;
        case ( int )ACTIONS.GET_COLUMN_TYPE: {
            string get_column_type__col_type;
            _comp.get_column_type( cmd.Params[0].Int, out get_column_type__col_type );
            // The input column number is echoed, and the returned type is wrapped in double
            // quotes. For example, column 2 gives IFName + " get_column_type <num>=2
            // <col_type>=\"...\"".
            s = IFName + " get_column_type <num>=" + cmd.Params[0].Int + " <col_type>=\"" + get_column_type__col_type + "\"";
          }
          break;
        case ( int )ACTIONS.SET_COLUMN_TYPE: {
            _comp.set_column_type( cmd.Params[0].Int, cmd.Params[1].Str );
          }
          break;
        case ( int )ACTIONS.GET_SAMPLE_COUNT: {
            int num_samples;
            _comp.get_sample_count( cmd.Params[0].Int, out num_samples );
            s = IFName + " get_sample_count <num>=" + cmd.Params[0].Int + " <num_samples>=" + ( num_samples );
          }
          break;
        case ( int )ACTIONS.GET_SAMPLE_LIMIT: {
            int get_sample_limit__limit;
            _comp.get_sample_limit( out get_sample_limit__limit );
            s = IFName + " get_sample_limit <limit>=" + ( get_sample_limit__limit );
          }
          break;
        case ( int )ACTIONS.GET_AUTO_COLUMN_SWITCH: {
            int get_auto_column_switch__i;
            _comp.get_auto_column_switch( out get_auto_column_switch__i );
            s = IFName + " get_auto_column_switch <i>=" + ( get_auto_column_switch__i );
          }
          break;
        case ( int )ACTIONS.SET_AUTO_COLUMN_SWITCH: {
            _comp.set_auto_column_switch( cmd.Params[0].Int );
          }
          break;
        case ( int )ACTIONS.GET_PRES_LIMITS: {
            double get_pres_limits__p1_lim, get_pres_limits__p3_lim;
            _comp.get_pres_limits( out get_pres_limits__p1_lim, out get_pres_limits__p3_lim );
            // Both limits are formatted with default double-to-string conversion and joined into
            // one line.
            s = IFName + " get_pres_limits <p1_lim>=" + ( get_pres_limits__p1_lim ) + " <p3_lim>=" + ( get_pres_limits__p3_lim );
          }
          break;
        case ( int )ACTIONS.SET_PRES_LIMITS: {
            // Both limits are read with .Real, in the same p1, p3 order as the binary layout.
            _comp.set_pres_limits( cmd.Params[0].Real, cmd.Params[1].Real );
          }
          break;
        case ( int )ACTIONS.INCREMENT_SAMPLE_COUNT: {
            _comp.increment_sample_count();
          }
          break;
        case ( int )ACTIONS.RESET_SAMPLE_COUNT: {
            _comp.reset_sample_count( cmd.Params[0].Int );
          }
          break;
        case ( int )ACTIONS.SET_SAMPLE_COUNT: {
            // Params[0] is the column number and Params[1] the new count, the same order as the
            // binary command.
            _comp.set_sample_count( cmd.Params[0].Int, cmd.Params[1].Int );
          }
          break;
        case ( int )ACTIONS.HOME: {
            _comp.home();
          }
          break;
        case ( int )ACTIONS.HOMED: {
            int i;
            _comp.homed( out i );
            s = IFName + " homed <i>=" + ( i );
          }
          break;
        case ( int )ACTIONS.IS_BUSY: {
            int i;
            _comp.is_busy( out i );
            s = IFName + " is_busy <i>=" + ( i );
          }
          break;
        case ( int )ACTIONS.GET_ROTOR_POSITION: {
            int steps;
            _comp.get_rotor_position( out steps );
            s = IFName + " get_rotor_position <steps>=" + ( steps );
          }
          break;
        // Unknown ids are handled by the base class, and its text is returned unchanged.
        default: {
            s = base.process_command( cmd );
          }
          break;
      }
      return s;
    }
    /// <summary>
    /// Ids run consecutively from 12 to 30: DEVICE_PRESENT=12, GET_CAPACITY=13, and so on up to
    /// GET_ROTOR_POSITION=30. Inserting a member shifts every value after it.
    /// </summary>
    private enum ACTIONS : int {
      DEVICE_PRESENT = 12,
      GET_CAPACITY,
      GET_CURRENT_COLUMN,
      SET_CURRENT_COLUMN,
      GET_COLUMN_TYPE,
      SET_COLUMN_TYPE,
      GET_SAMPLE_COUNT,
      GET_SAMPLE_LIMIT,
      GET_AUTO_COLUMN_SWITCH,
      SET_AUTO_COLUMN_SWITCH,
      GET_PRES_LIMITS,
      SET_PRES_LIMITS,
      INCREMENT_SAMPLE_COUNT,
      RESET_SAMPLE_COUNT,
      SET_SAMPLE_COUNT,
      HOME,
      HOMED,
      IS_BUSY,
      GET_ROTOR_POSITION
    }

    /// <summary>
    /// Byte offsets into _properties, set once in the constructor. Each query result overwrites its
    /// own slot, so a later call of the same query replaces the earlier value.
    /// </summary>
    private int _device_present__bvalptr;
    private int _get_capacity__numptr;
    private int _get_current_column__numptr;
    private int _get_column_type__col_typeptr;
    private int _get_sample_count__num_samplesptr;
    private int _get_sample_limit__limitptr;
    private int _get_auto_column_switch__iptr;
    private int _get_pres_limits__p1_limptr;
    private int _get_pres_limits__p3_limptr;
    private int _homed__iptr;
    private int _is_busy__iptr;
    private int _get_rotor_position__stepsptr;
    /// <summary>
    /// The component that every command is forwarded to in both paths.
    /// </summary>
    private IColumnChanger _comp;
  }

} // namespace Qualevex.RENNETEC
