/*
 * Checks, for each pair of client and server types in Pairs, that every interface method called on
 * a client reaches the device and that its out values come back. Recorder stands in as the device
 * through DispatchProxy: each call lands in Invoke, which fills out parameters with fresh numbers
 * and queues the call, and the tests take calls off that queue with Next. Connect builds a server
 * around a recorder under a new name and opens a client on it; the second test also swaps the
 * client's start signal for one that throws.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using Qualevex.Utilities;
using Xunit;

namespace Qualevex.RENNETEC.Tests
{
	/// <summary>
	/// A device object that records each call with its inputs and answers every out parameter with
	/// a value no other call gets.
	/// </summary>
	public class Recorder : DispatchProxy
	{
		public readonly BlockingCollection<(string Name, object[] Args)> Calls = new BlockingCollection<(string, object[])>();
		/// <summary>
		/// Shared by every recorder; Interlocked.Increment makes each out value unique, the first
		/// being 1001.
		/// </summary>
		static int _next = 1000;

		protected override object Invoke(MethodInfo method, object[] args)
		{
			ParameterInfo[] ps = method.GetParameters();
			for (int i = 0; i < ps.Length; i++)
				if (ps[i].IsOut)
					args[i] = Value(ps[i].ParameterType.GetElementType(), Interlocked.Increment(ref _next));
			Calls.Add((method.Name, (object[])args.Clone()));
			return 0;
		}

		public static object Value(Type t, int n)
		{
			// For n = 1001, an int gets 1001, a double gets 1001.25 and any other type gets the
			// text "text 1001".
			return t == typeof(int) ? n : t == typeof(double) ? n + 0.25 : (object)("text " + n);
		}

		public (string Name, object[] Args) Next()
		{
			(string, object[]) call;
			Assert.True(Calls.TryTake(out call, 3000), "the device got no call");
			return call;
		}

		/// <summary>
		/// Serves a recorder as the device of a new server under a fresh name, and connects a client.
		/// </summary>
		public static (Recorder, ComponentInterface, InterfaceServer) Connect(Type itf, Type clientType, Type serverType)
		{
			// A fresh name gives each test its own shared-memory file and named mutexes, so tests
			// do not share a queue.
			string name = "test_" + Guid.NewGuid().ToString("N");
			object device = DispatchProxy.Create(itf, typeof(Recorder));
			InterfaceServer server = (InterfaceServer)Activator.CreateInstance(serverType, name, device);
			server.Initialize();
			ComponentInterface client = (ComponentInterface)Activator.CreateInstance(clientType, name);
			Assert.True(client.Initialize());
			return ((Recorder)device, client, server);
		}
	}

	public class RoundTripTests
	{
		public static TheoryData<Type, Type, Type> Pairs = new TheoryData<Type, Type, Type>
		{
			{ typeof(IComponent), typeof(ComponentIF), typeof(ComponentIFS) },
			{ typeof(IValve), typeof(ValveIF), typeof(ValveIFS) },
			{ typeof(IPump), typeof(PumpIF), typeof(PumpIFS) },
			{ typeof(ISipper), typeof(SipperIF), typeof(SipperIFS) },
			{ typeof(IPlateHandler), typeof(PlateHandlerIF), typeof(PlateHandlerIFS) },
			{ typeof(ISampleInterface), typeof(SampleInterfaceIF), typeof(SampleInterfaceIFS) },
			{ typeof(IColumnChanger), typeof(ColumnChangerIF), typeof(ColumnChangerIFS) },
			{ typeof(IMassSpec), typeof(MassSpecIF), typeof(MassSpecIFS) },
			{ typeof(IRFAAO), typeof(RFAAOIF), typeof(RFAAOIFS) },
			{ typeof(INI7344), typeof(NI7344IF), typeof(NI7344IFS) },
			{ typeof(ISupervisor), typeof(SupervisorIF), typeof(SupervisorIFS) },
			{ typeof(IRapidFire), typeof(RapidFireIF), typeof(RapidFireIFS) },
			{ typeof(ILogServer), typeof(LogServerIF), typeof(LogServerIFS) },
			{ typeof(ILogListener), typeof(LogListenerIF), typeof(LogListenerIFS) },
		};

		static IEnumerable<MethodInfo> Methods(Type itf)
		{
			// GetMethods on an interface type leaves out the methods of the interfaces it extends,
			// so those are gathered from GetInterfaces as well.
			return itf.GetInterfaces().Append(itf).SelectMany(t => t.GetMethods());
		}

		[Theory]
		[MemberData(nameof(Pairs))]
		public void Every_call_reaches_the_device_and_every_out_value_comes_back(Type itf, Type clientType, Type serverType)
		{
			var (device, client, _) = Recorder.Connect(itf, clientType, serverType);
			int n = 0;
			foreach (MethodInfo m in Methods(itf))
			{
				ParameterInfo[] ps = m.GetParameters();
				// Inputs count up from 1 and out values from 1001, so a value handed back on the
				// wrong side does not match by chance.
				object[] args = ps.Select(p => p.IsOut ? null : Recorder.Value(p.ParameterType, ++n)).ToArray();
				object[] sent = (object[])args.Clone();

				Assert.Equal((m.Name, 0), (m.Name, (int)m.Invoke(client, args)));

				var call = device.Next();
				Assert.Equal(m.Name, call.Name);
				// An out value must equal what the device produced; an input must equal what the
				// caller sent.
				for (int i = 0; i < ps.Length; i++)
					Assert.True(Equals(ps[i].IsOut ? call.Args[i] : sent[i], ps[i].IsOut ? args[i] : call.Args[i]),
						m.Name + " " + ps[i].Name + ": the device had " + call.Args[i] + ", the caller " + (ps[i].IsOut ? args[i] : sent[i]));
			}
		}

		[Theory]
		[MemberData(nameof(Pairs))]
		public void Every_call_returns_7_when_the_start_signal_cannot_be_released(Type itf, Type clientType, Type serverType)
		{
			var (_, client, _) = Recorder.Connect(itf, clientType, serverType);
			// A signal at a slot outside its memory: every Release throws.
			SharedMemory elsewhere = new SharedMemory("signal_" + Guid.NewGuid().ToString("N"), 0, 0, true);
			typeof(ComponentInterface).GetField("_action_start_signal", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(client, new Signal(elsewhere, -1));

			foreach (MethodInfo m in Methods(itf))
			{
				object[] args = m.GetParameters().Select(p => p.IsOut ? null : Recorder.Value(p.ParameterType, 1)).ToArray();
				Assert.Equal((m.Name, 7), (m.Name, (int)m.Invoke(client, args)));
			}
		}
	}
}
