/*
 * Shared constants for the dictionary default, folder, extension and custom file, and a path
 * separator.
 */
namespace JalriVia {
    public class Globals {
        public const string DICT_DEFAULT = "English";
        public const string DICT_DIR = "Dictionaries";
        public const string DICT_EXT = ".dic";
        public const string DICT_CUSTOM = "custom.dic";
        public const string PATH_SEPERATOR = "/";
    }
}
