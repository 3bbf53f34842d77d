using System.Linq;

namespace GARTATEC.HelperClasses;

internal class CustomProgramCopyNameModifier
{
    /// <summary>
    ///     Tries to read and increment the end of the name with numbers.
    ///     For example: Say hello 10 => (Say hello 11, 11)
    /// </summary>
    /// <param name="parsedAndIncrementedNumber">
    ///     The parsed number that was in the name and incremented by 1, or 1 if name could
    ///     not be parsed.
    /// </param>
    public static string ModifyName(string name, out int parsedAndIncrementedNumber)
    {
        var parseNumberString = "";
        // Collects the trailing run of ASCII digits, e.g. "Run 42" gives "42"; a name without
        // trailing digits gives "".
        foreach (var c in name.Reverse())
        {
            if (c < '0' || c > '9') break;
            parseNumberString = parseNumberString.Insert(0, new string(c, 1));
        }

        // Fails for "" and for digit runs too large for int, which fall through to appending " 1".
        if (int.TryParse(parseNumberString, out parsedAndIncrementedNumber))
        {
            var newNameWithoutNumbers = name.Substring(0, name.Length - parseNumberString.Length);
            return $"{newNameWithoutNumbers}{++parsedAndIncrementedNumber}";
        }

        // E.g. "Mix" becomes "Mix 1".
        parsedAndIncrementedNumber = 1;
        return $"{name} {parsedAndIncrementedNumber}";
    }

    public static string ModifyNameConsideringMaximalLength(string name, int maxLength)
    {
        var modifiedName = ModifyName(name, out var number);
        // A result exactly maxLength long is also cut down, so the returned name is never longer
        // than maxLength.
        if (modifiedName.Length >= maxLength)
        {
            var newLastNumber = $" {number}";
            // Inserts " n" so the name ends at maxLength, e.g. "ABCDEFGH" with max 6 and n 1 gives
            // "ABCD 1".
            var sizedName = name.Insert(maxLength - newLastNumber.Length, newLastNumber);
            return new string(sizedName.Take(maxLength).ToArray());
        }

        return modifiedName;
    }
}
