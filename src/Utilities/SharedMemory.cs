using System;
using System.IO;
using System.IO.MemoryMappedFiles;
using System.Threading;

namespace Qualevex.Utilities
{
	/// <summary>
	/// The memory one interface's clients and server share, found by the interface's name: a file
	/// under the temp folder, mapped by each process, every access guarded by a named mutex. Layout:
	/// the start and done signal counts, the last action id, the queue's head and used bytes, then the
	/// property block, then the command queue.
	/// </summary>
	public class SharedMemory
	{
		public const int START = 0, DONE = 4, ACTIONID = 8, HEAD = 12, USED = 16, HEADER = 20;

		private MemoryMappedViewAccessor _view;
		private Mutex _guard;

		public SharedMemory(string name, int propsize, int qsize, bool create)
		{
			string path = Path.Combine(Path.GetTempPath(), "RENNETEC_" + name + ".shm");
			FileStream fs = new FileStream(path, create ? FileMode.Create : FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite | FileShare.Delete);
			if (create)
				fs.SetLength(HEADER + propsize + qsize);
			_view = MemoryMappedFile.CreateFromFile(fs, null, 0, MemoryMappedFileAccess.ReadWrite, HandleInheritability.None, false).CreateViewAccessor();
			_guard = new Mutex(false, "Global\\RENNETEC_" + name + "_shm");
		}

		public MemoryMappedViewAccessor View { get { return _view; } }

		/// <summary>
		/// Runs f while this process holds the guard.
		/// </summary>
		public T Locked<T>(Func<T> f)
		{
			_guard.WaitOne();
			try { return f(); }
			finally { _guard.ReleaseMutex(); }
		}
	}

	/// <summary>
	/// The property block: the 4-byte property action id, then the reply slots the interfaces lay out.
	/// </summary>
	public class PropertyBlock
	{
		private SharedMemory _shm;

		public PropertyBlock(SharedMemory shm) { _shm = shm; }

		public void Write(int offset, byte[] bytes)
		{
			_shm.Locked(() => { _shm.View.WriteArray(SharedMemory.HEADER + offset, bytes, 0, bytes.Length); return 0; });
		}

		public int UnsafeReadInt(int offset) { return _shm.View.ReadInt32(SharedMemory.HEADER + offset); }

		public double UnsafeReadDouble(int offset) { return _shm.View.ReadDouble(SharedMemory.HEADER + offset); }

		public string UnsafeReadString(int offset, int len)
		{
			byte[] buf = new byte[len];
			_shm.View.ReadArray(SharedMemory.HEADER + offset, buf, 0, len);
			return BitRoutines.GetString(buf, 0, len);
		}
	}

	/// <summary>
	/// A ring of frames, each stored after a 4-byte length, in qsize bytes after the property block.
	/// </summary>
	public class CommandQueue
	{
		private SharedMemory _shm;
		private int _base, _size;

		public CommandQueue(SharedMemory shm, int propsize, int qsize)
		{
			_shm = shm;
			_base = SharedMemory.HEADER + propsize;
			_size = qsize;
		}

		/// <summary>
		/// Appends a frame; false when the queue has no room for it.
		/// </summary>
		public bool Push(byte[] frame)
		{
			return _shm.Locked(() => {
				int head = _shm.View.ReadInt32(SharedMemory.HEAD), used = _shm.View.ReadInt32(SharedMemory.USED);
				if (used + 4 + frame.Length > _size)
					return false;
				Put(head + used, BitConverter.GetBytes(frame.Length));
				Put(head + used + 4, frame);
				_shm.View.Write(SharedMemory.USED, used + 4 + frame.Length);
				return true;
			});
		}

		/// <summary>
		/// Takes the oldest frame off the queue; null when it is empty.
		/// </summary>
		public byte[] Pop()
		{
			return _shm.Locked(() => {
				int head = _shm.View.ReadInt32(SharedMemory.HEAD), used = _shm.View.ReadInt32(SharedMemory.USED);
				if (used == 0)
					return null;
				byte[] frame = new byte[BitConverter.ToInt32(Get(head, 4), 0)];
				Get(head + 4, frame.Length).CopyTo(frame, 0);
				_shm.View.Write(SharedMemory.HEAD, (head + 4 + frame.Length) % _size);
				_shm.View.Write(SharedMemory.USED, used - 4 - frame.Length);
				return frame;
			});
		}

		private void Put(int pos, byte[] bytes)
		{
			pos %= _size;
			int first = Math.Min(bytes.Length, _size - pos);
			_shm.View.WriteArray(_base + pos, bytes, 0, first);
			_shm.View.WriteArray(_base, bytes, first, bytes.Length - first);
		}

		private byte[] Get(int pos, int len)
		{
			byte[] bytes = new byte[len];
			pos %= _size;
			int first = Math.Min(len, _size - pos);
			_shm.View.ReadArray(_base + pos, bytes, 0, first);
			_shm.View.ReadArray(_base, bytes, first, len - first);
			return bytes;
		}
	}

	/// <summary>
	/// A counting signal kept in the shared memory: Release adds one, WaitOne takes one, polling until
	/// its timeout (a negative timeout waits for ever).
	/// </summary>
	public class Signal
	{
		private SharedMemory _shm;
		private int _slot;

		public Signal(SharedMemory shm, int slot) { _shm = shm; _slot = slot; }

		public void Release()
		{
			_shm.Locked(() => { _shm.View.Write(_slot, _shm.View.ReadInt32(_slot) + 1); return 0; });
		}

		public bool WaitOne(int millis)
		{
			DateTime end = DateTime.UtcNow.AddMilliseconds(millis);
			while (true)
			{
				bool taken = _shm.Locked(() => {
					int n = _shm.View.ReadInt32(_slot);
					if (n > 0)
						_shm.View.Write(_slot, n - 1);
					return n > 0;
				});
				if (taken)
					return true;
				if (millis >= 0 && DateTime.UtcNow >= end)
					return false;
				Thread.Sleep(1);
			}
		}

		public bool WaitOne(int millis, bool exitContext) { return WaitOne(millis); }
	}
}
