/*
 * Skin entry typed ColorScheme at construction; InitName just calls the base hook.
 */
namespace FngKbdConfig.Classes
{
	public class SkinFileInfoColorScheme : SkinFileInfo
	{
		public SkinFileInfoColorScheme()
		{
			this.Type = SkinFileInfo.FileType.ColorScheme;
		}

		protected override void InitName()
		{
			base.InitName ();
		}
	}
}
