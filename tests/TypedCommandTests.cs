/*
 * Drives typed text lines through process_command on either the client or the server of a pump. It
 * checks that each line reaches a recorded device with its arguments parsed, that a query's reply
 * line carries the device's out value, and that an unknown command name gives an empty reply.
 */
using Xunit;

namespace Qualevex.RENNETEC.Tests
{
	public class TypedCommandTests
	{
		[Theory]
		[InlineData(true)]
		[InlineData(false)]
		public void A_typed_line_reaches_the_device_with_its_arguments_and_a_query_returns_its_reply(bool onClient)
		{
			var (device, client, server) = Recorder.Connect(typeof(IPump), typeof(PumpIF), typeof(PumpIFS));
			var side = onClient ? client : server;
			void Got(string name, params object[] args)
			{
				var call = device.Next();
				Assert.Equal(name, call.Name);
				Assert.Equal(args, call.Args);
			}

			side.process_command("turn_on 7");
			Got("turn_on", 7);
			side.process_command("set_cmd_pressure 2.5");
			Got("set_cmd_pressure", 2.5);
			side.process_command("log_msg \"two words\" 3");
			// The quotes keep the two words together as one text argument.
			Got("log_msg", "two words", 3);

			string reply = side.process_command("get_state");
			Assert.Equal(side.IFName + " get_state <st>=" + device.Next().Args[0], reply);
		}

		[Fact]
		public void An_unknown_command_name_replies_empty()
		{
			var (_, client, server) = Recorder.Connect(typeof(IValve), typeof(ValveIF), typeof(ValveIFS));

			Assert.Equal("", client.process_command("open_wide 3"));
			Assert.Equal("", server.process_command("open_wide 3"));
		}
	}
}
