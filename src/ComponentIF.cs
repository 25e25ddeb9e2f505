using Qualevex.Utilities;

namespace Qualevex.RENNETEC
{
	/// <summary>
	/// Describes and implments the client portion of a standard Component interface. Defines and implements the run,
	/// stop, reset, and kill commands and the get_name, get_state query properties.
	/// </summary>
	public class ComponentIF: InterfaceClient, IComponent
	{
		/// <summary>
		/// Numeric values are the command IDs written into each command record, so they must stay
		/// in the order the component side expects. Insert new actions only at the end.
		/// </summary>
		private enum ACTIONS: int
		{
			RUN = 0, STOP, RESET, KILL, GET_NAME, GET_STATE, SAVE_CONFIG, DELETE_CONFIG, LOAD_CONFIG, LOG_MSG, GET_COMPONENT_VERSION, GET_CFG_DIR
		}
		/// <summary>
		/// Byte offsets into the shared property block where the component leaves each query
		/// result. They are set once in the constructor.
		/// </summary>
		int _get_name__nameptr;
		int _get_state__stptr;
		int _save_config__successptr;
		int _delete_config__successptr;
		int _load_config__successptr;
		int _get_component_version__versionptr;
		int _get_cfg_dir__pathptr;
		/// <summary>
		/// Per-instance lock that lets only one public call from this object run at a time. The
		/// cross-request lock is _action_mutex, taken inside the wrapped_ methods.
		/// </summary>
		System.Threading.Mutex mutex = new System.Threading.Mutex();

		/// <summary>
		/// Constructs a new ComponentIF to use the default component name and connects to a shared memory map that
		/// defines the interface.
		/// </summary>
		public ComponentIF() : base()
		{
			// Text names map to the same numbers as ACTIONS, so typed commands reach the matching
			// case in process_command. Keep the two lists in step.
			_cmdName2Int["run"] = (int)ACTIONS.RUN;
			_cmdName2Int["stop"] = (int)ACTIONS.STOP;
			_cmdName2Int["reset"] = (int)ACTIONS.RESET;
			_cmdName2Int["kill"] = (int)ACTIONS.KILL;
			_cmdName2Int["get_name"] = (int)ACTIONS.GET_NAME;
			_cmdName2Int["get_state"] = (int)ACTIONS.GET_STATE;
			_cmdName2Int["save_config"] = (int)ACTIONS.SAVE_CONFIG;
			_cmdName2Int["delete_config"] = (int)ACTIONS.DELETE_CONFIG;
			_cmdName2Int["load_config"] = (int)ACTIONS.LOAD_CONFIG;
			_cmdName2Int["log_msg"] = (int)ACTIONS.LOG_MSG;
			_cmdName2Int["get_component_version"] = (int)ACTIONS.GET_COMPONENT_VERSION;
			_cmdName2Int["get_cfg_dir"] = (int)ACTIONS.GET_CFG_DIR;
			// The reply slots are laid out back to back from the base class's _offset, in this
			// fixed order: name, state, three success flags, version, path. The component writes
			// the same layout, so reordering or resizing any slot misreads every later one. With M
			// = MAXSTRLEN, the block grows by 3*M + 16 bytes: the state slot sits at base+M, the
			// version slot at base+M+16, and the path slot at base+2M+16.
			_get_name__nameptr = _offset;
			_offset += ComponentInterface.MAXSTRLEN;
			_get_state__stptr = _offset;
			_offset += 4;
			_save_config__successptr = _offset;
			_offset += 4;
			_delete_config__successptr = _offset;
			_offset += 4;
			_load_config__successptr = _offset;
			_offset += 4;
			_get_component_version__versionptr = _offset;
			_offset += ComponentInterface.MAXSTRLEN;
			_get_cfg_dir__pathptr = _offset;
			_offset += ComponentInterface.MAXSTRLEN;
			// Queue capacity handed to the base class. Leaving it unset falls back to whatever the
			// base class uses.
			_qsize = 1000000;
		}

