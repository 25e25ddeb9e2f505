/*
 * Sends column-changer commands to a worker through a byte command queue and, for queries, reads
 * the answer back from a shared property buffer. Each public method takes this instance's mutex
 * and calls its wrapped_ counterpart, which packs a command (total length, command id, arguments,
 * and for queries a fresh action ID), pushes it onto _cmdQ and releases _action_start_signal.
 * Query wrappers also hold _action_mutex for the whole round trip, drain stale done signals, wait
 * for _action_done_signal, check that the reported action ID is their own, and then read the
 * result from _properties at offsets fixed by the constructor. Setter and motion wrappers return
 * as soon as the command is queued. process_command maps a parsed Command to these methods and
 * formats any result as text.
 */
using Qualevex.Utilities;
using System.Threading;

namespace Qualevex.RENNETEC
{
	/// <summary>
	/// Two lock levels are in play: the instance mutex serializes public calls on this object, and
	/// the base class's _action_mutex serializes query round trips that share the done signal and
	/// property buffer.
	/// </summary>
	public class ColumnChangerIF : ComponentIF, IColumnChanger
	{
		/// <summary>
		/// Command ids sent to the worker and matched in process_command; the values are
		/// consecutive from 12, so GET_CAPACITY is 13, SET_PRES_LIMITS is 23 and GET_ROTOR_POSITION
		/// is 30, and inserting or reordering a member renumbers every later command.
		/// </summary>
		private enum ACTIONS: int
		{
			DEVICE_PRESENT = 12,
			GET_CAPACITY,
			GET_CURRENT_COLUMN,
			SET_CURRENT_COLUMN,
			GET_COLUMN_TYPE,
			SET_COLUMN_TYPE,
			GET_SAMPLE_COUNT,
			GET_SAMPLE_LIMIT,
			GET_AUTO_COLUMN_SWITCH,
			SET_AUTO_COLUMN_SWITCH,
			GET_PRES_LIMITS,
			SET_PRES_LIMITS,
			INCREMENT_SAMPLE_COUNT,
			RESET_SAMPLE_COUNT,
			SET_SAMPLE_COUNT,
			HOME,
			HOMED,
			IS_BUSY,
			GET_ROTOR_POSITION,
		};

		/// <summary>
		/// Byte offsets into _properties where each query's result is read; they are assigned once
		/// in the constructor and never change afterwards.
		/// </summary>
		private int _device_present__bvalptr;
		private int _get_capacity__numptr;
		private int _get_current_column__numptr;
		private int _get_column_type__col_typeptr;
		private int _get_sample_count__num_samplesptr;
		private int _get_sample_limit__limitptr;
		private int _get_auto_column_switch__iptr;
		/// <summary>
		/// The two pressure-limit slots hold doubles, so each gets 8 bytes where the integer slots
		/// get 4.
		/// </summary>
		private int _get_pres_limits__p1_limptr;
		private int _get_pres_limits__p3_limptr;
		private int _homed__iptr;
		private int _is_busy__iptr;
		private int _get_rotor_position__stepsptr;

		/// <summary>
		/// Per-instance lock taken by every public command method with a MaxWaitMillis timeout, so
		/// calls made on this object from several threads run one at a time.
		/// </summary>
		private Mutex mutex = new Mutex();

		/// <summary>
		/// Registers the text command names and lays out the result slots after whatever the base
		/// class has already claimed in _offset.
		/// </summary>
		public ColumnChangerIF()
		{
			_cmdName2Int["device_present"] = (int)ACTIONS.DEVICE_PRESENT;
			_cmdName2Int["get_capacity"] = (int)ACTIONS.GET_CAPACITY;
			_cmdName2Int["get_current_column"] = (int)ACTIONS.GET_CURRENT_COLUMN;
			_cmdName2Int["set_current_column"] = (int)ACTIONS.SET_CURRENT_COLUMN;
			_cmdName2Int["get_column_type"] = (int)ACTIONS.GET_COLUMN_TYPE;
			_cmdName2Int["set_column_type"] = (int)ACTIONS.SET_COLUMN_TYPE;
			_cmdName2Int["get_sample_count"] = (int)ACTIONS.GET_SAMPLE_COUNT;
			_cmdName2Int["get_sample_limit"] = (int)ACTIONS.GET_SAMPLE_LIMIT;
			_cmdName2Int["get_auto_column_switch"] = (int)ACTIONS.GET_AUTO_COLUMN_SWITCH;
			_cmdName2Int["set_auto_column_switch"] = (int)ACTIONS.SET_AUTO_COLUMN_SWITCH;
			_cmdName2Int["get_pres_limits"] = (int)ACTIONS.GET_PRES_LIMITS;
			_cmdName2Int["set_pres_limits"] = (int)ACTIONS.SET_PRES_LIMITS;
			_cmdName2Int["increment_sample_count"] = (int)ACTIONS.INCREMENT_SAMPLE_COUNT;
			_cmdName2Int["reset_sample_count"] = (int)ACTIONS.RESET_SAMPLE_COUNT;
			_cmdName2Int["set_sample_count"] = (int)ACTIONS.SET_SAMPLE_COUNT;
			_cmdName2Int["home"] = (int)ACTIONS.HOME;
			_cmdName2Int["homed"] = (int)ACTIONS.HOMED;
			_cmdName2Int["is_busy"] = (int)ACTIONS.IS_BUSY;
			_cmdName2Int["get_rotor_position"] = (int)ACTIONS.GET_ROTOR_POSITION;

			// Slots are laid end to end from the current _offset: if it starts at B, bval sits at
			// B, capacity at B+4, current column at B+8, column type at B+12, sample count at
			// B+12+MAXSTRLEN, and so on, for 52+MAXSTRLEN bytes in all; changing any size shifts
			// every later slot.
			_device_present__bvalptr = _offset;
			_offset += 4;
			_get_capacity__numptr = _offset;
			_offset += 4;
			_get_current_column__numptr = _offset;
			_offset += 4;
			_get_column_type__col_typeptr = _offset;
			// The column type slot reserves a full MAXSTRLEN bytes, matching the length the string
			// getter reads back.
			_offset += ComponentInterface.MAXSTRLEN;
			_get_sample_count__num_samplesptr = _offset;
			_offset += 4;
			_get_sample_limit__limitptr = _offset;
			_offset += 4;
			_get_auto_column_switch__iptr = _offset;
			_offset += 4;
			_get_pres_limits__p1_limptr = _offset;
			// After this step _offset has moved past the first double, so the p3 slot begins
			// exactly 8 bytes after p1.
			_offset += 8;
			_get_pres_limits__p3_limptr = _offset;
			_offset += 8;
			_homed__iptr = _offset;
			_offset += 4;
			_is_busy__iptr = _offset;
			_offset += 4;
			_get_rotor_position__stepsptr = _offset;
			_offset += 4;
			// Both constructors set _qsize to the same value after the layout is done.
			_qsize = 1000000;
		}

