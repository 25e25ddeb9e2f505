/*
 * Runs a server and its client in one process. Main serves a Valve, which keeps a position and
 * reports an OK status, under the name valve1, then opens a ValveIF client under the same name.
 * Through the client it sets and reads the position, reads the status and sends a typed
 * get_position line, printing each return code and value. The server is initialised first, since
 * the client opens the shared memory that the server's initialisation makes.
 */
using System;
using Qualevex.RENNETEC;
using Qualevex.RENNETEC.IValve_ENUMS;

// A hosting program serves a valve under the name "valve1"; a caller connects under the same name.

class Valve : IValve
{
	int _position;

	public int reset_valve() { _position = 0; return 0; }
	/// <summary>
	/// Always reports OK, so the printed status shows that the value came from this object.
	/// </summary>
	public int get_status(out int s) { s = (int)STATUS.OK; return 0; }
	public int set_position(int p) { _position = p; return 0; }
	public int get_position(out int p) { p = _position; return 0; }

	public int run() { return 0; }
	public int stop() { return 0; }
	public int reset() { return 0; }
	public int kill() { return 0; }
	public int get_name(out string name) { name = "valve1"; return 0; }
	public int get_state(out int st) { st = 0; return 0; }
	public int save_config(string path, out int success) { success = 0; return 0; }
	public int delete_config(string path, out int success) { success = 0; return 0; }
	public int load_config(string path, out int success) { success = 0; return 0; }
	public int log_msg(string str, int level) { return 0; }
	public int get_component_version(out string version) { version = "1.0"; return 0; }
	public int get_cfg_dir(out string path) { path = "."; return 0; }
}

static class Program
{
	static void Main()
	{
		ValveIFS server = new ValveIFS("valve1", new Valve());
		server.Initialize();

		ValveIF valve = new ValveIF("valve1");
		valve.Initialize();

		int rc = valve.set_position(3);
		Console.WriteLine("set_position(3) returned " + rc);

		int position, status;
		rc = valve.get_position(out position);
		Console.WriteLine("get_position returned " + rc + ", position " + position);
		rc = valve.get_status(out status);
		Console.WriteLine("get_status returned " + rc + ", status " + (STATUS)status);

		Console.WriteLine("typed get_position: " + valve.process_command("get_position"));
	}
}