		/// <summary>
		/// Constructs a new ComponentIF to use the specified component name and connects to a shared memory map that
		/// defines the interface.
		/// </summary>
		/// <param name="name">The component name that identifies the specific shared memory map to connect to.</param>
		public ComponentIF(string name) : base(name)
		{
			// Same table and layout as the default constructor. The two must be changed together
			// or named and default instances will disagree on offsets.
			_cmdName2Int["run"] = (int)ACTIONS.RUN;
			_cmdName2Int["stop"] = (int)ACTIONS.STOP;
			_cmdName2Int["reset"] = (int)ACTIONS.RESET;
			_cmdName2Int["kill"] = (int)ACTIONS.KILL;
			_cmdName2Int["get_name"] = (int)ACTIONS.GET_NAME;
			_cmdName2Int["get_state"] = (int)ACTIONS.GET_STATE;
			_cmdName2Int["save_config"] = (int)ACTIONS.SAVE_CONFIG;
			_cmdName2Int["delete_config"] = (int)ACTIONS.DELETE_CONFIG;
			_cmdName2Int["load_config"] = (int)ACTIONS.LOAD_CONFIG;
			_cmdName2Int["log_msg"] = (int)ACTIONS.LOG_MSG;
			_cmdName2Int["get_component_version"] = (int)ACTIONS.GET_COMPONENT_VERSION;
			_cmdName2Int["get_cfg_dir"] = (int)ACTIONS.GET_CFG_DIR;
			_get_name__nameptr = _offset;
			_offset += ComponentInterface.MAXSTRLEN;
			_get_state__stptr = _offset;
			_offset += 4;
			_save_config__successptr = _offset;
			_offset += 4;
			_delete_config__successptr = _offset;
			_offset += 4;
			_load_config__successptr = _offset;
			_offset += 4;
			_get_component_version__versionptr = _offset;
			_offset += ComponentInterface.MAXSTRLEN;
			_get_cfg_dir__pathptr = _offset;
			_offset += ComponentInterface.MAXSTRLEN;
			_qsize = 1000000;
		}

		/// <summary>
		/// Strings are read from a fixed MAXSTRLEN-byte slot. These readers are only meaningful
		/// after a matching reply whose action ID has been checked.
		/// </summary>
		private string get_get_name__name()
		{
			return _properties.UnsafeReadString(_get_name__nameptr, ComponentInterface.MAXSTRLEN);
		}

		private int get_get_state__st()
		{
			return _properties.UnsafeReadInt(_get_state__stptr);
		}

		private int get_save_config__success()
		{
			return _properties.UnsafeReadInt(_save_config__successptr);
		}

		private int get_delete_config__success()
		{
			return _properties.UnsafeReadInt(_delete_config__successptr);
		}

		private int get_load_config__success()
		{
			return _properties.UnsafeReadInt(_load_config__successptr);
		}

		private string get_get_component_version__version()
		{
			return _properties.UnsafeReadString(_get_component_version__versionptr, ComponentInterface.MAXSTRLEN);
		}

		private string get_get_cfg_dir__path()
		{
			return _properties.UnsafeReadString(_get_cfg_dir__pathptr, ComponentInterface.MAXSTRLEN);
		}

		/// <summary>
		/// Sends the run command and returns an indication of whether the command was pushed to the queue.
		/// </summary>
		/// <returns>0=success, -1=timeout, 2=timeout waiting for action semaphore, 3=could not push command, 4=timeout
		/// waiting for completion, 5=action IDs did not match, 6=interface not initialized, 7=released semaphore too many
		/// times.</returns>
		public int run()
		{
			// -1 is returned only when the instance lock is not obtained within MaxWaitMillis.
			// Every other code comes from wrapped_run.
			int iret = -1;

			if (mutex.WaitOne(MaxWaitMillis, false))
			{
				iret = wrapped_run();
				mutex.ReleaseMutex();
			}
			return iret;
		}

		/// <summary>
		/// Fire-and-forget command. It takes no action ID and does not wait for the component, so 0
		/// means only that the record was queued and signalled.
		/// </summary>
		public int wrapped_run()
		{
			if (_initialized)
			{
				// Record header: bytes 0-1 hold the total record length and bytes 2-3 hold the
				// command ID. A command with no arguments is just this 4-byte header.
				short sz = 4;
				byte[] cmd = new byte[sz];
				short cid = (short)ACTIONS.RUN;
				BitRoutines.Copy(cmd, 0, sz);
				int offset = 2;
				BitRoutines.Copy(cmd, offset, cid);
				// A full or failed queue returns 3 before the component is signalled, so nothing
				// was sent.
				if (_cmdQ.Push(cmd) == false)
				{
					return 3;
				}
				try
				{
					// Release raises the start semaphore once per queued record. If the semaphore
					// is already at its maximum, the catch returns 7.
					_action_start_signal.Release();
				}
				catch
				{
		    		return 7;
				}
				return 0;
			}
			else
			{
				return 6;
			}
		}

		/// <summary>
		/// Sends the stop command and returns an indication of whether the command was pushed to the queue.
		/// </summary>
		/// <returns>0=success, -1=timeout, 2=timeout waiting for action semaphore, 3=could not push command, 4=timeout
		/// waiting for completion, 5=action IDs did not match, 6=interface not initialized, 7=released semaphore too many
		/// times.</returns>
		public int stop()
		{
			int iret = -1;

			if (mutex.WaitOne(MaxWaitMillis, false))
			{
				iret = wrapped_stop();
				mutex.ReleaseMutex();
			}
			return iret;
		}

