/*
 * Contract for a keyboard option read from and written to skin file lines: Begin, then each line,
 * then End.
 */
using System.Windows.Forms;

namespace FngKbdConfig.Classes
{
	interface IKeyboardOption
	{
		string optionValue { get; set; }

		void ConfigReadBegin();

		void ConfigReadParseLine(SkinFileInfo fi, string line);

		void ConfigReadEnd(object control);

		void ConfigWriteBegin();

		string ConfigWriteParseLine(SkinFileInfo fi, string line);

		string ConfigWriteEnd();
	}
}
