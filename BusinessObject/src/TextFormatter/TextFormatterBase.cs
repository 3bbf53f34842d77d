using System;
using System.Collections.Generic;
using System.Linq;

namespace BusinessObject.TextFormatter
{
	/// <summary>
	/// Text rules of the device display: the characters it shows (upper-case letters, digits,
	/// space, '_', '-' and 'µ', as the prompt editor tells the user), lines of at most 15 and
	/// texts of at most 30 characters. The device separates lines with '\r' and ends a text with
	/// '\n'.
	/// </summary>
	public class TextFormatterBase : ITextFormatter
	{
		private const int MaxLineLength = 15;
		private const int MaxTextLength = 30;

		public static List<char> AllowedCharsDefault { get; } =
			Enumerable.Range('A', 26).Concat(Enumerable.Range('0', 10)).Select(c => (char)c)
				.Concat(new[] { ' ', '_', '-', '\u00b5' }).ToList();

		public string CutTextMaxLength(string sourceText)
		{
			sourceText = sourceText ?? string.Empty;
			return sourceText.Length > MaxTextLength ? sourceText.Substring(0, MaxTextLength) : sourceText;
		}

		/// <summary>
		/// Turns every line break into the device's '\r', so a '\n' cannot end the text early.
		/// </summary>
		public string FormatTextForDevice(string sourceText)
		{
			return (sourceText ?? string.Empty).Replace("\r\n", "\r").Replace('\n', '\r');
		}

		/// <summary>
		/// Upper-cases the text and drops every character the display cannot show.
		/// </summary>
		public string RemoveUnallowedChars(string sourceText)
		{
			return new string((sourceText ?? string.Empty).ToUpperInvariant().Where(AllowedCharsDefault.Contains).ToArray());
		}

		public bool IsTextLengthOneLine(string text)
		{
			return (text ?? string.Empty).Length <= MaxLineLength;
		}

		/// <summary>
		/// Turns the device's line breaks ('\r') into this platform's.
		/// </summary>
		public string FormatTextForGartatec(string sourceText)
		{
			return (sourceText ?? string.Empty).Replace("\r\n", "\r").Replace("\r", Environment.NewLine);
		}
	}
}