		/// <summary>
		/// Same fire-and-forget pattern as wrapped_run, with the STOP ID.
		/// </summary>
		public int wrapped_stop()
		{
			if (_initialized)
			{
				short sz = 4;
				byte[] cmd = new byte[sz];
				short cid = (short)ACTIONS.STOP;
				BitRoutines.Copy(cmd, 0, sz);
				int offset = 2;
				BitRoutines.Copy(cmd, offset, cid);
				if (_cmdQ.Push(cmd) == false)
				{
					return 3;
				}
				try
				{
					_action_start_signal.Release();
				}
				catch
				{
		    		return 7;
				}
				return 0;
			}
			else
			{
				return 6;
			}
		}

		/// <summary>
		/// Sends the reset command and returns an indication of whether the command was pushed to the queue.
		/// </summary>
		/// <returns>0=success, -1=timeout, 2=timeout waiting for action semaphore, 3=could not push command, 4=timeout
		/// waiting for completion, 5=action IDs did not match, 6=interface not initialized, 7=released semaphore too many
		/// times.</returns>
		public int reset()
		{
			int iret = -1;

			if (mutex.WaitOne(MaxWaitMillis, false))
			{
				iret = wrapped_reset();
				mutex.ReleaseMutex();
			}
			return iret;
		}

		/// <summary>
		/// Same fire-and-forget pattern as wrapped_run, with the RESET ID.
		/// </summary>
		public int wrapped_reset()
		{
			if (_initialized)
			{
				short sz = 4;
				byte[] cmd = new byte[sz];
				short cid = (short)ACTIONS.RESET;
				BitRoutines.Copy(cmd, 0, sz);
				int offset = 2;
				BitRoutines.Copy(cmd, offset, cid);
				if (_cmdQ.Push(cmd) == false)
				{
					return 3;
				}
				try
				{
					_action_start_signal.Release();
				}
				catch
				{
		    		return 7;
				}
				return 0;
			}
			else
			{
				return 6;
			}
		}

		/// <summary>
		/// Sends the kill command and returns an indication of whether the command was pushed to the queue.
		/// </summary>
		/// <returns>0=success, -1=timeout, 2=timeout waiting for action semaphore, 3=could not push command, 4=timeout
		/// waiting for completion, 5=action IDs did not match, 6=interface not initialized, 7=released semaphore too many
		/// times.</returns>
		public int kill()
		{
			int iret = -1;

			if (mutex.WaitOne(MaxWaitMillis, false))
			{
				iret = wrapped_kill();
				mutex.ReleaseMutex();
			}
			return iret;
		}

		/// <summary>
		/// Same fire-and-forget pattern as wrapped_run, with the KILL ID.
		/// </summary>
		public int wrapped_kill()
		{
			if (_initialized)
			{
				short sz = 4;
				byte[] cmd = new byte[sz];
				short cid = (short)ACTIONS.KILL;
				BitRoutines.Copy(cmd, 0, sz);
				int offset = 2;
				BitRoutines.Copy(cmd, offset, cid);
				if (_cmdQ.Push(cmd) == false)
				{
					return 3;
				}
				try
				{
					_action_start_signal.Release();
				}
				catch
				{
		    		return 7;
				}
				return 0;
			}
			else
			{
				return 6;
			}
		}

		/// <summary>
		/// Gets the returned property value name.
		/// </summary>
		/// <param name="wpd_get_name__name">The returned property value name.</param>
		/// 
		/// <returns>0=success, -1=timeout, 2=timeout waiting for action semaphore, 3=could not push command, 4=timeout
		/// waiting for completion, 5=action IDs did not match, 6=interface not initialized, 7=released semaphore too many
		/// times.</returns>
		public int get_name(out string wpd_get_name__name)
		{
			// The caller sees "" only when the instance lock times out. On any failure inside
			// wrapped_get_name the out value is null.
			wpd_get_name__name = "";
			int iret = -1;

			if (mutex.WaitOne(MaxWaitMillis, false))
			{
				iret = wrapped_get_name(out wpd_get_name__name);
				mutex.ReleaseMutex();
			}
			return iret;
		}

