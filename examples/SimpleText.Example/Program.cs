using System;
using System.IO;
using SimpleText.Framework;

namespace SimpleText.Example
{
    /// <summary>
    /// Prints texts of a language-versioning file: arguments are the file, a language short name and text definition names.
    /// </summary>
    public class Program
    {
        public static void Main(string[] args)
        {
            TextEngine textEngine = new TextEngine(File.ReadAllText(args[0]));
            // The language must be set before any Get call; the tests show Get throws
            // ApplicationException when no language is set.
            textEngine.SetLanguageByShortname(args[1]);

            // Names start at index 2, so two arguments print nothing.
            for( int i = 2; i < args.Length; i++ ) {
                Console.WriteLine(args[i]);
                Console.WriteLine("  Get:        "+textEngine.Get(args[i]));
                Console.WriteLine("  GetWeb:     "+textEngine.GetWeb(args[i]));
                Console.WriteLine("  GetJscript: "+textEngine.GetJscript(args[i]));
            }
        }
    }
}
