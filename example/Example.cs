/*
 * Uploads the file named by the second argument through the storage service taken from the
 * container, downloads it back by its new Id, prints its content and metadata, then deletes it and
 * prints its state.
 */
#:project ../src
#:property PublishAot=false
using Microsoft.Extensions.DependencyInjection;
using OnlineStorage;

var storage = new ServiceCollection().AddOnlineStorage("Example", args[0]).BuildServiceProvider().GetRequiredService<IOnlineStorage>();
var file = new FileContentStream() { Name = Path.GetFileName(args[1]), Stream = File.OpenRead(args[1]) };
await storage.UploadAsync(file);
// UploadAsync fills in Id, so it is set here once the upload has returned without throwing.
var id = file.Id!.Value;

var download = await storage.DownloadAsync(id);
using (var reader = new StreamReader(download.Stream))
{
    Console.WriteLine($"{download.Name}, {download.MimeType}, {download.Length} bytes, SHA-256 {Convert.ToHexString(download.SHA256)}, by {download.Creator} for {download.ApplicationName}: {reader.ReadToEnd()}");
}

await storage.DeleteAsync(id);
var info = await storage.GetFileInfoAsync(id);
Console.WriteLine($"{info.State}, deleted by {info.DeletedMetadata.Deleter}");
