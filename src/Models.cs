/*
 * Plain data types that describe a stored file: its lookup state, its active or deleted metadata,
 * and its content as a stream. Nullable checks are off, so any reference property here may be
 * null.
 */
using System;
using System.IO;

#nullable disable

namespace OnlineStorage
{
    /// <summary>
    /// Nothing here ties State to which metadata property is set; the type simply carries both.
    /// </summary>
    public class FileInfo
    {
        public Guid FileId { get; init; }

        public FileState State { get; init; }

        public FileMetadata Metadata { get; init; }

        public DeletedFileMetadata DeletedMetadata { get; init; }

        public bool PhysicalFileExists { get; init; }
    }

    /// <summary>
    /// NotFound is the first member, so it is the default value of an unset FileState.
    /// </summary>
    public enum FileState
    {
        NotFound,
        Active,
        Deleted
    }

    public class FileMetadata
    {
        public Guid Id { get; init; }

        public string Name { get; init; }

        public string MimeType { get; init; }

        /// <summary>
        /// Init-only prevents swapping the array, not changing its bytes.
        /// </summary>
        public byte[] SHA256 { get; init; }

        public long Length { get; init; }

        public string ApplicationName { get; init; }

        public string Creator { get; init; }

        public DateTime CreationTime { get; init; }
    }

    public class FileContentWithMetadata
    {
        public Guid Id { get; init; }
        
        public string Name { get; init; }

        public string MimeType { get; init; }

        public byte[] SHA256 { get; init; }

        public long Length { get; init; }

        public string ApplicationName { get; init; }

        public string Creator { get; init; }

        public DateTime CreationTime { get; init; }

        /// <summary>
        /// Stream is held by reference; these types never dispose it.
        /// </summary>
        public Stream Stream { get; init; }
    }

    public class FileContentStream
    {
        /// <summary>
        /// Unlike the other properties, Id can be set after construction.
        /// </summary>
        public Guid? Id { get; set; }

        public string Name { get; init; }

        public Stream Stream { get; init; }
    }

    /// <summary>
    /// Repeats FileMetadata's fields plus deleter and deletion time, without inheriting from it.
    /// </summary>
    public class DeletedFileMetadata
    {
        public Guid Id { get; init; }

        public string Name { get; init; }

        public string MimeType { get; init; }

        public byte[] SHA256 { get; init; }

        public long Length { get; init; }

        public string ApplicationName { get; init; }

        public string Creator { get; init; }

        public DateTime CreationTime { get; init; }

        public string Deleter { get; init; }

        public DateTime DeletionTime { get; init; }
    }
}
