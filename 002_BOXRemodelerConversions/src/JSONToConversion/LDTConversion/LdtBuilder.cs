/*
 * Builds text rows of a three-digit length, four-digit key and content ending in CRLF, wraps them
 * into records, and writes text with code page 28591.
 */
using System.IO;
using System.Text;

namespace BOXRemodeler.Conversions.JSONToConversion.LDTConversion
{
	class LdtBuilder
	{
		readonly Encoding _encoding = Encoding.GetEncoding(28591);

		public string CreateRecord(int recordKey, string ldtText)
		{
			if (ldtText == null) ldtText = string.Empty;
			// The 27 covers the two rows added in front: 13 chars for the 8000 row with four
			// digits, plus 14 for the 8100 row with five digits.
			var length = ldtText.Length + 27;
			return CreateLdtRow(8000, recordKey.ToString("0000")) +
				   CreateLdtRow(8100, length.ToString("00000")) +
				   ldtText;
		}

		public string CreateLdtRow(int fieldKey, string content)
		{
			if (content == null) content = string.Empty;
			// The 9 counts 3 length digits, 4 key digits and CRLF; content "0020" gives "0138000"
			// + "0020\r\n", 13 chars.
			return (content.Length + 9).ToString("000") +
				   fieldKey.ToString("0000") +
				   content + "\r\n";
		}

		public void Write(Stream stream, string text)
		{
			using (TextWriter writer = new StreamWriter(stream, _encoding))
			{
				writer.Write(text);
			}
		}
	}
}
