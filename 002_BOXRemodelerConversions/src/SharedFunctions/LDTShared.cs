/*
 * Represents one record line laid out as a three-digit length, a four-character field code and the
 * content. One constructor splits an existing line into those parts. The other builds a line from
 * a field and content and computes its length text. GetLDTRow writes the line back out,
 * recomputing the length from the current field and content.
 */
namespace BOXRemodeler.Conversions.SharedFunctions
{
    public class LDTShared
    {
        public LDTShared() { }

        public class LDTRows
        {
            public LDTRows() { }

            public struct LDTRow
            {
                private string ldtField;
                private string ldtContent;
                private string ldtLength;

                /// <summary>
                /// Example: "0178000ABC" gives length "017", field "8000" and content "ABC". Null,
                /// empty or shorter-than-7 input leaves all three parts empty.
                /// </summary>
                public LDTRow(string ldtFullRow)
                {
                    ldtLength = ""; ldtField = ""; ldtContent = "";
                    if (!string.IsNullOrEmpty(ldtFullRow))
                    {
                        if (ldtFullRow.Length >= 7)
                        {
                            ldtLength = ldtFullRow.Substring(0, 3);
                            ldtField = ldtFullRow.Substring(3, 4);
                            if (ldtFullRow.Length > 7)
                            {
                                ldtContent = ldtFullRow.Substring(7);
                            }
                        }
                    }
                }

                public LDTRow(string ldtDataField, string ldtDataContent, int addedLength = 0)
                {
                    // The 5 covers the three length digits plus the two-character CR LF. Field
                    // "8000" with content "ABC" gives 12, padded to "012". A total over 999 makes
                    // the padding count negative, and new string throws.
                    ldtLength = (ldtDataField.Length + ldtDataContent.Length + 5 + addedLength).ToString();
                    ldtLength = new string('0', 3 - ldtLength.Length) + ldtLength;
                    ldtField = ldtDataField;
                    ldtContent = ldtDataContent;
                }

                public string GetLDTRow(bool withCLRF)
                {
                    // Empty content yields null, so the row can be skipped. Otherwise "8000" +
                    // "ABC" + CR LF is 9 characters; adding 3 gives "0128000ABC\r\n". The stored
                    // length text is not used here.
                    if (string.IsNullOrEmpty(ldtContent)) return null;
                    else
                    {
                        string s = ldtField + ldtContent + (withCLRF ? "\r\n" : "");
                        int i = s.Length + 3;
                        return new string('0', 3 - i.ToString().Length) + i.ToString() + s;
                    }
                }
                /// <summary>
                /// The setter stores any text as given; GetLDTRow ignores it when serializing.
                /// </summary>
                public string getLDTLength
                {
                    get
                    {
                        return ldtLength;
                    }
                    set
                    {
                        ldtLength = value;
                    }
                }
                public string getLDTField
                {
                    get
                    {
                        return ldtField;
                    }
                    set
                    {
                        ldtField = value;
                    }
                }
                public string getLDTContent
                {
                    get
                    {
                        return ldtContent;
                    }
                    set
                    {
                        ldtContent = value;
                    }
                }
            }
        }
    }
}
