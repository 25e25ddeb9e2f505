/*
 * Connects an IComponent to the InterfaceServer command channel and calls the matching component
 * method for each command, arriving either as a raw binary frame in process_command_ifs or as a
 * parsed Command in process_command. The constructor registers each command name with its numeric
 * id and reserves fixed slots in the shared properties buffer for query results. On the binary
 * path a query writes its result into its slot, records the caller's action id and then releases
 * _action_done_signal. On the text path query results are formatted into a reply string instead.
 */
using System;
using System.CodeDom.Compiler;
using Qualevex.Utilities;
using System.Text;

namespace Qualevex.RENNETEC
{
	public class ComponentIFS:InterfaceServer  
	{
		// Offsets of returned values in the properties buffer
		private int _get_name__nameptr;

		/// <summary>
		/// Offset of a 4-byte int slot; the three success offsets below are int slots of the same
		/// size.
		/// </summary>
		private int _get_state__stptr;
		private int _save_config__successptr;
		private int _delete_config__successptr;
		private int _load_config__successptr;
		private int _get_component_version__versionptr;
		private int _get_cfg_dir__pathptr;
		/// <summary>
		/// Numeric ids matched against bytes 2–3 of a binary frame and against Command.CmdId.
		/// SupervisorIFS numbers its own commands from 12, so these 0–11 must not grow past that
		/// without renumbering there.
		/// </summary>
		private enum ACTIONS{
			RUN                   =0,
			STOP                  =1,
			RESET                 =2,
			KILL                  =3,
			GET_NAME              =4,
			GET_STATE             =5,
			SAVE_CONFIG           =6,
			DELETE_CONFIG         =7,
			LOAD_CONFIG           =8,
			LOG_MSG               =9,
			GET_COMPONENT_VERSION =10,
			GET_CFG_DIR           =11
		};

		private IComponent _comp;

		public ComponentIFS(string name, IComponent comp):base(name)
		{
			// Initialize supported commands table
			_cmdName2Int["run"]                   = (int) ACTIONS.RUN;
			_cmdName2Int["stop"] 	              = (int) ACTIONS.STOP;
			_cmdName2Int["reset"] 	              = (int) ACTIONS.RESET;
			_cmdName2Int["kill"] 	              = (int) ACTIONS.KILL;
			_cmdName2Int["get_name"] 	          = (int) ACTIONS.GET_NAME;
			_cmdName2Int["get_state"] 	          = (int) ACTIONS.GET_STATE;
			_cmdName2Int["save_config"] 	      = (int) ACTIONS.SAVE_CONFIG;
			_cmdName2Int["delete_config"] 	      = (int) ACTIONS.DELETE_CONFIG;
			_cmdName2Int["load_config"] 	      = (int) ACTIONS.LOAD_CONFIG;
			_cmdName2Int["log_msg"] 	          = (int) ACTIONS.LOG_MSG;
			_cmdName2Int["get_component_version"] = (int) ACTIONS.GET_COMPONENT_VERSION;
			_cmdName2Int["get_cfg_dir"]           = (int)ACTIONS.GET_CFG_DIR;

			// Place for returned properties (with action id as key) space in properties buffer
			_get_name__nameptr = _offset;
			// Slots are laid out in this order from wherever the base class left _offset, and
			// _offset ends past the last slot. For example, starting at 0 with MAXSTRLEN of 256:
			// name 0–255, state 256, save/delete/load success 260, 264 and 268, version 272,
			// config dir 528, leaving _offset at 784.
			_offset+= ComponentInterface.MAXSTRLEN;
			
			_get_state__stptr = _offset;
			_offset+= sizeof(int);
			
			_save_config__successptr = _offset;
			_offset+= sizeof(int);

			_delete_config__successptr = _offset;
			_offset+= sizeof(int);

			_load_config__successptr = _offset;
			_offset+= sizeof(int);
			
			_get_component_version__versionptr = _offset;
			_offset+= ComponentInterface.MAXSTRLEN;

			_get_cfg_dir__pathptr = _offset;
			_offset+= ComponentInterface.MAXSTRLEN;
     		
			// Reference to the component
			_comp = comp;

			// Size of the command queue - larger value because of properties transfer
			_qsize = 1000000;
		}
		/// <summary>
		/// Writes at a fixed slot. The length is not checked here: BitRoutines.GetBytes cuts a name
		/// longer than MAXSTRLEN - 1 characters, so it does not spill into the slot after it.
		/// </summary>
		protected void set_get_name__name( string get_name__name)
		{
			_properties.Write(_get_name__nameptr, BitRoutines.GetBytes(get_name__name) );
		}

