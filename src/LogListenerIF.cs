/*
 * Queues log messages for later, asynchronous handling. add_log_message takes a mutex, and
 * wrapped_add_log_message packs the text into a fixed-size byte command, pushes it onto the
 * inherited command queue and releases the start signal. process_command sends the text command
 * add_log_message down the same path.
 */
using System.Threading;

using Qualevex.Utilities;

namespace Qualevex.RENNETEC
	{
		public class LogListenerIF: InterfaceClient, ILogListener
				{
					/// <summary>
					/// Lets only one caller at a time pack, push and signal a log command.
					/// </summary>
					private Mutex mutex=new Mutex();
					
					private enum ACTIONS
						{
							ADD_LOG_MESSAGE=0}
					;

					public LogListenerIF()
						{
							_cmdName2Int["add_log_message"]=(int)ACTIONS.ADD_LOG_MESSAGE;
							_qsize=1000000;
						}

					public LogListenerIF(string name): base(name)
						{
							_cmdName2Int["add_log_message"]=(int)ACTIONS.ADD_LOG_MESSAGE;
							_qsize=1000000;
						}

					/// <summary>
					/// Returns -1 if the mutex is not acquired within MaxWaitMillis. Otherwise it
					/// returns the SIGNALS code from wrapped_add_log_message.
					/// </summary>
					public int add_log_message(string wpd_message)
						{
							int status=-1;
							if (mutex.WaitOne(MaxWaitMillis, false))
								{
									status=wrapped_add_log_message(wpd_message);
									mutex.ReleaseMutex();
								}
							return (status);
						}

					public int wrapped_add_log_message(string message)
						{
							if (!_initialized)
								return ((int)SIGNALS.ERROR_NOT_INITIALIZED);
							// The command has a short at byte 0 holding the total size and command
							// type 0 (ADD_LOG_MESSAGE) at byte 2. The message sits in a
							// MAXSTRLEN-byte field from byte 4.
							short cmdSize=(short)(4 + ComponentInterface.MAXSTRLEN);
							byte[] baCmd=new byte[cmdSize];
							short cmdType=0;
							BitRoutines.Copy(baCmd, 0, cmdSize);
							int idx=2;
							BitRoutines.Copy(baCmd, idx, cmdType);
							idx+=2;
							BitRoutines.Copy(baCmd, idx, message, ComponentInterface.MAXSTRLEN-1);
							idx+=ComponentInterface.MAXSTRLEN;
							if (!_cmdQ.Push(baCmd))
								{
									return ((int)SIGNALS.ERROR_COMMAND_QUEUE_FULL);
								}
							else
								{
									try
										{
											_action_start_signal.Release();
										}
									catch
										{
											return ((int)SIGNALS.ERROR_SEMAPHORE_RELEASE);
										}
								}
							return ((int)SIGNALS.SUCCESS);
						}

					public override string process_command(Command cmd)
						{
							string ret="";
							switch(cmd.CmdId)
								{
									case (int) ACTIONS.ADD_LOG_MESSAGE:
										add_log_message(cmd.Params[0].Str);
										break;
									default:
										ret=base.process_command(cmd);
										break;
								}
							return (ret);
						}

				}
		}
