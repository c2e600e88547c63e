/*
 * Implements the storage interface over HTTP with one named HttpClient, based at the configured
 * URL, where each method sends requests under files or files/{id}. An upload posts the raw stream
 * and reads the new Id from the JSON reply. A download pairs a content stream with metadata
 * fetched by a second request.
 */
using System.Net.Http.Json;

namespace OnlineStorage
{
    public class OnlineStorageWeb : IOnlineStorage
    {
        private readonly HttpClient client;

        private readonly OnlineStorageOptions options;

        public OnlineStorageWeb(IHttpClientFactory httpClientFactory, OnlineStorageOptions options)
        {
            this.options = options;
            client = httpClientFactory.CreateClient("OnlineStorageWeb");
            // Relative paths such as files/{id} resolve against this address, so a Url without a
            // trailing slash loses its last path segment.
            client.BaseAddress = new Uri(options.Url);
        }

        public async Task UploadAsync(FileContentStream file)
        {
            // Both query values are escaped so that spaces or ampersands cannot break the query
            // string.
            var response = await client.PostAsync($"files?name={Uri.EscapeDataString(file.Name)}&application={Uri.EscapeDataString(options.ApplicationName)}", new StreamContent(file.Stream));
            response.EnsureSuccessStatusCode();
            file.Id = await response.Content.ReadFromJsonAsync<Guid>(options.JsonOptions);
        }

        public async Task<FileContentWithMetadata> DownloadAsync(Guid id)
        {
            // GetStreamAsync throws on a non-success status, so an unknown id fails here before
            // any metadata is requested.
            var stream = await client.GetStreamAsync($"files/{id}/content");
            var metadata = (await GetFileInfoAsync(id)).Metadata;
            return new FileContentWithMetadata() { Id = id, Name = metadata.Name, MimeType = metadata.MimeType, SHA256 = metadata.SHA256, Length = metadata.Length, ApplicationName = metadata.ApplicationName, Creator = metadata.Creator, CreationTime = metadata.CreationTime, Stream = stream };
        }

        public async Task<FileInfo> GetFileInfoAsync(Guid id)
        {
            return (await client.GetFromJsonAsync<FileInfo>($"files/{id}", options.JsonOptions))!;
        }

        public async Task DeleteAsync(Guid id)
        {
            (await client.DeleteAsync($"files/{id}")).EnsureSuccessStatusCode();
        }
    }
}