		/// <summary>
		/// Same registration and layout as the parameterless constructor, only passing name to the
		/// base; the two bodies must stay identical or the two ways of building the object would
		/// read results from different offsets.
		/// </summary>
		public ColumnChangerIF(string name) : base(name)
		{
			_cmdName2Int["device_present"] = (int)ACTIONS.DEVICE_PRESENT;
			_cmdName2Int["get_capacity"] = (int)ACTIONS.GET_CAPACITY;
			_cmdName2Int["get_current_column"] = (int)ACTIONS.GET_CURRENT_COLUMN;
			_cmdName2Int["set_current_column"] = (int)ACTIONS.SET_CURRENT_COLUMN;
			_cmdName2Int["get_column_type"] = (int)ACTIONS.GET_COLUMN_TYPE;
			_cmdName2Int["set_column_type"] = (int)ACTIONS.SET_COLUMN_TYPE;
			_cmdName2Int["get_sample_count"] = (int)ACTIONS.GET_SAMPLE_COUNT;
			_cmdName2Int["get_sample_limit"] = (int)ACTIONS.GET_SAMPLE_LIMIT;
			_cmdName2Int["get_auto_column_switch"] = (int)ACTIONS.GET_AUTO_COLUMN_SWITCH;
			_cmdName2Int["set_auto_column_switch"] = (int)ACTIONS.SET_AUTO_COLUMN_SWITCH;
			_cmdName2Int["get_pres_limits"] = (int)ACTIONS.GET_PRES_LIMITS;
			_cmdName2Int["set_pres_limits"] = (int)ACTIONS.SET_PRES_LIMITS;
			_cmdName2Int["increment_sample_count"] = (int)ACTIONS.INCREMENT_SAMPLE_COUNT;
			_cmdName2Int["reset_sample_count"] = (int)ACTIONS.RESET_SAMPLE_COUNT;
			_cmdName2Int["set_sample_count"] = (int)ACTIONS.SET_SAMPLE_COUNT;
			_cmdName2Int["home"] = (int)ACTIONS.HOME;
			_cmdName2Int["homed"] = (int)ACTIONS.HOMED;
			_cmdName2Int["is_busy"] = (int)ACTIONS.IS_BUSY;
			_cmdName2Int["get_rotor_position"] = (int)ACTIONS.GET_ROTOR_POSITION;

			_device_present__bvalptr = _offset;
			_offset += 4;
			_get_capacity__numptr = _offset;
			_offset += 4;
			_get_current_column__numptr = _offset;
			_offset += 4;
			_get_column_type__col_typeptr = _offset;
			_offset += ComponentInterface.MAXSTRLEN;
			_get_sample_count__num_samplesptr = _offset;
			_offset += 4;
			_get_sample_limit__limitptr = _offset;
			_offset += 4;
			_get_auto_column_switch__iptr = _offset;
			_offset += 4;
			_get_pres_limits__p1_limptr = _offset;
			_offset += 8;
			_get_pres_limits__p3_limptr = _offset;
			_offset += 8;
			_homed__iptr = _offset;
			_offset += 4;
			_is_busy__iptr = _offset;
			_offset += 4;
			_get_rotor_position__stepsptr = _offset;
			_offset += 4;
			_qsize = 1000000;
		}

		/// <summary>
		/// Each of these getters reads one result slot at its fixed offset; they are only called by
		/// the query wrappers after the done signal and action ID check have passed.
		/// </summary>
		private int get_device_present__bval()
		{
			return _properties.UnsafeReadInt(_device_present__bvalptr);
		}

		private int get_get_capacity__num()
		{
			return _properties.UnsafeReadInt(_get_capacity__numptr);
		}

		private int get_get_current_column__num()
		{
			return _properties.UnsafeReadInt(_get_current_column__numptr);
		}

		private string get_get_column_type__col_type()
		{
			// Reads up to MAXSTRLEN bytes from the column type slot, the same width reserved for
			// it in the constructor.
			return _properties.UnsafeReadString(_get_column_type__col_typeptr, ComponentInterface.MAXSTRLEN);
		}

		private int get_get_sample_count__num_samples()
		{
			return _properties.UnsafeReadInt(_get_sample_count__num_samplesptr);
		}

		private int get_get_sample_limit__limit()
		{
			return _properties.UnsafeReadInt(_get_sample_limit__limitptr);
		}

		private int get_get_auto_column_switch__i()
		{
			return _properties.UnsafeReadInt(_get_auto_column_switch__iptr);
		}

		private double get_get_pres_limits__p1_lim()
		{
			// Doubles are read with UnsafeReadDouble at the 8-byte slots laid out for the pressure
			// limits.
			return _properties.UnsafeReadDouble(_get_pres_limits__p1_limptr);
		}

		private double get_get_pres_limits__p3_lim()
		{
			return _properties.UnsafeReadDouble(_get_pres_limits__p3_limptr);
		}

		private int get_homed__i()
		{
			return _properties.UnsafeReadInt(_homed__iptr);
		}

		private int get_is_busy__i()
		{
			return _properties.UnsafeReadInt(_is_busy__iptr);
		}

		private int get_get_rotor_position__steps()
		{
			return _properties.UnsafeReadInt(_get_rotor_position__stepsptr);
		}

		/// <summary>
		/// Public entry point; if the instance mutex is not obtained within MaxWaitMillis it
		/// returns -1 without sending anything, and the out value stays 0.
		/// </summary>
		public  int device_present(out int wpd_device_present__bval)
		{
			wpd_device_present__bval = 0;
			int status = -1;

			if(mutex.WaitOne(MaxWaitMillis, false))
			{
				status = wrapped_device_present(out wpd_device_present__bval);
				mutex.ReleaseMutex();
			}
			
			return status;

		}

		/// <summary>
		/// Query round trip: pack an 8-byte command, take _action_mutex, tag it with a new action
		/// ID, queue it, wake the worker, wait for completion and read the answer; every exit after
		/// taking _action_mutex releases it first.
		/// </summary>
		public  int wrapped_device_present(out int device_present__bval)
		
		{
			// The out value is 0 on every non-ALLOK return, so callers must check the status
			// before trusting it.
			device_present__bval = 0;
			if (_initialized)
			{
				// Eight bytes: 2 for the total length, 2 for the command id and 4 for the action
				// ID.
				short len = (short)(2 + 2 + 4);
				byte[] new_cmd = new byte[len];
				
				short cmdid = (short)ACTIONS.DEVICE_PRESENT;
				// The first two bytes carry the command's own total length, here 8.
				BitRoutines.Copy(new_cmd, 0, len);
				int offset = 2;
				BitRoutines.Copy(new_cmd, offset, cmdid);
				offset += 2;
				// Only one query round trip may be in flight at a time, because all of them share
				// one done signal and one property buffer.
				if (_action_mutex.WaitOne(MaxWaitMillis, false) == false)
				{
					return (int)THDSTATUSES.TRIED_ANOTHER_ACTION_IN_PROGRESS;
				}
				// The action ID is taken only while holding _action_mutex, and it is written after
				// any arguments, so it is always the last four bytes of a query command.
				int actionID = GetNewActionID();
				BitRoutines.Copy(new_cmd, offset, actionID);
				offset += 4;
				
				// flush all action-done E's 
				while (_action_done_signal.WaitOne(0, false));
				// With stale done signals drained by the loop above, the later wait can only be
				// satisfied by a signal raised after this push; if the push fails the lock is
				// released and nothing reaches the worker.
				if (_cmdQ.Push(new_cmd) == false)
				{
					_action_mutex.ReleaseMutex();
					return (int)THDSTATUSES.CANT_PUSH_DATA;
				}
				try
				{
        			// Releasing _action_start_signal is what prompts the worker to take the queued
        			// command; queuing alone is not enough.
        			_action_start_signal.Release();
				}
				catch
				{
					// the work thread must have died, so release our busy flags and return CANNOT_INTERACT
					_action_mutex.ReleaseMutex();
					return (int)THDSTATUSES.CANNOT_INTERACT;
				}
				// On timeout the command may still be in the queue or running; the caller gets
				// TIMED_OUT and the result slot is not read.
				if (_action_done_signal.WaitOne(MaxWaitMillis, false) == false)
				{
					_action_mutex.ReleaseMutex();
					return (int)THDSTATUSES.TIMED_OUT;
				}
				// A done signal whose recorded action ID differs from ours belongs to some other
				// command, so the slot may hold that command's data and is not read.
				if (GetPropertyActionID() != actionID)
				{
					_action_mutex.ReleaseMutex();
					return (int)THDSTATUSES.INTERVENING_ACTION;
				}

				// Read only after both the wait and the ID check succeed, so the value belongs to
				// this request.
				device_present__bval = get_device_present__bval();

				_action_mutex.ReleaseMutex();
				return (int)THDSTATUSES.ALLOK;
			}
			// Nothing is queued until the base class marks the interface initialized.
			return (int)THDSTATUSES.DEVICE_NOT_INITIALIZED;
		}
		/// <summary>
		/// Same locking pattern as device_present; -1 means the instance mutex was not obtained.
		/// </summary>
		public  int get_capacity(out int wpd_get_capacity__num)
		{
			wpd_get_capacity__num = 0;
			int status = -1;

			if(mutex.WaitOne(MaxWaitMillis, false))
			{
				status = wrapped_get_capacity(out wpd_get_capacity__num);
				mutex.ReleaseMutex();
			}
			
			return status;

		}

