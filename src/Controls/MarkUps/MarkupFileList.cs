using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace TALLENEX.Applications.StruWalker.Controls.MarkUps
{
	/// <summary>The files attached to a markup.</summary>
	[Serializable]
	public class MarkupFileList
	{
		public MarkupFileList()
		{
			Attachments = new List<Markup_FileAttachment>();
		}

		public List<Markup_FileAttachment> Attachments { get; private set; }

		public override string ToString()
		{
			return string.Join(", ", Attachments.Select(file => file.Name));
		}
	}

	/// <summary>A file attached to a markup: its name and its contents, read when it is attached.</summary>
	[Serializable]
	public class Markup_FileAttachment
	{
		public Markup_FileAttachment(string path)
		{
			Name = Path.GetFileName(path);
			Data = File.ReadAllBytes(path);
		}

		public string Name { get; private set; }
		public byte[] Data { get; private set; }

		public long FileSize
		{
			get { return Data.LongLength; }
		}

		/// <summary>Writes the contents to a file; an existing file is kept unless overwrite is set.</summary>
		public void WriteFileToPath(string path, bool overwrite)
		{
			if (overwrite || !File.Exists(path))
				File.WriteAllBytes(path, Data);
		}

		public override string ToString()
		{
			return Name;
		}
	}
}
