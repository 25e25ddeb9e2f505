/*
 * Client-side proxy for a log server component. Each public command takes a per-instance mutex and
 * calls its wrapped_ counterpart. That method serializes the command into a byte message, pushes
 * it onto the inherited command queue and releases _action_start_signal. Every message has the
 * same layout: a short holding the total length, a short holding the ACTIONS id, then either a
 * fixed MAXSTRLEN string slot, an int action id, or nothing. Attaching a listener is the only
 * round trip: it waits on _action_done_signal and reads the reply string from the shared
 * properties block at an offset reserved in the constructor. process_command maps a parsed Command
 * by id onto the same public methods and hands unknown ids to the base class.
 */
namespace Qualevex.RENNETEC
{
    using System.Threading;
    using Qualevex.Utilities;
    
    public class LogServerIF : ComponentIF, ILogServer
    {
        /// <summary>
        /// Command ids are carried in the second short of each message and keyed by name in
        /// _cmdName2Int. Numbering starts at 12 and runs consecutively, so DETACH_LOG_LISTENER is
        /// 18. Ids none of these cases match fall through to base.process_command.
        /// </summary>
        private enum ACTIONS {
            ADD_LOG_MSG=12,
            CLEAR_BATCH_DIR,
            ADD_BATCH_DIR,
            START_BATCH_LOG,
            END_BATCH_LOG,
            ATTACH_NEW_LOG_LISTENER,
            DETACH_LOG_LISTENER
        };

        /// <summary>
        /// Byte offset in the shared _properties block where the attach reply string is read. It
        /// takes the value _offset had when the constructor ran, and the MAXSTRLEN bytes after it
        /// belong to that string.
        /// </summary>
        private int _attach_new_log_listener__ifnameptr;

        /// <summary>
        /// Registers the command names, then claims the reply slot from _offset. Both constructors
        /// repeat this setup, so they must be kept in step.
        /// </summary>
        public LogServerIF() : base()
        {
            // setup dictionary of cmds process_command() supports
            _cmdName2Int["add_log_msg"] = (int)ACTIONS.ADD_LOG_MSG;
            _cmdName2Int["clear_batch_dir"] = (int)ACTIONS.CLEAR_BATCH_DIR;
            _cmdName2Int["add_batch_dir"] = (int)ACTIONS.ADD_BATCH_DIR;
            _cmdName2Int["start_batch_log"] = (int)ACTIONS.START_BATCH_LOG;
            _cmdName2Int["end_batch_log"] = (int)ACTIONS.END_BATCH_LOG;
            _cmdName2Int["attach_new_log_listener"] = (int)ACTIONS.ATTACH_NEW_LOG_LISTENER;
            _cmdName2Int["detach_log_listener"] = (int)ACTIONS.DETACH_LOG_LISTENER;

            // setup parameters
            _attach_new_log_listener__ifnameptr = _offset;
            // Moving _offset past the reply slot keeps any later property slot from overlapping
            // it. The sum is cast to ushort, so a total above 65535 would wrap around.
            _offset = (ushort )(_offset + ComponentInterface.MAXSTRLEN);


            // Runs after the base constructor has finished, so this value replaces whatever the
            // base assigned.
            _qsize = 1000000;
        }

        /// <summary>
        /// Same setup as the parameterless constructor, except that name is passed on to the base.
        /// </summary>
        public LogServerIF( string name ) : base( name )
        {
            // setup dictionary of cmds process_command() supports
            _cmdName2Int["add_log_msg"] = (int)ACTIONS.ADD_LOG_MSG;
            _cmdName2Int["clear_batch_dir"] = (int)ACTIONS.CLEAR_BATCH_DIR;
            _cmdName2Int["add_batch_dir"] = (int)ACTIONS.ADD_BATCH_DIR;
            _cmdName2Int["start_batch_log"] = (int)ACTIONS.START_BATCH_LOG;
            _cmdName2Int["end_batch_log"] = (int)ACTIONS.END_BATCH_LOG;
            _cmdName2Int["attach_new_log_listener"] = (int)ACTIONS.ATTACH_NEW_LOG_LISTENER;
            _cmdName2Int["detach_log_listener"] = (int)ACTIONS.DETACH_LOG_LISTENER;

            // setup parameters
            _attach_new_log_listener__ifnameptr = _offset;
            _offset = (ushort )(_offset + ComponentInterface.MAXSTRLEN);


            _qsize = 1000000;
        }

