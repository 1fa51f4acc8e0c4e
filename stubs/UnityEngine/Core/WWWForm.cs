// Stand-in for Unity's WWWForm: keeps the fields added to it (the scripts build forms but never send them).
using System.Collections.Generic;
using System.Text;
namespace UnityEngine
{
    public class WWWForm
    {
        internal readonly List<(string name, byte[] value, string file, string mime)> fields = new List<(string, byte[], string, string)>();

        public void AddField(string fieldName, string value) => fields.Add((fieldName, Encoding.UTF8.GetBytes(value ?? ""), null, null));
        public void AddBinaryData(string fieldName, byte[] contents) => AddBinaryData(fieldName, contents, "file.dat", null);
        public void AddBinaryData(string fieldName, byte[] contents, string fileName) => AddBinaryData(fieldName, contents, fileName, null);
        public void AddBinaryData(string fieldName, byte[] contents, string fileName, string mimeType) =>
            fields.Add((fieldName, contents, fileName ?? "file.dat", mimeType ?? "application/octet-stream"));
    }
}