		/// <summary>
		/// Request/reply query. It sends an 8-byte record (header plus action ID), waits for the
		/// done signal, then reads the name slot.
		/// </summary>
		public int wrapped_get_name(out string get_name__name)
		{
			get_name__name = null;
			if (_initialized)
			{
				short sz = 4 + 4;
				byte[] cmd = new byte[sz];
				short cid = (short)ACTIONS.GET_NAME;
				BitRoutines.Copy(cmd, 0, sz);
				int offset = 2;
				BitRoutines.Copy(cmd, offset, cid);
				offset += 2;
				// _action_mutex is held from before the action ID is chosen until the reply slot
				// has been read. That stops a concurrent request from changing the ID or reply
				// area in between. Every exit path after this point must release it.
				if (_action_mutex.WaitOne(MaxWaitMillis, false) == false)
				{
					return 2;
				}
				// The ID is drawn under _action_mutex so each outstanding request gets a distinct
				// value. It goes at offset 4, right after the header.
				int actionId = GetNewActionID();
				BitRoutines.Copy(cmd, offset, actionId);
				offset += 4;
				// Clear the action done semaphore
				do {} while (_action_done_signal.WaitOne(0, false));
				if (_cmdQ.Push(cmd) == false)
				{
					_action_mutex.ReleaseMutex();
					return 3;
				}
				try
				{
					_action_start_signal.Release();
				}
				catch
				{
					_action_mutex.ReleaseMutex();
		    		return 7;
				}
				// Code 4 means no reply within MaxWaitMillis. The component may still answer
				// later, which is why the drain above and the ID check below are needed.
				if (_action_done_signal.WaitOne(MaxWaitMillis, false) == false)
				{
					_action_mutex.ReleaseMutex();
					return 4;
				}
				// The component echoes the action ID it handled. A mismatch means the reply
				// belongs to another request, so the slot is not read.
				if (GetPropertyActionID() != actionId)
				{
					_action_mutex.ReleaseMutex();
					return 5;
				}
				get_name__name = get_get_name__name();
				_action_mutex.ReleaseMutex();
				return 0;
			}
			else
			{
				return 6;
			}
		}

		/// <summary>
		/// Gets the returned property value st.
		/// </summary>
		/// <param name="wpd_get_state__st">The returned property value st.</param>
		/// 
		/// <returns>0=success, -1=timeout, 2=timeout waiting for action semaphore, 3=could not push command, 4=timeout
		/// waiting for completion, 5=action IDs did not match, 6=interface not initialized, 7=released semaphore too many
		/// times.</returns>
		public int get_state(out int wpd_get_state__st)
		{
			// Returns 0 in the out value on any failure, so callers must check the return code
			// rather than treat 0 as a real state.
			wpd_get_state__st = 0;
			int iret = -1;

			if (mutex.WaitOne(MaxWaitMillis, false))
			{
				iret = wrapped_get_state(out wpd_get_state__st);
				mutex.ReleaseMutex();
			}
			return iret;
		}

		/// <summary>
		/// Same request/reply sequence as wrapped_get_name. The reply is a 4-byte int read from the
		/// state slot.
		/// </summary>
		public int wrapped_get_state(out int get_state__st)
		{
			get_state__st = 0;
			if (_initialized)
			{
				short sz = 4 + 4;
				byte[] cmd = new byte[sz];
				short cid = (short)ACTIONS.GET_STATE;
				BitRoutines.Copy(cmd, 0, sz);
				int offset = 2;
				BitRoutines.Copy(cmd, offset, cid);
				offset += 2;
				if (_action_mutex.WaitOne(MaxWaitMillis, false) == false)
				{
					return 2;
				}
				int actionId = GetNewActionID();
				BitRoutines.Copy(cmd, offset, actionId);
				offset += 4;
				// Clear the action done semaphore
				do {} while (_action_done_signal.WaitOne(0, false));
				if (_cmdQ.Push(cmd) == false)
				{
					_action_mutex.ReleaseMutex();
					return 3;
				}
				try
				{
					_action_start_signal.Release();
				}
				catch
				{
					_action_mutex.ReleaseMutex();
		    		return 7;
				}
				if (_action_done_signal.WaitOne(MaxWaitMillis, false) == false)
				{
					_action_mutex.ReleaseMutex();
					return 4;
				}
				if (GetPropertyActionID() != actionId)
				{
					_action_mutex.ReleaseMutex();
					return 5;
				}
				get_state__st = get_get_state__st();
				_action_mutex.ReleaseMutex();
				return 0;
			}
			else
			{
				return 6;
			}
		}