		/// <summary>
		/// Same round trip as wrapped_device_present with GET_CAPACITY; the answer is read from the
		/// capacity slot.
		/// </summary>
		public  int wrapped_get_capacity(out int get_capacity__num)
		
		{
			get_capacity__num = 0;
			if (_initialized)
			{
				short len = (short)(2 + 2 + 4);
				byte[] new_cmd = new byte[len];
				
				short cmdid = (short)ACTIONS.GET_CAPACITY;
				BitRoutines.Copy(new_cmd, 0, len);
				int offset = 2;
				BitRoutines.Copy(new_cmd, offset, cmdid);
				offset += 2;
				if (_action_mutex.WaitOne(MaxWaitMillis, false) == false)
				{
					return (int)THDSTATUSES.TRIED_ANOTHER_ACTION_IN_PROGRESS;
				}
				int actionID = GetNewActionID();
				BitRoutines.Copy(new_cmd, offset, actionID);
				offset += 4;
				
				// flush all action-done E's 
				while (_action_done_signal.WaitOne(0, false));
				if (_cmdQ.Push(new_cmd) == false)
				{
					_action_mutex.ReleaseMutex();
					return (int)THDSTATUSES.CANT_PUSH_DATA;
				}
				try
				{
        			_action_start_signal.Release();
				}
				catch
				{
					// the work thread must have died, so release our busy flags and return CANNOT_INTERACT
					_action_mutex.ReleaseMutex();
					return (int)THDSTATUSES.CANNOT_INTERACT;
				}
				if (_action_done_signal.WaitOne(MaxWaitMillis, false) == false)
				{
					_action_mutex.ReleaseMutex();
					return (int)THDSTATUSES.TIMED_OUT;
				}
				if (GetPropertyActionID() != actionID)
				{
					_action_mutex.ReleaseMutex();
					return (int)THDSTATUSES.INTERVENING_ACTION;
				}

				get_capacity__num = get_get_capacity__num();

				_action_mutex.ReleaseMutex();
				return (int)THDSTATUSES.ALLOK;
			}
			return (int)THDSTATUSES.DEVICE_NOT_INITIALIZED;
		}
		/// <summary>
		/// Public wrapper; -1 on mutex timeout, with the out value left at 0.
		/// </summary>
		public  int get_current_column(out int wpd_get_current_column__num)
		{
			wpd_get_current_column__num = 0;
			int status = -1;

			if(mutex.WaitOne(MaxWaitMillis, false))
			{
				status = wrapped_get_current_column(out wpd_get_current_column__num);
				mutex.ReleaseMutex();
			}
			
			return status;

		}

		/// <summary>
		/// Eight-byte query with no arguments; the answer is read from the current-column slot.
		/// </summary>
		public  int wrapped_get_current_column(out int get_current_column__num)
		
		{
			get_current_column__num = 0;
			if (_initialized)
			{
				short len = (short)(2 + 2 + 4);
				byte[] new_cmd = new byte[len];
				
				short cmdid = (short)ACTIONS.GET_CURRENT_COLUMN;
				BitRoutines.Copy(new_cmd, 0, len);
				int offset = 2;
				BitRoutines.Copy(new_cmd, offset, cmdid);
				offset += 2;
				if (_action_mutex.WaitOne(MaxWaitMillis, false) == false)
				{
					return (int)THDSTATUSES.TRIED_ANOTHER_ACTION_IN_PROGRESS;
				}
				int actionID = GetNewActionID();
				BitRoutines.Copy(new_cmd, offset, actionID);
				offset += 4;
				
				// flush all action-done E's 
				while (_action_done_signal.WaitOne(0, false));
				if (_cmdQ.Push(new_cmd) == false)
				{
					_action_mutex.ReleaseMutex();
					return (int)THDSTATUSES.CANT_PUSH_DATA;
				}
				try
				{
        			_action_start_signal.Release();
				}
				catch
				{
					// the work thread must have died, so release our busy flags and return CANNOT_INTERACT
					_action_mutex.ReleaseMutex();
					return (int)THDSTATUSES.CANNOT_INTERACT;
				}
				if (_action_done_signal.WaitOne(MaxWaitMillis, false) == false)
				{
					_action_mutex.ReleaseMutex();
					return (int)THDSTATUSES.TIMED_OUT;
				}
				if (GetPropertyActionID() != actionID)
				{
					_action_mutex.ReleaseMutex();
					return (int)THDSTATUSES.INTERVENING_ACTION;
				}

				get_current_column__num = get_get_current_column__num();

				_action_mutex.ReleaseMutex();
				return (int)THDSTATUSES.ALLOK;
			}
			return (int)THDSTATUSES.DEVICE_NOT_INITIALIZED;
		}
		/// <summary>
		/// Public wrapper for a setter; -1 on mutex timeout, otherwise the wrapper's status.
		/// </summary>
		public  int set_current_column(int wpd_num)
		{
			int status = -1;

			if(mutex.WaitOne(MaxWaitMillis, false))
			{
				status = wrapped_set_current_column(wpd_num);
				mutex.ReleaseMutex();
			}
			
			return status;

		}

		/// <summary>
		/// Fire-and-forget: the 8-byte command holds length, id and the 4-byte column number, with
		/// no action ID and no _action_mutex, so it never waits for the worker.
		/// </summary>
		public  int wrapped_set_current_column(int num)
		
		{
			if (_initialized)
			{
				short len = (short)(2 + 2 + 4);
				byte[] new_cmd = new byte[len];
				
				short cmdid = (short)ACTIONS.SET_CURRENT_COLUMN;
				BitRoutines.Copy(new_cmd, 0, len);
				int offset = 2;
				BitRoutines.Copy(new_cmd, offset, cmdid);
				offset += 2;
				BitRoutines.Copy(new_cmd, offset, num);
				offset += 4;
				// Without _action_mutex this push can sit in the queue alongside a query that is
				// in progress.
				if (_cmdQ.Push(new_cmd) == false)
				{
					return (int)THDSTATUSES.CANT_PUSH_DATA;
				}
				try
				{
        			_action_start_signal.Release();
				}
				catch
				{
					// the work thread must have died, so release our busy flags and return CANNOT_INTERACT
					return (int)THDSTATUSES.CANNOT_INTERACT;
				}
				// ALLOK here only means the command was queued and the worker signalled; it says
				// nothing about whether the column actually changed.
				return (int)THDSTATUSES.ALLOK;
			}
			return (int)THDSTATUSES.DEVICE_NOT_INITIALIZED;
		}
		/// <summary>
		/// If the instance mutex times out the caller gets -1 and an empty string; once the wrapper
		/// runs, failure paths leave null instead.
		/// </summary>
		public  int get_column_type(int wpd_num, out string wpd_get_column_type__col_type)
		{
			wpd_get_column_type__col_type = "";
			int status = -1;

			if(mutex.WaitOne(MaxWaitMillis, false))
			{
				status = wrapped_get_column_type(wpd_num, out wpd_get_column_type__col_type);
				mutex.ReleaseMutex();
			}
			
			return status;

		}

