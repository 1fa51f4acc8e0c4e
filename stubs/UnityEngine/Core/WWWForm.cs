// Stand-in for Unity's WWWForm: keeps the fields added to it and gives them as a request body (data) with its
// Content-Type (headers): url-encoded when it holds only text fields, multipart/form-data with binary data.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
namespace UnityEngine
{
    public class WWWForm
    {
        internal readonly List<(string name, byte[] value, string file, string mime)> fields = new List<(string, byte[], string, string)>();
        readonly string boundary = Guid.NewGuid().ToString("N");

        public void AddField(string fieldName, string value) => fields.Add((fieldName, Encoding.UTF8.GetBytes(value ?? ""), null, null));
        public void AddBinaryData(string fieldName, byte[] contents) => AddBinaryData(fieldName, contents, "file.dat", null);
        public void AddBinaryData(string fieldName, byte[] contents, string fileName) => AddBinaryData(fieldName, contents, fileName, null);
        public void AddBinaryData(string fieldName, byte[] contents, string fileName, string mimeType) =>
            fields.Add((fieldName, contents, fileName ?? "file.dat", mimeType ?? "application/octet-stream"));

        public Dictionary<string, string> headers => new Dictionary<string, string> { { "Content-Type", Content().Headers.ContentType.ToString() } };
        public byte[] data => Content().ReadAsByteArrayAsync().Result;

        HttpContent Content()
        {
            if (!fields.Exists(f => f.file != null))
                return new FormUrlEncodedContent(fields.ConvertAll(f => new KeyValuePair<string, string>(f.name, Encoding.UTF8.GetString(f.value))));
            var multipart = new MultipartFormDataContent(boundary);
            foreach (var f in fields)
            {
                var part = new ByteArrayContent(f.value);
                if (f.file == null) multipart.Add(part, f.name);
                else
                {
                    part.Headers.TryAddWithoutValidation("Content-Type", f.mime);
                    multipart.Add(part, f.name, f.file);
                }
            }
            return multipart;
        }
    }
}
