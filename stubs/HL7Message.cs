// Stand-in for the package HL7-dotnetcore (namespace HL7.Dotnetcore), which the NuGet registry
// here does not serve: Message, Segment and Field with the members that HL7TOJSON_main calls.
// A real parser of HL7 v2 segments and fields; values are kept as they stand in the message.
using System;
using System.Collections.Generic;
using System.Linq;

namespace HL7.Dotnetcore
{
    public class Message
    {
        private readonly string text;
        private List<Segment> segments = new List<Segment>();

        public Message(string strMessage)
        {
            text = strMessage;
        }

        /// <summary>
        /// Splits the message into segments (CR, LF or CRLF) and fields. The first segment must be
        /// MSH, which names the field separator and the encoding characters.
        /// </summary>
        public bool ParseMessage()
        {
            string[] lines = (text ?? "").Split(new[] { "\r\n", "\r", "\n" }, StringSplitOptions.RemoveEmptyEntries);
            if (lines.Length == 0 || !lines[0].StartsWith("MSH") || lines[0].Length < 8)
            {
                throw new FormatException("The text is no HL7 message: it does not start with an MSH segment.");
            }
            char fieldSeparator = lines[0][3];
            segments = lines.Select(x => new Segment(x, fieldSeparator)).ToList();
            return true;
        }

        public List<Segment> Segments()
        {
            return segments;
        }
    }

    public class Segment
    {
        private readonly List<Field> fields;

        /// <summary>
        /// Fields are numbered as HL7 numbers them: MSH-1 is the field separator, MSH-2 the
        /// encoding characters; in every other segment field 1 follows the name.
        /// </summary>
        internal Segment(string line, char fieldSeparator)
        {
            string[] parts = line.Split(fieldSeparator);
            Name = parts[0];
            IEnumerable<string> values = parts.Skip(1);
            if (Name == "MSH") values = values.Prepend(fieldSeparator.ToString());
            fields = values.Select(x => new Field(x)).ToList();
        }

        public string Name { get; }

        public List<Field> GetAllFields()
        {
            return fields;
        }

        /// <summary>
        /// The field at an HL7 position counted from 1, or null past the last field.
        /// </summary>
        public Field Fields(int position)
        {
            return position >= 1 && position <= fields.Count ? fields[position - 1] : null;
        }
    }

    public class Field
    {
        internal Field(string value)
        {
            Value = value;
        }

        public string Value { get; }
    }
}
