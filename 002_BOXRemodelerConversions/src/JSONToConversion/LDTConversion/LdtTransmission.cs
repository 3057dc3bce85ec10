using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace BOXRemodeler.Conversions.JSONToConversion.LDTConversion
{
	public class LdtTransmission
	{
		readonly LdtBuilder _builder = new LdtBuilder();
		readonly List<(int recordKey, string ldtText)> _records = new List<(int, string)>();

		public void Add(int recordKey, string ldtText)
		{
			_records.Add((recordKey, ldtText));
		}

		public string GetText()
		{
			var header = GetHeader();
			var body = GetBody();
			// Footer length is fixed, so the total can be known before the footer is built.
			int length = header.Length + body.Length + 41; // 27 = length of the footer's record header rows; 14 = length of its 9202 row
			// A total over 99999 takes a sixth digit, which makes the 9202 row one longer.
			if (length > 99999) length++;

			// The 9202 row carries the length of the whole transmission, footer included.
			return header + body + GetFooter(length);
		}

		public void Write(Stream stream)
		{
			_builder.Write(stream, GetText());
		}

		string GetHeader()
		{
			return string.Empty;
		}

		string GetBody()
		{
			return string.Concat(_records.Select(x => _builder.CreateRecord(x.recordKey, x.ldtText)));
		}

		string GetFooter(int length)
		{
			// 8221 closes the transmission; its length is five digits, or six over 99999.
			return _builder.CreateRecord(8221, _builder.CreateLdtRow(9202, length.ToString("00000")));
		}
	}
}
