/*
 * Client-side proxy for a valve component. Each call encodes a small binary command, pushes it on
 * _cmdQ and releases _action_start_signal so the serving side picks it up. reset_valve and
 * set_position return as soon as the command is queued. get_status and get_position are
 * request/reply: under _action_mutex they stamp a fresh action id into the command, wait on
 * _action_done_signal, check that the property block holds the same id, then read the four-byte
 * result from their slot. Each public method runs its wrapped_ counterpart under a per-instance
 * mutex and returns -1 if that mutex is not obtained within MaxWaitMillis.
 */
using Qualevex.Utilities;

namespace Qualevex.RENNETEC {

public class ValveIF : ComponentIF, IValve {

	/// <summary>
	/// Byte offsets into the shared property block where the get_status and get_position results
	/// are read.
	/// </summary>
	private int _get_status__sptr;
	private int _get_position__pptr;

	private System.Threading.Mutex  mutex = new System.Threading.Mutex();

	public ValveIF() {
		_cmdName2Int.Add("reset_valve", (int)ACTIONS.RESET_VALVE);
		_cmdName2Int.Add("get_status", (int)ACTIONS.GET_STATUS);
		_cmdName2Int.Add("set_position", (int)ACTIONS.SET_POSITION);
		_cmdName2Int.Add("get_position", (int)ACTIONS.GET_POSITION);

		// Each int slot is claimed at the current _offset in this order, four bytes apart, so the
		// status slot comes first.
		_get_status__sptr = _offset;
		_offset += sizeof(int);

		_get_position__pptr = _offset;
		_offset += sizeof(int);

		_qsize = 1000000;
	}

	/// <summary>
	/// Same name registration and slot layout as the parameterless constructor, with the name
	/// passed to ComponentIF.
	/// </summary>
	public ValveIF (string name) : base(name) {
		_cmdName2Int.Add("reset_valve", (int)ACTIONS.RESET_VALVE);
		_cmdName2Int.Add("get_status", (int)ACTIONS.GET_STATUS);
		_cmdName2Int.Add("set_position", (int)ACTIONS.SET_POSITION);
		_cmdName2Int.Add("get_position", (int)ACTIONS.GET_POSITION);

		_get_status__sptr = _offset;
		_offset += sizeof(int);

		_get_position__pptr = _offset;
		_offset += sizeof(int);

		_qsize = 1000000;
	}

	private int get_get_status__s() {
		return _properties.UnsafeReadInt(_get_status__sptr);
	}

	private int get_get_position__p() {
		return _properties.UnsafeReadInt(_get_position__pptr);
	}

	public int reset_valve() {
		int res = -1;
		if ( mutex.WaitOne( MaxWaitMillis,false ) ) {
			res = wrapped_reset_valve();
			mutex.ReleaseMutex();
		}
		return res;
	}

	public int wrapped_reset_valve() {
		if (!_initialized ) {
			return ComponentInterface.RENNETEC_E_NOT_INITIALIZED;
		}

		// Header layout: bytes 0-1 hold the total length (4 here) and bytes 2-3 the action id,
		// since reset takes no arguments.
		short cmdlen = 4;
		byte[] cmdBytes = new byte[cmdlen];

		short cmd = (int)ACTIONS.RESET_VALVE;

		BitRoutines.Copy(cmdBytes, 0, cmdlen);
		int offs = 2;
		BitRoutines.Copy(cmdBytes, offs, cmd);
		if (!_cmdQ.Push(cmdBytes)) {
			return ComponentInterface.RENNETEC_E_CMD_Q_FULL;
		}
		
		try {
			_action_start_signal.Release();
		} catch {
			return 7;
		}
		return ComponentInterface.RENNETEC_E_OK;
	}

