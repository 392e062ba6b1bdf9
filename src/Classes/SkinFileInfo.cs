/*
 * Describes a skin file from its name alone. CreateInstance tries three name patterns in turn and
 * builds a language, color scheme or plain entry. Language names carry a resolution and an
 * orientation, parsed without regard to case; unknown values become Unspecified. Plain entries are
 * then retyped by name prefix to Global or Smiles, and files that do not exist are marked Virtual.
 * All setters except Enabled are protected, so only the factory and subclasses fill them.
 */
using System;
using System.Text.RegularExpressions;

namespace FngKbdConfig.Classes
{
	public class SkinFileInfo
	{
		#region Members

		private string fileName;
		private string name;
		private SkinFileInfo.FileType type;
		private SkinFileInfo.FileResolution resolution;
		private SkinFileInfo.FileScreenOrientation orientation;
		private bool enabled;
		private bool virt;

		private static string skinFilesDir;

		#endregion

		#region Properties

		public string FileName
		{
			get { return fileName; }
			protected set { fileName = value; }
		}

		public string Name
		{
			get { return name; }
			protected set { name = value; }
		}

		public SkinFileInfo.FileType Type
		{
			get { return type; }
			protected set { type = value; }
		}

		public SkinFileInfo.FileResolution Resolution
		{
			get { return resolution; }
			protected set { resolution = value; }
		}

		public SkinFileInfo.FileScreenOrientation Orientation
		{
			get { return orientation; }
			protected set { orientation = value; }
		}

		public bool Enabled
		{
			get { return enabled; }
			set { enabled = value; }
		}

		public bool Virtual
		{
			get { return virt; }
			protected set { virt = value; }
		}

		public static string SkinFilesDir
		{
			get { return skinFilesDir; }
			set { skinFilesDir = value; }
		}

		#endregion

		#region Methods

		/// <summary>
		/// Hook called by CreateInstance after Name, FileName, Enabled and Virtual are set; the
		/// base version does nothing.
		/// </summary>
		protected virtual void InitName() {}

		private static SkinFileInfo.FileResolution StringToFileResolution(string s)
		{
			if (s != null)
			{
				// Null or unknown strings fall through to Unspecified.
				switch (s.ToLower())
				{
					case "wvga":
						return SkinFileInfo.FileResolution.WVGA;
					case "vga":
						return SkinFileInfo.FileResolution.VGA;

					case "wqvga":
						return SkinFileInfo.FileResolution.WQVGA;
					case "qvga":
						return SkinFileInfo.FileResolution.QVGA;
				}
			}
			return SkinFileInfo.FileResolution.Unspecified;
		}

		private static SkinFileInfo.FileScreenOrientation StringToFileScreenOrientation(string s)
		{
			if (s != null)
			{
				switch (s.ToLower())
				{
					case "port":
						return SkinFileInfo.FileScreenOrientation.Portrait;
					case "land":
						return SkinFileInfo.FileScreenOrientation.Landscape;
				}
			}
			return SkinFileInfo.FileScreenOrientation.Unspecified;
		}

		public static SkinFileInfo CreateInstance(string fileName, bool fileExists)
		{
			SkinFileInfo fi = null;

			if (fi == null)
			{
				// Language skin: skin-{priority}-{resolution}-{orientation}-{lang}-{name}.txt
				Match m = Regex.Match(fileName, @"^skin-\d+-(\w+)-(\w+)-\d+-(.*?)\.txt", RegexOptions.IgnoreCase);
				// For skin-10-vga-port-1-types.txt the groups give vga, port and types. \w+ cannot
				// span '-', so each field is one token.
				if (m != null && m.Success)
				{
					fi = new SkinFileInfoLanguage();
					string s = m.Groups[1].Value;
					string o = m.Groups[2].Value;
					string name = m.Groups[3].Value;

					fi.Name = name;
					fi.Resolution = StringToFileResolution(s);
					fi.Orientation = StringToFileScreenOrientation(o);
				}
			}

			// Order matters, because the general pattern below would also match color scheme
			// names.
			if (fi == null)
			{
				// Color scheme skin: skin-{priority}-{scheme|sheme}-{name}.txt
				Match m = Regex.Match(fileName, @"^skin-\d+-sc?heme-(.*?)\.txt", RegexOptions.IgnoreCase);
				if (m != null && m.Success)
				{
					fi = new SkinFileInfoColorScheme();
					string name = m.Groups[1].Value;

					fi.Name = name;
				}
			}

			if (fi == null)
			{
				// Other skin: skin-{priority}-{name}.txt
				Match m = Regex.Match(fileName, @"^skin-\d+-(.*?)\.txt", RegexOptions.IgnoreCase);
				if (m != null && m.Success)
				{
					fi = new SkinFileInfo();
					fi.Type = SkinFileInfo.FileType.Other;
					string name = m.Groups[1].Value;

					fi.Name = name;
				}
			}

			// A name that matches none of the patterns returns null to the caller.
			if (fi == null)
			{
				// not found
				return fi;
			}

			fi.Enabled = true;
			fi.Virtual = !fileExists;
			fi.FileName = fileName;

			// Initialize by 'Name' field
			fi.InitName();

			// Only plain entries are retyped. For example, skin-5-Global.txt and a name starting
			// with action both become Global.
			if (fi.Type == SkinFileInfo.FileType.Other)
			{
				if (Regex.IsMatch(fi.Name, @"^action", RegexOptions.IgnoreCase))
					fi.Type = SkinFileInfo.FileType.Global;
				else if (Regex.IsMatch(fi.Name, @"^global", RegexOptions.IgnoreCase))
					fi.Type = SkinFileInfo.FileType.Global;
				else if (Regex.IsMatch(fi.Name, @"^smile", RegexOptions.IgnoreCase))
					fi.Type = SkinFileInfo.FileType.Smiles;
			}

			return fi;
		}

		public override string ToString()
		{
			// Returns only the name part, without the skin-number prefix or the .txt extension.
			return this.Name;
		}

		#endregion

		#region Enums

		public enum FileType
		{
			ColorScheme,
			Global,
			Smiles,
			Language,
			Other
		}

		public enum FileResolution
		{
			Unspecified,
			WVGA,
			VGA,
			WQVGA,
			QVGA
		}

		public enum FileScreenOrientation
		{
			Unspecified,
			Portrait,
			Landscape
		}

		#endregion
	}
}