		/// <summary>
		/// Stores the value as the 4 bytes BitConverter produces in the platform's byte order; the
		/// three success setters below do the same.
		/// </summary>
		protected void set_get_state__st( int get_state__st)
		{
			_properties.Write(_get_state__stptr, BitConverter.GetBytes(get_state__st) );
		}

		protected void set_save_config__success( int save_config__success)
		{
			_properties.Write(_save_config__successptr, BitConverter.GetBytes(save_config__success) );
		}

		protected void set_delete_config__success( int delete_config__success)
		{
			_properties.Write(_delete_config__successptr, BitConverter.GetBytes(delete_config__success) );
		}

		protected void set_load_config__success( int load_config__success)
		{
			_properties.Write(_load_config__successptr, BitConverter.GetBytes(load_config__success) );
		}

		protected void set_get_component_version__version( string get_component_version__version)
		{
			_properties.Write(_get_component_version__versionptr, BitRoutines.GetBytes(get_component_version__version) );
		}

		protected void set_get_cfg_dir__path( string get_cfg_dir__path)
		{
			_properties.Write(_get_cfg_dir__pathptr, BitRoutines.GetBytes(get_cfg_dir__path) );
		}

		/// <summary>
		/// Binary path. An id that matches none of the branches falls out of the method with no
		/// effect and no signal.
		/// </summary>
		protected override void process_command_ifs(byte[] cmd){
			// The id is little-endian in bytes 2 and 3: cmd[2]=6 and cmd[3]=0 give 6, SAVE_CONFIG.
			// Bytes 0 and 1 are not read here, and anything above 32767 turns negative in the
			// Int16 cast and matches no action.
			Int16 action_id = (Int16) (cmd[3] << 8 | cmd[2]);
			// Control commands take no arguments and send no reply, so they return without
			// touching the properties buffer or the signal.
			if (action_id  == (int) ACTIONS.RUN){
				_comp.run();
				return;
			}
			if (action_id  == (int) ACTIONS.STOP){
				_comp.stop();
				return;
			}
			if (action_id  == (int) ACTIONS.RESET){
				_comp.reset();
				return;
			}
			if (action_id  == (int) ACTIONS.KILL){
				_comp.kill();
				return;
			}
			if (action_id  == (int) ACTIONS.GET_NAME){
				int     pos;
				
				string  name;
	
				int     actionId = 0;
	
				pos = 4; // Skip action_id
				
				_comp.get_name( out name );

				// The caller's action id follows the arguments; get_name has none, so it sits at
				// bytes 4–7.
				BitRoutines.Memcpy(ref actionId, cmd, pos);                     pos += 4;

				set_get_name__name( name);
				
				// The result slot and action id are written before _action_done_signal is
				// released; releasing earlier could let the slot be read before it holds this
				// result.
				SetPropertyActionId(actionId);
				_action_done_signal.Release();
				return;
			}
			if (action_id  == (int) ACTIONS.GET_STATE){
				int     pos;
				
				int     st;
	
				int     actionId = 0;
	
				pos = 4; // Skip action_id
				
				_comp.get_state( out st );

				BitRoutines.Memcpy(ref actionId, cmd, pos);                     pos += 4;

				set_get_state__st( st);
				
				SetPropertyActionId(actionId);
				_action_done_signal.Release();
				return;
			}
			if (action_id  == (int) ACTIONS.SAVE_CONFIG){
				int     pos;
				
				string  path;
				int     success;
	
				int     actionId = 0;
	
				pos = 4; // Skip action_id
				
				// The path occupies a fixed MAXSTRLEN field from byte 4, so the 4-byte action id
				// starts at 4 + MAXSTRLEN. delete_config and load_config use the same layout.
				path = BitRoutines.GetString(cmd, pos, ComponentInterface.MAXSTRLEN);               pos += ComponentInterface.MAXSTRLEN;
				
				_comp.save_config( path, out success );

				BitRoutines.Memcpy(ref actionId, cmd, pos);                     pos += 4;

				set_save_config__success( success);
				
				SetPropertyActionId(actionId);
				_action_done_signal.Release();
				return;
			}
			if (action_id  == (int) ACTIONS.DELETE_CONFIG){
				int     pos;
				
				string  path;
				int     success;
	
				int     actionId = 0;
	
				pos = 4; // Skip action_id
				
				path = BitRoutines.GetString(cmd, pos, ComponentInterface.MAXSTRLEN);               pos += ComponentInterface.MAXSTRLEN;
				
				_comp.delete_config( path, out success );

				BitRoutines.Memcpy(ref actionId, cmd, pos);                     pos += 4;

				set_delete_config__success( success);
				
				SetPropertyActionId(actionId);
				_action_done_signal.Release();
				return;
			}
			if (action_id  == (int) ACTIONS.LOAD_CONFIG){
				int     pos;
				
				string  path;
				int     success;
	
				int     actionId = 0;
	
				pos = 4; // Skip action_id
				
				path = BitRoutines.GetString(cmd, pos, ComponentInterface.MAXSTRLEN);               pos += ComponentInterface.MAXSTRLEN;
				
				_comp.load_config( path, out success );

				BitRoutines.Memcpy(ref actionId, cmd, pos);                     pos += 4;

				set_load_config__success( success);
				
				SetPropertyActionId(actionId);
				_action_done_signal.Release();
				return;
			}
			// The level is read from the 4 bytes after the message field. No reply is expected, so
			// no action id is read and the signal is not released.
			if (action_id  == (int) ACTIONS.LOG_MSG){
				int     pos;
				
				string  msg;
				int     level = 0;
	
				pos = 4; // Skip action_id
				
				msg = BitRoutines.GetString(cmd, pos, ComponentInterface.MAXSTRLEN);                pos += ComponentInterface.MAXSTRLEN;
				BitRoutines.Memcpy(ref level, cmd, pos);                        pos += 4;
				
				_comp.log_msg( msg, level );

				return;
			}
			if (action_id  == (int) ACTIONS.GET_COMPONENT_VERSION){
				int     pos;
				
				string  version;
	
				int     actionId = 0;
	
				pos = 4; // Skip action_id
				
				_comp.get_component_version( out version );

				BitRoutines.Memcpy(ref actionId, cmd, pos);                     pos += 4;

				set_get_component_version__version( version);
				
				SetPropertyActionId(actionId);
				_action_done_signal.Release();
				return;
			}
			if (action_id  == (int) ACTIONS.GET_CFG_DIR){
				int     pos;
				
				string  path;
	
				int     actionId = 0;
	
				pos = 4; // Skip action_id
				
				_comp.get_cfg_dir( out path );

				BitRoutines.Memcpy(ref actionId, cmd, pos);                     pos += 4;

				set_get_cfg_dir__path( path);
				
				SetPropertyActionId(actionId);
				_action_done_signal.Release();
				return;
			}
		}

