/*
 * Checks how SkinFileInfo.CreateInstance classifies file names. A language file name gives its
 * type, resolution, orientation and trailing name, and keeps the full file name. Other skin names
 * map to a type, and both spellings of scheme give ColorScheme. A name that is not a skin file
 * gives null.
 */
using FngKbdConfig.Classes;
using Xunit;

namespace FngKbdConfig.Tests
{
	public class SkinFileInfoTests
	{
		[Fact]
		public void LanguageFileNameGivesResolutionOrientationAndName()
		{
			SkinFileInfo fi = SkinFileInfo.CreateInstance("skin-10-wqvga-land-0409-types.txt", true);

			Assert.Equal(SkinFileInfo.FileType.Language, fi.Type);
			Assert.Equal(SkinFileInfo.FileResolution.WQVGA, fi.Resolution);
			Assert.Equal(SkinFileInfo.FileScreenOrientation.Landscape, fi.Orientation);
			Assert.Equal("types", fi.Name);
			Assert.Equal("skin-10-wqvga-land-0409-types.txt", fi.FileName);
		}

		[Theory]
		[InlineData("skin-05-scheme-blue.txt", SkinFileInfo.FileType.ColorScheme)]
		[InlineData("skin-05-sheme-blue.txt", SkinFileInfo.FileType.ColorScheme)]
		[InlineData("skin-30-actions.txt", SkinFileInfo.FileType.Global)]
		[InlineData("skin-30-global.txt", SkinFileInfo.FileType.Global)]
		[InlineData("skin-40-smiles.txt", SkinFileInfo.FileType.Smiles)]
		[InlineData("skin-50-extra.txt", SkinFileInfo.FileType.Other)]
		public void OtherFileNamesGiveTheirType(string fileName, SkinFileInfo.FileType type)
		{
			Assert.Equal(type, SkinFileInfo.CreateInstance(fileName, true).Type);
		}

		[Fact]
		public void NameThatIsNoSkinFileGivesNull()
		{
			Assert.Null(SkinFileInfo.CreateInstance("readme.txt", true));
		}
	}
}
