/*
 * Builds a temporary skin directory holding two language files, a colour scheme file and a
 * non-skin file, then shows the form so that it loads them. Each test gets a fresh directory,
 * which Dispose deletes.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FngKbdConfig.Classes;
using Xunit;

namespace FngKbdConfig.Tests
{
	public class MainFormTests : IDisposable
	{
		/// <summary>
		/// The bar value appears both directly in the block and inside a layout, and saving must
		/// change only the direct one at index 1.
		/// </summary>
		private static readonly string[] portrait = { "ResolutionBegin 480 640", "\tChildWnd 1", "\tLayoutBegin main", "\t\tChildWnd 1", "\tLayoutEnd", "ResolutionEnd" };
		/// <summary>
		/// Spaces are used for indentation here, and saving must keep them.
		/// </summary>
		private static readonly string[] landscape = { "ResolutionBegin 640 480", "  ChildWnd 0", "\tLayoutBegin main", "\tLayoutEnd", "ResolutionEnd" };

		private readonly string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
		private readonly MainForm form;

		public MainFormTests()
		{
			Directory.CreateDirectory(this.dir);
			File.WriteAllLines(Path.Combine(this.dir, "skin-10-vga-port-0409-types.txt"), portrait);
			File.WriteAllLines(Path.Combine(this.dir, "skin-10-vga-land-0409-types.txt"), landscape);
			File.WriteAllText(Path.Combine(this.dir, "skin-05-scheme-blue.txt"), "Color 1\n");
			File.WriteAllText(Path.Combine(this.dir, "readme.txt"), "ChildWnd 1\n");

			// as Program does it
			SkinFileInfo.SkinFilesDir = this.dir;
			this.form = new MainForm();
			// Show raises Load, which reads the files and fills the combos.
			this.form.Show();
		}

		public void Dispose()
		{
			this.form.Dispose();
			Directory.Delete(this.dir, true);
		}

		private ComboBox[] Combos()
		{
			// The combos come back in the order they were added: portrait first, then landscape.
			return this.form.Controls.OfType<ComboBox>().ToArray();
		}

		[Fact]
		public void ListsTheSkinFilesOnly()
		{
			ListBox list = this.form.Controls.OfType<ListBox>().Single();

			// readme.txt is left out and the rest appear in sorted order.
			Assert.Equal(new[] { "skin-05-scheme-blue.txt", "skin-10-vga-land-0409-types.txt", "skin-10-vga-port-0409-types.txt" },
				list.Items.Cast<SkinFileInfo>().Select(fi => fi.FileName));
		}

		[Fact]
		public void ShowsTheBottomBarOfBothOrientations()
		{
			// The portrait file holds ChildWnd 1 and the landscape file holds ChildWnd 0.
			Assert.Equal(new[] { "Show bar", "Hide bar" }, this.Combos().Select(c => (string) c.SelectedItem));
		}

		[Fact]
		public void SaveWritesTheChosenValuesInTheirBlocks()
		{
			this.Combos()[0].SelectedItem = "Hide bar";
			this.Combos()[1].SelectedItem = "Show bar";
			// PerformClick runs the save handler directly.
			this.form.Controls.OfType<Button>().Single().PerformClick();

			string[] expectedPortrait = (string[]) portrait.Clone();
			expectedPortrait[1] = "\tChildWnd 0";
			string[] expectedLandscape = (string[]) landscape.Clone();
			expectedLandscape[1] = "  ChildWnd 1";
			Assert.Equal(expectedPortrait, File.ReadAllLines(Path.Combine(this.dir, "skin-10-vga-port-0409-types.txt")));
			Assert.Equal(expectedLandscape, File.ReadAllLines(Path.Combine(this.dir, "skin-10-vga-land-0409-types.txt")));
			// The scheme file has no changed line, so it is not rewritten and its raw text still
			// ends in "\n".
			Assert.Equal("Color 1\n", File.ReadAllText(Path.Combine(this.dir, "skin-05-scheme-blue.txt")));
		}
	}
}