		/// <summary>
		/// Query with one argument: the 12-byte command is length, id, column number, then action
		/// ID.
		/// </summary>
		public  int wrapped_get_column_type(int num, out string get_column_type__col_type)
		
		{
			get_column_type__col_type = null;
			if (_initialized)
			{
				// 2 + 2 + 4 + 4 = 12 bytes; the column number occupies bytes 4 to 7 and the action
				// ID bytes 8 to 11.
				short len = (short)(2 + 2 + 4 + 4);
				byte[] new_cmd = new byte[len];
				
				short cmdid = (short)ACTIONS.GET_COLUMN_TYPE;
				BitRoutines.Copy(new_cmd, 0, len);
				int offset = 2;
				BitRoutines.Copy(new_cmd, offset, cmdid);
				offset += 2;
				// The argument is written before _action_mutex is taken, and the action ID follows
				// it.
				BitRoutines.Copy(new_cmd, offset, num);
				offset += 4;
				if (_action_mutex.WaitOne(MaxWaitMillis, false) == false)
				{
					return (int)THDSTATUSES.TRIED_ANOTHER_ACTION_IN_PROGRESS;
				}
				int actionID = GetNewActionID();
				BitRoutines.Copy(new_cmd, offset, actionID);
				offset += 4;
				
				// flush all action-done E's 
				while (_action_done_signal.WaitOne(0, false));
				if (_cmdQ.Push(new_cmd) == false)
				{
					_action_mutex.ReleaseMutex();
					return (int)THDSTATUSES.CANT_PUSH_DATA;
				}
				try
				{
        			_action_start_signal.Release();
				}
				catch
				{
					// the work thread must have died, so release our busy flags and return CANNOT_INTERACT
					_action_mutex.ReleaseMutex();
					return (int)THDSTATUSES.CANNOT_INTERACT;
				}
				if (_action_done_signal.WaitOne(MaxWaitMillis, false) == false)
				{
					_action_mutex.ReleaseMutex();
					return (int)THDSTATUSES.TIMED_OUT;
				}
				if (GetPropertyActionID() != actionID)
				{
					_action_mutex.ReleaseMutex();
					return (int)THDSTATUSES.INTERVENING_ACTION;
				}

				// The string comes from the MAXSTRLEN-wide column type slot.
				get_column_type__col_type = get_get_column_type__col_type();

				_action_mutex.ReleaseMutex();
				return (int)THDSTATUSES.ALLOK;
			}
			return (int)THDSTATUSES.DEVICE_NOT_INITIALIZED;
		}
		/// <summary>
		/// Public wrapper; -1 on mutex timeout.
		/// </summary>
		public  int set_column_type(int wpd_num, string wpd_col_type)
		{
			int status = -1;

			if(mutex.WaitOne(MaxWaitMillis, false))
			{
				status = wrapped_set_column_type(wpd_num, wpd_col_type);
				mutex.ReleaseMutex();
			}
			
			return status;

		}

		/// <summary>
		/// Fire-and-forget setter carrying a column number and a fixed-width string field.
		/// </summary>
		public  int wrapped_set_column_type(int num, string col_type)
		
		{
			if (_initialized)
			{
				// 8 bytes of header and number plus MAXSTRLEN bytes for the string: length at 0,
				// id at 2, number at 4 and the text from byte 8.
				short len = (short)((2 + 2 + 4) + ComponentInterface.MAXSTRLEN);
				byte[] new_cmd = new byte[len];
				
				short cmdid = (short)ACTIONS.SET_COLUMN_TYPE;
				BitRoutines.Copy(new_cmd, 0, len);
				int offset = 2;
				BitRoutines.Copy(new_cmd, offset, cmdid);
				offset += 2;
				BitRoutines.Copy(new_cmd, offset, num);
				offset += 4;
				// MAXSTRLEN - 1 is passed as the limit while the field keeps its full MAXSTRLEN
				// width, so the last byte of the field is never given to col_type.
				BitRoutines.Copy(new_cmd, offset, col_type, ComponentInterface.MAXSTRLEN - 1);
				offset += ComponentInterface.MAXSTRLEN;
				if (_cmdQ.Push(new_cmd) == false)
				{
					return (int)THDSTATUSES.CANT_PUSH_DATA;
				}
				try
				{
        			_action_start_signal.Release();
				}
				catch
				{
					// the work thread must have died, so release our busy flags and return CANNOT_INTERACT
					return (int)THDSTATUSES.CANNOT_INTERACT;
				}
				return (int)THDSTATUSES.ALLOK;
			}
			return (int)THDSTATUSES.DEVICE_NOT_INITIALIZED;
		}
		/// <summary>
		/// Public wrapper; -1 on mutex timeout, with the count left at 0.
		/// </summary>
		public  int get_sample_count(int wpd_num, out int wpd_get_sample_count__num_samples)
		{
			wpd_get_sample_count__num_samples = 0;
			int status = -1;

			if(mutex.WaitOne(MaxWaitMillis, false))
			{
				status = wrapped_get_sample_count(wpd_num, out wpd_get_sample_count__num_samples);
				mutex.ReleaseMutex();
			}
			
			return status;

		}

		/// <summary>
		/// Query taking a column number, packed like wrapped_get_column_type; the answer comes from
		/// the sample-count slot.
		/// </summary>
		public  int wrapped_get_sample_count(int num, out int get_sample_count__num_samples)
		
		{
			get_sample_count__num_samples = 0;
			if (_initialized)
			{
				// 12 bytes: length, id, column number, action ID.
				short len = (short)(2 + 2 + 4 + 4);
				byte[] new_cmd = new byte[len];
				
				short cmdid = (short)ACTIONS.GET_SAMPLE_COUNT;
				BitRoutines.Copy(new_cmd, 0, len);
				int offset = 2;
				BitRoutines.Copy(new_cmd, offset, cmdid);
				offset += 2;
				BitRoutines.Copy(new_cmd, offset, num);
				offset += 4;
				if (_action_mutex.WaitOne(MaxWaitMillis, false) == false)
				{
					return (int)THDSTATUSES.TRIED_ANOTHER_ACTION_IN_PROGRESS;
				}
				int actionID = GetNewActionID();
				BitRoutines.Copy(new_cmd, offset, actionID);
				offset += 4;
				
				// flush all action-done E's 
				while (_action_done_signal.WaitOne(0, false));
				if (_cmdQ.Push(new_cmd) == false)
				{
					_action_mutex.ReleaseMutex();
					return (int)THDSTATUSES.CANT_PUSH_DATA;
				}
				try
				{
        			_action_start_signal.Release();
				}
				catch
				{
					// the work thread must have died, so release our busy flags and return CANNOT_INTERACT
					_action_mutex.ReleaseMutex();
					return (int)THDSTATUSES.CANNOT_INTERACT;
				}
				if (_action_done_signal.WaitOne(MaxWaitMillis, false) == false)
				{
					_action_mutex.ReleaseMutex();
					return (int)THDSTATUSES.TIMED_OUT;
				}
				if (GetPropertyActionID() != actionID)
				{
					_action_mutex.ReleaseMutex();
					return (int)THDSTATUSES.INTERVENING_ACTION;
				}

				get_sample_count__num_samples = get_get_sample_count__num_samples();

				_action_mutex.ReleaseMutex();
				return (int)THDSTATUSES.ALLOK;
			}
			return (int)THDSTATUSES.DEVICE_NOT_INITIALIZED;
		}
		/// <summary>
		/// Public wrapper; -1 on mutex timeout.
		/// </summary>
		public  int get_sample_limit(out int wpd_get_sample_limit__limit)
		{
			wpd_get_sample_limit__limit = 0;
			int status = -1;

			if(mutex.WaitOne(MaxWaitMillis, false))
			{
				status = wrapped_get_sample_limit(out wpd_get_sample_limit__limit);
				mutex.ReleaseMutex();
			}
			
			return status;

		}

