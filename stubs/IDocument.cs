// Stand-in for MongoDbGenericRepository.Models.IDocument from the package MongoDbGenericRepository,
// which the NuGet registry here does not serve. Only the members that JSON_fulldata and
// inJSON_fulldata implement.
using System;

namespace MongoDbGenericRepository.Models
{
    public interface IDocument
    {
        Guid Id { get; set; }
        int Version { get; set; }
    }
}
