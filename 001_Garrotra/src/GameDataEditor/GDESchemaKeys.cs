/*
 * Lists the six schema names, each field holding its own name, which match the prefixes of
 * GDEItemKeys field names.
 */
namespace GameDataEditor
{
    public class GDESchemaKeys
    {
		public GDESchemaKeys() {}
        public static string Screen = "Screen";
        public static string Item = "Item";
        public static string TextString = "TextString";
        public static string User = "User";
        public static string Hint = "Hint";
        public static string HintMeta = "HintMeta";

    }
}
