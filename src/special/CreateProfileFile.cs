using System.Data;

namespace rennoRel.special
{
    class CreateProfileFile
    {
        /// <summary>
        /// The notebook table: sections ("nodes"), topics and details, each with its rich text and
        /// a comma-separated list of attached files. "node" and "topic" hold the "lfdnr" of the
        /// entry's section and topic.
        /// </summary>
        internal static DataTable DefineMetabook()
        {
            DataTable xds_metabook = new DataTable("metabook")
            {
                Columns =
                    {
                        { "lfdnr", typeof(int) },
                        { "type", typeof(string) },
                        { "name", typeof(string) },
                        { "node", typeof(int) },
                        { "topic", typeof(int) },
                        { "content", typeof(string) },
                        { "files", typeof(string) }
                    }
            };
            return xds_metabook;
        }
    }
}