        // getters for properties persisted in Component shared memeory
        private string get_attach_new_log_listener__ifname()
        {
            // Reads up to MAXSTRLEN bytes from the reserved slot. The attach round trip calls this
            // only after the done signal arrived and the action id matched.
            return _properties.UnsafeReadString( _attach_new_log_listener__ifnameptr, ComponentInterface.MAXSTRLEN );
        }

        //
        //  external methods (called by clients) for posting commands to LogServer
        //
        System.Threading.Mutex mutex = new System.Threading.Mutex();

        /// <summary>
        /// Holds the unnamed, per-instance mutex for the whole wrapped call. If the mutex cannot be
        /// taken within MaxWaitMillis, nothing is enqueued and -1 is returned.
        /// </summary>
        public int add_log_msg( string wpd_str )
        {
            int ret = -1;

            if (mutex.WaitOne(MaxWaitMillis))
            {
                ret = wrapped_add_log_msg(wpd_str);
                mutex.ReleaseMutex();
            }

            return ret;
        }

        /// <summary>
        /// Builds a 2 + 2 + MAXSTRLEN byte message with the text at offset 4. Returns NOT_INIT
        /// before initialization, Q_PUSH if the queue refuses the message, and
        /// RELEASE_ACTION_SIGNAL if releasing the signal throws; in that last case the message is
        /// already queued.
        /// </summary>
        public int wrapped_add_log_msg( string str )
        {
            if( _initialized )
            {
                // package message for enqueing
                short cnt = (short)( sizeof(short) + sizeof(short) + ComponentInterface.MAXSTRLEN );
                byte[] ba = new byte[cnt];
                short cmd = (short)ACTIONS.ADD_LOG_MSG;
                // The first short is the total byte count, including both header shorts.
                BitRoutines.Copy( ba, 0, cnt );
                int ofs = 2;
                BitRoutines.Copy( ba, ofs, cmd );
                ofs = ofs + 2;
                // The text goes into the fixed MAXSTRLEN slot with MAXSTRLEN-1 as the copy limit,
                // one less than the slot size.
                BitRoutines.Copy( ba, ofs, str, ComponentInterface.MAXSTRLEN-1 );
                ofs = ofs + ComponentInterface.MAXSTRLEN;

                // No signal is released when the push fails.
                if( !_cmdQ.Push( ba ) ) return (int)ERROR.Q_PUSH;

                try
                {
                    // Released only after the push, so the message is already in the queue when
                    // the signal is observed.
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

        public int clear_batch_dir()
        {
            int ret = -1;

            if (mutex.WaitOne(MaxWaitMillis))
            {
                ret = wrapped_clear_batch_dir();
                mutex.ReleaseMutex();
            }

            return ret;
        }
        /// <summary>
        /// Header-only message of 4 bytes (length 4, then CLEAR_BATCH_DIR), with the same return
        /// codes as wrapped_add_log_msg.
        /// </summary>
        public int wrapped_clear_batch_dir()
        {
            if( _initialized )
            {
                // package message for enqueing
                short cnt = (short)(sizeof(short) + sizeof(short));
                byte[] ba = new byte[cnt];
                short cmd = (short)ACTIONS.CLEAR_BATCH_DIR;
                BitRoutines.Copy( ba, 0, cnt );
                int ofs = 2;
                BitRoutines.Copy( ba, ofs, cmd );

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

        public int add_batch_dir( string wpd_dir )
        {
            int ret = -1;

            if (mutex.WaitOne(MaxWaitMillis))
            {
                ret = wrapped_add_batch_dir(wpd_dir);
                mutex.ReleaseMutex();
            }

            return ret;
        }
        /// <summary>
        /// Same layout and return codes as wrapped_add_log_msg, carrying the directory in the
        /// string slot.
        /// </summary>
        public int wrapped_add_batch_dir( string dir )
        {
            if( _initialized )
            {
                // package message for enqueing
                short cnt = (short)( sizeof(short) + sizeof(short) + ComponentInterface.MAXSTRLEN );
                byte[] ba = new byte[cnt];
                short cmd = (short)ACTIONS.ADD_BATCH_DIR;
                BitRoutines.Copy( ba, 0, cnt );
                int ofs = 2;
                BitRoutines.Copy( ba, ofs, cmd );
                ofs = ofs + 2;
                BitRoutines.Copy( ba, ofs, dir, ComponentInterface.MAXSTRLEN-1 );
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

        public int start_batch_log( string wpd_bid )
        {
            int ret = -1;

            if (mutex.WaitOne(MaxWaitMillis))
            {
                ret = wrapped_start_batch_log(wpd_bid);
                mutex.ReleaseMutex();
            }

            return ret;
        }

        /// <summary>
        /// Same layout and return codes as wrapped_add_log_msg, carrying the batch id in the string
        /// slot.
        /// </summary>
        public int wrapped_start_batch_log( string bid )
        {
            if( _initialized )
            {
                // package message for enqueing
                short cnt = (short)( sizeof(short) + sizeof(short) + ComponentInterface.MAXSTRLEN );
                byte[] ba = new byte[cnt];
                short cmd = (short)ACTIONS.START_BATCH_LOG;
                BitRoutines.Copy( ba, 0, cnt );
                int ofs = 2;
                BitRoutines.Copy( ba, ofs, cmd );
                ofs = ofs + 2;
                BitRoutines.Copy( ba, ofs, bid, ComponentInterface.MAXSTRLEN-1 );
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

        public int end_batch_log()
        {
            int ret = -1;

            if (mutex.WaitOne(MaxWaitMillis))
            {
                ret = wrapped_end_batch_log();
                mutex.ReleaseMutex();
            }

            return ret;
        }
        /// <summary>
        /// Header-only 4-byte message, like wrapped_clear_batch_dir.
        /// </summary>
        public int wrapped_end_batch_log()
        {
            if( _initialized )
            {
                // package message for enqueing
                short cnt = (short)(sizeof(short) + sizeof(short));
                byte[] ba = new byte[cnt];
                short cmd = (short)ACTIONS.END_BATCH_LOG;
                BitRoutines.Copy( ba, 0, cnt );
                int ofs = 2;
                BitRoutines.Copy( ba, ofs, cmd );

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

        /// <summary>
        /// The out value is set to an empty string first, so a mutex timeout yields "" with -1.
        /// Once the wrapped call runs, its value replaces it; that value is null on every failure
        /// path.
        /// </summary>
        public int attach_new_log_listener( out string wpd_attach_new_log_listener__ifname )
        {
            wpd_attach_new_log_listener__ifname   = "";
            int ret = -1;

            if (mutex.WaitOne(MaxWaitMillis))
            {
                ret = wrapped_attach_new_log_listener(out wpd_attach_new_log_listener__ifname);
                mutex.ReleaseMutex();
            }

            return ret;
        }

        /// <summary>
        /// The only blocking command: it enqueues a request tagged with an action id, waits for the
        /// done signal, checks the id and then reads the listener name from shared memory. The
        /// instance mutex stays held across the whole wait.
        /// </summary>
        public int wrapped_attach_new_log_listener(
			    out string attach_new_log_listener__ifname
		    )
        {
            attach_new_log_listener__ifname   = null;
            if( _initialized )
            {
                // package message for enqueing
                short cnt = (short)( sizeof(short) + sizeof(short) + sizeof(int) );
                // The message is 8 bytes: length 8, the command id, then a 4-byte action id at
                // offset 4 in place of a string.
                byte[] ba = new byte[cnt];
                short cmd = (short)ACTIONS.ATTACH_NEW_LOG_LISTENER;
                BitRoutines.Copy( ba, 0, cnt );
                int ofs = 2;
                BitRoutines.Copy( ba, ofs, cmd );
                ofs = ofs + 2;

                // only one ATTACH_NEW_LOG_LISTENER action allowed at a time
                if( !_action_mutex.WaitOne(MaxWaitMillis) )
                    return (int)ERROR.ACTION_MUTEX_TIMEOUT;

                // get a unique request id (over both processes)
                int action_id = GetNewActionID();
                // The id is what lets the reply be matched to this request once the done signal
                // arrives.
                BitRoutines.Copy( ba, ofs, action_id ); ofs = ofs + sizeof(int);

                // clear out any signals left unread from anyone else 
                // who may have used this action before
                while( _action_done_signal.WaitOne(0) ) {};
                
                // Once the action mutex is taken, each failure branch below releases it before
                // returning. Skipping that would make the next attach wait out MaxWaitMillis and
                // return ACTION_MUTEX_TIMEOUT.
                if( !_cmdQ.Push( ba ) ) {
                    _action_mutex.ReleaseMutex();
                    return (int)ERROR.Q_PUSH;
                }

                try
                {
                    // If this throws, the request stays queued but the method returns without
                    // waiting for its reply.
                    _action_start_signal.Release();
                }
                catch
                {
                    _action_mutex.ReleaseMutex();
                    return (int)ERROR.RELEASE_ACTION_SIGNAL;
                }

                // Waits up to MaxWaitMillis for the reply. Because the instance mutex is still
                // held, every other command on this instance is blocked for that long as well.
                if( !_action_done_signal.WaitOne(MaxWaitMillis) ) {
                    _action_mutex.ReleaseMutex();
                    return (int)ERROR.WAIT_ON_ACTION_SIGNAL;
                }

                // check if right signal (should never be, since all 
                // actions are locked and you have to wait for ack)
                if( GetPropertyActionID() != action_id ) {
                    // On a mismatch the reply slot is not read, and the out value stays null.
                    _action_mutex.ReleaseMutex();
                    return (int)ERROR.BAD_ACTION_ID;
                }

                // get results from shared memory
                attach_new_log_listener__ifname = get_attach_new_log_listener__ifname();
        
                // Released only after the reply has been copied out, so another attach cannot
                // overwrite the slot while it is being read.
                _action_mutex.ReleaseMutex();
                return (int)ERROR.NOERROR;
            }
            else
            {
                return (int)ERROR.NOT_INIT;
            }
        }

        public int detach_log_listener( string wpd_ifname )
        {
            int ret = -1;

            if (mutex.WaitOne(MaxWaitMillis))
            {
                ret = wrapped_detach_log_listener(wpd_ifname);
                mutex.ReleaseMutex();
            }

            return ret;
        }
 
        public int wrapped_detach_log_listener( string ifname )
        {
            if( _initialized )
            {
                // package message for enqueing
                short cnt = (short)( sizeof(short) + sizeof(short) + ComponentInterface.MAXSTRLEN );
                byte[] ba = new byte[cnt];
                short cmd = (short)ACTIONS.DETACH_LOG_LISTENER;
                BitRoutines.Copy( ba, 0, cnt );
                int ofs = 2;
                BitRoutines.Copy( ba, ofs, cmd );
                ofs = ofs + 2;
                BitRoutines.Copy( ba, ofs, ifname, ComponentInterface.MAXSTRLEN-1 );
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
            // ret is inspected only for the attach case. The other cases return an empty string
            // whether or not enqueueing succeeded.
            int ret;
            string str__Ret = "";
            switch( cmd.CmdId )
            {
                case (int)ACTIONS.ADD_LOG_MSG:
                    // String-argument commands take their value from Params[0].
                    ret = add_log_msg( cmd.Params[0].Str );
                    break;

                case (int)ACTIONS.CLEAR_BATCH_DIR:
                    ret = clear_batch_dir();
                    break;

                case (int)ACTIONS.ADD_BATCH_DIR:
                    ret = add_batch_dir( cmd.Params[0].Str );
                    break;

                case (int)ACTIONS.START_BATCH_LOG:
                    ret = start_batch_log( cmd.Params[0].Str );
                    break;

                case (int)ACTIONS.END_BATCH_LOG:
                    ret = end_batch_log();
                    break;

                case (int)ACTIONS.ATTACH_NEW_LOG_LISTENER:
                    string ifn;
                    ret = attach_new_log_listener( out ifn );
                    // Compares against 0 directly. On success the text is IFName, a space, then
                    // attach_new_log_listener <ifname>="name", with the listener name in quotes.
                    if( ret == 0 ) 
                        str__Ret = IFName + " attach_new_log_listener <ifname>=\""+ifn+"\"";
                    break;

                case (int)ACTIONS.DETACH_LOG_LISTENER:
                    ret = detach_log_listener( cmd.Params[0].Str );
                    break;

                default:
                    // Ids not handled here go to the base class, and its string result is returned
                    // unchanged.
                    str__Ret = base.process_command (cmd);
                    break;
            }

            return str__Ret;
        }

    }
}
