namespace BusinessObject.TextFormatter
{
	/// <summary>
	/// Prepares step text for the device's display and for Gartatec.
	/// </summary>
	public interface ITextFormatter
	{
		string CutTextMaxLength(string sourceText);
		string FormatTextForDevice(string sourceText);
		string RemoveUnallowedChars(string sourceText);
		bool IsTextLengthOneLine(string text);
		string FormatTextForGartatec(string sourceText);
	}
}
