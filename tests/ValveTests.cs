/*
 * Runs a TestValve behind a ValveIFS under a fresh name and drives it through a ValveIF client.
 * The tests check a position round trip, the codes a client gets with no server and with a late
 * reply, and, in BaseLibraryTests, the byte packing of BitRoutines and the ring behaviour of
 * CommandQueue on a small queue.
 */
using System;
using System.Threading;
using Qualevex.RENNETEC.IValve_ENUMS;
using Qualevex.Utilities;
using Xunit;

namespace Qualevex.RENNETEC.Tests
{
	public class TestValve : IValve
	{
		public int Position;
		public int Delay;

		public int reset_valve() { Position = 0; return 0; }
		/// <summary>
		/// Reports ERR, so the test can tell that the status came from this object.
		/// </summary>
		public int get_status(out int s) { s = (int)STATUS.ERR; return 0; }
		public int set_position(int p) { Position = p; return 0; }
		public int get_position(out int p) { Thread.Sleep(Delay); p = Position; return 0; }

		public int run() { return 0; }
		public int stop() { return 0; }
		public int reset() { return 0; }
		public int kill() { return 0; }
		public int get_name(out string name) { name = "valve"; return 0; }
		public int get_state(out int st) { st = 0; return 0; }
		public int save_config(string path, out int success) { success = 0; return 0; }
		public int delete_config(string path, out int success) { success = 0; return 0; }
		public int load_config(string path, out int success) { success = 0; return 0; }
		public int log_msg(string str, int level) { return 0; }
		public int get_component_version(out string version) { version = "1"; return 0; }
		public int get_cfg_dir(out string path) { path = "."; return 0; }
	}

	public class ValveTests
	{
		static (TestValve, ValveIF) Connect()
		{
			string name = "valve_" + Guid.NewGuid().ToString("N");
			TestValve valve = new TestValve();
			new ValveIFS(name, valve).Initialize();
			ValveIF client = new ValveIF(name);
			client.Initialize();
			return (valve, client);
		}

		[Fact]
		public void A_position_set_through_the_client_reaches_the_valve_and_reads_back()
		{
			var (valve, client) = Connect();
			int p, s;

			Assert.Equal(0, client.set_position(7));
			Assert.Equal(0, client.get_position(out p));
			Assert.Equal(0, client.get_status(out s));

			Assert.Equal(7, valve.Position);
			Assert.Equal(7, p);
			Assert.Equal((int)STATUS.ERR, s);
		}

		[Fact]
		public void A_client_with_no_server_returns_6_and_leaves_out_values_at_their_defaults()
		{
			ValveIF client = new ValveIF("nobody_" + Guid.NewGuid().ToString("N"));
			// p starts at 5, so the assertion below shows that the call itself wrote 0.
			int p = 5;

			Assert.False(client.Initialize());
			Assert.Equal(6, client.set_position(3));
			Assert.Equal(6, client.get_position(out p));
			Assert.Equal(0, p);
		}

		[Fact]
		public void A_reply_that_comes_too_late_gives_4_and_is_not_taken_for_the_next_call()
		{
			var (valve, client) = Connect();
			client.MaxWaitMillis = 300;
			valve.Position = 9;
			valve.Delay = 500;
			int p;

			// With a 300 ms wait and a 500 ms device delay, the first call gives 4; the second
			// gives 5, the code ReturnCodes gives for a reply carrying another action id.
			Assert.Equal(4, client.get_position(out p));
			Assert.Equal(5, client.get_position(out p));
			valve.Delay = 0;
			// Leaves time for the worker to finish any call still sleeping before the third call
			// is sent.
			Thread.Sleep(700);
			Assert.Equal(0, client.get_position(out p));
			Assert.Equal(9, p);
		}
	}

	public class BaseLibraryTests
	{
		[Fact]
		public void BitRoutines_round_trip_each_type_and_cut_a_long_string_at_its_field()
		{
			byte[] b = new byte[40];
			short s = 0; int i = 0; long l = 0; double d = 0;

			// The fields sit end to end: the short at 0 to 1, the int at 2 to 5, the long at 6 to
			// 13, the double at 14 to 21, then 5 of the 8 characters at 22 to 26, with the rest of
			// the buffer NUL.
			BitRoutines.Copy(b, 0, (short)-2);
			BitRoutines.Copy(b, 2, -70000);
			BitRoutines.Copy(b, 6, -5000000000L);
			BitRoutines.Copy(b, 14, 2.75);
			BitRoutines.Copy(b, 22, "abcdefgh", 5);
			BitRoutines.Memcpy(ref s, b, 0);
			BitRoutines.Memcpy(ref i, b, 2);
			BitRoutines.Memcpy(ref l, b, 6);
			BitRoutines.Memcpy(ref d, b, 14);
			BitRoutines.Memcpy(out int j, b, 2);

			Assert.Equal((-2, -70000, -5000000000L, 2.75, -70000), (s, i, l, d, j));
			// -2 as a little-endian short is FE FF.
			Assert.Equal(new byte[] { 0xFE, 0xFF }, b[0..2]);
			Assert.Equal("abcde", BitRoutines.GetString(b, 22, 18));
			Assert.Equal("abc", BitRoutines.GetString(b, 22, 3));
			// 400 characters are cut to 255 and a NUL is added, giving 256 bytes.
			Assert.Equal(ComponentInterface.MAXSTRLEN, BitRoutines.GetBytes(new string('x', 400)).Length);
		}

		[Fact]
		public void The_command_queue_refuses_a_frame_it_has_no_room_for_and_wraps_in_order()
		{
			SharedMemory shm = new SharedMemory("queue_" + Guid.NewGuid().ToString("N"), 4, 64, true);
			CommandQueue q = new CommandQueue(shm, 4, 64);
			byte[] a = new byte[20], c = new byte[20], d = new byte[20];
			a[0] = 1; c[0] = 3; d[19] = 4;

			// Each frame takes 4 + 20 = 24 bytes, so two fill 48 of 64 and a third, needing 72, is
			// refused.
			Assert.True(q.Push(a));
			Assert.True(q.Push(new byte[20]));
			Assert.False(q.Push(c));
			Assert.Equal(a, q.Pop());
			// After the pop the head is 24, so c's length goes at 48 and its 20 bytes wrap, with
			// 12 at the end and 8 at the start.
			Assert.True(q.Push(c));
			q.Pop();
			Assert.True(q.Push(d));
			Assert.Equal(c, q.Pop());
			Assert.Equal(d, q.Pop());
			Assert.Null(q.Pop());
		}
	}
}
