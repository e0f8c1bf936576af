namespace BrameVel.BL.Utils
{
    /// <summary>
    /// A new instance has both flags false, so links and images are left out.
    /// </summary>
    public class Html2PlainTextFormatInfo
    {
        /// <summary>
        /// Формать ссылки в виде: [Текст ссылки|URL]
        /// </summary>
        public bool ShowLinks { get; set; }
        /// <summary>
        /// Формать img в виде: {ALT|URL}
        /// </summary>
        public bool ShowImages { get; set; }
    }
}