		/// <summary>
		/// Text path: returns a reply line such as IFName followed by " get_state &lt;st&gt;=2" for
		/// queries, and an empty string for control commands and log_msg. Paths come from
		/// Params[0].Str and the log level from Params[1].Int.
		/// </summary>
		public override String process_command(Command cmd)
		{
			String s="";
			switch(cmd.CmdId){
				case (int) ACTIONS.RUN:{
				_comp.run();				
				break;
				}
				case (int) ACTIONS.STOP:{
				_comp.stop();				
				break;
				}
				case (int) ACTIONS.RESET:{
				_comp.reset();				
				break;
				}
				case (int) ACTIONS.KILL:{
				_comp.kill();				
				break;
				}
				case (int) ACTIONS.GET_NAME:{
				string name;

				_comp.get_name( out name );
				s = IFName + " get_name <name>=\"" + name + "\"";
				break;
				}
				case (int) ACTIONS.GET_STATE:{
				int st;

				_comp.get_state( out st );
				s = IFName + " get_state <st>=" + st;
				break;
				}
				case (int) ACTIONS.SAVE_CONFIG:{
				int success;

				_comp.save_config( cmd.Params[0].Str, out success );
				s = IFName + " save_config <path>=\"" + cmd.Params[0].Str + "\" <success>=" + success;
				break;
				}
				case (int) ACTIONS.DELETE_CONFIG:{
				int success;

				_comp.delete_config( cmd.Params[0].Str, out success );
				s = IFName + " delete_config <path>=\"" + cmd.Params[0].Str + "\" <success>=" + success;
				break;
				}
				case (int) ACTIONS.LOAD_CONFIG:{
				int success;

				_comp.load_config( cmd.Params[0].Str, out success );
				s = IFName + " load_config <path>=\"" + cmd.Params[0].Str + "\" <success>=" + success;
				break;
				}
				case (int) ACTIONS.LOG_MSG:{
				_comp.log_msg( cmd.Params[0].Str, cmd.Params[1].Int );				
				break;
				}
				case (int) ACTIONS.GET_COMPONENT_VERSION:{
				string version;

				_comp.get_component_version( out version );
				s = IFName + " get_component_version <version>=\"" + version + "\"";
				break;
				}
				case (int) ACTIONS.GET_CFG_DIR:{
				string path;

				_comp.get_cfg_dir( out path );
				s = IFName + " get_cfg_dir <path>=\"" + path + "\"";
				break;
				}
				// Ids outside this table go to the base class, including those a subclass's
				// override passes down.
				default:
				{
					s = base.process_command(cmd);
					break;
				}				
			}
			return s;
		}
	}
}