		/// <summary>
		/// Eight-byte query with no arguments; the answer comes from the sample-limit slot.
		/// </summary>
		public  int wrapped_get_sample_limit(out int get_sample_limit__limit)
		
		{
			get_sample_limit__limit = 0;
			if (_initialized)
			{
				short len = (short)(2 + 2 + 4);
				byte[] new_cmd = new byte[len];
				
				short cmdid = (short)ACTIONS.GET_SAMPLE_LIMIT;
				BitRoutines.Copy(new_cmd, 0, len);
				int offset = 2;
				BitRoutines.Copy(new_cmd, offset, cmdid);
				offset += 2;
				if (_action_mutex.WaitOne(MaxWaitMillis, false) == false)
				{
					return (int)THDSTATUSES.TRIED_ANOTHER_ACTION_IN_PROGRESS;
				}
				int actionID = GetNewActionID();
				BitRoutines.Copy(new_cmd, offset, actionID);
				offset += 4;
				
				// flush all action-done E's 
				while (_action_done_signal.WaitOne(0, false));
				if (_cmdQ.Push(new_cmd) == false)
				{
					_action_mutex.ReleaseMutex();
					return (int)THDSTATUSES.CANT_PUSH_DATA;
				}
				try
				{
        			_action_start_signal.Release();
				}
				catch
				{
					// the work thread must have died, so release our busy flags and return CANNOT_INTERACT
					_action_mutex.ReleaseMutex();
					return (int)THDSTATUSES.CANNOT_INTERACT;
				}
				if (_action_done_signal.WaitOne(MaxWaitMillis, false) == false)
				{
					_action_mutex.ReleaseMutex();
					return (int)THDSTATUSES.TIMED_OUT;
				}
				if (GetPropertyActionID() != actionID)
				{
					_action_mutex.ReleaseMutex();
					return (int)THDSTATUSES.INTERVENING_ACTION;
				}

				get_sample_limit__limit = get_get_sample_limit__limit();

				_action_mutex.ReleaseMutex();
				return (int)THDSTATUSES.ALLOK;
			}
			return (int)THDSTATUSES.DEVICE_NOT_INITIALIZED;
		}
		/// <summary>
		/// Public wrapper; -1 on mutex timeout.
		/// </summary>
		public  int get_auto_column_switch(out int wpd_get_auto_column_switch__i)
		{
			wpd_get_auto_column_switch__i = 0;
			int status = -1;

			if(mutex.WaitOne(MaxWaitMillis, false))
			{
				status = wrapped_get_auto_column_switch(out wpd_get_auto_column_switch__i);
				mutex.ReleaseMutex();
			}
			
			return status;

		}

		/// <summary>
		/// Eight-byte query with no arguments; the integer comes from the auto-switch slot.
		/// </summary>
		public  int wrapped_get_auto_column_switch(out int get_auto_column_switch__i)
		
		{
			get_auto_column_switch__i = 0;
			if (_initialized)
			{
				short len = (short)(2 + 2 + 4);
				byte[] new_cmd = new byte[len];
				
				short cmdid = (short)ACTIONS.GET_AUTO_COLUMN_SWITCH;
				BitRoutines.Copy(new_cmd, 0, len);
				int offset = 2;
				BitRoutines.Copy(new_cmd, offset, cmdid);
				offset += 2;
				if (_action_mutex.WaitOne(MaxWaitMillis, false) == false)
				{
					return (int)THDSTATUSES.TRIED_ANOTHER_ACTION_IN_PROGRESS;
				}
				int actionID = GetNewActionID();
				BitRoutines.Copy(new_cmd, offset, actionID);
				offset += 4;
				
				// flush all action-done E's 
				while (_action_done_signal.WaitOne(0, false));
				if (_cmdQ.Push(new_cmd) == false)
				{
					_action_mutex.ReleaseMutex();
					return (int)THDSTATUSES.CANT_PUSH_DATA;
				}
				try
				{
        			_action_start_signal.Release();
				}
				catch
				{
					// the work thread must have died, so release our busy flags and return CANNOT_INTERACT
					_action_mutex.ReleaseMutex();
					return (int)THDSTATUSES.CANNOT_INTERACT;
				}
				if (_action_done_signal.WaitOne(MaxWaitMillis, false) == false)
				{
					_action_mutex.ReleaseMutex();
					return (int)THDSTATUSES.TIMED_OUT;
				}
				if (GetPropertyActionID() != actionID)
				{
					_action_mutex.ReleaseMutex();
					return (int)THDSTATUSES.INTERVENING_ACTION;
				}

				get_auto_column_switch__i = get_get_auto_column_switch__i();

				_action_mutex.ReleaseMutex();
				return (int)THDSTATUSES.ALLOK;
			}
			return (int)THDSTATUSES.DEVICE_NOT_INITIALIZED;
		}
		/// <summary>
		/// Public wrapper; -1 on mutex timeout.
		/// </summary>
		public  int set_auto_column_switch(int wpd_i)
		{
			int status = -1;

			if(mutex.WaitOne(MaxWaitMillis, false))
			{
				status = wrapped_set_auto_column_switch(wpd_i);
				mutex.ReleaseMutex();
			}
			
			return status;

		}

		/// <summary>
		/// Fire-and-forget setter sending one 4-byte integer, laid out like
		/// wrapped_set_current_column.
		/// </summary>
		public  int wrapped_set_auto_column_switch(int i)
		
		{
			if (_initialized)
			{
				short len = (short)(2 + 2 + 4);
				byte[] new_cmd = new byte[len];
				
				short cmdid = (short)ACTIONS.SET_AUTO_COLUMN_SWITCH;
				BitRoutines.Copy(new_cmd, 0, len);
				int offset = 2;
				BitRoutines.Copy(new_cmd, offset, cmdid);
				offset += 2;
				BitRoutines.Copy(new_cmd, offset, i);
				offset += 4;
				if (_cmdQ.Push(new_cmd) == false)
				{
					return (int)THDSTATUSES.CANT_PUSH_DATA;
				}
				try
				{
        			_action_start_signal.Release();
				}
				catch
				{
					// the work thread must have died, so release our busy flags and return CANNOT_INTERACT
					return (int)THDSTATUSES.CANNOT_INTERACT;
				}
				return (int)THDSTATUSES.ALLOK;
			}
			return (int)THDSTATUSES.DEVICE_NOT_INITIALIZED;
		}
		/// <summary>
		/// Both out values are 0 unless the call returns ALLOK.
		/// </summary>
		public  int get_pres_limits(out double wpd_get_pres_limits__p1_lim, out double wpd_get_pres_limits__p3_lim)
		{
			wpd_get_pres_limits__p1_lim = 0;
			wpd_get_pres_limits__p3_lim = 0;
			int status = -1;

			if(mutex.WaitOne(MaxWaitMillis, false))
			{
				status = wrapped_get_pres_limits(out wpd_get_pres_limits__p1_lim, out wpd_get_pres_limits__p3_lim);
				mutex.ReleaseMutex();
			}
			
			return status;

		}

		/// <summary>
		/// Eight-byte query with no arguments that returns two values from the two adjacent double
		/// slots.
		/// </summary>
		public  int wrapped_get_pres_limits(out double get_pres_limits__p1_lim, out double get_pres_limits__p3_lim)
		
