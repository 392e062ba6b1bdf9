/*
 * Reads and writes the ChildWnd value (0 hides the bar, 1 shows it) only inside ResolutionBegin
 * blocks of files with one screen orientation. lookValue turns on at a ResolutionBegin line in
 * such a file. It turns off at the next ResolutionBegin, ResolutionEnd, LayoutBegin or LayoutEnd
 * line, and only the lines in between reach the base parser. Writing never appends a line; if no
 * line was rewritten, the user only sees a message.
 */
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace FngKbdConfig.Classes.KeyboardOptions
{
	class KeyboardOptionBottomBar : KeyboardOptionBase
	{
		private bool lookValue;
		private SkinFileInfo.FileScreenOrientation orientation;

		#region Methods

		public KeyboardOptionBottomBar(SkinFileInfo.FileScreenOrientation orientation) : base("ChildWnd", "0=Hide bar|1=Show bar")
		{
			this.orientation = orientation;
		}

		public override void ConfigReadBegin()
		{
			base.ConfigReadBegin();
			this.lookValue = false;
		}

		public override void ConfigReadParseLine(SkinFileInfo fi, string line)
		{
			// The closing line is consumed without being parsed, so a ResolutionBegin that ends a
			// block does not open a new one.
			if (lookValue && Regex.IsMatch(line, @"^\s*(ResolutionBegin|ResolutionEnd|LayoutBegin|LayoutEnd)\s+"))
			{
				lookValue = false;
				return;
			}

			if (lookValue)
			{
				base.ConfigReadParseLine(fi, line);
				return;
			}

			if (fi.Orientation == this.orientation)
				if (Regex.IsMatch(line, @"^\s*ResolutionBegin\s+"))
					lookValue = true;
		}

		public override void ConfigReadEnd(object combo)
		{
			base.ConfigReadEnd(combo);
		}


        // Writing ------------------------------

		public override void ConfigWriteBegin()
		{
			base.ConfigWriteBegin();
			this.lookValue = false;
		}

		public override string ConfigWriteParseLine(SkinFileInfo fi, string line)
		{
			if (lookValue && Regex.IsMatch(line, @"^\s*(ResolutionBegin|ResolutionEnd|LayoutBegin|LayoutEnd)\s+"))
			{
				lookValue = false;
				return null;
			}

			if (lookValue)
			{
				return base.ConfigWriteParseLine(fi, line);
			}

			// The opening ResolutionBegin line itself returns null, the same as any line that is
			// not rewritten.
			if (fi.Orientation == this.orientation)
				if (Regex.IsMatch(line, @"^\s*ResolutionBegin\s+"))
					lookValue = true;

			return null;
		}

		public override string ConfigWriteEnd()
		{
			if (! this.optionWrited) {
				MessageBox.Show("Can't write value of Bottom Bar for " + this.orientation.ToString());
			}

			return null;
		}

		#endregion
	}
}