		/// <summary>
		/// Sends the save_config command and returns an indication of whether the command was pushed to the queue.
		/// </summary>
		/// <param name="wpd_path">The configuration path.</param>
		/// <param name="wpd_save_config__success">The returned success value.</param>
		/// 
		/// <returns>0=success, -1=timeout, 2=timeout waiting for action semaphore, 3=could not push command, 4=timeout
		/// waiting for completion, 5=action IDs did not match, 6=interface not initialized, 7=released semaphore too many
		/// times.</returns>
		public int save_config(string wpd_path, out int wpd_save_config__success)
		{
			wpd_save_config__success = 0;
			int iret = -1;

			if (mutex.WaitOne(MaxWaitMillis, false))
			{
				iret = wrapped_save_config(wpd_path, out wpd_save_config__success);
				mutex.ReleaseMutex();
			}
			return iret;
		}

		/// <summary>
		/// Record layout: 4-byte header, a MAXSTRLEN-byte path field, then the 4-byte action ID at
		/// offset 4+MAXSTRLEN. The total must fit in a short because the length field is 16 bits.
		/// </summary>
		public int wrapped_save_config(string path, out int save_config__success)
		{
			save_config__success = 0;
			if (_initialized)
			{
				short sz = (short)(4 + ComponentInterface.MAXSTRLEN + 4);
				byte[] cmd = new byte[sz];
				short cid = (short)ACTIONS.SAVE_CONFIG;
				BitRoutines.Copy(cmd, 0, sz);
				int offset = 2;
				BitRoutines.Copy(cmd, offset, cid);
				offset += 2;
				// At most MAXSTRLEN-1 bytes of the path are copied into the MAXSTRLEN-byte field.
				// Longer paths are cut by the copy, not rejected.
				BitRoutines.Copy(cmd, offset, path, ComponentInterface.MAXSTRLEN - 1);	
				offset += ComponentInterface.MAXSTRLEN;
				// The path is packed before _action_mutex is taken, so only the ID assignment and
				// the exchange are serialized.
				if (_action_mutex.WaitOne(MaxWaitMillis, false) == false)
				{
					return 2;
				}
				int actionId = GetNewActionID();
				BitRoutines.Copy(cmd, offset, actionId);
				offset += 4;
				// Clear the action done semaphore
				do {} while (_action_done_signal.WaitOne(0, false));
				if (_cmdQ.Push(cmd) == false)
				{
					_action_mutex.ReleaseMutex();
					return 3;
				}
				try
				{
					_action_start_signal.Release();
				}
				catch
				{
					_action_mutex.ReleaseMutex();
		    		return 7;
				}
				if (_action_done_signal.WaitOne(MaxWaitMillis, false) == false)
				{
					_action_mutex.ReleaseMutex();
					return 4;
				}
				if (GetPropertyActionID() != actionId)
				{
					_action_mutex.ReleaseMutex();
					return 5;
				}
				// 0 means the exchange completed. The component's own result is this success
				// value, which stays 0 if the exchange failed.
				save_config__success = get_save_config__success();
				_action_mutex.ReleaseMutex();
				return 0;
			}
			else
			{
				return 6;
			}
		}

		/// <summary>
		/// Sends the delete_config command and returns an indication of whether the command was pushed to the queue.
		/// </summary>
		/// <param name="wpd_path">The configuration path.</param>
		/// <param name="wpd_delete_config__success">The returned success value.</param>
		/// 
		/// <returns>0=success, -1=timeout, 2=timeout waiting for action semaphore, 3=could not push command, 4=timeout
		/// waiting for completion, 5=action IDs did not match, 6=interface not initialized, 7=released semaphore too many
		/// times.</returns>
		public int delete_config(string wpd_path, out int wpd_delete_config__success)
		{
			wpd_delete_config__success = 0;
			int iret = -1;

			if (mutex.WaitOne(MaxWaitMillis, false))
			{
				iret = wrapped_delete_config(wpd_path, out wpd_delete_config__success);
				mutex.ReleaseMutex();
			}
			return iret;
		}

