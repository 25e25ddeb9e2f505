/*
 * Adds three supervisor-wide commands to the component command interface, numbered from 12 so they
 * follow the ids ComponentIFS registers. Both dispatch paths check these ids first and hand every
 * other id to the ComponentIFS handlers. None of the three writes a result or releases
 * _action_done_signal, so no slots are added beyond those the base constructor reserves.
 */
using System;
using System.CodeDom.Compiler;
using Qualevex.Utilities;
using System.Text;

namespace Qualevex.RENNETEC
{
	public class SupervisorIFS:ComponentIFS  
	{
		private enum ACTIONS{
			RESET_ALL_COMPONENTS    =12,
			LOAD_EVERY_CONFIGURATION=13,
			SAVE_EVERY_CONFIGURATION=14
		};

		/// <summary>
		/// The same object passed to the base constructor, kept with the ISupervisor type so the
		/// supervisor methods can be called; ComponentIFS's own reference is private.
		/// </summary>
		private ISupervisor _comp;

		public SupervisorIFS(string name, ISupervisor comp):base(name,comp)
		{
			// Initialize supported commands table
			_cmdName2Int["reset_all_components"]     = (int) ACTIONS.RESET_ALL_COMPONENTS;
			_cmdName2Int["load_every_configuration"] = (int) ACTIONS.LOAD_EVERY_CONFIGURATION;
			_cmdName2Int["save_every_configuration"] = (int) ACTIONS.SAVE_EVERY_CONFIGURATION;

			// Reference to the component
			_comp = comp;

			// Size of the command queue - larger value because of properties transfer
			_qsize = 1000000;
		}
		protected override void process_command_ifs(byte[] cmd){
			Int16 action_id = (Int16) (cmd[3] << 8 | cmd[2]);
			if (action_id  == (int) ACTIONS.RESET_ALL_COMPONENTS){
				_comp.reset_all_components();
				return;
			}
			if (action_id  == (int) ACTIONS.LOAD_EVERY_CONFIGURATION){
				int     pos;
				
				string  rootcfgdir;

				pos = 4; // Skip action_id
				
				// The root config directory comes from a fixed MAXSTRLEN field at byte 4. No
				// action id follows, since no reply is sent.
				rootcfgdir = BitRoutines.GetString(cmd, pos, ComponentInterface.MAXSTRLEN);         pos += ComponentInterface.MAXSTRLEN;
				
				_comp.load_every_configuration( rootcfgdir );

				return;
			}
			if (action_id  == (int) ACTIONS.SAVE_EVERY_CONFIGURATION){
				int     pos;
				
				string  rootcfgdir;

				pos = 4; // Skip action_id
				
				rootcfgdir = BitRoutines.GetString(cmd, pos, ComponentInterface.MAXSTRLEN);         pos += ComponentInterface.MAXSTRLEN;
				
				_comp.save_every_configuration( rootcfgdir );

				return;
			}
			base.process_command_ifs(cmd);
		}

		/// <summary>
		/// Supervisor commands return an empty reply string.
		/// </summary>
		public override String process_command(Command cmd)
		{
			String s="";
			switch(cmd.CmdId){
				case (int) ACTIONS.RESET_ALL_COMPONENTS:{
				_comp.reset_all_components();				
				break;
				}
				case (int) ACTIONS.LOAD_EVERY_CONFIGURATION:{
				_comp.load_every_configuration( cmd.Params[0].Str );				
				break;
				}
				case (int) ACTIONS.SAVE_EVERY_CONFIGURATION:{
				_comp.save_every_configuration( cmd.Params[0].Str );				
				break;
				}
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
