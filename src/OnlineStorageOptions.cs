/*
 * Holds the upload's application name, the service base URL and JSON read options.
 */
using System.Text.Json;

namespace OnlineStorage
{
    public class OnlineStorageOptions
    {
        public string ApplicationName { get; set; } = "";

        public string Url { get; set; } = "";

        public JsonSerializerOptions? JsonOptions { get; set; }
    }
}