		/// <summary>
		/// Same layout and sequence as wrapped_save_config, with the DELETE_CONFIG ID and its own
		/// success slot.
		/// </summary>
		public int wrapped_delete_config(string path, out int delete_config__success)
		{
			delete_config__success = 0;
			if (_initialized)
			{
				short sz = (short)(4 + ComponentInterface.MAXSTRLEN + 4);
				byte[] cmd = new byte[sz];
				short cid = (short)ACTIONS.DELETE_CONFIG;
				BitRoutines.Copy(cmd, 0, sz);
				int offset = 2;
				BitRoutines.Copy(cmd, offset, cid);
				offset += 2;
				BitRoutines.Copy(cmd, offset, path, ComponentInterface.MAXSTRLEN - 1);	
				offset += ComponentInterface.MAXSTRLEN;
				if (_action_mutex.WaitOne(MaxWaitMillis, false) == false)
				{
					return 2;
				}
				int actionId = GetNewActionID();
				BitRoutines.Copy(cmd, offset, actionId);
				offset += 4;
				// Clear the action done semaphore
				do {} while (_action_done_signal.WaitOne(0, false));
				if (_cmdQ.Push(cmd) == false)
				{
					_action_mutex.ReleaseMutex();
					return 3;
				}
				try
				{
					_action_start_signal.Release();
				}
				catch
				{
					_action_mutex.ReleaseMutex();
		    		return 7;
				}
				if (_action_done_signal.WaitOne(MaxWaitMillis, false) == false)
				{
					_action_mutex.ReleaseMutex();
					return 4;
				}
				if (GetPropertyActionID() != actionId)
				{
					_action_mutex.ReleaseMutex();
					return 5;
				}
				delete_config__success = get_delete_config__success();
				_action_mutex.ReleaseMutex();
				return 0;
			}
			else
			{
				return 6;
			}
		}

		/// <summary>
		/// Sends the load_config command and returns an indication of whether the command was pushed to the queue.
		/// </summary>
		/// <param name="wpd_path">The configuration path.</param>
		/// <param name="wpd_load_config__success">The returned success value.</param>
		/// 
		/// <returns>0=success, -1=timeout, 2=timeout waiting for action semaphore, 3=could not push command, 4=timeout
		/// waiting for completion, 5=action IDs did not match, 6=interface not initialized, 7=released semaphore too many
		/// times.</returns>
		public int load_config(string wpd_path, out int wpd_load_config__success)
		{
			wpd_load_config__success = 0;
			int iret = -1;

			if (mutex.WaitOne(MaxWaitMillis, false))
			{
				iret = wrapped_load_config(wpd_path, out wpd_load_config__success);
				mutex.ReleaseMutex();
			}
			return iret;
		}

		/// <summary>
		/// Same layout and sequence as wrapped_save_config, with the LOAD_CONFIG ID and its own
		/// success slot.
		/// </summary>
		public int wrapped_load_config(string path, out int load_config__success)
		{
			load_config__success = 0;
			if (_initialized)
			{
				short sz = (short)(4 + ComponentInterface.MAXSTRLEN + 4);
				byte[] cmd = new byte[sz];
				short cid = (short)ACTIONS.LOAD_CONFIG;
				BitRoutines.Copy(cmd, 0, sz);
				int offset = 2;
				BitRoutines.Copy(cmd, offset, cid);
				offset += 2;
				BitRoutines.Copy(cmd, offset, path, ComponentInterface.MAXSTRLEN - 1);	
				offset += ComponentInterface.MAXSTRLEN;
				if (_action_mutex.WaitOne(MaxWaitMillis, false) == false)
				{
					return 2;
				}
				int actionId = GetNewActionID();
				BitRoutines.Copy(cmd, offset, actionId);
				offset += 4;
				// Clear the action done semaphore
				do {} while (_action_done_signal.WaitOne(0, false));
				if (_cmdQ.Push(cmd) == false)
				{
					_action_mutex.ReleaseMutex();
					return 3;
				}
				try
				{
					_action_start_signal.Release();
				}
				catch
				{
					_action_mutex.ReleaseMutex();
		    		return 7;
				}
				if (_action_done_signal.WaitOne(MaxWaitMillis, false) == false)
				{
					_action_mutex.ReleaseMutex();
					return 4;
				}
				if (GetPropertyActionID() != actionId)
				{
					_action_mutex.ReleaseMutex();
					return 5;
				}
				load_config__success = get_load_config__success();
				_action_mutex.ReleaseMutex();
				return 0;
			}
			else
			{
				return 6;
			}
		}

		/// <summary>
		/// Sends the log_msg command and returns an indication of whether the command was pushed to the queue.
		/// </summary>
		/// <param name="wpd_str">The message text.</param>
		/// <param name="wpd_level">The log level.</param>
		/// 
		/// <returns>0=success, -1=timeout, 2=timeout waiting for action semaphore, 3=could not push command, 4=timeout
		/// waiting for completion, 5=action IDs did not match, 6=interface not initialized, 7=released semaphore too many
		/// times.</returns>
		public int log_msg(string wpd_str, int wpd_level)
		{
			int iret = -1;

			if (mutex.WaitOne(MaxWaitMillis, false))
			{
				iret = wrapped_log_msg(wpd_str, wpd_level);
				mutex.ReleaseMutex();
			}
			return iret;
		}

