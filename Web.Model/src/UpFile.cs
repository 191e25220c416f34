/*
 * Holds five upload-related string auto-properties. None has an initializer, so each is null until
 * it is set.
 */
namespace Web.Model
{
    /// <summary>
    /// 文件上传
    /// </summary>
    public class UpFile
    {
        public string type { get; set; }

        public string filename { get; set; }

                
        public string my { get; set; }

        public string inputname { get; set; }

        public string url { get; set; }
        
        
    }
}