		{
			get_pres_limits__p1_lim = 0;
			get_pres_limits__p3_lim = 0;
			if (_initialized)
			{
				short len = (short)(2 + 2 + 4);
				byte[] new_cmd = new byte[len];
				
				short cmdid = (short)ACTIONS.GET_PRES_LIMITS;
				BitRoutines.Copy(new_cmd, 0, len);
				int offset = 2;
				BitRoutines.Copy(new_cmd, offset, cmdid);
				offset += 2;
				if (_action_mutex.WaitOne(MaxWaitMillis, false) == false)
				{
					return (int)THDSTATUSES.TRIED_ANOTHER_ACTION_IN_PROGRESS;
				}
				int actionID = GetNewActionID();
				BitRoutines.Copy(new_cmd, offset, actionID);
				offset += 4;
				
				// flush all action-done E's 
				while (_action_done_signal.WaitOne(0, false));
				if (_cmdQ.Push(new_cmd) == false)
				{
					_action_mutex.ReleaseMutex();
					return (int)THDSTATUSES.CANT_PUSH_DATA;
				}
				try
				{
        			_action_start_signal.Release();
				}
				catch
				{
					// the work thread must have died, so release our busy flags and return CANNOT_INTERACT
					_action_mutex.ReleaseMutex();
					return (int)THDSTATUSES.CANNOT_INTERACT;
				}
				if (_action_done_signal.WaitOne(MaxWaitMillis, false) == false)
				{
					_action_mutex.ReleaseMutex();
					return (int)THDSTATUSES.TIMED_OUT;
				}
				if (GetPropertyActionID() != actionID)
				{
					_action_mutex.ReleaseMutex();
					return (int)THDSTATUSES.INTERVENING_ACTION;
				}

				// Both values are read after the same ID check, so they come from the same
				// completed action.
				get_pres_limits__p1_lim = get_get_pres_limits__p1_lim();
				get_pres_limits__p3_lim = get_get_pres_limits__p3_lim();

				_action_mutex.ReleaseMutex();
				return (int)THDSTATUSES.ALLOK;
			}
			return (int)THDSTATUSES.DEVICE_NOT_INITIALIZED;
		}
		/// <summary>
		/// Public wrapper; -1 on mutex timeout.
		/// </summary>
		public  int set_pres_limits(double wpd_p1_lim, double wpd_p3_lim)
		{
			int status = -1;

			if(mutex.WaitOne(MaxWaitMillis, false))
			{
				status = wrapped_set_pres_limits(wpd_p1_lim, wpd_p3_lim);
				mutex.ReleaseMutex();
			}
			
			return status;

		}

		/// <summary>
		/// Fire-and-forget setter carrying two doubles and no action ID.
		/// </summary>
		public  int wrapped_set_pres_limits(double p1_lim, double p3_lim)
		
		{
			if (_initialized)
			{
				// 2 + 2 + 8 + 8 = 20 bytes: length, id, p1 limit at bytes 4 to 11 and p3 limit at
				// bytes 12 to 19.
				short len = (short)(2 + 2 + 8 + 8);
				byte[] new_cmd = new byte[len];
				
				short cmdid = (short)ACTIONS.SET_PRES_LIMITS;
				BitRoutines.Copy(new_cmd, 0, len);
				int offset = 2;
				BitRoutines.Copy(new_cmd, offset, cmdid);
				offset += 2;
				BitRoutines.Copy(new_cmd, offset, p1_lim);
				offset += 8;
				BitRoutines.Copy(new_cmd, offset, p3_lim);
				offset += 8;
				if (_cmdQ.Push(new_cmd) == false)
				{
					return (int)THDSTATUSES.CANT_PUSH_DATA;
				}
				try
				{
        			_action_start_signal.Release();
				}
				catch
				{
					// the work thread must have died, so release our busy flags and return CANNOT_INTERACT
					return (int)THDSTATUSES.CANNOT_INTERACT;
				}
				return (int)THDSTATUSES.ALLOK;
			}
			return (int)THDSTATUSES.DEVICE_NOT_INITIALIZED;
		}
		/// <summary>
		/// Public wrapper; -1 on mutex timeout.
		/// </summary>
		public  int increment_sample_count()
		{
			int status = -1;

			if(mutex.WaitOne(MaxWaitMillis, false))
			{
				status = wrapped_increment_sample_count();
				mutex.ReleaseMutex();
			}
			
			return status;

		}

		/// <summary>
		/// Fire-and-forget command with no arguments.
		/// </summary>
		public  int wrapped_increment_sample_count()
		
		{
			if (_initialized)
			{
				// Only 4 bytes, length and id; no offset is advanced after the id because nothing
				// follows it.
				short len = (short)(2 + 2);
				byte[] new_cmd = new byte[len];
				
				short cmdid = (short)ACTIONS.INCREMENT_SAMPLE_COUNT;
				BitRoutines.Copy(new_cmd, 0, len);
				int offset = 2;
				BitRoutines.Copy(new_cmd, offset, cmdid);
				if (_cmdQ.Push(new_cmd) == false)
				{
					return (int)THDSTATUSES.CANT_PUSH_DATA;
				}
				try
				{
        			_action_start_signal.Release();
				}
				catch
				{
					// the work thread must have died, so release our busy flags and return CANNOT_INTERACT
					return (int)THDSTATUSES.CANNOT_INTERACT;
				}
				return (int)THDSTATUSES.ALLOK;
			}
			return (int)THDSTATUSES.DEVICE_NOT_INITIALIZED;
		}
		/// <summary>
		/// Public wrapper; -1 on mutex timeout.
		/// </summary>
		public  int reset_sample_count(int wpd_num)
		{
			int status = -1;

			if(mutex.WaitOne(MaxWaitMillis, false))
			{
				status = wrapped_reset_sample_count(wpd_num);
				mutex.ReleaseMutex();
			}
			
			return status;

		}

		/// <summary>
		/// Fire-and-forget: 8 bytes of length, id and column number.
		/// </summary>
		public  int wrapped_reset_sample_count(int num)
		
		{
			if (_initialized)
			{
				short len = (short)(2 + 2 + 4);
				byte[] new_cmd = new byte[len];
				
				short cmdid = (short)ACTIONS.RESET_SAMPLE_COUNT;
				BitRoutines.Copy(new_cmd, 0, len);
				int offset = 2;
				BitRoutines.Copy(new_cmd, offset, cmdid);
				offset += 2;
				BitRoutines.Copy(new_cmd, offset, num);
				offset += 4;
				if (_cmdQ.Push(new_cmd) == false)
				{
					return (int)THDSTATUSES.CANT_PUSH_DATA;
				}
				try
				{
        			_action_start_signal.Release();
				}
				catch
				{
					// the work thread must have died, so release our busy flags and return CANNOT_INTERACT
					return (int)THDSTATUSES.CANNOT_INTERACT;
				}
				return (int)THDSTATUSES.ALLOK;
			}
			return (int)THDSTATUSES.DEVICE_NOT_INITIALIZED;
		}
		/// <summary>
		/// Public wrapper; -1 on mutex timeout.
		/// </summary>
		public  int set_sample_count(int wpd_num, int wpd_count)
		{
			int status = -1;

			if(mutex.WaitOne(MaxWaitMillis, false))
			{
				status = wrapped_set_sample_count(wpd_num, wpd_count);
				mutex.ReleaseMutex();
			}
			
			return status;

		}

		/// <summary>
		/// Fire-and-forget setter carrying two integers.
		/// </summary>
		public  int wrapped_set_sample_count(int num, int count)
		
		{
			if (_initialized)
			{
				// 12 bytes: length, id, column number at bytes 4 to 7 and count at bytes 8 to 11;
				// there is no action ID, so none of this space is for one.
				short len = (short)(2 + 2 + 4 + 4);
				byte[] new_cmd = new byte[len];
				
				short cmdid = (short)ACTIONS.SET_SAMPLE_COUNT;
				BitRoutines.Copy(new_cmd, 0, len);
				int offset = 2;
				BitRoutines.Copy(new_cmd, offset, cmdid);
				offset += 2;
				BitRoutines.Copy(new_cmd, offset, num);
				offset += 4;
				BitRoutines.Copy(new_cmd, offset, count);
				offset += 4;
				if (_cmdQ.Push(new_cmd) == false)
				{
					return (int)THDSTATUSES.CANT_PUSH_DATA;
				}
				try
				{
        			_action_start_signal.Release();
				}
				catch
				{
					// the work thread must have died, so release our busy flags and return CANNOT_INTERACT
					return (int)THDSTATUSES.CANNOT_INTERACT;
				}
				return (int)THDSTATUSES.ALLOK;
			}
			return (int)THDSTATUSES.DEVICE_NOT_INITIALIZED;
		}
		/// <summary>
		/// Public wrapper; -1 on mutex timeout.
		/// </summary>
		public  int home()
		{
			int status = -1;

			if(mutex.WaitOne(MaxWaitMillis, false))
			{
				status = wrapped_home();
				mutex.ReleaseMutex();
			}
			
			return status;

		}

