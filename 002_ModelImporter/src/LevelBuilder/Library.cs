/*
 * Keeps one shared library of packs, saved as XML in a fixed file under the user's personal
 * folder. Instance loads it lazily on first access. Load replaces the shared object only when the
 * file reads cleanly and its version attribute equals CURRENT_VERSION. Otherwise it keeps the
 * current object or, if none exists yet, starts an empty one at that version. Save first prunes
 * empty categories, types and packs, then overwrites the file with what remains.
 */
using System;
using System.Linq;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using ModelImporter;

namespace LevelBuilder
{
    public class Library
    {
        public const int CURRENT_VERSION = 1;
        public static readonly string libraryPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal),
            "DALRITO Level Builder/Library/");
        private static readonly string xmlFilePath = Path.Combine(libraryPath, "Library.xml");
        /// <summary>
        /// Shared instance; it stays null until the first Load, which Instance triggers.
        /// </summary>
        private static Library _library = null;

        /// <summary>
        /// constructor
        /// </summary>
        protected Library()
        {            
            DALRITOPacks = new ObservableCollection<DALRITOPack>();
        }

        [XmlAttribute]
        public int version = 0;
        [XmlElement("DALRITOPack")]
        public ObservableCollection<DALRITOPack> DALRITOPacks{get; set;}

        /// <summary>
        /// load the library from its xml file
        /// </summary>
        public static bool Load()
        {           
            Console.WriteLine("Reload Library");

            // don't delete old database till new one is fully read just incase it encounters problems, to not loose everything
            try
            {
                FileInfo info = new FileInfo(xmlFilePath);

                if (info.Exists)
                {
                    System.Xml.Serialization.XmlSerializer deserializer;
                    deserializer = new System.Xml.Serialization.XmlSerializer(typeof(Library));
                    using (FileStream stream = new FileStream(info.FullName, FileMode.Open, FileAccess.Read, FileShare.Read))
                    {
                        Library loader = deserializer.Deserialize(stream) as LevelBuilder.Library;

                        // A file with another version falls through without throwing; any existing
                        // instance is kept and false is returned.
                        if (loader.version == CURRENT_VERSION)
                        {
                            _library = loader;
                            Console.WriteLine("Library loaded");
                            return true;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any read or parse error is only logged, so a broken file never throws out of
                // Load.
                Console.WriteLine(e.ToString());
            }

            // Reached on a missing file, a wrong version or an error; the previous instance
            // survives, so a failed reload doesn't drop data already in memory.
            if (_library == null)
            {
                _library = new Library();
                _library.version = CURRENT_VERSION; 
            }

            return false;
        }

        /// <summary>
        /// get singleton instance
        /// </summary>
        static public Library Instance
        {
            get
            {
                if (_library == null)
                {
                    Load();
                }

                return _library;
            }
        }

        /// <summary>
        /// save this config
        /// </summary>
        public void Save()
        {
            // Pruning runs innermost first, so a type whose categories were all just pruned is
            // caught by the type pass, and likewise for packs.
            foreach (var pack in DALRITOPacks)
            {
                foreach (var type in pack.DALRITOObjectTypes)
                {
                    Utilities.RemoveAll(type.DALRITOObjectCategories, c => !c.DALRITOObjects.Any());
                }

                Utilities.RemoveAll(pack.DALRITOObjectTypes, t => !t.DALRITOObjectCategories.Any());
            }

            Utilities.RemoveAll(DALRITOPacks, p => !p.DALRITOObjectTypes.Any());

            // do the actual xml writing
            System.Xml.Serialization.XmlSerializer Serializer =
                new System.Xml.Serialization.XmlSerializer(typeof(Library));
            // FileMode.Create truncates any existing file, so the old content is gone once writing
            // starts.
            using (FileStream fs = new FileStream(xmlFilePath, FileMode.Create))
            {
                Serializer.Serialize(fs, this);
            }
        }
    }
}
