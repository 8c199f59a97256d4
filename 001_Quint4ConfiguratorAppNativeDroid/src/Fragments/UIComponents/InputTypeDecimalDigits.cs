/*
 * Input filter that limits a text field to a decimal number with at most the given digit counts
 * before and after one optional dot or comma separator.
 */
using Android.Text;
using Java.Lang;
using System;
using System.Text.RegularExpressions;

namespace Quint4ConfiguratorAppNative.Droid.Fragments.UIComponents
{
	public class InputTypeDecimalDigits : Java.Lang.Object, IInputFilter
	{
		Regex RegexObject;

		public InputTypeDecimalDigits(int digitsBeforeSeparator, int digitsAfterSeparator)
		{
			// For (3, 2) the pattern accepts "12.5" or "12,50" and rejects "12.345".
			var regexString = @"^[0-9]{0," + digitsBeforeSeparator + @"}(\" + "." + "|,)?[0-9]{0," + digitsAfterSeparator + @"}\z";
			RegexObject = new Regex(regexString);
		}

		public ICharSequence FilterFormatted(ICharSequence source, int start, int end, ISpanned dest, int dstart, int dend)
		{
			// Builds the text as it would read after the edit, replacing dstart..dend with
			// source[start..end], and tests that result.
			var futureText = dest.ToString().Remove(dstart, dend - dstart).Insert(dstart, source.ToString().Substring(start, end - start));

			// Returning an empty string blocks the edit; returning null keeps it as typed.
			if (!RegexObject.Match(futureText).Success)
				return new Java.Lang.String(string.Empty);

			return null;
		}
	}
}
