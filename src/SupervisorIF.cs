/*
 * Client-side proxy for a supervisor component with three commands, none of which waits for a
 * reply. Each public method takes a per-instance mutex, returns -1 if it cannot get it within
 * MaxWaitMillis, and otherwise calls its wrapped_ counterpart. The wrapped method builds a byte
 * message: the total length as a short, the ACTIONS id as a short, and for the two configuration
 * commands a fixed MAXSTRLEN name slot. It then pushes the message onto the inherited queue and
 * releases _action_start_signal. process_command routes parsed commands by id onto the public
 * methods and falls back to the base class.
 */
namespace Qualevex.RENNETEC
{
    using Qualevex.Utilities;
    
    public class SupervisorIF : ComponentIF, ISupervisor
    {
        /// <summary>
        /// Ids run 12, 13, 14. The trailing comma after the last member is allowed in a C# enum
        /// declaration.
        /// </summary>
        private enum ACTIONS {
            RESET_ALL_COMPONENTS=12,
            LOAD_EVERY_CONFIGURATION,
            SAVE_EVERY_CONFIGURATION,
    };
        /// <summary>
        /// Registers the three names. Unlike LogServerIF, it reserves no shared-memory slot, so
        /// _offset is left untouched.
        /// </summary>
        public SupervisorIF() : base()
        {
            // setup dictionary of cmds process_command() supports
            _cmdName2Int["reset_all_components"] = (int)ACTIONS.RESET_ALL_COMPONENTS;
            _cmdName2Int["load_every_configuration"] = (int)ACTIONS.LOAD_EVERY_CONFIGURATION;
            _cmdName2Int["save_every_configuration"] = (int)ACTIONS.SAVE_EVERY_CONFIGURATION;

            
            // Runs after the base constructor, so this value replaces whatever the base assigned.
            _qsize = 1000000;
        }

        /// <summary>
        /// Same setup as the parameterless constructor, with name passed on to the base; the two
        /// must stay in step.
        /// </summary>
        public SupervisorIF( string name ) : base( name )
        {
            // setup dictionary of cmds process_command() supports
            _cmdName2Int["reset_all_components"] = (int)ACTIONS.RESET_ALL_COMPONENTS;
            _cmdName2Int["load_every_configuration"] = (int)ACTIONS.LOAD_EVERY_CONFIGURATION;
            _cmdName2Int["save_every_configuration"] = (int)ACTIONS.SAVE_EVERY_CONFIGURATION;


            _qsize = 1000000;
        }

        //
        //  external methods (called by clients) for posting commands to Supervisor
        //
        System.Threading.Mutex mutex = new System.Threading.Mutex();

        /// <summary>
        /// Returns -1 when the per-instance mutex times out; otherwise returns the wrapped method's
        /// error code.
        /// </summary>
        public int reset_all_components()
        {
            int ret = -1;

            if (mutex.WaitOne(MaxWaitMillis))
            {
                ret = wrapped_reset_all_components();
                mutex.ReleaseMutex();
            }

            return ret;
        }

        /// <summary>
        /// Header-only 4-byte message: length 4, then RESET_ALL_COMPONENTS.
        /// </summary>
        public int wrapped_reset_all_components()
        {
            if( _initialized )
            {
                // package message for enqueing
                short cnt = (short)(sizeof(short) + sizeof(short));
                byte[] ba = new byte[cnt];
                short cmd = (short)ACTIONS.RESET_ALL_COMPONENTS;
                BitRoutines.Copy( ba, 0, cnt );
                int ofs = 2;
                BitRoutines.Copy( ba, ofs, cmd );

                if( !_cmdQ.Push( ba ) ) return (int)ERROR.Q_PUSH;

                try
                {
                    // Released after the push, so the message is already queued when the signal is
                    // observed.
                    _action_start_signal.Release();
                }
                catch
                {
                    return (int)ERROR.RELEASE_ACTION_SIGNAL;
                }

                return (int)ERROR.NOERROR;
            }
            else
            {
                return (int)ERROR.NOT_INIT;
            }

        }

