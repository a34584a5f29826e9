// Stands in for Java.IO of Mono.Android, which can't run here: the streams read and write real files.
using System.IO;

namespace Java.IO
{
	public class File
	{
		public File (string path)
		{
			Path = path;
		}

		public File (File dir, string name)
		{
			Path = System.IO.Path.Combine (dir.Path, name);
		}

		public string Path { get; }
	}

	public class FileOutputStream
	{
		readonly FileStream _stream;

		public FileOutputStream (File file)
		{
			_stream = new FileStream (file.Path, FileMode.Create, FileAccess.Write);
		}

		public void Write (byte[] buffer, int offset, int count)
		{
			_stream.Write (buffer, offset, count);
		}

		public void Close ()
		{
			_stream.Dispose ();
		}
	}

	/// <summary>
	/// A missing file throws when the stream is opened, as Java's does.
	/// </summary>
	public class FileInputStream
	{
		readonly FileStream _stream;

		public FileInputStream (File file)
		{
			_stream = new FileStream (file.Path, FileMode.Open, FileAccess.Read);
		}

		/// <summary>
		/// Reads up to the buffer's length; returns the count read.
		/// </summary>
		public int Read (byte[] buffer)
		{
			return _stream.Read (buffer, 0, buffer.Length);
		}

		public void Close ()
		{
			_stream.Dispose ();
		}
	}
}