	//Careful!! out not ref
	public int get_status(out int wpd_get_status__s) {
		// The out value is zeroed first, so a caller sees 0 and not stale data when the mutex wait
		// times out and -1 is returned.
		wpd_get_status__s = 0;
		int res = -1;
		if ( mutex.WaitOne( MaxWaitMillis,false ) ) {
			res = wrapped_get_status(out wpd_get_status__s);
			mutex.ReleaseMutex();
		}
		return res;
	}

	public int wrapped_get_status(out int get_status__s) {
		get_status__s = 0;
		if (!_initialized ) {
			return ComponentInterface.RENNETEC_E_NOT_INITIALIZED;
		}

		// 8 bytes: the 4-byte header plus the 4-byte action id that is later compared with the one
		// in the property block.
		short cmdlen = 8;
		byte[] cmdBytes = new byte[cmdlen];

		short cmd = (int)ACTIONS.GET_STATUS;

		BitRoutines.Copy(cmdBytes, 0, cmdlen);
		int offs = 2;
		BitRoutines.Copy(cmdBytes, offs, cmd);
		offs += 2;

		// _action_mutex keeps one request/reply exchange in flight at a time, so only one waiter
		// uses the done signal and the id slot. Every exit path below releases it.
		if (!_action_mutex.WaitOne(MaxWaitMillis,false)) {
			return ComponentInterface.RENNETEC_E_ACTIONMUTEX_UNAVAIL;
		}
		
		int actionid = GetNewActionID();
		
		BitRoutines.Copy(cmdBytes, offs, actionid);
		offs += 4;

		//Flush action_done_signal;
		while (_action_done_signal.WaitOne(0,false));

		// Draining the done signal first keeps a release left over from an earlier timed-out
		// request from being taken as this one's completion.
		if (!_cmdQ.Push(cmdBytes)) {
			_action_mutex.ReleaseMutex();
			return ComponentInterface.RENNETEC_E_CMD_Q_FULL;
		}
		
		try {
			_action_start_signal.Release();
		} catch {
			_action_mutex.ReleaseMutex();
			return 7;
		}

		if (!_action_done_signal.WaitOne(MaxWaitMillis,false)) {
			_action_mutex.ReleaseMutex();
			return ComponentInterface.RENNETEC_E_ACTIONDONE_TIMEOUT;
		}

		// A mismatch means the signal belonged to another action id, so the result slot is not
		// read.
		if (GetPropertyActionID() != actionid) {
			//Seerioeus timing erroorrr!!
			_action_mutex.ReleaseMutex();
			return ComponentInterface.RENNETEC_E_WRONG_ACTIONID;
		}
		
		get_status__s = get_get_status__s();

		_action_mutex.ReleaseMutex();
		return ComponentInterface.RENNETEC_E_OK;
	}

	public int set_position(int wpd_p) {
		int res = -1;
		if ( mutex.WaitOne( MaxWaitMillis,false ) ) {
			res = wrapped_set_position(wpd_p);
			mutex.ReleaseMutex();
		}
		return res;
	}

	public int wrapped_set_position(int p) {
		if (!_initialized ) {
			return ComponentInterface.RENNETEC_E_NOT_INITIALIZED;
		}

		// 8 bytes: the 4-byte header plus the position as a four-byte int at offset 4.
		short cmdlen = 8;
		byte[] cmdBytes = new byte[cmdlen];

		short cmd = (int)ACTIONS.SET_POSITION;

		BitRoutines.Copy(cmdBytes, 0, cmdlen);
		int offs = 2;
		BitRoutines.Copy(cmdBytes, offs, cmd);
		offs += 2;

		BitRoutines.Copy(cmdBytes, offs, p);
		offs += sizeof(int);

		if (!_cmdQ.Push(cmdBytes)) {
			return ComponentInterface.RENNETEC_E_CMD_Q_FULL;
		}
		
		try {
			_action_start_signal.Release();
		} catch {
			return 7;
		}
		return ComponentInterface.RENNETEC_E_OK;
	}