		/// <summary>
		/// Queues a 4-byte command with no arguments and returns once it is queued; this method
		/// does not wait for the work to finish.
		/// </summary>
		public  int wrapped_home()
		
		{
			if (_initialized)
			{
				short len = (short)(2 + 2);
				byte[] new_cmd = new byte[len];
				
				short cmdid = (short)ACTIONS.HOME;
				BitRoutines.Copy(new_cmd, 0, len);
				int offset = 2;
				BitRoutines.Copy(new_cmd, offset, cmdid);
				if (_cmdQ.Push(new_cmd) == false)
				{
					return (int)THDSTATUSES.CANT_PUSH_DATA;
				}
				try
				{
        			_action_start_signal.Release();
				}
				catch
				{
					// the work thread must have died, so release our busy flags and return CANNOT_INTERACT
					return (int)THDSTATUSES.CANNOT_INTERACT;
				}
				return (int)THDSTATUSES.ALLOK;
			}
			return (int)THDSTATUSES.DEVICE_NOT_INITIALIZED;
		}
		/// <summary>
		/// Public wrapper; -1 on mutex timeout, with the flag left at 0.
		/// </summary>
		public  int homed(out int wpd_homed__i)
		{
			wpd_homed__i = 0;
			int status = -1;

			if(mutex.WaitOne(MaxWaitMillis, false))
			{
				status = wrapped_homed(out wpd_homed__i);
				mutex.ReleaseMutex();
			}
			
			return status;

		}

		/// <summary>
		/// Eight-byte query with no arguments; the integer comes from the homed slot.
		/// </summary>
		public  int wrapped_homed(out int homed__i)
		
		{
			homed__i = 0;
			if (_initialized)
			{
				short len = (short)(2 + 2 + 4);
				byte[] new_cmd = new byte[len];
				
				short cmdid = (short)ACTIONS.HOMED;
				BitRoutines.Copy(new_cmd, 0, len);
				int offset = 2;
				BitRoutines.Copy(new_cmd, offset, cmdid);
				offset += 2;
				if (_action_mutex.WaitOne(MaxWaitMillis, false) == false)
				{
					return (int)THDSTATUSES.TRIED_ANOTHER_ACTION_IN_PROGRESS;
				}
				int actionID = GetNewActionID();
				BitRoutines.Copy(new_cmd, offset, actionID);
				offset += 4;
				
				// flush all action-done E's 
				while (_action_done_signal.WaitOne(0, false));
				if (_cmdQ.Push(new_cmd) == false)
				{
					_action_mutex.ReleaseMutex();
					return (int)THDSTATUSES.CANT_PUSH_DATA;
				}
				try
				{
        			_action_start_signal.Release();
				}
				catch
				{
					// the work thread must have died, so release our busy flags and return CANNOT_INTERACT
					_action_mutex.ReleaseMutex();
					return (int)THDSTATUSES.CANNOT_INTERACT;
				}
				if (_action_done_signal.WaitOne(MaxWaitMillis, false) == false)
				{
					_action_mutex.ReleaseMutex();
					return (int)THDSTATUSES.TIMED_OUT;
				}
				if (GetPropertyActionID() != actionID)
				{
					_action_mutex.ReleaseMutex();
					return (int)THDSTATUSES.INTERVENING_ACTION;
				}

				homed__i = get_homed__i();

				_action_mutex.ReleaseMutex();
				return (int)THDSTATUSES.ALLOK;
			}
			return (int)THDSTATUSES.DEVICE_NOT_INITIALIZED;
		}
		/// <summary>
		/// Public wrapper; -1 on mutex timeout.
		/// </summary>
		public  int is_busy(out int wpd_is_busy__i)
		{
			wpd_is_busy__i = 0;
			int status = -1;

			if(mutex.WaitOne(MaxWaitMillis, false))
			{
				status = wrapped_is_busy(out wpd_is_busy__i);
				mutex.ReleaseMutex();
			}
			
			return status;

		}

		/// <summary>
		/// Eight-byte query with no arguments; the integer comes from the busy slot.
		/// </summary>
		public  int wrapped_is_busy(out int is_busy__i)
		
		{
			is_busy__i = 0;
			if (_initialized)
			{
				short len = (short)(2 + 2 + 4);
				byte[] new_cmd = new byte[len];
				
				short cmdid = (short)ACTIONS.IS_BUSY;
				BitRoutines.Copy(new_cmd, 0, len);
				int offset = 2;
				BitRoutines.Copy(new_cmd, offset, cmdid);
				offset += 2;
				if (_action_mutex.WaitOne(MaxWaitMillis, false) == false)
				{
					return (int)THDSTATUSES.TRIED_ANOTHER_ACTION_IN_PROGRESS;
				}
				int actionID = GetNewActionID();
				BitRoutines.Copy(new_cmd, offset, actionID);
				offset += 4;
				
				// flush all action-done E's 
				while (_action_done_signal.WaitOne(0, false));
				if (_cmdQ.Push(new_cmd) == false)
				{
					_action_mutex.ReleaseMutex();
					return (int)THDSTATUSES.CANT_PUSH_DATA;
				}
				try
				{
        			_action_start_signal.Release();
				}
				catch
				{
					// the work thread must have died, so release our busy flags and return CANNOT_INTERACT
					_action_mutex.ReleaseMutex();
					return (int)THDSTATUSES.CANNOT_INTERACT;
				}
				if (_action_done_signal.WaitOne(MaxWaitMillis, false) == false)
				{
					_action_mutex.ReleaseMutex();
					return (int)THDSTATUSES.TIMED_OUT;
				}
				if (GetPropertyActionID() != actionID)
				{
					_action_mutex.ReleaseMutex();
					return (int)THDSTATUSES.INTERVENING_ACTION;
				}

				is_busy__i = get_is_busy__i();

				_action_mutex.ReleaseMutex();
				return (int)THDSTATUSES.ALLOK;
			}
			return (int)THDSTATUSES.DEVICE_NOT_INITIALIZED;
		}
		/// <summary>
		/// Public wrapper; -1 on mutex timeout.
		/// </summary>
		public  int get_rotor_position(out int wpd_get_rotor_position__steps)
		{
			wpd_get_rotor_position__steps = 0;
			int status = -1;

			if(mutex.WaitOne(MaxWaitMillis, false))
			{
				status = wrapped_get_rotor_position(out wpd_get_rotor_position__steps);
				mutex.ReleaseMutex();
			}
			
			return status;

		}

		/// <summary>
		/// Eight-byte query with no arguments; the step count comes from the rotor-position slot.
		/// </summary>
		public  int wrapped_get_rotor_position(out int get_rotor_position__steps)
		
