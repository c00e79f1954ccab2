/*
 * Keeps one process-wide library of packs, read from Library.xml under the user's personal folder
 * and written back by Save. Instance loads the file on first access. Load replaces the current
 * library only when the file parses and its version equals CURRENT_VERSION, then raises
 * LibraryReload. Otherwise it keeps the library already held, or creates an empty one at the
 * current version, so Instance is non-null once Load has run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace LevelBuilder
{
    public class Library
    {
        public static bool Load()
        {
            System.Console.WriteLine("Reload Library");
            try
            {
                FileInfo fi = new FileInfo(xmlFilePath);
                if (fi.Exists)
                {
                    XmlSerializer ser = new XmlSerializer(typeof(Library));
                    // The file is opened read-only and shared for reading. The reader prohibits
                    // DTDs and has no resolver, so no external entities are fetched.
                    using (FileStream file = new FileStream(
                        fi.FullName, FileMode.Open, FileAccess.Read, FileShare.Read))
                    using (XmlReader reader = XmlReader.Create(file, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }))
                    {
                        Library lib = ser.Deserialize(reader) as Library;
                        // A file whose version differs, or a null result that makes this line
                        // throw, falls through to the fallback, and Load returns false.
                        if (lib.version == CURRENT_VERSION)
                        {
                            _library = lib;
                            System.Console.WriteLine("Library loaded");
                            // Handlers run inside the try, so an exception from one is logged and
                            // Load returns false even though the new library is already in place.
                            if (LibraryReload != null)
                                LibraryReload();
                            return true;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                System.Console.WriteLine(e.ToString());
            }

            // An earlier good library survives a failed reload; only a first failed load creates
            // an empty one.
            if (_library == null)
            {
                _library = new Library();
                _library.version = CURRENT_VERSION;
            }

            return false;
        }

        /// <summary>
        /// Raised after a library file has been read and has replaced the library.
        /// </summary>
        public static event Action LibraryReload;

        public const int CURRENT_VERSION = 1;

        public static readonly string libraryPath =
            Path.Combine (Environment.GetFolderPath(Environment.SpecialFolder.Personal), "DALRITO Level Builder/Library/");
        private static readonly string xmlFilePath = Path.Combine(libraryPath, "Library.xml");

        [XmlAttribute]
        public int version;

        [XmlElement("DALRITOPack")]
        public List<DALRITOPack> DALRITOPacks { get; set; }

        /// <summary>
        /// Outside code can reach a library only through Instance or deserialization, because other
        /// classes cannot call this constructor.
        /// </summary>
        protected Library()
        {
            DALRITOPacks = new List<DALRITOPack>();
        }

        private static Library _library = null;
        public static Library Instance
        {
            // The null check is not locked, so concurrent first access can call Load more than
            // once.
            get { if (_library == null) Load(); return _library; }
        }

        /// <summary>
        /// Prunes bottom-up before writing: first categories with no objects, then types left with
        /// no categories, then packs left with no types. A pack whose only category is empty
        /// therefore disappears entirely.
        /// </summary>
        public void Save()
        {
            foreach (var p in DALRITOPacks)
            {
                foreach (var t in p.DALRITOObjectTypes)
                    t.DALRITOObjectCategories.RemoveAll((c) => !c.DALRITOObjects.Any());
                p.DALRITOObjectTypes.RemoveAll((t) => !t.DALRITOObjectCategories.Any());
            }
            DALRITOPacks.RemoveAll((p) => !p.DALRITOObjectTypes.Any());

            var ser = new XmlSerializer(typeof(Library));
            // FileMode.Create overwrites an existing file. The library directory must already
            // exist, or this throws.
            using (var fStream = new FileStream (xmlFilePath, FileMode.Create))
            {
                ser.Serialize(fStream, this);
            }
        }
    }
}