		/// <summary>
		/// Fire-and-forget like wrapped_run, but with a payload. The text goes at offset 4 (cut to
		/// MAXSTRLEN-1 bytes) and the level at offset 4+MAXSTRLEN. There is no action ID and no
		/// wait for the component.
		/// </summary>
		public int wrapped_log_msg(string str, int level)
		{
			if (_initialized)
			{
				short sz = (short)(4 + ComponentInterface.MAXSTRLEN + 4);
				byte[] cmd = new byte[sz];
				short cid = (short)ACTIONS.LOG_MSG;
				BitRoutines.Copy(cmd, 0, sz);
				int offset = 2;
				BitRoutines.Copy(cmd, offset, cid);
				offset += 2;
				BitRoutines.Copy(cmd, offset, str, ComponentInterface.MAXSTRLEN - 1);	
				offset += ComponentInterface.MAXSTRLEN;
				BitRoutines.Copy(cmd, offset, level);
				offset += 4;
				if (_cmdQ.Push(cmd) == false)
				{
					return 3;
				}
				try
				{
					_action_start_signal.Release();
				}
				catch
				{
		    		return 7;
				}
				return 0;
			}
			else
			{
				return 6;
			}
		}

		/// <summary>
		/// Gets the returned property value version.
		/// </summary>
		/// <param name="wpd_get_component_version__version">The returned property value version.</param>
		/// 
		/// <returns>0=success, -1=timeout, 2=timeout waiting for action semaphore, 3=could not push command, 4=timeout
		/// waiting for completion, 5=action IDs did not match, 6=interface not initialized, 7=released semaphore too many
		/// times.</returns>
		public int get_component_version(out string wpd_get_component_version__version)
		{
			wpd_get_component_version__version = "";
			int iret = -1;

			if (mutex.WaitOne(MaxWaitMillis, false))
			{
				iret = wrapped_get_component_version(out wpd_get_component_version__version);
				mutex.ReleaseMutex();
			}
			return iret;
		}

		/// <summary>
		/// Same request/reply sequence as wrapped_get_name. It reads the version slot.
		/// </summary>
		public int wrapped_get_component_version(out string get_component_version__version)
		{
			get_component_version__version = null;
			if (_initialized)
			{
				short sz = 4 + 4;
				byte[] cmd = new byte[sz];
				short cid = (short)ACTIONS.GET_COMPONENT_VERSION;
				BitRoutines.Copy(cmd, 0, sz);
				int offset = 2;
				BitRoutines.Copy(cmd, offset, cid);
				offset += 2;
				if (_action_mutex.WaitOne(MaxWaitMillis, false) == false)
				{
					return 2;
				}
				int actionId = GetNewActionID();
				BitRoutines.Copy(cmd, offset, actionId);
				offset += 4;
				// Clear the action done semaphore
				do {} while (_action_done_signal.WaitOne(0, false));
				if (_cmdQ.Push(cmd) == false)
				{
					_action_mutex.ReleaseMutex();
					return 3;
				}
				try
				{
					_action_start_signal.Release();
				}
				catch
				{
					_action_mutex.ReleaseMutex();
		    		return 7;
				}
				if (_action_done_signal.WaitOne(MaxWaitMillis, false) == false)
				{
					_action_mutex.ReleaseMutex();
					return 4;
				}
				if (GetPropertyActionID() != actionId)
				{
					_action_mutex.ReleaseMutex();
					return 5;
				}
				get_component_version__version = get_get_component_version__version();
				_action_mutex.ReleaseMutex();
				return 0;
			}
			else
			{
				return 6;
			}
		}

		/// <summary>
		/// Gets the returned property value path.
		/// </summary>
		/// <param name="wpd_get_cfg_dir__path">The returned property value path.</param>
		/// 
		/// <returns>0=success, -1=timeout, 2=timeout waiting for action semaphore, 3=could not push command, 4=timeout
		/// waiting for completion, 5=action IDs did not match, 6=interface not initialized, 7=released semaphore too many
		/// times.</returns>
		public int get_cfg_dir(out string wpd_get_cfg_dir__path)
		{
			wpd_get_cfg_dir__path = "";
			int iret = -1;

			if (mutex.WaitOne(MaxWaitMillis, false))
			{
				iret = wrapped_get_cfg_dir(out wpd_get_cfg_dir__path);
				mutex.ReleaseMutex();
			}
			return iret;
		}

