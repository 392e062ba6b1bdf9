/*
 * Skin entry typed Language at construction; InitName just calls the base hook.
 */
namespace FngKbdConfig.Classes
{
	public class SkinFileInfoLanguage : SkinFileInfo
	{
		public SkinFileInfoLanguage()
		{
			this.Type = SkinFileInfo.FileType.Language;
		}

		protected override void InitName()
		{
			base.InitName ();
		}
	}
}
