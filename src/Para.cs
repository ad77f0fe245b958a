namespace DllGetPara
{
    /// <summary>
    /// Settings shared by the splitters.
    /// </summary>
    public class Para
    {
        /// <summary>
        /// The folder into which tile files are written, ending with a separator; a caller may
        /// point it elsewhere.
        /// </summary>
        public static string debugDir = GetPara.getDebugDir();
    }
}
