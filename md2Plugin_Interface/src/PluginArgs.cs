using System.IO;

namespace md2Plugin_Interface
{
    /// <summary>
    /// Extra Arguments encapsulation class
    /// </summary>
    public class PluginArgs
    {

        /// <summary>
        /// The source file for input
        /// </summary>
        public FileInfo _SourceFile = null;


        /// <summary>
        /// Constructor that identifies the source file for the input
        /// </summary>
        public PluginArgs(FileInfo sourceFile)
        {
            // The file is kept as passed, including null; no existence or path check is made here.
            _SourceFile = sourceFile;
        }

        /// <summary>
        /// Use when the input has no backing file, such as an image built in memory.
        /// </summary>
        public PluginArgs()
        {
            // Plugins must handle a null source file, since this constructor and the other one can
            // both leave it null.
            _SourceFile = null;
        }
    }
}
