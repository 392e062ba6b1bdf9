/*
 * Holds one keyboard option and maps each display description to the text stored in the file.
 * Reading calls ConfigReadBegin, then ConfigReadParseLine for each line, then ConfigReadEnd, which
 * fills a ComboBox or TextBox. Writing calls ConfigWriteBegin, then ConfigWriteParseLine for each
 * line, then ConfigWriteEnd, which returns a new line only when no existing line was rewritten.
 * Lines from language files are skipped unless the file is named "types".
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace FngKbdConfig.Classes.KeyboardOptions
{
	class KeyboardOptionBase : IKeyboardOption
	{
		protected bool optionReaded;
		/// <summary>
		/// Keyed by description, with the file text as the value; an empty dictionary means the
		/// option holds free text.
		/// </summary>
		protected Dictionary<string, string> values;
		protected bool optionWrited;
		protected string optionName;
		private string currentValue;

		public string optionValue
		{
			get { return currentValue; }
			set { currentValue = value; }
		}

		#region Methods

		public KeyboardOptionBase(string optionName, string values)
		{
			this.optionReaded = false;
			this.optionValue = null;
			this.optionName = optionName;
			this.optionWrited = false;
			this.values = new Dictionary<string,string>();

			// For "0=Hide bar|1=Show bar" this gives the keys "Hide bar" and "Show bar" with the
			// values "0" and "1". Parts without '=' are skipped, and a repeated description makes
			// Add throw.
			foreach (string s in values.Split('|'))
			{
				string[] ss = s.Split('=');

				// key=Description, Value=(value)
				if (ss.Length > 1)
					this.values.Add(ss[1], ss[0]);
			}
		}

		public virtual void ConfigReadBegin()
		{
			this.optionReaded = false;
			this.optionValue = null;
		}

		public virtual void ConfigReadParseLine(SkinFileInfo fi, string line)
		{
			if (fi.Type == SkinFileInfo.FileType.Language && fi.Name != "types")
				return; // ignore

			// optionName is used as a regex fragment, and group 1 captures everything after the
			// name and its whitespace.
			Match m = Regex.Match(line, @"^\s*" + this. optionName + @"\s+(.*)", RegexOptions.Singleline | RegexOptions.Compiled);
			if (m.Success)
			{
				string s = m.Groups[1].Value;

				if (this.values.Count > 0)
				{
					string sl = s.ToLower();
					// The comparison ignores case. A file value with no description leaves the
					// option unread, and a later matching line overwrites an earlier one.
					foreach (string key in this.values.Keys)
						if (this.values[key].ToLower() == sl)
						{
							this.optionValue = key;
							this.optionReaded = true;
							break;
						}
				}
				else
				{
					this.optionValue = s;
					this.optionReaded = true;
				}
			}
		}

		public virtual void ConfigReadEnd(object control)
		{
			if (control == null)
			{
				// With no control, an option that was not read falls back to the first description
				// in the dictionary's enumeration order.
				if (this.optionValue == null)
					if (this.values.Count > 0)
						foreach (string s in this.values.Keys)
						{
							this.optionValue = s;
							break;
						}

				return; // nothing to display
			}

			if (control is ComboBox)
			{
				ComboBox combo = (ComboBox) control;
				int id = 0;

				try
				{
					combo.BeginUpdate();
					combo.Items.Clear();
					foreach (string s in this.values.Keys) 
					{
						int i = combo.Items.Add(s);
						// id stays 0 when optionValue matches no description, so the first item is
						// selected; with no items, nothing is selected.
						if (this.optionValue == s)
							id = i;
					}
				}
				finally
				{
					combo.EndUpdate();
				}

				if (id >= 0 && id < combo.Items.Count)
				{
					combo.SelectedIndex = id;
					return;
				}
			}
			else if (control is TextBox)
			{
				TextBox text = (TextBox) control;
				text.Text = this.optionValue;
				return;
			}
		}

		// Writing ------------------------------

		public virtual void ConfigWriteBegin()
		{
			this.optionWrited = false;
		}

		public virtual string ConfigWriteParseLine(SkinFileInfo fi, string line)
		{
			if (fi.Type == SkinFileInfo.FileType.Language && fi.Name != "types")
				return null; // ignore

			Match m = Regex.Match(line, @"^(\s*)(" + this. optionName + @"\s+)(.*)", RegexOptions.Singleline | RegexOptions.Compiled);
			if (m.Success)
			{
				try
				{
					// Turns the description back into its file value. A null or unknown
					// optionValue makes the indexer throw, which ends in the catch.
					string s = this.values.Count > 0 ? this.values[this.optionValue] : this.optionValue;
					// Keeps the original indentation and the name with its spacing, and replaces
					// only the value.
					string newLine = m.Groups[1].Value + m.Groups[2].Value + s;
					this.optionWrited = true;
					return newLine;
				}
				catch
				{
					MessageBox.Show("Can't rewrite option " + this.optionName + "\noptionValue=" + this.optionValue);
				}
			}
			return null;
		}

		public virtual string ConfigWriteEnd()
		{
			if (!this.optionWrited)
			{
				try
				{
					// Because this is set before the lookup, a second call returns null even if
					// this one throws.
					this.optionWrited = true;
					string s = this.values.Count > 0 ? this.values[this.optionValue] : this.optionValue;
					// String.Replace is literal here, so a name written as the pattern A\s+B is
					// output as A B.
					string optionName = this.optionName.Replace(@"\s+", " ");
					return optionName + @" " + s;
				}
				catch
				{
					MessageBox.Show("Can't write option " + this.optionName + "\noptionValue=" + this.optionValue);
				}
			}
			return null;
		}

		#endregion
	}
}
