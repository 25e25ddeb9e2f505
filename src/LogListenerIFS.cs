/*
 * Serves the log-listener interface. It maps the text name "add_log_message" to action 0 and
 * passes the one message string from either a binary or a parsed text command to the wrapped
 * ILogListener. In the binary form the message is a fixed MAXSTRLEN-byte field after a four-byte
 * header.
 */
using Qualevex.Utilities;

namespace Qualevex.RENNETEC
{
    public class LogListenerIFS : InterfaceServer
    {
        private ILogListener _comp;

        public LogListenerIFS(string name, ILogListener comp) : base(name)
        {
            _cmdName2Int.Add("add_log_message", (int)ACTIONS.ADD_LOG_MESSAGE);

            _comp = comp;
            _qsize = 1000000;
        }

        protected override void process_command_ifs(byte[] cmd)
        {
            // The command id is little-endian in bytes 2 and 3, so bytes 0x00 0x00 there select
            // ADD_LOG_MESSAGE.
            int cmd_id = (cmd[3] << 8) + cmd[2];
            if (cmd_id == (int)ACTIONS.ADD_LOG_MESSAGE)
            {
                int cmd_ptr = 4;

                string message = BitRoutines.GetString(cmd, cmd_ptr, ComponentInterface.MAXSTRLEN);
                cmd_ptr += ComponentInterface.MAXSTRLEN;

                _comp.add_log_message(message);
                return;
            }
        }

        public override string process_command(Command cmd)
        {
            string res = "";

            switch (cmd.CmdId)
            {
                case (int)ACTIONS.ADD_LOG_MESSAGE:

                    _comp.add_log_message( cmd.Params[0].Str );
                    
                    break;
                default:
                    res = base.process_command(cmd);
                    break;
            }

            return res;
        }

        private enum ACTIONS
        {
            ADD_LOG_MESSAGE = 0
        }
    }
}