        public int load_every_configuration( string wpd_name )
        {
            int ret = -1;

            if (mutex.WaitOne(MaxWaitMillis))
            {
                ret = wrapped_load_every_configuration(wpd_name);
                mutex.ReleaseMutex();
            }

            return ret;
        }

        /// <summary>
        /// Builds a 2 + 2 + MAXSTRLEN byte message with the configuration name at offset 4, copied
        /// with a limit of MAXSTRLEN-1. Returns NOT_INIT, Q_PUSH or RELEASE_ACTION_SIGNAL on the
        /// matching failure; the last of these leaves the message queued.
        /// </summary>
        public int wrapped_load_every_configuration( string name )
        {
            if( _initialized )
            {
                // package message for enqueing
                short cnt = (short)( sizeof(short) + sizeof(short) + ComponentInterface.MAXSTRLEN );
                byte[] ba = new byte[cnt];
                short cmd = (short)ACTIONS.LOAD_EVERY_CONFIGURATION;
                BitRoutines.Copy( ba, 0, cnt );
                int ofs = 2;
                BitRoutines.Copy( ba, ofs, cmd );
                ofs = ofs + 2;
                BitRoutines.Copy( ba, ofs, name, ComponentInterface.MAXSTRLEN-1 );
                ofs = ofs + ComponentInterface.MAXSTRLEN;

                if( !_cmdQ.Push( ba ) ) return (int)ERROR.Q_PUSH;

                try
                {
                    _action_start_signal.Release();
                }
                catch
                {
                    return (int)ERROR.RELEASE_ACTION_SIGNAL;
                }

                return (int)ERROR.NOERROR;
            }
            else
            {
                return (int)ERROR.NOT_INIT;
            }

        }

        public int save_every_configuration( string wpd_name )
        {
            int ret = -1;

            if (mutex.WaitOne(MaxWaitMillis))
            {
                ret = wrapped_save_every_configuration(wpd_name);
                mutex.ReleaseMutex();
            }

            return ret;
        }

        /// <summary>
        /// Same layout and return codes as wrapped_load_every_configuration, differing only in the
        /// command id.
        /// </summary>
        public int wrapped_save_every_configuration( string name )
        {
            if( _initialized )
            {
                // package message for enqueing
                short cnt = (short)( sizeof(short) + sizeof(short) + ComponentInterface.MAXSTRLEN );
                byte[] ba = new byte[cnt];
                short cmd = (short)ACTIONS.SAVE_EVERY_CONFIGURATION;
                BitRoutines.Copy( ba, 0, cnt );
                int ofs = 2;
                BitRoutines.Copy( ba, ofs, cmd );
                ofs = ofs + 2;
                BitRoutines.Copy( ba, ofs, name, ComponentInterface.MAXSTRLEN-1 );
                ofs = ofs + ComponentInterface.MAXSTRLEN;

                if( !_cmdQ.Push( ba ) ) return (int)ERROR.Q_PUSH;

                try
                {
                    _action_start_signal.Release();
                }
                catch
                {
                    return (int)ERROR.RELEASE_ACTION_SIGNAL;
                }

                return (int)ERROR.NOERROR;
            }
            else
            {
                return (int)ERROR.NOT_INIT;
            }

        }

        //
        //  Command Processor invoked by base class (ComponentIF) to validate and parse the sent command 
        //  and arguments out of the command queue, and invoke the appropriate function in this class
        //
        public override string process_command( Command cmd ) 
        {
            // The return codes of all three supervisor commands are discarded, so a failed enqueue
            // or a mutex timeout still produces an empty string.
            string str__Ret = "";
            switch( cmd.CmdId )
            {
                case (int)ACTIONS.RESET_ALL_COMPONENTS:
                    reset_all_components();
                    break;

                case (int)ACTIONS.LOAD_EVERY_CONFIGURATION:
                    load_every_configuration( cmd.Params[0].Str );
                    break;

                case (int)ACTIONS.SAVE_EVERY_CONFIGURATION:
                    save_every_configuration( cmd.Params[0].Str );
                    break;

                default:
                    // Ids outside 12 to 14 are handled by the base class, and its result is
                    // returned.
                    str__Ret = base.process_command (cmd);
                    break;
            }

            return str__Ret;
        }

    }
}
