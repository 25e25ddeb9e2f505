using System.Collections.Generic;

namespace Qualevex.Utilities
{
	/// <summary>
	/// A typed text command: the number its name maps to in _cmdName2Int, and its arguments.
	/// </summary>
	public class Command
	{
		public int CmdId;
		public List<Param> Params = new List<Param>();

		/// <summary>
		/// One argument, read as int, as double and as text, as far as its text parses.
		/// </summary>
		public class Param
		{
			public int Int;
			public double Real;
			public string Str;
		}
	}
}
