/*
 * Crops a value for an LDT field key to the length its entry in a fixed table allows. Numeric
 * values are zero-padded first. Crop looks up the key's LdtFieldDefinition and takes the largest
 * of its listed lengths. It then keeps that many characters from the left.
 */
using System.Linq;

namespace BOXRemodeler.Conversions.JSONToConversion.LDTConversion
{
	class LdtFields
	{
		/// <summary>
		/// Lengths after the type are the allowed sizes; only their maximum is used, so 5001 with
		/// 1, 9, 5, 6 crops to 9.
		/// </summary>
		readonly LdtFieldDefinition[] _definitions =
		{
			new LdtFieldDefinition(101, LdtFieldType.Alphanumeric, 16),
			new LdtFieldDefinition(201, LdtFieldType.Numeric, 9),
			new LdtFieldDefinition(203, LdtFieldType.Alphanumeric, 1, 60),
			new LdtFieldDefinition(205, LdtFieldType.Alphanumeric, 1, 60),
			new LdtFieldDefinition(211, LdtFieldType.Alphanumeric, 1, 60),
			new LdtFieldDefinition(212, LdtFieldType.Numeric, 9),
			new LdtFieldDefinition(215, LdtFieldType.Alphanumeric, 1, 7),
			new LdtFieldDefinition(216, LdtFieldType.Alphanumeric, 1, 60),
			new LdtFieldDefinition(222, LdtFieldType.Numeric, 9),
			new LdtFieldDefinition(2002, LdtFieldType.Alphanumeric, 1, 28),
			new LdtFieldDefinition(3100, LdtFieldType.Alphanumeric, 1, 20),
			new LdtFieldDefinition(3101, LdtFieldType.Alphanumeric, 1, 45),
			new LdtFieldDefinition(3102, LdtFieldType.Alphanumeric, 1, 45),
			new LdtFieldDefinition(3103, LdtFieldType.Numeric, 8),
			new LdtFieldDefinition(3104, LdtFieldType.Alphanumeric, 1, 20),
			new LdtFieldDefinition(3105, LdtFieldType.Numeric, 6, 12),
			new LdtFieldDefinition(3107, LdtFieldType.Alphanumeric, 1, 46),
			new LdtFieldDefinition(3108, LdtFieldType.Numeric, 1),
			new LdtFieldDefinition(3109, LdtFieldType.Alphanumeric, 1, 9),
			new LdtFieldDefinition(3110, LdtFieldType.Alphanumeric, 1),
			new LdtFieldDefinition(3112, LdtFieldType.Alphanumeric, 1, 10),
			new LdtFieldDefinition(3113, LdtFieldType.Alphanumeric, 1, 40),
			new LdtFieldDefinition(3114, LdtFieldType.Alphanumeric, 1, 3),
			new LdtFieldDefinition(3116, LdtFieldType.Numeric, 2),
			new LdtFieldDefinition(3119, LdtFieldType.Alphanumeric, 10),
			new LdtFieldDefinition(3120, LdtFieldType.Alphanumeric, 1, 20),
			new LdtFieldDefinition(3121, LdtFieldType.Alphanumeric, 1, 10),
			new LdtFieldDefinition(3122, LdtFieldType.Alphanumeric, 1, 40),
			new LdtFieldDefinition(3123, LdtFieldType.Alphanumeric, 1, 8),
			new LdtFieldDefinition(3124, LdtFieldType.Alphanumeric, 1, 3),
			new LdtFieldDefinition(3622, LdtFieldType.FloatingPoint),
			new LdtFieldDefinition(3623, LdtFieldType.FloatingPoint),
			new LdtFieldDefinition(5001, LdtFieldType.Alphanumeric, 1, 9, 5, 6),
			new LdtFieldDefinition(5002, LdtFieldType.Alphanumeric, 1, 60),
			new LdtFieldDefinition(5005, LdtFieldType.Numeric, 2),
			new LdtFieldDefinition(5009, LdtFieldType.Alphanumeric, 1, 60),
			new LdtFieldDefinition(5402, LdtFieldType.Alphanumeric, 1, 7),
			new LdtFieldDefinition(6001, LdtFieldType.Alphanumeric, 3, 5, 6),
			new LdtFieldDefinition(8000, LdtFieldType.Numeric, 4),
			new LdtFieldDefinition(8100, LdtFieldType.Numeric, 5),
			new LdtFieldDefinition(8429, LdtFieldType.Numeric, 2)
		};

		internal string Crop(string ldtField, string input)
		{
			// Keys are matched as four-digit text, so "0101" finds 101 but "101" finds nothing;
			// Single throws when no entry or several entries match.
			var definition = _definitions.Single(x => x.FieldKey.ToString("0000") == ldtField);

			// Null input is returned as is, and so is any value for the FloatingPoint keys 3622
			// and 3623, which list no lengths.
			if (input == null || definition.Length.Length == 0)
			{
				return input;
			}

			// Minimum lengths such as the 1 in (1, 60) are never enforced; short alphanumeric
			// values stay short.
			int length = definition.Length.Max();

			if (definition.Type == LdtFieldType.Numeric)
			{
				// Padding to the maximum first means "7" for 8429 becomes "07", and "12" for 8000
				// becomes "0012".
				input = input.PadLeft(length, '0');
			}

			// Overlong values keep their leftmost characters: 70 chars for 0203 become 60, and ten
			// digits for 0201 lose the last digit.
			return (length < input.Length) ? input.Substring(0, length) : input;
		}
	}
}
