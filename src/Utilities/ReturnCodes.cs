namespace Qualevex.Utilities
{
	/// <summary>
	/// Return codes of the interface calls, one enum per family of callers. Every family uses the
	/// numbers that ComponentIF documents: 0 success, -1 the call's own lock timed out, 2 the action
	/// mutex timed out, 3 the command could not be queued, 4 no reply in time, 5 the reply carried
	/// another action id, 6 the interface is not initialised, 7 the start signal could not be released.
	/// </summary>
	public enum ERRORS { OK = 0, INTERFACE_ACTION_MUTEX_BEING_HELD = 2, INTERFACE_COMMAND_QUEUE_FULL = 3, INTERFACE_ACTION_TIMEOUT = 4, INTERFACE_PROPERTY_ACTION_MISMATCH = 5, INTERFACE_NOT_INITIALIZED = 6, INTERFACE_ACTION_START_FAILED = 7 };

	public enum RC { OK = 0, INITIALIZATION_FAILURE = -1, ACTION_MUTEX_TIMEOUT = 2, CMD_QUEUE_FAILURE = 3, DONE_TIMEOUT = 4, ACTION_ID_MISMATCH = 5, NOT_INITIALIZED = 6, MISC_FAILURE = 7 };

	public enum COMPONENTIF_RC { ERR_ACTION_MUTEXTIMEOUT = 2, ERR_CMDQ_PUSH = 3, ERR_ACTION_TIMEDOUT = 4, ERR_ACTION_ASYNCEVENTOCCURRED = 5, ERR_NOT_INITIALIZED = 6, ERR_ACTION_SIGNALAMBIGUOUS = 7 };

	public enum ERROR { NOERROR = 0, ACTION_MUTEX_TIMEOUT = 2, Q_PUSH = 3, WAIT_ON_ACTION_SIGNAL = 4, BAD_ACTION_ID = 5, NOT_INIT = 6, RELEASE_ACTION_SIGNAL = 7 };

	public enum SIGNALS { SUCCESS = 0, ERROR_COMMAND_QUEUE_FULL = 3, ERROR_NOT_INITIALIZED = 6, ERROR_SEMAPHORE_RELEASE = 7 };

	public enum THDSTATUSES { ALLOK = 0, TRIED_ANOTHER_ACTION_IN_PROGRESS = 2, CANT_PUSH_DATA = 3, TIMED_OUT = 4, INTERVENING_ACTION = 5, DEVICE_NOT_INITIALIZED = 6, CANNOT_INTERACT = 7 };
}

namespace Qualevex.Error
{
}
