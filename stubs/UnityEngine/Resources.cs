// Stand-in for the Unity engine's Resources, TextAsset and AssetBundle (Unity 4.x/5.0 API).
//
// Resources.Load(path[, type]): Host.PrefabFactory(path) first (a template GameObject, or any Object of the
// asked type; for a Component type the component on the template); else, for TextAsset or an untyped load, the
// file "<Host.ResourcesPath>/<path>.<any extension>" as a TextAsset; else a blank placeholder: a template
// GameObject named after the last path segment (with the asked component added, for a Component type), or a
// blank Sprite/Texture/AudioClip/... made with its parameterless constructor. A missing TextAsset gives null;
// a GameObject is never null. The same path gives the same asset until Host.Reset.
//
// AssetBundle (this stand-in's own format): a zip archive (System.IO.Compression) of named entries; the
// entry "Some/Name.ext" is found as "Some/Name.ext", "Some/Name" or "Name" (case-insensitive).
// Load(name, typeof(TextAsset)) gives a TextAsset whose bytes are the entry's bytes (null when there is no such
// entry); any other type is loaded as Resources.Load does it, without the text files (PrefabFactory, else a
// blank placeholder).
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
    public static class Resources
    {
        public static Object Load(string path)
        {
            return Host.LoadAsset(path, null, true);
        }

        public static T Load<T>(string path) where T : Object
        {
            return Host.LoadAsset(path, typeof(T), true) as T;
        }

        public static Object Load(string path, Type systemTypeInstance)
        {
            return Host.LoadAsset(path, systemTypeInstance, true);
        }

        /// Nothing to free here: returns a finished operation.
        public static AsyncOperation UnloadUnusedAssets()
        {
            var op = new AsyncOperation();
            op.progress = 1f;
            op.isDone = true;
            return op;
        }
    }

    public class TextAsset : Object
    {
        byte[] m_bytes = new byte[0];

        public TextAsset()
        {
        }

        public TextAsset(byte[] bytes)
        {
            m_bytes = bytes ?? new byte[0];
        }

        public byte[] bytes { get { return m_bytes; } }

        /// The bytes as UTF-8 text (a byte-order mark is dropped).
        public string text { get { return WWW.Decode(m_bytes); } }

        public override string ToString()
        {
            return text;
        }
    }

    public class AssetBundle : Object
    {
        readonly Dictionary<string, byte[]> entries = new Dictionary<string, byte[]>(StringComparer.OrdinalIgnoreCase);

        AssetBundle()
        {
        }

        /// The bundle in data, or null (with an error logged) when data is not a zip archive.
        internal static AssetBundle FromBytes(byte[] data)
        {
            var bundle = new AssetBundle();
            try
            {
                using (var zip = new ZipArchive(new MemoryStream(data ?? new byte[0]), ZipArchiveMode.Read))
                {
                    foreach (ZipArchiveEntry e in zip.Entries)
                    {
                        if (e.FullName.EndsWith("/")) continue;
                        var ms = new MemoryStream();
                        using (Stream s = e.Open()) s.CopyTo(ms);
                        bundle.entries[e.FullName] = ms.ToArray();
                    }
                }
            }
            catch (InvalidDataException)
            {
                Debug.LogError("The AssetBundle can't be loaded because it is not a valid bundle");
                return null;
            }
            return bundle;
        }

        public Object Load(string name, Type type)
        {
            if (type == typeof(TextAsset))
            {
                byte[] data = Find(name);
                if (data == null) return null;
                var t = new TextAsset(data);
                t.name = Path.GetFileNameWithoutExtension(name);
                return t;
            }
            return Host.LoadAsset(name, type, false);
        }

        byte[] Find(string name)
        {
            if (name == null) return null;
            byte[] data;
            if (entries.TryGetValue(name, out data)) return data;
            string wantLeaf = Path.GetFileNameWithoutExtension(name);
            byte[] byLeaf = null;
            foreach (KeyValuePair<string, byte[]> kv in entries)
            {
                string noExt = Path.ChangeExtension(kv.Key, null);
                if (string.Equals(noExt, name, StringComparison.OrdinalIgnoreCase)) return kv.Value;
                if (byLeaf == null && string.Equals(Path.GetFileNameWithoutExtension(kv.Key), wantLeaf, StringComparison.OrdinalIgnoreCase))
                    byLeaf = kv.Value;
            }
            return byLeaf;
        }
    }
}
