/*
 * Thin wrappers around protobuf-net's Serializer that write one object to a file and read it back.
 */
using System.IO;
using ProtoBuf;

namespace ReCalcPackagePrice.Models
{
    /// <summary>
    /// protobuf-net でファイルに保存し、読み込む
    /// </summary>
    public static class ProtobufSerializer
    {
        /// <summary>
        /// フォルダがなければ作ってから保存する（setting と pck は新しい環境にはない）
        /// </summary>
        public static void Serialize<T>(string path, T value)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
            // File.Create replaces any existing file of that name.
            using (var stream = File.Create(path))
            {
                Serializer.Serialize(stream, value);
            }
        }

        public static T Deserialize<T>(string path)
        {
            // A missing file throws FileNotFoundException from OpenRead.
            using (var stream = File.OpenRead(path))
            {
                return Serializer.Deserialize<T>(stream);
            }
        }
    }
}
