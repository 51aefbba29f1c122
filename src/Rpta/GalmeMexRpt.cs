/*
 * Plain result holder: Error flags a failure, and Mensaje carries its text.
 */
namespace AlviVex
{
    public class GalmeMexRpt
    {
        public bool Error { get; set; }
        public string Mensaje { get; set; }
    }
}
