/*
 * Puts LDT entries into a fixed order of field keys. Each entry is kept only if its key appears in
 * that order. Sort materialises the input once. SortInternal then yields the first match per key,
 * or null, and Sort drops the nulls.
 */
using System.Collections.Generic;
using System.Linq;

namespace BOXRemodeler.Conversions.JSONToConversion.LDTConversion
{
	public class LdtEntryOrdering
	{
		public IEnumerable<BOXBasics.ConversionDefinition.Conversion_datadetail.ConversionLDT_snglData> Sort(IEnumerable<BOXBasics.ConversionDefinition.Conversion_datadetail.ConversionLDT_snglData> conversions)
		{
			// OfType removes the nulls yielded for keys with no entry, so the result can be
			// shorter than the order list.
			return SortInternal(conversions.ToArray()).OfType<BOXBasics.ConversionDefinition.Conversion_datadetail.ConversionLDT_snglData>();
		}

		IEnumerable<BOXBasics.ConversionDefinition.Conversion_datadetail.ConversionLDT_snglData> SortInternal(BOXBasics.ConversionDefinition.Conversion_datadetail.ConversionLDT_snglData[] conversions)
		{
			// Entries whose key is missing from this list are dropped; for duplicate keys only the
			// first entry survives.
			int[] order =
			{
				8000,
				8100,
				8310,
				8311,
				8301,
				8302,
				8303,
				3100,
				3101,
				3102,
				3103,
				3104,
				3110,
				8401,
				8609,
				8615,
				8403,
				8405,
				8407,
				8410,
				8411,
				5001,
				8406,
				8418,
				8428,
				8429,
				8430,
				8431,
				8432,
				8433,
				8420,
				8421,
				8480,
				8470,
				8460,
				8461,
				8462,
				8422,
				8490
			};

			foreach (var pos in order)
			{
				// LDTField must equal the four-digit text exactly, e.g. "8000"; "800" or " 8000"
				// never match.
				var conversion = conversions.FirstOrDefault(x => x.LDTField == pos.ToString("0000"));

				yield return conversion;
			}
		}
	}
}
