/*
 * Defines serializable values for file and link attributes and for lists of them. The list types
 * compare by the names of their files or by their link targets, in order, and show those names or
 * links joined with commas.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace TALLENEX.Applications.StruWalker.Controls
{
	/// <summary>
	/// A file stored in the model: its name and its bytes.
	/// </summary>
	[Serializable]
	public class FileAttribute
	{
		/// <summary>
		/// The whole file is read into memory here, and only the file-name part of the path is
		/// kept, so "C:\docs\plan.pdf" gives "plan.pdf".
		/// </summary>
		public FileAttribute(string path)
		{
			FileName = Path.GetFileName(path);
			Data = File.ReadAllBytes(path);
		}

		public string FileName { get; set; }
		public byte[] Data { get; set; }

		public override string ToString()
		{
			return FileName;
		}
	}

	/// <summary>
	/// The files attached to an entity.
	/// </summary>
	[Serializable]
	public class FileListAttribute : IComparable<FileListAttribute>
	{
		private readonly List<FileAttribute> mFiles = new List<FileAttribute>();

		public List<FileAttribute> Files
		{
			get { return mFiles; }
		}

		/// <summary>
		/// Two lists are equal when their file names match in the same order; file contents are not
		/// compared.
		/// </summary>
		public override bool Equals(object obj)
		{
			FileListAttribute other = obj as FileListAttribute;
			return other != null && mFiles.Select(f => f.FileName).SequenceEqual(other.mFiles.Select(f => f.FileName));
		}

		/// <summary>
		/// Using the count agrees with Equals, since lists with the same names have the same
		/// length.
		/// </summary>
		public override int GetHashCode()
		{
			return mFiles.Count;
		}

		public int CompareTo(FileListAttribute other)
		{
			// Orders by the joined names in the current culture; a null other sorts first, since
			// any string compares above null.
			return string.Compare(ToString(), other == null ? null : other.ToString(), StringComparison.CurrentCulture);
		}

		public override string ToString()
		{
			return string.Join(", ", mFiles.Select(f => f.FileName));
		}
	}

	/// <summary>
	/// A web link attached to an entity.
	/// </summary>
	[Serializable]
	public class LinkAttribute
	{
		public LinkAttribute(string link, string linkText)
		{
			Link = link;
			LinkText = linkText;
		}

		public string Link { get; set; }
		public string LinkText { get; set; }

		public override string ToString()
		{
			// Falls back to the link itself when no text is given.
			return string.IsNullOrEmpty(LinkText) ? Link : LinkText;
		}
	}

	/// <summary>
	/// The web links attached to an entity.
	/// </summary>
	[Serializable]
	public class LinkListAttribute
	{
		private readonly List<LinkAttribute> mLinks = new List<LinkAttribute>();

		public List<LinkAttribute> Links
		{
			get { return mLinks; }
		}

		public override bool Equals(object obj)
		{
			LinkListAttribute other = obj as LinkListAttribute;
			// Only the link targets take part, in order, and the display texts are ignored.
			return other != null && mLinks.Select(l => l.Link).SequenceEqual(other.mLinks.Select(l => l.Link));
		}

		public override int GetHashCode()
		{
			return mLinks.Count;
		}

		public override string ToString()
		{
			return string.Join(", ", mLinks.Select(l => l.ToString()));
		}
	}
}