		/// <summary>
		/// Same request/reply sequence as wrapped_get_name. It reads the configuration folder slot.
		/// </summary>
		public int wrapped_get_cfg_dir(out string get_cfg_dir__path)
		{
			get_cfg_dir__path = null;
			if (_initialized)
			{
				short sz = 4 + 4;
				byte[] cmd = new byte[sz];
				short cid = (short)ACTIONS.GET_CFG_DIR;
				BitRoutines.Copy(cmd, 0, sz);
				int offset = 2;
				BitRoutines.Copy(cmd, offset, cid);
				offset += 2;
				if (_action_mutex.WaitOne(MaxWaitMillis, false) == false)
				{
					return 2;
				}
				int actionId = GetNewActionID();
				BitRoutines.Copy(cmd, offset, actionId);
				offset += 4;
				// Clear the action done semaphore
				do {} while (_action_done_signal.WaitOne(0, false));
				if (_cmdQ.Push(cmd) == false)
				{
					_action_mutex.ReleaseMutex();
					return 3;
				}
				try
				{
					_action_start_signal.Release();
				}
				catch
				{
					_action_mutex.ReleaseMutex();
		    		return 7;
				}
				if (_action_done_signal.WaitOne(MaxWaitMillis, false) == false)
				{
					_action_mutex.ReleaseMutex();
					return 4;
				}
				if (GetPropertyActionID() != actionId)
				{
					_action_mutex.ReleaseMutex();
					return 5;
				}
				get_cfg_dir__path = get_get_cfg_dir__path();
				_action_mutex.ReleaseMutex();
				return 0;
			}
			else
			{
				return 6;
			}
		}

		// Dispatches a command received from an interface to the matching method.
		// Returns the text to print when a query command succeeded, for example
		//    "ifname cmdname <varname>=value <varname>=value ..."
		// and an empty string otherwise.
		public override string process_command(Qualevex.Utilities.Command cmd)
		{
			// Result codes are not passed back to the caller. A failed call shows only as an empty
			// string.
			int iret;
			string ret_params = "";

			// IDs not listed here go to the base class, which handles its own commands.
			switch(cmd.CmdId)
			{
				// Fire-and-forget commands return "" even on success, because there is nothing to
				// print.
				case ((int)ACTIONS.RUN):
				iret = run();
				break;
			case ((int)ACTIONS.STOP):
				iret = stop();
				break;
			case ((int)ACTIONS.RESET):
				iret = reset();
				break;
			case ((int)ACTIONS.KILL):
				iret = kill();
				break;
			case ((int)ACTIONS.GET_NAME):
				string get_name__name;
				iret = get_name(out get_name__name);
				if (iret == 0)
				{
					ret_params = IFName + " get_name <name>=\"" + get_name__name + "\"";
				}
				break;
			case ((int)ACTIONS.GET_STATE):
				int get_state__st;
				iret = get_state(out get_state__st);
				if (iret == 0)
				{
					ret_params = IFName + " get_state <st>=" + get_state__st;
				}
				break;
			case ((int)ACTIONS.SAVE_CONFIG):
				int save_config__success;
				// cmd.Params must hold at least one string parameter here. The echoed path is the
				// caller's text, not the possibly cut copy that was sent.
				iret = save_config(cmd.Params[0].Str, out save_config__success);
				if (iret == 0)
				{
					ret_params = IFName + " save_config <path>=\"" + cmd.Params[0].Str + "\" <success>=" + save_config__success;
				}
				break;
			case ((int)ACTIONS.DELETE_CONFIG):
				int delete_config__success;
				iret = delete_config(cmd.Params[0].Str, out delete_config__success);
				if (iret == 0)
				{
					ret_params = IFName + " delete_config <path>=\"" + cmd.Params[0].Str + "\" <success>=" + delete_config__success;
				}
				break;
			case ((int)ACTIONS.LOAD_CONFIG):
				int load_config__success;
				iret = load_config(cmd.Params[0].Str, out load_config__success);
				if (iret == 0)
				{
					ret_params = IFName + " load_config <path>=\"" + cmd.Params[0].Str + "\" <success>=" + load_config__success;
				}
				break;
			case ((int)ACTIONS.LOG_MSG):
				// log_msg needs two parameters: the text first, then the integer level.
				iret = log_msg(cmd.Params[0].Str, cmd.Params[1].Int);
				break;
			case ((int)ACTIONS.GET_COMPONENT_VERSION):
				string get_component_version__version;
				iret = get_component_version(out get_component_version__version);
				if (iret == 0)
				{
					ret_params = IFName + " get_component_version <version>=\"" + get_component_version__version + "\"";
				}
				break;
			case ((int)ACTIONS.GET_CFG_DIR):
				string get_cfg_dir__path;
				iret = get_cfg_dir(out get_cfg_dir__path);
				if (iret == 0)
				{
					ret_params = IFName + " get_cfg_dir <path>=\"" + get_cfg_dir__path + "\"";
				}
				break;
			default:
				ret_params = base.process_command(cmd);
				break;
			}
			return ret_params;
		}
	}
}
