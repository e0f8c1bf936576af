/*
 * Carries CSV parsing options, and the field separator starts as a comma.
 */
namespace BrameVel.BL.CSV
{
    public class CsvDescriptor
    {
        public CsvDescriptor()
        {
            FieldSeparator = ',';
        }

        public char FieldSeparator { get; set; }
    }
}
