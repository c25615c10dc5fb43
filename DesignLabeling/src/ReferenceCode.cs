/*
 * Pairs an integer code with a string value and compares two of them by both fields.
 */
namespace DesignLabeling
{
    public class ReferenceCode
    {
        public int Code { get; set; }
        public string Value { get; set; }

        public override bool Equals(object obj)
        {
            ReferenceCode other = obj as ReferenceCode;

            if (other == null)
            {
                return false;
            }

            return Code == other.Code && Value == other.Value;
        }

        public override int GetHashCode()
        {
            // Hashing only Code stays consistent with Equals, because equal objects always share a
            // Code.
            return Code.GetHashCode();
        }

        public override string ToString()
        {
            // Produces text such as "DesignLabeling.ReferenceCode - Code: 3, Value: X".
            return string.Format("{0} - Code: {1}, Value: {2}", GetType(), Code, Value);
        }
    }
}
