/*
 * Keeps an in-memory list of icon records, each with a name, SVG, path and size, and looks icons
 * up by exact, case-sensitive name.
 */
using System.IO;
using System.Text.Json;

using System.Collections.Generic;

namespace NorneVex.Managers
{
    public class FontAwsome
    {
        public string Name { get; set; }
        public string Svg { get; set; }
        public string Path { get; set; }

        public int Width { get; set; }
        public int Height { get; set; }
    }
    public class FontAwsomeManager
    {
        private static readonly FontAwsomeManager _instance = new();
        public static FontAwsomeManager Instance => _instance;

        /// <summary>
        /// Starts empty and no member of this class adds to it, so Find returns null until the list
        /// is filled. With duplicate names, Find returns the first match.
        /// </summary>
        private List<FontAwsome> _icons = [];

        public FontAwsomeManager() 
        {
            
        }

        /// <summary>
        /// The icon with this name, or null.
        /// </summary>
        public FontAwsome Find(string name) => _icons.FirstOrDefault(i => i.Name == name);
    }
}
