using System.Collections.Generic;
using System.Linq;

namespace CyvaNia.Document.Address
{
    /// <summary>
    /// One recipient address of the address book, line by line; XML-serialised by
    /// RecipientAddressRepo. Two addresses are equal when their lines are.
    /// </summary>
    public class Address
    {
        public List<string> Lines { get; set; }

        public Address()
        {
            Lines = new List<string>();
        }

        public Address(IEnumerable<string> lines)
        {
            Lines = lines.ToList();
        }

        public override bool Equals(object obj)
        {
            Address other = obj as Address;
            return other != null && Lines.SequenceEqual(other.Lines);
        }

        public override int GetHashCode()
        {
            return string.Join("\n", Lines).GetHashCode();
        }
    }
}
