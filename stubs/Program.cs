// Stand-in for the online store's web API: keeps files in memory, signs nobody in.
using System.Collections.Concurrent;
using System.Security.Cryptography;
using Microsoft.AspNetCore.StaticFiles;
using OnlineStorage;
using FileInfo = OnlineStorage.FileInfo;

var files = new ConcurrentDictionary<Guid, FileInfo>();
var contents = new ConcurrentDictionary<Guid, byte[]>();
var app = WebApplication.Create(args);

app.MapPost("/files", async (string name, string application, HttpRequest request) =>
{
    var body = new MemoryStream();
    await request.Body.CopyToAsync(body);
    var content = body.ToArray();
    new FileExtensionContentTypeProvider().TryGetContentType(name, out var mimeType);
    var id = Guid.NewGuid();
    files[id] = new FileInfo() { FileId = id, State = FileState.Active, PhysicalFileExists = true, Metadata = new FileMetadata() { Id = id, Name = name, MimeType = mimeType, SHA256 = SHA256.HashData(content), Length = content.Length, ApplicationName = application, Creator = "anonymous", CreationTime = DateTime.UtcNow } };
    contents[id] = content;
    return id;
});

app.MapGet("/files/{id}", (Guid id) => files.TryGetValue(id, out var file) ? file : new FileInfo() { FileId = id, State = FileState.NotFound });

app.MapGet("/files/{id}/content", (Guid id) => contents.TryGetValue(id, out var content) ? Results.Bytes(content) : Results.NotFound());

app.MapDelete("/files/{id}", (Guid id) =>
{
    if (!contents.TryRemove(id, out _))
    {
        return Results.NotFound();
    }

    var m = files[id].Metadata;
    files[id] = new FileInfo() { FileId = id, State = FileState.Deleted, DeletedMetadata = new DeletedFileMetadata() { Id = id, Name = m.Name, MimeType = m.MimeType, SHA256 = m.SHA256, Length = m.Length, ApplicationName = m.ApplicationName, Creator = m.Creator, CreationTime = m.CreationTime, Deleter = "anonymous", DeletionTime = DateTime.UtcNow } };
    return Results.Ok();
});

app.Run();
