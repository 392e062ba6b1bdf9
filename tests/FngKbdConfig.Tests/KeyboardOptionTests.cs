/*
 * Tests reading of the bottom-bar option: Read runs one portrait option through begin, every given
 * line and end with no control, then returns its value. Only "ChildWnd 1" directly inside a
 * "ResolutionBegin 480 640" block of a portrait types file gives "Show bar"; any other case leaves
 * "Hide bar".
 */
using FngKbdConfig.Classes;
using FngKbdConfig.Classes.KeyboardOptions;
using Xunit;

namespace FngKbdConfig.Tests
{
	public class KeyboardOptionTests
	{
		private static readonly SkinFileInfo portraitTypes = SkinFileInfo.CreateInstance("skin-10-vga-port-0409-types.txt", true);

		private static string Read(SkinFileInfo fi, params string[] lines)
		{
			KeyboardOptionBottomBar option = new KeyboardOptionBottomBar(SkinFileInfo.FileScreenOrientation.Portrait);
			option.ConfigReadBegin();
			foreach (string line in lines)
				option.ConfigReadParseLine(fi, line);
			option.ConfigReadEnd(null);
			return option.optionValue;
		}

		[Fact]
		public void OnlyLanguageFilesNamedTypesAreRead()
		{
			Assert.Equal("Show bar", Read(portraitTypes, "ResolutionBegin 480 640", "ChildWnd 1"));
			Assert.Equal("Hide bar", Read(SkinFileInfo.CreateInstance("skin-10-vga-port-0409-keys.txt", true), "ResolutionBegin 480 640", "ChildWnd 1"));
		}

		[Fact]
		public void ValueNotInTheListIsIgnored()
		{
			Assert.Equal("Hide bar", Read(portraitTypes, "ResolutionBegin 480 640", "ChildWnd 7"));
			// A later value outside the list does not overwrite the 1 read before it.
			Assert.Equal("Show bar", Read(portraitTypes, "ResolutionBegin 480 640", "ChildWnd 1", "ChildWnd 7"));
		}

		[Fact]
		public void BottomBarIsReadOnlyInsideResolutionBlockOfItsOrientation()
		{
			Assert.Equal("Hide bar", Read(portraitTypes, "ChildWnd 1", "ResolutionBegin 480 640"));
			Assert.Equal("Hide bar", Read(SkinFileInfo.CreateInstance("skin-10-vga-land-0409-types.txt", true), "ResolutionBegin 640 480", "ChildWnd 1"));
			// A value nested inside a LayoutBegin block does not count, even within the right
			// resolution block.
			Assert.Equal("Hide bar", Read(portraitTypes, "ResolutionBegin 480 640", "\tLayoutBegin main", "\t\tChildWnd 1"));
		}
	}
}
