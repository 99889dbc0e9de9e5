/*
 * Bundles three nullable strings: a URL, a key and a bucket name.
 */
namespace App_ConsoleDx.Models.AWS
{
    public class AWSObject
    {
        public string? Url { get; set; }
        public string? Key { get; set; }
        public string? BucketName { get; set; }
    }
}
