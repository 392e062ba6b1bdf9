/*
 * Lists the skin files in SkinFilesDir, shows one drop-down per keyboard option, and writes the
 * chosen values back into the files. On load, file names are sorted and passed to
 * SkinFileInfo.CreateInstance, and only non-null results are listed. Each option then gets
 * ConfigReadBegin, every line of every listed file, and finally ConfigReadEnd with its own
 * control. Save copies each control's value into its option, runs every line through
 * ConfigWriteParseLine, and rewrites a file only when one of its lines changed, in the encoding it
 * was read with.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using FngKbdConfig.Classes;
using FngKbdConfig.Classes.KeyboardOptions;

namespace FngKbdConfig
{
	class MainForm : Form
	{
		#region Members

		private ListBox listSkinFiles;
		private Button buttonSave;
		/// <summary>
		/// options[i] belongs with optionControls[i], because OnLoad and buttonSave_Click index
		/// both arrays by the same i, so the two must keep the same length and order.
		/// </summary>
		private IKeyboardOption[] options;
		private Control[] optionControls;

		// a file without BOM is read and written back in the system's code page (UTF-8 without BOM on Mono)
		private static readonly Encoding defaultEncoding = Encoding.Default.CodePage == Encoding.UTF8.CodePage ? new UTF8Encoding(false) : Encoding.Default;

		#endregion

		#region Methods

		public MainForm()
		{
			this.Text = "FngKbdConfig";
			this.ClientSize = new System.Drawing.Size(336, 276);

			this.listSkinFiles = new ListBox();
			this.listSkinFiles.SetBounds(8, 8, 320, 160);
			this.Controls.Add(this.listSkinFiles);

			// The same option is used twice, once per screen orientation, so portrait and
			// landscape files are read and written separately.
			this.options = new IKeyboardOption[]
			{
				new KeyboardOptionBottomBar(SkinFileInfo.FileScreenOrientation.Portrait),
				new KeyboardOptionBottomBar(SkinFileInfo.FileScreenOrientation.Landscape)
			};
			// Rows sit 30 pixels apart, starting below the list box, which ends at 168.
			this.optionControls = new Control[]
			{
				this.AddComboBox("Bottom bar (portrait)", 180),
				this.AddComboBox("Bottom bar (landscape)", 210)
			};

			this.buttonSave = new Button();
			this.buttonSave.Text = "Save";
			this.buttonSave.SetBounds(248, 244, 80, 24);
			this.buttonSave.Click += new EventHandler(this.buttonSave_Click);
			this.Controls.Add(this.buttonSave);
		}

		/// <summary>
		/// The label is shifted down 3 pixels to line up with the combo's text. DropDownList lets
		/// the user pick only listed items, so the value is read from SelectedItem on save.
		/// </summary>
		private ComboBox AddComboBox(string text, int top)
		{
			Label label = new Label();
			label.Text = text;
			label.SetBounds(8, top + 3, 150, 20);
			this.Controls.Add(label);

			ComboBox combo = new ComboBox();
			combo.DropDownStyle = ComboBoxStyle.DropDownList;
			combo.SetBounds(168, top, 160, 24);
			this.Controls.Add(combo);
			return combo;
		}

		/// <summary>
		/// The whole file is read before CurrentEncoding is taken, because StreamReader detects a
		/// BOM only on its first read.
		/// </summary>
		private static string[] ReadLines(SkinFileInfo fi, out Encoding encoding)
		{
			List<string> lines = new List<string>();

			// the encoding of the file (by its BOM, else the default) is kept for writing back
			using (StreamReader reader = new StreamReader(Path.Combine(SkinFileInfo.SkinFilesDir, fi.FileName), MainForm.defaultEncoding, true))
			{
				string line;
				while ((line = reader.ReadLine()) != null)
					lines.Add(line);
				encoding = reader.CurrentEncoding;
			}
			return lines.ToArray();
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			string[] files = Directory.GetFiles(SkinFileInfo.SkinFilesDir);
			Array.Sort(files);
			foreach (string file in files)
			{
				// Names that are not skin files give null; for example, readme.txt is not listed.
				SkinFileInfo fi = SkinFileInfo.CreateInstance(Path.GetFileName(file), true);
				if (fi != null)
					this.listSkinFiles.Items.Add(fi);
			}

			// Begin runs before any line is parsed and end runs after the lines of all files, so
			// an option can collect state across files.
			foreach (IKeyboardOption option in this.options)
				option.ConfigReadBegin();

			foreach (SkinFileInfo fi in this.listSkinFiles.Items)
			{
				Encoding encoding;
				foreach (string line in ReadLines(fi, out encoding))
					foreach (IKeyboardOption option in this.options)
						option.ConfigReadParseLine(fi, line);
			}

			// ConfigReadEnd gets the control paired by index so it can fill it with the value it
			// read.
			for (int i = 0; i < this.options.Length; i++)
				this.options[i].ConfigReadEnd(this.optionControls[i]);
		}

		private void buttonSave_Click(object sender, EventArgs e)
		{
			for (int i = 0; i < this.options.Length; i++)
			{
				Control control = this.optionControls[i];
				// The cast assumes combo items are strings; any other control type gives its Text.
				this.options[i].optionValue = control is ComboBox ? (string) ((ComboBox) control).SelectedItem : control.Text;
				this.options[i].ConfigWriteBegin();
			}

			foreach (SkinFileInfo fi in this.listSkinFiles.Items)
			{
				Encoding encoding;
				string[] lines = ReadLines(fi, out encoding);
				bool changed = false;

				// Each line passes through every option in turn, so a later option sees an earlier
				// option's rewrite; a null result leaves the line as it is.
				for (int l = 0; l < lines.Length; l++)
					foreach (IKeyboardOption option in this.options)
					{
						string newLine = option.ConfigWriteParseLine(fi, lines[l]);
						if (newLine != null && newLine != lines[l])
						{
							lines[l] = newLine;
							changed = true;
						}
					}

				// Unchanged files are not rewritten, so their bytes and line endings stay exactly
				// as they were.
				if (changed)
					File.WriteAllLines(Path.Combine(SkinFileInfo.SkinFilesDir, fi.FileName), lines, encoding);
			}

			foreach (IKeyboardOption option in this.options)
				option.ConfigWriteEnd();
		}

		#endregion
	}
}
