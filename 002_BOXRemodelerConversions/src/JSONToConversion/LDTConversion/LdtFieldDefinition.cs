/*
 * Holds a field key, its value type and its listed lengths; LdtFields.Crop uses the largest
 * length.
 */
namespace BOXRemodeler.Conversions.JSONToConversion.LDTConversion
{
	class LdtFieldDefinition
	{
		internal int FieldKey { get; }

		internal LdtFieldType Type { get; }

		internal int[] Length { get; }

		internal LdtFieldDefinition(int fieldKey, LdtFieldType type, params int[] length)
		{
			FieldKey = fieldKey;
			Type = type;
			Length = length;
		}
	}
}
