namespace OnlineStorage
{
    public interface IOnlineStorage
    {
        /// <summary>
        /// Stores the file and fills in its Id.
        /// </summary>
        Task UploadAsync(FileContentStream file);

        Task<FileContentWithMetadata> DownloadAsync(Guid id);

        Task<FileInfo> GetFileInfoAsync(Guid id);

        Task DeleteAsync(Guid id);
    }
}
