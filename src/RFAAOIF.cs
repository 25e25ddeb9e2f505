/*
 * Extends the mass-spectrometer interface with two fire-and-forget actions, set_project and
 * WriteXICData. Both are encoded with the same header and fixed-width string slot as the base
 * commands and sent through the inherited queue and start semaphore. Its own mutex serializes only
 * these two methods, and process_command handles their ids before falling back to the base
 * dispatch.
 */
using Qualevex.Utilities;

namespace Qualevex.RENNETEC
{
  public class RFAAOIF : MassSpecIF, IRFAAO
  {
    /// <summary>
    /// Adds two names to the map the base constructor already filled, then sets the queue size
    /// again.
    /// </summary>
    public RFAAOIF() : base()
    {
      _cmdName2Int["set_project"] = (int)ACTIONS.SET_PROJECT;
      _cmdName2Int["WriteXICData"] = (int)ACTIONS.WRITEXICDATA;
      this._qsize = 1000000;
    }
    public RFAAOIF(string name) : base(name)
    {
      _cmdName2Int["set_project"] = (int)ACTIONS.SET_PROJECT;
      _cmdName2Int["WriteXICData"] = (int)ACTIONS.WRITEXICDATA;
      this._qsize = 1000000;
    }

    /// <summary>
    /// A separate object from the base class's private mutex, so a call here does not wait for a
    /// concurrent base-class call on the same instance.
    /// </summary>
    private System.Threading.Mutex mutex = new System.Threading.Mutex();

    /// <summary>
    /// Numbering continues at 25 after the base's 24, because both sets of ids are matched against
    /// the same cmd.CmdId.
    /// </summary>
    private enum ACTIONS 
    {
      SET_PROJECT = 25,
      WRITEXICDATA = 26,
    };


    public int set_project(string   wpd_name)
    {
      int rc = -1;
      if(mutex.WaitOne(MaxWaitMillis, false))
      {
        rc = wrapped_set_project(   wpd_name);
        mutex.ReleaseMutex();
      }
      return rc;
    }
    public int wrapped_set_project(  string   name)
    {
      if(_initialized)
      {
            // declare, allocate, and initialize the request Command.
          short cmd_len = (short)(4+Qualevex.Utilities.ComponentInterface.MAXSTRLEN);
        // The command is a header plus one MAXSTRLEN slot for the project name, which is capped
        // one below the slot width.
        byte[] cmd = new byte[cmd_len];
        short cmd_id = (short)ACTIONS.SET_PROJECT;
          BitRoutines.Copy(cmd, 0, cmd_len);
          int offset = 2;
          BitRoutines.Copy(cmd, offset, cmd_id);
            offset += 2;
          BitRoutines.Copy(cmd, offset, name, Qualevex.Utilities.ComponentInterface.MAXSTRLEN - 1);
          offset += Qualevex.Utilities.ComponentInterface.MAXSTRLEN;

            // act
        if(!this._cmdQ.Push(cmd)) { return 3; } // enqueue failure

        try
          { _action_start_signal.Release(); }
        catch
          { return 7; } // sem post failure
        return 0;
      }
      return 6; // not initialized
    }

    public int WriteXICData(string   wpd_file_name)
    {
      int rc = -1;
      if(mutex.WaitOne(MaxWaitMillis, false))
      {
        rc = wrapped_WriteXICData(   wpd_file_name);
        mutex.ReleaseMutex();
      }
      return rc;
    }
    /// <summary>
    /// Same layout as set_project with the file name in the single slot; it returns 0 once queued,
    /// not once the file is written.
    /// </summary>
    public int wrapped_WriteXICData(  string   file_name)
    {
      if(_initialized)
      {
            // declare, allocate, and initialize the request Command.
          short cmd_len = (short)(4+Qualevex.Utilities.ComponentInterface.MAXSTRLEN);
        byte[] cmd = new byte[cmd_len];
        short cmd_id = (short)ACTIONS.WRITEXICDATA;
          BitRoutines.Copy(cmd, 0, cmd_len);
          int offset = 2;
          BitRoutines.Copy(cmd, offset, cmd_id);
            offset += 2;
          BitRoutines.Copy(cmd, offset, file_name, Qualevex.Utilities.ComponentInterface.MAXSTRLEN - 1);
          offset += Qualevex.Utilities.ComponentInterface.MAXSTRLEN;

            // act
        if(!this._cmdQ.Push(cmd)) { return 3; } // enqueue failure

        try
          { _action_start_signal.Release(); }
        catch
          { return 7; } // sem post failure
        return 0;
      }
      return 6; // not initialized
    }

    /// <summary>
    /// Neither action handled here produces a text reply, so only ids passed to the base dispatch
    /// can yield a non-empty result.
    /// </summary>
    public override string process_command(Command cmd)
    {
      int rc = 0;
      string outcmd = "";
      switch(cmd.CmdId)
      {
        case (int)ACTIONS.SET_PROJECT:
          rc = set_project(cmd.Params[0].Str);
          break;
        case (int)ACTIONS.WRITEXICDATA:
          rc = WriteXICData(cmd.Params[0].Str);
          break;
        default: // not found
          outcmd = base.process_command(cmd);
          break;
      }
      return outcmd;
    }

  }
}