	//Careful!! out not ref
	public int get_position(out int wpd_get_position__p) {
		wpd_get_position__p = 0;
		int res = -1;
		if ( mutex.WaitOne( MaxWaitMillis,false ) ) {
			res = wrapped_get_position(out wpd_get_position__p);
			mutex.ReleaseMutex();
		}
		return res;
	}

	public int wrapped_get_position(out int get_position__p) {
		get_position__p = 0;
		if (!_initialized ) {
			return ComponentInterface.RENNETEC_E_NOT_INITIALIZED;
		}

		short cmdlen = 8;
		byte[] cmdBytes = new byte[cmdlen];

		short cmd = (int)ACTIONS.GET_POSITION;

		BitRoutines.Copy(cmdBytes, 0, cmdlen);
		int offs = 2;
		BitRoutines.Copy(cmdBytes, offs, cmd);
		offs += 2;

		// Same exchange as wrapped_get_status, reading the position slot instead; the command
		// carries no argument besides the action id.
		if (!_action_mutex.WaitOne(MaxWaitMillis,false)) {
			return ComponentInterface.RENNETEC_E_ACTIONMUTEX_UNAVAIL;
		}
		
		int actionid = GetNewActionID();
		
		BitRoutines.Copy(cmdBytes, offs, actionid);
		offs += 4;

		//Flush action_done_signal;
		while (_action_done_signal.WaitOne(0,false));

		if (!_cmdQ.Push(cmdBytes)) {
			_action_mutex.ReleaseMutex();
			return ComponentInterface.RENNETEC_E_CMD_Q_FULL;
		}
		
		try {
			_action_start_signal.Release();
		} catch {
			_action_mutex.ReleaseMutex();
			return 7;
		}

		if (!_action_done_signal.WaitOne(MaxWaitMillis,false)) {
			_action_mutex.ReleaseMutex();
			return ComponentInterface.RENNETEC_E_ACTIONDONE_TIMEOUT;
		}

		if (GetPropertyActionID() != actionid) {
			//Seerioeus timing erroorrr!!
			_action_mutex.ReleaseMutex();
			return ComponentInterface.RENNETEC_E_WRONG_ACTIONID;
		}
		
		get_position__p = get_get_position__p();

		_action_mutex.ReleaseMutex();
		return ComponentInterface.RENNETEC_E_OK;
	}

	/// <summary>
	/// Text-command path. A reply string is built only on RENNETEC_E_OK; every failure code, including
	/// -1 from a mutex timeout, yields an empty string.
	/// </summary>
	public override string process_command(Command cmd) {
		string res = "";
		int rc;

		switch (cmd.CmdId) {

			case (int)ACTIONS.RESET_VALVE:

				rc = reset_valve();
				break;
			case (int)ACTIONS.GET_STATUS:

				int get_status__s;
				rc = get_status(out get_status__s);
				if (rc == ComponentInterface.RENNETEC_E_OK) {
					res = IFName + " get_status <s>=" + get_status__s;
				}
				break;
			case (int)ACTIONS.SET_POSITION:

				// The first parsed parameter is taken as the position; no reply text is built for
				// set_position or reset_valve.
				rc = set_position( cmd.Params[0].Int);
				break;
			case (int)ACTIONS.GET_POSITION:

				int get_position__p;
				rc = get_position(out get_position__p);
				if (rc == ComponentInterface.RENNETEC_E_OK) {
					res = IFName + " get_position <p>=" + get_position__p;
				}
				break;
			default:
				// Other ids are handled by ComponentIF.
				res = base.process_command(cmd);
				break;
		}

		return res;
	}

	/// <summary>
	/// Ids 12 to 15 go into bytes 2-3 of each command and are the values the text names map to.
	/// </summary>
	private enum ACTIONS {
		RESET_VALVE = 12,
		GET_STATUS = 13,
		SET_POSITION = 14,
		GET_POSITION = 15
	}
}

}
