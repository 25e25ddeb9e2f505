/*
 * Extends the mass-spectrometer bridge with two file commands, set_project and WriteXICData. Each
 * takes one name, as a fixed-width string on the binary channel or as Params[0] on the text
 * channel. Both dispatchers check ids 25 and 26 first and pass everything else to the mass-spec
 * bridge, which handles the shared commands on the same component object.
 */
using Qualevex.Utilities;

namespace Qualevex.RENNETEC
{
  public class RFAAOIFS : MassSpecIFS
  {

    /// <summary>
    /// These ids continue after the mass-spec range of 12 to 24. Reusing one of those values would
    /// hide the inherited command on both channels.
    /// </summary>
    private enum ACTIONS
    {
      SET_PROJECT = 25 ,
      WRITEXICDATA = 26 
    }

    private IRFAAO _comp;

    public RFAAOIFS (string name, IRFAAO comp) : base(name, comp)
    {
      _cmdName2Int["set_project"] = (int)ACTIONS.SET_PROJECT;
      _cmdName2Int["WriteXICData"] = (int)ACTIONS.WRITEXICDATA;
      _comp = comp;
      _qsize = 1000000;
    }

    protected override void process_command_ifs (byte[] cmd)
    {
      short cmdval = (short) ((cmd[3] << 8) + cmd[2]);
      if (cmdval == (int)ACTIONS.SET_PROJECT)
      {
        // Neither command returns a result, so no property slot, action id or done signal is
        // involved.
        int ptr = 4;
        string fileName;
        fileName = BitRoutines.GetString(cmd, ptr, ComponentInterface.MAXSTRLEN);
        ptr += ComponentInterface.MAXSTRLEN;
        _comp.set_project(name:fileName);
        return;
      }
      if (cmdval == (int)ACTIONS.WRITEXICDATA)
      {
        int ptr = 4;
        string fileName;
        fileName = BitRoutines.GetString(cmd, ptr, ComponentInterface.MAXSTRLEN);
        ptr += ComponentInterface.MAXSTRLEN;
        _comp.WriteXICData(file_name:fileName);
        return;
      }
      base.process_command_ifs(cmd);
    }

    public override string process_command (Command cmd)
    {
      string return_msg = "";
      switch (cmd.CmdId)
      {
        case (int)ACTIONS.SET_PROJECT:
        {
          _comp.set_project(name: cmd.Params[0].Str);
          break;
        }
        case (int)ACTIONS.WRITEXICDATA:
        {
          _comp.WriteXICData(file_name: cmd.Params[0].Str);
          break;
        }
        default:
          return_msg = base.process_command(cmd);
          break;
      }
      return return_msg;
    }
  }
}