		{
			get_rotor_position__steps = 0;
			if (_initialized)
			{
				short len = (short)(2 + 2 + 4);
				byte[] new_cmd = new byte[len];
				
				short cmdid = (short)ACTIONS.GET_ROTOR_POSITION;
				BitRoutines.Copy(new_cmd, 0, len);
				int offset = 2;
				BitRoutines.Copy(new_cmd, offset, cmdid);
				offset += 2;
				if (_action_mutex.WaitOne(MaxWaitMillis, false) == false)
				{
					return (int)THDSTATUSES.TRIED_ANOTHER_ACTION_IN_PROGRESS;
				}
				int actionID = GetNewActionID();
				BitRoutines.Copy(new_cmd, offset, actionID);
				offset += 4;
				
				// flush all action-done E's 
				while (_action_done_signal.WaitOne(0, false));
				if (_cmdQ.Push(new_cmd) == false)
				{
					_action_mutex.ReleaseMutex();
					return (int)THDSTATUSES.CANT_PUSH_DATA;
				}
				try
				{
        			_action_start_signal.Release();
				}
				catch
				{
					// the work thread must have died, so release our busy flags and return CANNOT_INTERACT
					_action_mutex.ReleaseMutex();
					return (int)THDSTATUSES.CANNOT_INTERACT;
				}
				if (_action_done_signal.WaitOne(MaxWaitMillis, false) == false)
				{
					_action_mutex.ReleaseMutex();
					return (int)THDSTATUSES.TIMED_OUT;
				}
				if (GetPropertyActionID() != actionID)
				{
					_action_mutex.ReleaseMutex();
					return (int)THDSTATUSES.INTERVENING_ACTION;
				}

				get_rotor_position__steps = get_get_rotor_position__steps();

				_action_mutex.ReleaseMutex();
				return (int)THDSTATUSES.ALLOK;
			}
			return (int)THDSTATUSES.DEVICE_NOT_INITIALIZED;
		}
		/// <summary>
		/// Routes a parsed command by CmdId to the matching public method, so it goes through the
		/// same locking as a direct call, and builds a reply only for successful queries.
		/// </summary>
		public override string process_command(Command cmd)
		{
			int status;
			// Stays empty for every setter and for any query whose status is not ALLOK; the
			// numeric status is not passed back to the caller.
			string rv="";

			// Each case reads its arguments from cmd.Params by position, so a command must carry
			// as many parameters as its case indexes.
			switch (cmd.CmdId)
			{
				case (int)ACTIONS.DEVICE_PRESENT:
					int wpd_device_present__bval;
					status = device_present(out wpd_device_present__bval);
					if (status == (int)THDSTATUSES.ALLOK)
					{
						rv = IFName + " device_present <bval>=" + wpd_device_present__bval;
					}
					break;
				case (int)ACTIONS.GET_CAPACITY:
					int wpd_get_capacity__num;
					status = get_capacity(out wpd_get_capacity__num);
					if (status == (int)THDSTATUSES.ALLOK)
					{
						rv = IFName + " get_capacity <num>=" + wpd_get_capacity__num;
					}
					break;
				case (int)ACTIONS.GET_CURRENT_COLUMN:
					int wpd_get_current_column__num;
					status = get_current_column(out wpd_get_current_column__num);
					if (status == (int)THDSTATUSES.ALLOK)
					{
						rv = IFName + " get_current_column <num>=" + wpd_get_current_column__num;
					}
					break;
				case (int)ACTIONS.SET_CURRENT_COLUMN:
					// Setter cases leave rv empty even on success.
					status = set_current_column(cmd.Params[0].Int);
					break;
				case (int)ACTIONS.GET_COLUMN_TYPE:
					string wpd_get_column_type__col_type;
					status = get_column_type(cmd.Params[0].Int, out wpd_get_column_type__col_type);
					if (status == (int)THDSTATUSES.ALLOK)
					{
						// For example, column 2 reporting type abc gives IFName followed by
						// get_column_type <num>=2 <col_type>="abc", with the argument echoed
						// before the result.
						rv = IFName + " get_column_type <num>=" + cmd.Params[0].Int + " <col_type>=\"" + wpd_get_column_type__col_type + "\"";
					}
					break;
				case (int)ACTIONS.SET_COLUMN_TYPE:
					status = set_column_type(cmd.Params[0].Int, cmd.Params[1].Str);
					break;
				case (int)ACTIONS.GET_SAMPLE_COUNT:
					int wpd_get_sample_count__num_samples;
					status = get_sample_count(cmd.Params[0].Int, out wpd_get_sample_count__num_samples);
					if (status == (int)THDSTATUSES.ALLOK)
					{
						// For example, column 3 with 5 samples gives IFName followed by
						// get_sample_count <num>=3 <num_samples>=5.
						rv = IFName + " get_sample_count <num>=" + cmd.Params[0].Int + " <num_samples>=" + wpd_get_sample_count__num_samples;
					}
					break;
				case (int)ACTIONS.GET_SAMPLE_LIMIT:
					int wpd_get_sample_limit__limit;
					status = get_sample_limit(out wpd_get_sample_limit__limit);
					if (status == (int)THDSTATUSES.ALLOK)
					{
						rv = IFName + " get_sample_limit <limit>=" + wpd_get_sample_limit__limit;
					}
					break;
				case (int)ACTIONS.GET_AUTO_COLUMN_SWITCH:
					int wpd_get_auto_column_switch__i;
					status = get_auto_column_switch(out wpd_get_auto_column_switch__i);
					if (status == (int)THDSTATUSES.ALLOK)
					{
						rv = IFName + " get_auto_column_switch <i>=" + wpd_get_auto_column_switch__i;
					}
					break;
				case (int)ACTIONS.SET_AUTO_COLUMN_SWITCH:
					status = set_auto_column_switch(cmd.Params[0].Int);
					break;
				case (int)ACTIONS.GET_PRES_LIMITS:
					double wpd_get_pres_limits__p1_lim;
					double wpd_get_pres_limits__p3_lim;
					status = get_pres_limits(out wpd_get_pres_limits__p1_lim, out wpd_get_pres_limits__p3_lim);
					if (status == (int)THDSTATUSES.ALLOK)
					{
						// The doubles are turned into text by string concatenation, which uses the
						// current culture's number format.
						rv = IFName + " get_pres_limits <p1_lim>=" + wpd_get_pres_limits__p1_lim + " <p3_lim>=" + wpd_get_pres_limits__p3_lim;
					}
					break;
				case (int)ACTIONS.SET_PRES_LIMITS:
					status = set_pres_limits(cmd.Params[0].Real, cmd.Params[1].Real);
					break;
				case (int)ACTIONS.INCREMENT_SAMPLE_COUNT:
					status = increment_sample_count();
					break;
				case (int)ACTIONS.RESET_SAMPLE_COUNT:
					status = reset_sample_count(cmd.Params[0].Int);
					break;
				case (int)ACTIONS.SET_SAMPLE_COUNT:
					status = set_sample_count(cmd.Params[0].Int, cmd.Params[1].Int);
					break;
				case (int)ACTIONS.HOME:
					status = home();
					break;
				case (int)ACTIONS.HOMED:
					int wpd_homed__i;
					status = homed(out wpd_homed__i);
					if (status == (int)THDSTATUSES.ALLOK)
					{
						rv = IFName + " homed <i>=" + wpd_homed__i;
					}
					break;
				case (int)ACTIONS.IS_BUSY:
					int wpd_is_busy__i;
					status = is_busy(out wpd_is_busy__i);
					if (status == (int)THDSTATUSES.ALLOK)
					{
						rv = IFName + " is_busy <i>=" + wpd_is_busy__i;
					}
					break;
				case (int)ACTIONS.GET_ROTOR_POSITION:
					int wpd_get_rotor_position__steps;
					status = get_rotor_position(out wpd_get_rotor_position__steps);
					if (status == (int)THDSTATUSES.ALLOK)
					{
						rv = IFName + " get_rotor_position <steps>=" + wpd_get_rotor_position__steps;
					}
					break;
				// Any CmdId outside this enum is handed to the base class, whose reply is returned
				// unchanged.
				default:
					rv = base.process_command(cmd);
					break;
			}
			// The reply string, empty when no result text was built.
			return rv;
		}
	}
}
