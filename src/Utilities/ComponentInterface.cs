using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Threading;

namespace Qualevex.Utilities
{
	/// <summary>
	/// What the client and the server of an interface share: its name, its command names, the
	/// layout of its property block and the shared memory that carries its commands and replies.
	/// A derived constructor lays out its reply slots by advancing _offset and sets _qsize; the
	/// shared memory is made by Initialize, called after construction.
	/// </summary>
	public abstract class ComponentInterface
	{
		public const int MAXSTRLEN = 256;

		public const int RENNETEC_E_OK = 0;
		public const int RENNETEC_E_ACTIONMUTEX_UNAVAIL = 2;
		public const int RENNETEC_E_CMD_Q_FULL = 3;
		public const int RENNETEC_E_ACTIONDONE_TIMEOUT = 4;
		public const int RENNETEC_E_WRONG_ACTIONID = 5;
		public const int RENNETEC_E_NOT_INITIALIZED = 6;

		protected Dictionary<string, int> _cmdName2Int = new Dictionary<string, int>();
		// The property action id comes first in the property block.
		protected int _offset = sizeof(int);
		protected int _qsize = 100000;
		protected bool _initialized;

		private SharedMemory _shm;
		protected PropertyBlock _properties;
		protected CommandQueue _cmdQ;
		protected Mutex _action_mutex;
		protected Signal _action_start_signal;
		protected Signal _action_done_signal;

		protected ComponentInterface(string name)
		{
			IFName = name;
			_action_mutex = new Mutex(false, "Global\\RENNETEC_" + name + "_action");
		}

		public string IFName { get; }

		public int MaxWaitMillis { get; set; } = 5000;

		/// <summary>
		/// Makes (on a server) or opens (on a client) the shared memory; true once it is there.
		/// </summary>
		public abstract bool Initialize();

		protected void Map(bool create)
		{
			_shm = new SharedMemory(IFName, _offset, _qsize, create);
			_properties = new PropertyBlock(_shm);
			_cmdQ = new CommandQueue(_shm, _offset, _qsize);
			_action_start_signal = new Signal(_shm, SharedMemory.START);
			_action_done_signal = new Signal(_shm, SharedMemory.DONE);
			_initialized = true;
		}

		public int GetNewActionID()
		{
			return _shm.Locked(() => {
				int id = _shm.View.ReadInt32(SharedMemory.ACTIONID) + 1;
				_shm.View.Write(SharedMemory.ACTIONID, id);
				return id;
			});
		}

		public int GetPropertyActionID()
		{
			return _properties.UnsafeReadInt(0);
		}

		public void SetPropertyActionId(int id)
		{
			_properties.Write(0, BitConverter.GetBytes(id));
		}

		/// <summary>
		/// Carries out a typed command; the reply line, or "" when there is none.
		/// </summary>
		public virtual string process_command(Command cmd)
		{
			return "";
		}

		/// <summary>
		/// Carries out a typed line: the command name, then its arguments separated by blanks, a
		/// text argument in double quotes where it holds blanks. An unknown name replies "".
		/// </summary>
		public string process_command(string line)
		{
			MatchCollection words = Regex.Matches(line, "\"([^\"]*)\"|(\\S+)");
			int id;
			if (words.Count == 0 || !_cmdName2Int.TryGetValue(words[0].Value, out id))
				return "";
			Command cmd = new Command();
			cmd.CmdId = id;
			for (int i = 1; i < words.Count; i++)
			{
				Command.Param p = new Command.Param();
				p.Str = words[i].Groups[1].Success ? words[i].Groups[1].Value : words[i].Value;
				int.TryParse(p.Str, NumberStyles.Integer, CultureInfo.InvariantCulture, out p.Int);
				double.TryParse(p.Str, NumberStyles.Float, CultureInfo.InvariantCulture, out p.Real);
				cmd.Params.Add(p);
			}
			return process_command(cmd);
		}
	}

	/// <summary>
	/// The caller's side: pushes command frames and waits for replies.
	/// </summary>
	public class InterfaceClient : ComponentInterface
	{
		public const string DEFAULT_NAME = "RENNETEC";

		public InterfaceClient() : this(DEFAULT_NAME) { }

		public InterfaceClient(string name) : base(name) { }

		/// <summary>
		/// Opens the server's shared memory. With no server there is none, and every call returns 6.
		/// </summary>
		public override bool Initialize()
		{
			try { Map(false); }
			catch (System.IO.FileNotFoundException) { }
			return _initialized;
		}
	}

	/// <summary>
	/// The device's side: a worker takes each frame off the queue and hands it to process_command_ifs.
	/// </summary>
	public class InterfaceServer : ComponentInterface
	{
		public InterfaceServer(string name) : base(name) { }

		/// <summary>
		/// Makes the shared memory for this name and starts the worker.
		/// </summary>
		public override bool Initialize()
		{
			Map(true);
			Thread worker = new Thread(Work);
			worker.IsBackground = true;
			worker.Start();
			return true;
		}

		private void Work()
		{
			while (true)
			{
				_action_start_signal.WaitOne(-1);
				byte[] cmd = _cmdQ.Pop();
				try
				{
					if (cmd != null)
						process_command_ifs(cmd);
				}
				catch (Exception e)
				{
					Console.Error.WriteLine(IFName + ": " + e.Message);
				}
			}
		}

		protected virtual void process_command_ifs(byte[] cmd)
		{
		}
	}
}
