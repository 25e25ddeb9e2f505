/*
 * Server side of the log-server interface, built on ComponentIFS. Seven text names map to action
 * ids 12 to 18, and each command, binary or parsed text, is decoded and forwarded to the wrapped
 * ILogServer. Most actions take one MAXSTRLEN string argument or none and send nothing back.
 * attach_new_log_listener returns data: in binary form it writes the new name into the shared
 * property block, stamps the caller's action id and releases the done signal; in text form it
 * returns the name in a reply string. Ids not handled here go to the base class.
 */
using Qualevex.Utilities;

namespace Qualevex.RENNETEC
{
    public class LogServerIFS : ComponentIFS
    {
        /// <summary>
        /// Byte offset of the MAXSTRLEN-wide property-block slot that holds the name returned by
        /// attach_new_log_listener.
        /// </summary>
        private int _attach_new_log_listener__ifnameptr;

        private ILogServer _comp;

        public LogServerIFS(string name, ILogServer comp) : base(name, comp)
        {
            _cmdName2Int.Add("add_log_msg", (int)ACTIONS.ADD_LOG_MSG);
            _cmdName2Int.Add("clear_batch_dir", (int)ACTIONS.CLEAR_BATCH_DIR);
            _cmdName2Int.Add("add_batch_dir", (int)ACTIONS.ADD_BATCH_DIR);
            _cmdName2Int.Add("start_batch_log", (int)ACTIONS.START_BATCH_LOG);
            _cmdName2Int.Add("end_batch_log", (int)ACTIONS.END_BATCH_LOG);
            _cmdName2Int.Add("attach_new_log_listener", (int)ACTIONS.ATTACH_NEW_LOG_LISTENER);
            _cmdName2Int.Add("detach_log_listener", (int)ACTIONS.DETACH_LOG_LISTENER);

            // The slot is claimed at the current end of the base class's layout, and _offset is
            // moved past it, so any slot added later lands after this one.
            _attach_new_log_listener__ifnameptr = _offset;
            _offset += ComponentInterface.MAXSTRLEN;

            _comp = comp;
            _qsize = 1000000;
        }

        protected void set_attach_new_log_listener__ifname(string attach_new_log_listener__ifname)
        {
            _properties.Write(_attach_new_log_listener__ifnameptr, BitRoutines.GetBytes(attach_new_log_listener__ifname));
        }

        protected override void process_command_ifs(byte[] cmd)
        {
            // Bytes 2 and 3 carry the command id, low byte first, and arguments start at byte 4.
            int cmd_id = (cmd[3] << 8) + cmd[2];
            if (cmd_id == (int)ACTIONS.ADD_LOG_MSG)
            {
                int cmd_ptr = 4;

                string msg = BitRoutines.GetString(cmd, cmd_ptr, ComponentInterface.MAXSTRLEN);
                cmd_ptr += ComponentInterface.MAXSTRLEN;

                _comp.add_log_msg(msg);
                return;
            }

            if (cmd_id == (int)ACTIONS.CLEAR_BATCH_DIR)
            {
                _comp.clear_batch_dir();
                return;
            }

            if (cmd_id == (int)ACTIONS.ADD_BATCH_DIR)
            {
                int cmd_ptr = 4;

                string dir = BitRoutines.GetString(cmd, cmd_ptr, ComponentInterface.MAXSTRLEN);
                cmd_ptr += ComponentInterface.MAXSTRLEN;

                _comp.add_batch_dir(dir);
                return;
            }

            if (cmd_id == (int)ACTIONS.START_BATCH_LOG)
            {
                int cmd_ptr = 4;

                string bid = BitRoutines.GetString(cmd, cmd_ptr, ComponentInterface.MAXSTRLEN);
                cmd_ptr += ComponentInterface.MAXSTRLEN;

                _comp.start_batch_log(bid);
                return;
            }

            if (cmd_id == (int)ACTIONS.END_BATCH_LOG)
            {
                _comp.end_batch_log();
                return;
            }

            if (cmd_id == (int)ACTIONS.ATTACH_NEW_LOG_LISTENER)
            {
                // For this action, byte 4 starts the caller's four-byte action id rather than an
                // argument.
                int cmd_ptr = 4;

                string attach_new_log_listener__ifname;
                _comp.attach_new_log_listener(out attach_new_log_listener__ifname);

                int actionid = 0;
                BitRoutines.Memcpy(ref actionid, cmd, cmd_ptr);
                cmd_ptr += 4;

                // The name is written before the action id and before the done signal is released,
                // so a caller that wakes on the signal and finds its own id already sees the new
                // name.
                set_attach_new_log_listener__ifname(attach_new_log_listener__ifname);
                
                SetPropertyActionId(actionid);
                _action_done_signal.Release();
                return;
            }

            if (cmd_id == (int)ACTIONS.DETACH_LOG_LISTENER)
            {
                int cmd_ptr = 4;

                string detach_log_listener__ifname = BitRoutines.GetString(cmd, cmd_ptr, ComponentInterface.MAXSTRLEN);
                cmd_ptr += ComponentInterface.MAXSTRLEN;

                _comp.detach_log_listener(detach_log_listener__ifname);
                return;
            }

            // Ids not matched above are handled by ComponentIFS.
            base.process_command_ifs(cmd);
        }

        public override string process_command(Command cmd)
        {
            string res = "";

            switch (cmd.CmdId)
            {
                case (int)ACTIONS.ADD_LOG_MSG:

                    _comp.add_log_msg( cmd.Params[0].Str );
                    
                    break;
                case (int)ACTIONS.CLEAR_BATCH_DIR:

                    _comp.clear_batch_dir();
                    
                    break;
                case (int)ACTIONS.ADD_BATCH_DIR:

                    _comp.add_batch_dir( cmd.Params[0].Str );
                    
                    break;
                case (int)ACTIONS.START_BATCH_LOG:

                    _comp.start_batch_log( cmd.Params[0].Str );
                    
                    break;
                case (int)ACTIONS.END_BATCH_LOG:

                    _comp.end_batch_log();
                    
                    break;
                case (int)ACTIONS.ATTACH_NEW_LOG_LISTENER:

                    string attach_new_log_listener__ifname;
                    _comp.attach_new_log_listener(out attach_new_log_listener__ifname);

                    // The text form replies with the new name, e.g. MyLog attach_new_log_listener
                    // <ifname>="L1" when IFName is MyLog and the name is L1.
                    res = IFName + " attach_new_log_listener <ifname>=\"" + attach_new_log_listener__ifname + "\"";
                    
                    break;
                case (int)ACTIONS.DETACH_LOG_LISTENER:

                    _comp.detach_log_listener( cmd.Params[0].Str);
                    
                    break;
                default:
                    res = base.process_command(cmd);
                    break;
            }

            return res;
        }

        /// <summary>
        /// These values are carried both in the binary header's id field and in _cmdName2Int, so
        /// changing one breaks decoding of commands built with the old number.
        /// </summary>
        private enum ACTIONS
        {
            ADD_LOG_MSG = 12,
            CLEAR_BATCH_DIR = 13,
            ADD_BATCH_DIR = 14,
            START_BATCH_LOG = 15,
            END_BATCH_LOG = 16,
            ATTACH_NEW_LOG_LISTENER = 17,
            DETACH_LOG_LISTENER = 18
        }
    }
}
